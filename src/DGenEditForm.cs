using System.Windows.Forms;

namespace GalvoZa.iCare
{
    /// <summary>
    /// The dialog that hosts a generic edit control (GenEditControl, named dGenEdit1); the
    /// caller configures the control, calls its InitializeForm and shows the dialog.
    /// </summary>
    public class DGenEditForm : System.Windows.Forms.Form
    {
        private DGenEdit dGenEdit1;

        public DGenEditForm()
        {
            InitializeComponent();
        }

        public DGenEdit GenEditControl
        {
            get { return dGenEdit1; }
        }

        private void InitializeComponent()
        {
            this.dGenEdit1 = new DGenEdit();
            this.SuspendLayout();
            // 
            // dGenEdit1
            // 
            this.dGenEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGenEdit1.Name = "dGenEdit1";
            this.dGenEdit1.TabIndex = 0;
            // 
            // DGenEditForm
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.dGenEdit1);
            this.MinimizeBox = false;
            this.Name = "DGenEditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
