using System;
using System.Collections;
using Infragistics.Win.UltraWinGrid;
using System.Globalization;

namespace GalvoZa.iCare
{
	/// <summary>
	/// Implements the IComparer interface to create a numeric sorting routine for PCC measurements
	/// </summary>
	public class PCCMeasurementSortComparer : IComparer
	{
		public PCCMeasurementSortComparer()
		{
		}

		public int Compare(Object x, Object y)
		{
			UltraGridCell ugcX = (UltraGridCell)x;
			UltraGridCell ugcY = (UltraGridCell)y;

            string strx = Convert.ToString(ugcX.Value, CultureInfo.InvariantCulture);
            string stry = Convert.ToString(ugcY.Value, CultureInfo.InvariantCulture);

            // The decimal parse below uses the same invariant culture as the double check, so
            // "1,234.5" is read as 1234.5 and not by the user's locale.
            if (IsNumeric(strx) && IsNumeric(stry))
            {
                decimal decx; decimal.TryParse(strx, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out decx);
                decimal decy; decimal.TryParse(stry, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out decy);

                return decimal.Compare (decx, decy );
            }
            else if ( IsNumeric(strx) )
            {
                //X is numeric, Y is not numeric, so Y has to come first
                return -1;
            }
            else if ( IsNumeric(stry)  )
            {
                //X is not numeric, Y is numeric, so X has to come first
                return 1;
            }
            else
            {
                //Neither are numeric, default to text sort
                // ignore case
                return string.Compare(strx, stry, true);
            }
        }

        /// <summary>
        /// Any NumberStyles with the invariant culture accepts signs, thousands separators,
        /// currency symbols and exponents.
        /// </summary>
        private static bool IsNumeric(Object Expression)
        {
            bool isNum;
            double retNum;
            isNum = Double.TryParse(Convert.ToString(Expression), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out retNum);
            return isNum;
        } 	
    }
}
