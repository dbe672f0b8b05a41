/*
 * Compares two filter values as strings, treating null as the empty string, so null and "" compare
 * equal.
 */
using System;
using System.Collections;

namespace GalvoZa.iCare
{
	public class ColumnFilterComparer : IComparer
	{
		public ColumnFilterComparer()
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

			return string.Compare(strX, strY);
		}
	}

}
