using System.Collections;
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

        protected override ControlCollection CreateControlsInstance()
        {
            return new Cells(this);
        }

        private class Cells : TableLayoutControlCollection
        {
            public Cells(TableLayoutPanel owner) : base(owner) { }

            // Mono: ErrorProvider adds its icon window next to the control in the table, whose layout lists the controls and would give it a cell and move the fields after it
            public override IEnumerator GetEnumerator()
            {
                for (int i = 0; i < Count; i++) if (this[i].GetType().DeclaringType != typeof(ErrorProvider)) yield return this[i];
            }
        }
    }
}
