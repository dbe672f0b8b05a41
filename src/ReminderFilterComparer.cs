using System;
using System.Collections;

namespace GalvoZa.iCare
{
	/// <summary>
	/// Compares reminder filter values as dates, translating the special reminder markers
	/// </summary>
	public class ReminderFilterComparer : IComparer
	{
		public ReminderFilterComparer()
		{
		}
    public int Compare(Object x, Object y)
    {
      // If either side is null, both sides are compared as strings, with null read as empty.
      if ( (x == null) || ( y == null) )
      {
        string strX = x == null? string.Empty : x.ToString();
        string strY = y == null? string.Empty : y.ToString();
        return string.Compare(strX, strY);
      }

      //Examine the Filter.Text value (ie. the combo) value, not the value across from it
      DateTime dat1;
      if (!DateTime.TryParse(x.ToString(), out dat1))
        dat1 = ConvertSpecialDateString(x.ToString());

      DateTime dat2;
      if (!DateTime.TryParse(y.ToString(), out dat2))
        dat2 = ConvertSpecialDateString(y.ToString());
      
      return DateTime.Compare( dat1, dat2);

    }

    /// <summary>
    /// The markers order as NDA (midnight), then {D} (one second later), then N/A (one minute
    /// later), all before any real date. Any other text maps to MinValue, the same as NDA.
    /// </summary>
    private DateTime ConvertSpecialDateString(string strDate)
    {
      switch (strDate)
      {
        case "N/A":
          return DateTime.Parse("01/01/0001 12:01:00 AM");
        case "NDA":
          return DateTime.Parse("01/01/0001 12:00:00 AM");
        case "{D}":
          return DateTime.Parse("01/01/0001 12:00:01 AM");
      }

      return DateTime.MinValue;
    }
	}
}
