// Stand-in for the outside RichTextBoxPrintCtrl control: a RichTextBox that prints its plain text page by page.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace RichTextBoxPrintCtrl
{
    public class RichTextBoxPrintCtrl : RichTextBox
    {
        /// <summary>
        /// Lays out the text from charFrom up to charTo in the page's margin bounds, draws it
        /// unless measureOnly, and returns the index of the first character that did not fit
        /// (charTo when all of it did).
        /// </summary>
        public int Print(int charFrom, int charTo, PrintPageEventArgs e, bool measureOnly)
        {
            string text = this.Text;
            charTo = Math.Min(charTo, text.Length);
            if (charFrom >= charTo) return charTo;

            string part = text.Substring(charFrom, charTo - charFrom);
            RectangleF bounds = e.MarginBounds;
            // Mono: libgdiplus gives a printer page no visible bounds and lays text out on it in points, while lines go in the page unit (1/100 inch); there the text goes in points.
            float k = e.Graphics.VisibleClipBounds.IsEmpty && e.Graphics.PageUnit == GraphicsUnit.Display ? 0.72f : 1f;
            bounds = new RectangleF(bounds.X * k, bounds.Y * k, bounds.Width * k, bounds.Height * k);
            GraphicsState state = e.Graphics.Save();
            if (k != 1f) e.Graphics.PageUnit = GraphicsUnit.Point;
            // Mono: there it also sizes fonts at 96 dpi, so text came out 4/3 too large; the font is sized down by 72/96.
            using (Font font = new Font(this.Font.FontFamily, this.Font.SizeInPoints * (k != 1f ? 0.75f : 1f), this.Font.Style))
            // NoClip: a text wider than the bounds is drawn past them, not cut off.
            using (StringFormat format = new StringFormat(StringFormatFlags.LineLimit | StringFormatFlags.NoClip))
            {
                int charsFitted;
                int linesFilled;
                e.Graphics.MeasureString(part, font, bounds.Size, format, out charsFitted, out linesFilled);
                if (!measureOnly)
                {
                    e.Graphics.DrawString(part.Substring(0, charsFitted), font, Brushes.Black, bounds, format);
                }
                e.Graphics.Restore(state);
                // A page that fits nothing still moves on by one character, so printing ends.
                return charFrom + Math.Max(charsFitted, 1);
            }
        }
    }
}
