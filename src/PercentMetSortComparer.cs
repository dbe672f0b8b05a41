using System;
using System.Collections;
using Infragistics.Win.UltraWinGrid;

namespace GalvoZa.iCare
{
	/// <summary>
	/// Implements the IComparer interface to create a Percent Met column sorting routine
	/// </summary>
	public class PercentMetSortComparer : IComparer
	{
		public PercentMetSortComparer()
		{
		}

		/// <summary>
		/// Both arguments must be UltraGridCell objects, or the casts throw; the sort uses the
		/// row's PERCENT column, not the cell's own value.
		/// </summary>
		public int Compare(Object x, Object y)
		{
			UltraGridCell ugcX = (UltraGridCell)x;
			UltraGridCell ugcY = (UltraGridCell)y;

			return decimal.Compare(iCareUtilities.UGCToDec(ugcX.Row, "PERCENT"),iCareUtilities.UGCToDec(ugcY.Row, "PERCENT"));
		}
	}
}
