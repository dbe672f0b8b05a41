using System;
using System.Collections;

namespace GalvoZa.iCare
{
	/// <summary>
	/// This classes customizes the compare operation for the Age column filter
	/// The callback passes a copy of the current combo box value possible for filtering, and the
	/// current row's entry for that column value
	/// NOTE:  D(Days) = 1 Day to 1 Month
	///        M(Months) = 2 Months to 1 Year
	///        Y(Years) = 1 Year or Greater
	/// </summary>
	public class AgeFilterComparer : IComparer
	{
		public AgeFilterComparer()
		{
		}

		public int Compare(Object x, Object y)
		{

			string strX = "";			
			string strY = "";

			if (x != null)
			{
				strX = x.ToString(); 
			}

			if (y != null)
			{
				strY = y.ToString(); 
			}

			// An empty side is compared as text, so it sorts before any age and never reaches the
			// unit parsing below.
			if ((strX == "") || (strY == ""))
			{
				//dbms doesn't send values for 'display true/criteria' values over for certain columns unless it has to
				//ex. Age Male values are NULL unless an age based hit are found
				return string.Compare(strX, strY); 
			}
			else
				if (strX.Contains("YRS"))
			{
				// The bare "M" and "D" checks also match the single-letter filter entries listed
				// in the class summary.
				if ((strY.Contains("MOS")) || (strY.Contains("M")))
				{
					return CompareDoubles(ExtractNumeric(strX), (ExtractNumeric(strY)/12.0));
				}
				else
					if ((strY.Contains("DYS")) || (strY.Contains("D")))
				{
					// The divisors differ by pair: years against days use 365.25, but months
					// against days use 30, and the sort comparer uses 373 and 31.
					return CompareDoubles(ExtractNumeric(strX), (ExtractNumeric(strY)/365.25));
				}
				else	// asume numeric (must be years)
				{
					return CompareDoubles(ExtractNumeric(strX), ExtractNumeric(strY));
				}
			}
			else
				if (strX.Contains("MOS"))
			{
				if ((strY.Contains("MOS")) || (strY.Contains("M")))
				{
					return CompareDoubles(ExtractNumeric(strX) , ExtractNumeric(strY));
				}
				else
					if ((strY.Contains("DYS")) || (strY.Contains("D")))
				{
					return CompareDoubles(ExtractNumeric(strX), (ExtractNumeric(strY)/30.0));
				}
				else	// asume numeric (must be years)
				{
					return CompareDoubles(ExtractNumeric(strX), (ExtractNumeric(strY) * 12));
				}
			}
			else
				if (strX.Contains("DYS"))
			{
				if ((strY.Contains("MOS")) || (strY.Contains("M")))
				{
					return CompareDoubles(ExtractNumeric(strX), (ExtractNumeric(strY) * 30));
				}
				else
					if ((strY.Contains("DYS")) || (strY.Contains("D")))
				{
					return CompareDoubles(ExtractNumeric(strX), ExtractNumeric(strY));
				}
				else	// asume numeric (must be years)
				{
					return CompareDoubles(ExtractNumeric(strX), (ExtractNumeric(strY) * 365.25));
				}
			}
			else  
			{
				// X must carry YRS, MOS or DYS; Y may be a bare letter or a plain number.
				throw new ArgumentException("Age Filter:  Unknown age qualifier received from RPMS, must be YRS, MOS, or DYS");
			}
		}

		private double ExtractNumeric(string strInput)
		{
			string strNumeric = "0123456789,.";
			System.Text.StringBuilder strbldNumeric = new System.Text.StringBuilder();

			for(int i = 0; i < strInput.Length; i++)
			{
				if (strNumeric.Contains(strInput[i].ToString()))
				{
					strbldNumeric.Append(strInput[i]);
				}
				else
				{
					break;
				}
			}

			if (strbldNumeric.ToString() == "")
			{
				throw new ArgumentException("Age Filter:  Invalid age filter value specified, must be like 4 YRS, 2 DYS, 6 MOS, etc.");
			}

			return  Convert.ToDouble(strbldNumeric.ToString());
		}

		/// <summary>
		/// Sign-based comparison: 4 against 4.5 gives -1, and 4.5 against 4 gives 1.
		/// </summary>
		private int CompareDoubles(double dblFirst, double dblSecond)
		{
			return dblFirst.CompareTo(dblSecond);
		}

	}
}
