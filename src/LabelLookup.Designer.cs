namespace GalvoZa.iCare
{
    partial class LabelLookup
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.BindingSource m_bs;
        private System.Windows.Forms.Label lblLabel;
        public Infragistics.Win.Misc.UltraButton ubtnButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_bs = new System.Windows.Forms.BindingSource(this.components);
            this.lblLabel = new System.Windows.Forms.Label();
            this.ubtnButton = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.m_bs)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLabel
            // 
            this.lblLabel.AutoEllipsis = true;
            this.lblLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLabel.Name = "lblLabel";
            this.lblLabel.TabIndex = 0;
            this.lblLabel.Text = "{none}";
            this.lblLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ubtnButton
            // 
            this.ubtnButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.ubtnButton.Name = "ubtnButton";
            this.ubtnButton.Size = new System.Drawing.Size(25, 21);
            this.ubtnButton.TabIndex = 1;
            this.ubtnButton.Text = "...";
            this.ubtnButton.Click += new System.EventHandler(this.ubtnButton_Click);
            // 
            // LabelLookup
            // 
            this.Controls.Add(this.lblLabel);
            this.Controls.Add(this.ubtnButton);
            this.Name = "LabelLookup";
            this.Size = new System.Drawing.Size(200, 21);
            ((System.ComponentModel.ISupportInitialize)(this.m_bs)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
