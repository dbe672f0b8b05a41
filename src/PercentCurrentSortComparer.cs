using System;
using System.Collections;
using Infragistics.Win.UltraWinGrid;

namespace GalvoZa.iCare
{
	/// <summary>
	/// Implements the IComparer interface to create a Percent Current column sorting routine
	/// </summary>
	public class PercentCurrentSortComparer : IComparer
	{
		public PercentCurrentSortComparer()
		{
		}

		public int Compare(Object x, Object y)
		{
			UltraGridCell ugcX = (UltraGridCell)x;
			UltraGridCell ugcY = (UltraGridCell)y;

			// The sort uses the row's PER_CURRENT column, whichever cell is passed in.
			return decimal.Compare(iCareUtilities.UGCToDec(ugcX.Row, "PER_CURRENT"),iCareUtilities.UGCToDec(ugcY.Row, "PER_CURRENT"));
		}
	}
}
