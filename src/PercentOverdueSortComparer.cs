using System;
using System.Collections;
using Infragistics.Win.UltraWinGrid;

namespace GalvoZa.iCare
{
	/// <summary>
	/// Implements the IComparer interface to create a Percent Overdue column sorting routine
	/// </summary>
	public class PercentOverdueSortComparer : IComparer
	{
		public PercentOverdueSortComparer()
		{
		}

		public int Compare(Object x, Object y)
		{
			UltraGridCell ugcX = (UltraGridCell)x;
			UltraGridCell ugcY = (UltraGridCell)y;

			// The sort uses the row's PER_OVERDUE column, whichever cell is passed in.
			return decimal.Compare(iCareUtilities.UGCToDec(ugcX.Row, "PER_OVERDUE"),iCareUtilities.UGCToDec(ugcY.Row, "PER_OVERDUE"));
		}
	}
}
