/*
 * Sorts grid cells by age text such as "4 YRS", "6 MOS" or "9 DYS". Compare casts both arguments
 * to UltraGridCell, turns each cell's value into a day count with ConvertAgetoDays, and returns 1,
 * 0 or -1 on those counts.
 */
using System;
using System.Collections;
using Infragistics.Win.UltraWinGrid;

namespace GalvoZa.iCare
{
	/// <summary>
	/// Implements the IComparer interface to create an age sorting routine for CPT Hits and other age based fields
	/// </summary>
	public class AgeSortComparer : IComparer
	{
		public AgeSortComparer()
		{
		}

		public int Compare(Object x, Object y)
		{

			UltraGridCell ugcX = (UltraGridCell)x;
			UltraGridCell ugcY = (UltraGridCell)y;

			int intX = ConvertAgetoDays(ugcX.Value.ToString());
			int intY = ConvertAgetoDays(ugcY.Value.ToString());

			if (intX == intY) 
			{
				return 0;
			}
			else 
				if (intX > intY) 
			{
				return 1;
			}
			else 
			{
				return -1;
			}
		}

		/// <summary>
		/// Years count as 373 days and months as 31, so "1 YRS" gives 373 and "12 MOS" gives 372,
		/// which places 12 months just before 1 year.
		/// </summary>
		private int ConvertAgetoDays(string strAge)
		{
			// Text with none of the three qualifiers, or whose number fails to parse once " YRS",
			// " MOS" or " DYS" is removed (for example "4YRS"), keeps this 0 and sorts with
			// zero-day ages.
			int retDays = 0;
			string strNumber;
			int intTemp;
			if (strAge.Contains("YRS"))
			{
				strNumber = strAge.Replace(" YRS", "");
				if (int.TryParse(strNumber, out intTemp))
				{
					retDays = intTemp * 373;
				}
			}
			else
				if (strAge.Contains("MOS"))
			{
                strNumber = strAge.Replace(" MOS", "");
                if (int.TryParse(strNumber, out intTemp))
                {
                    retDays = intTemp * 31;
                }
			}
			else
				if (strAge.Contains("DYS"))
			{
				strNumber = strAge.Replace(" DYS", "");
				if (int.TryParse(strNumber, out intTemp))
				{
					retDays = intTemp;
				}
			}
			return retDays;
		}

	}
}
