/*
 * Translates the reminder markers "N/A", "NDA" and "{D}" into fixed times on 1 January 0001 for
 * the owner value, and back again for the editor, using the same times as ReminderFilterComparer.
 * Display conversions pass the value through unchanged.
 */
using System;
using Infragistics.Win;


namespace GalvoZa.iCare
{
	/// <summary>
	/// Custom Filter used to translate specially formatted reminder dates into something the ComboBox can handle
	/// </summary>
	class ReminderDateDataFilter : IEditorDataFilter
	{
    object IEditorDataFilter.Convert(EditorDataFilterConvertArgs args)
    {
      switch (args.Direction)
      {
        case ConversionDirection.EditorToOwner:
          args.Handled = true;
          // The three times differ by a second or a minute, so as dates NDA sorts before {D},
          // which sorts before N/A.
          if (args.Value.ToString() == "N/A") return "01/01/0001 12:01:00 AM";
          else if (args.Value.ToString() == "NDA") return "01/01/0001 12:00:00 AM";
          else if (args.Value.ToString() == "{D}") return "01/01/0001 12:00:01 AM";
          else return args.Value;
        case ConversionDirection.OwnerToEditor:
          args.Handled = true;
          // Convert.ToDateTime turns a null value into DateTime.MinValue, which equals the NDA
          // time, so a null owner value shows as "NDA".
          if (Convert.ToDateTime(args.Value) == DateTime.Parse("01/01/0001 12:01:00 AM")) return "N/A";
          else if (Convert.ToDateTime(args.Value) == DateTime.Parse("01/01/0001 12:00:00 AM")) return "NDA";
          else if (Convert.ToDateTime(args.Value) == DateTime.Parse("01/01/0001 12:00:01 AM")) return "{D}";
          else return args.Value;
        case ConversionDirection.DisplayToEditor:
          args.Handled = true;
          return args.Value;
        case ConversionDirection.EditorToDisplay:
          args.Handled = true;
          return args.Value;
      }

      // Reached only for a direction outside the four cases handled above.
      throw new Exception("Invalid value passed into ReminderDateDataFilter.Convert()");
    }
	}
}
