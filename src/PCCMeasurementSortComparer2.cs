using System;
using System.Collections;

using Infragistics.Win.UltraWinGrid;

namespace GalvoZa.iCare
{
	/// <summary>
	/// Implements the IComparer interface to create a numeric sorting routine for PCC measurements
	/// </summary>
	public class PCCMeasurementSortComparer2 : IComparer
	{
		public PCCMeasurementSortComparer2()
		{
		}

		public int Compare(Object x, Object y)
		{
			UltraGridCell ugcX = (UltraGridCell)x;
			UltraGridCell ugcY = (UltraGridCell)y;

			// The sort key comes from the row's VALUE column, whatever column the sorted cell
			// belongs to.
			object objx = ugcX.Row.GetCellValue(ugcX.GridItemBase.Band.Columns["VALUE"]);
			object objy = ugcY.Row.GetCellValue(ugcY.GridItemBase.Band.Columns["VALUE"]);

			decimal decxCellValue = ExtractNumeric(Convert.ToString(objx));
			decimal decyCellValue = ExtractNumeric(Convert.ToString(objy));

			System.Diagnostics.Debug.WriteLine("decxCellValue = " + decxCellValue.ToString());
			System.Diagnostics.Debug.WriteLine("decyCellValue = " + decyCellValue.ToString());

			return decimal.Compare( decxCellValue, decyCellValue);

		}

		/// <summary>
		/// Only the leading run of digits, commas and periods is kept: "120/80" becomes 120, and
		/// "5.6 mg" becomes 5.6.
		/// </summary>
		private decimal ExtractNumeric(string strInput)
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

			// A value that does not begin with a digit, comma or period sorts as zero.
			if (strbldNumeric.ToString() == "")
			{
				return 0m;
			}

			return  Convert.ToDecimal(strbldNumeric.ToString());
		}
	}
}
