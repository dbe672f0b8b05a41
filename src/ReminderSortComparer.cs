using System;
using System.Collections;
using Infragistics.Win.UltraWinGrid;

namespace GalvoZa.iCare
{
	/// <summary>
	/// Implements the IComparer interface to create a date sorting routine for reminders
	/// </summary>
	public class ReminderSortComparer : IComparer
	{
		public ReminderSortComparer()
		{
		}

		public int Compare(Object x, Object y)
		{
			UltraGridCell ugcX = (UltraGridCell)x;
			UltraGridCell ugcY = (UltraGridCell)y;

			DateTime datx;
			bool blnretx = DateTime.TryParse(ugcX.Value.ToString(), out datx);
			DateTime daty;
			bool blnrety = DateTime.TryParse(ugcY.Value.ToString(), out daty);
			// A value that fails to parse leaves DateTime.MinValue, so blank or marker values sort
			// before every real date.
			int intret =  DateTime.Compare(datx, daty);
			return intret;
		}
	}
}
