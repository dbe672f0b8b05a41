namespace GalvoZa.iCare
{
    partial class DRegBatchEdit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ubtnOK = new Infragistics.Win.Misc.UltraButton();
            this.ubtnCancel = new Infragistics.Win.Misc.UltraButton();
            this.ugbInputForm = new Infragistics.Win.Misc.UltraGroupBox();
            this.pnlInputForm = new System.Windows.Forms.Panel();
            this.dblpInput = new DBLayoutPanel(this.components);
            this.lblSpacer = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.ttRegBatchEdit = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ugbInputForm)).BeginInit();
            this.ugbInputForm.SuspendLayout();
            this.pnlInputForm.SuspendLayout();
            this.dblpInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // ubtnOK
            // 
            this.ubtnOK.AccessibleDescription = "OK button to commit user input";
            this.ubtnOK.AccessibleName = "OK button";
            this.ubtnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ubtnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ubtnOK.Location = new System.Drawing.Point(421, 238);
            this.ubtnOK.Name = "ubtnOK";
            this.ubtnOK.Size = new System.Drawing.Size(75, 23);
            this.ubtnOK.TabIndex = 4;
            this.ubtnOK.Text = "OK";
            this.ubtnOK.Click += new System.EventHandler(this.ubtnOK_Click);
            // 
            // ubtnCancel
            // 
            this.ubtnCancel.AccessibleDescription = "Cancel button to cancel user input";
            this.ubtnCancel.AccessibleName = "Cancel button";
            this.ubtnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ubtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ubtnCancel.CausesValidation = false;
            this.ubtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ubtnCancel.Location = new System.Drawing.Point(502, 238);
            this.ubtnCancel.Name = "ubtnCancel";
            this.ubtnCancel.Size = new System.Drawing.Size(75, 23);
            this.ubtnCancel.TabIndex = 5;
            this.ubtnCancel.Text = "Cancel";
            this.ubtnCancel.Click += new System.EventHandler(this.ubtnCancel_Click);
            // 
            // ugbInputForm
            // 
            this.ugbInputForm.Controls.Add(this.pnlInputForm);
            this.ugbInputForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugbInputForm.Location = new System.Drawing.Point(0, 0);
            this.ugbInputForm.Name = "ugbInputForm";
            this.ugbInputForm.Size = new System.Drawing.Size(592, 273);
            this.ugbInputForm.TabIndex = 2;
            this.ugbInputForm.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // pnlInputForm
            // 
            this.pnlInputForm.BackColor = System.Drawing.Color.Transparent;
            this.pnlInputForm.Controls.Add(this.dblpInput);
            this.pnlInputForm.Controls.Add(this.ubtnCancel);
            this.pnlInputForm.Controls.Add(this.ubtnOK);
            this.pnlInputForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInputForm.Location = new System.Drawing.Point(3, 0);
            this.pnlInputForm.Margin = new System.Windows.Forms.Padding(6);
            this.pnlInputForm.Name = "pnlInputForm";
            this.pnlInputForm.Size = new System.Drawing.Size(586, 270);
            this.pnlInputForm.TabIndex = 0;
            // 
            // dblpInput
            // 
            this.dblpInput.AutoSize = true;
            this.dblpInput.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dblpInput.ColumnCount = 2;
            this.dblpInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.dblpInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.dblpInput.Controls.Add(this.lblSpacer, 0, 0);
            this.dblpInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.dblpInput.Location = new System.Drawing.Point(0, 0);
            this.dblpInput.Name = "dblpInput";
            this.dblpInput.Padding = new System.Windows.Forms.Padding(2);
            this.dblpInput.RowCount = 1;
            this.dblpInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpInput.Size = new System.Drawing.Size(586, 14);
            this.dblpInput.TabIndex = 0;
            this.dblpInput.SetColumnSpan(this.lblSpacer, 2);
            // 
            // lblSpacer
            // 
            this.lblSpacer.Location = new System.Drawing.Point(5, 2);
            this.lblSpacer.Name = "lblSpacer";
            this.lblSpacer.Size = new System.Drawing.Size(100, 10);
            this.lblSpacer.TabIndex = 0;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // DRegBatchEdit
            // 
            this.AccessibleDescription = "Used to gather user input";
            this.AccessibleName = "Input Box";
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Dialog;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 273);
            this.Controls.Add(this.ugbInputForm);
            this.MinimumSize = new System.Drawing.Size(600, 300);
            this.Name = "DRegBatchEdit";
            this.Text = "Update Care Mgmt Data";
            ((System.ComponentModel.ISupportInitialize)(this.ugbInputForm)).EndInit();
            this.ugbInputForm.ResumeLayout(false);
            this.pnlInputForm.ResumeLayout(false);
            this.pnlInputForm.PerformLayout();
            this.dblpInput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraButton ubtnOK;
        private Infragistics.Win.Misc.UltraButton ubtnCancel;
        private Infragistics.Win.Misc.UltraGroupBox ugbInputForm;
        private System.Windows.Forms.Panel pnlInputForm;
        private DBLayoutPanel dblpInput;
        private System.Windows.Forms.Label lblSpacer;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ToolTip ttRegBatchEdit;
    }
}
