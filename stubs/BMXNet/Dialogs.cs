// Stand-in for the broker client library's dialogs: login (DLoginInfo), server settings and division choice.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace GalvoZa.BMXNet
{
    /// <summary>Asks for the access and verify codes.</summary>
    public class DLoginInfo : Form
    {
        private TextBox txtAccess = new TextBox();
        private TextBox txtVerify = new TextBox();

        public DLoginInfo()
        {
            Text = "RPMS Login";
            txtAccess.UseSystemPasswordChar = true;
            txtVerify.UseSystemPasswordChar = true;
            DialogLayout.Build(this, new string[] { "Access Code:", "Verify Code:" }, new Control[] { txtAccess, txtVerify });
        }

        public string AccessCode
        {
            get { return txtAccess.Text; }
            set { txtAccess.Text = value; }
        }

        public string VerifyCode
        {
            get { return txtVerify.Text; }
            set { txtVerify.Text = value; }
        }
    }

    internal class DServerInfo : Form
    {
        private TextBox txtAddress = new TextBox();
        private NumericUpDown numPort = new NumericUpDown();
        private TextBox txtNameSpace = new TextBox();

        public DServerInfo(string address, int port, string nameSpace)
        {
            Text = "RPMS Server";
            numPort.Maximum = 65535;
            txtAddress.Text = address;
            numPort.Value = port;
            txtNameSpace.Text = nameSpace;
            DialogLayout.Build(this, new string[] { "Server Address:", "Server Port:", "Namespace:" }, new Control[] { txtAddress, numPort, txtNameSpace });
        }

        public string Address
        {
            get { return txtAddress.Text.Trim(); }
        }

        public int Port
        {
            get { return (int)numPort.Value; }
        }

        public string NameSpace
        {
            get { return txtNameSpace.Text.Trim(); }
        }
    }

    internal class DDivision : Form
    {
        private ComboBox cboDivision = new ComboBox();

        public DDivision(DataTable divisions, string current)
        {
            Text = "Select Division";
            cboDivision.DropDownStyle = ComboBoxStyle.DropDownList;
            cboDivision.DisplayMember = "NAME";
            cboDivision.ValueMember = "DUZ2";
            cboDivision.DataSource = divisions;
            DialogLayout.Build(this, new string[] { "Division:" }, new Control[] { cboDivision });
            Load += delegate { cboDivision.SelectedValue = current ?? ""; };
        }

        public string SelectedDivision
        {
            get { return Convert.ToString(cboDivision.SelectedValue); }
        }
    }

    internal static class DialogLayout
    {
        public static void Build(Form frm, string[] labels, Control[] inputs)
        {
            frm.FormBorderStyle = FormBorderStyle.FixedDialog;
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.MaximizeBox = false;
            frm.MinimizeBox = false;
            for (int i = 0; i < labels.Length; i++)
            {
                Label lbl = new Label();
                lbl.Text = labels[i];
                lbl.Location = new Point(12, 15 + i * 30);
                lbl.AutoSize = true;
                inputs[i].Location = new Point(120, 12 + i * 30);
                inputs[i].Width = 180;
                frm.Controls.Add(lbl);
                frm.Controls.Add(inputs[i]);
            }
            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(144, 20 + labels.Length * 30);
            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(225, 20 + labels.Length * 30);
            frm.Controls.Add(btnOK);
            frm.Controls.Add(btnCancel);
            frm.AcceptButton = btnOK;
            frm.CancelButton = btnCancel;
            frm.ClientSize = new Size(315, 55 + labels.Length * 30);
        }
    }
}
