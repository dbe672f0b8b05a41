/*
 * Sorts grid cells by the value each cell's row holds in the column named at construction, which
 * need not be the cell's own column.
 */
using System;
using System.Collections;
using Infragistics.Win.UltraWinGrid;

namespace GalvoZa.iCare
{
	/// <summary>
	/// Implements the IComparer interface to create a single column sorting routine
	/// </summary>
	public class ColumnSortComparer : IComparer
	{
		/// <summary>
		/// Column key used for every lookup; the parameterless constructor leaves it empty.
		/// </summary>
		private string strColumnName;
		public ColumnSortComparer()
		{
			strColumnName = "";
		}

		public ColumnSortComparer(string ColumnName)
		{
			strColumnName = ColumnName;
		}

		public int Compare(Object x, Object y)
		{
			UltraGridCell ugcX = (UltraGridCell)x;
			UltraGridCell ugcY = (UltraGridCell)y;

			object objx = ugcX.Row.GetCellValue(ugcX.GridItemBase.Band.Columns[strColumnName]);
			object objy = ugcY.Row.GetCellValue(ugcY.GridItemBase.Band.Columns[strColumnName]);

			//check if int - sort by numeric value if so.
			
			if (iCareUtilities.IsInteger(objx) && iCareUtilities.IsInteger(objy))
			{
				// When both values pass iCareUtilities.IsInteger they are compared as integers, so
				// 9 sorts before 10; otherwise the UGCToStr texts go to string.Compare, where "10"
				// would sort before "9".
				if (iCareUtilities.UGCToInt(ugcX.Row, strColumnName) > iCareUtilities.UGCToInt(ugcY.Row, strColumnName)) 
				{
					return 1;
				}
				else if (iCareUtilities.UGCToInt(ugcX.Row, strColumnName) == iCareUtilities.UGCToInt(ugcY.Row, strColumnName)) 
				{
					return 0;
				}
				else 
				{
					return -1;
				}
			}
			else
				return string.Compare(iCareUtilities.UGCToStr(ugcX.Row, strColumnName),iCareUtilities.UGCToStr(ugcY.Row, strColumnName));
		}
	}
}
