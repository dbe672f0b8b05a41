using System.ComponentModel;
using System.Windows.Forms;

namespace GalvoZa.iCare
{
    /// <summary>
    /// A double-buffered TableLayoutPanel, so the edit forms that add and remove many field
    /// controls at run time redraw without flicker.
    /// </summary>
    public class DBLayoutPanel : TableLayoutPanel
    {
        public DBLayoutPanel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }

        public DBLayoutPanel(IContainer container)
            : this()
        {
            if (container != null) container.Add(this);
        }
    }
}
