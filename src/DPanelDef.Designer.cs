using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalvoZa.iCare
{
    public partial class DPanelDef : System.Windows.Forms.Form
    {
        #region Part 2 - InitializeComponent

        private void InitializeComponentPart2()
        {
            #region Part 2 - Local Variables

            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();

            #endregion

            #region Part 2 - ubtnApptStatusEdit Properties

            this.ubtnApptStatusEdit.TabIndex = 120;
            this.ubtnApptStatusEdit.Text = "Edit";
            this.ubtnApptStatusEdit.Click += new System.EventHandler(this.ubtnApptStatusEdit_Click);

            #endregion

            #region Part 2 - radByClinic2 Properties

            this.radByClinic2.AutoSize = true;
            this.radByClinic2.Checked = true;
            this.radByClinic2.Location = new System.Drawing.Point(6, 22);
            this.radByClinic2.Name = "radByClinic2";
            this.radByClinic2.Size = new System.Drawing.Size(121, 17);
            this.radByClinic2.TabIndex = 0;
            this.radByClinic2.TabStop = true;
            this.radByClinic2.Text = "By Scheduling Clinic";
            this.radByClinic2.CheckedChanged += new System.EventHandler(this.radApptByClinic_CheckedChanged);

            #endregion

            #region Part 2 - lstSchedApptStatuses Properties

            this.lstSchedApptStatuses.Location = new System.Drawing.Point(410, 22);
            this.lstSchedApptStatuses.Name = "lstSchedApptStatuses";
            this.lstSchedApptStatuses.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstSchedApptStatuses.Size = new System.Drawing.Size(162, 69);
            this.lstSchedApptStatuses.TabIndex = 119;
            this.lstSchedApptStatuses.TabStop = false;

            #endregion

            #region Part 2 - lblApptStatus Properties

            this.lblApptStatus.Location = new System.Drawing.Point(333, 22);
            this.lblApptStatus.Name = "lblApptStatus";
            this.lblApptStatus.Size = new System.Drawing.Size(71, 40);
            this.lblApptStatus.TabIndex = 118;
            this.lblApptStatus.Text = "Appointment Status:";
            this.lblApptStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            #endregion

            #region Part 2 - radByStopCode2 Properties

            this.radByStopCode2.AutoSize = true;
            this.radByStopCode2.Location = new System.Drawing.Point(6, 45);
            this.radByStopCode2.Name = "radByStopCode2";
            this.radByStopCode2.Size = new System.Drawing.Size(87, 17);
            this.radByStopCode2.TabIndex = 1;
            this.radByStopCode2.Text = "By Visit Clinic";
            this.radByStopCode2.CheckedChanged += new System.EventHandler(this.radApptByStopCode_CheckedChanged);
            #endregion

            #region Part 2 - lstSchedApptsParams2 Properties
            this.lstSchedApptsParams2.Location = new System.Drawing.Point(133, 22);
            this.lstSchedApptsParams2.Name = "lstSchedApptsParams2";
            this.lstSchedApptsParams2.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstSchedApptsParams2.Size = new System.Drawing.Size(176, 69);
            this.lstSchedApptsParams2.TabIndex = 3;
            this.lstSchedApptsParams2.TabStop = false;
            #endregion

            #region Part 2 - ubtnSchedEdit2 Properties
            this.ubtnSchedEdit2.Location = new System.Drawing.Point(57, 70);
            this.ubtnSchedEdit2.Name = "ubtnSchedEdit2";
            this.ubtnSchedEdit2.Size = new System.Drawing.Size(70, 21);
            this.ubtnSchedEdit2.TabIndex = 2;
            this.ubtnSchedEdit2.Text = "Edit";
            this.ubtnSchedEdit2.Click += new System.EventHandler(this.ubtnSchedEdit2_Click);
            this.ubtnSchedEdit2.Enter += new System.EventHandler(this.ubtnSchedEdit2_Enter);
            #endregion

            #region Part 2 - lblSelectLocationMsg Properties

            this.lblSelectLocationMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectLocationMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblSelectLocationMsg.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSelectLocationMsg.Location = new System.Drawing.Point(343, 61);
            this.lblSelectLocationMsg.Name = "lblSelectLocationMsg";
            this.lblSelectLocationMsg.Size = new System.Drawing.Size(141, 18);
            this.lblSelectLocationMsg.TabIndex = 117;
            this.lblSelectLocationMsg.Text = "Select at least one location";
            this.lblSelectLocationMsg.Visible = false;
            #endregion

            #region Part 2 - pnlPatsAssignedTo2 Properties

            this.pnlPatsAssignedTo2.Controls.Add(this.lblReqSpecProvTypes);
            this.pnlPatsAssignedTo2.Controls.Add(this.lblSpecProvType);
            this.pnlPatsAssignedTo2.Controls.Add(this.ubtnEditSpecProv);
            this.pnlPatsAssignedTo2.Controls.Add(this.lstSpecProvTypes);
            this.pnlPatsAssignedTo2.Controls.Add(this.lblPatsAssignedToProv);
            this.pnlPatsAssignedTo2.Controls.Add(this.lblSelectTypeMsg2);
            this.pnlPatsAssignedTo2.Controls.Add(this.lblReqBothTmframe2);
            this.pnlPatsAssignedTo2.Controls.Add(this.lblReqPrimTmframe2);
            this.pnlPatsAssignedTo2.Controls.Add(this.lblReqBothNum2);
            this.pnlPatsAssignedTo2.Controls.Add(this.lblReqPrimNum2);
            this.pnlPatsAssignedTo2.Controls.Add(this.cboPrimTimeframe2);
            this.pnlPatsAssignedTo2.Controls.Add(this.cboBothNumOfVisits2);
            this.pnlPatsAssignedTo2.Controls.Add(this.cboPatsAssignedProv2);
            this.pnlPatsAssignedTo2.Controls.Add(this.cboBothTimeframe2);
            this.pnlPatsAssignedTo2.Controls.Add(this.cboPrimNumOfVisits2);
            this.pnlPatsAssignedTo2.Controls.Add(this.lblNumOfVisits2);
            this.pnlPatsAssignedTo2.Controls.Add(this.lblType2);
            this.pnlPatsAssignedTo2.Controls.Add(this.chkCaseManager2);
            this.pnlPatsAssignedTo2.Controls.Add(this.chkBoth2);
            this.pnlPatsAssignedTo2.Controls.Add(this.chkDPCP2);
            this.pnlPatsAssignedTo2.Controls.Add(this.chkPrimary2);
            this.pnlPatsAssignedTo2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPatsAssignedTo2.Location = new System.Drawing.Point(0, 111);
            this.pnlPatsAssignedTo2.Name = "pnlPatsAssignedTo2";
            this.pnlPatsAssignedTo2.Size = new System.Drawing.Size(0, 161);
            this.pnlPatsAssignedTo2.TabIndex = 1;
            this.pnlPatsAssignedTo2.TabStop = true;
            #endregion

            #region Part 2 - lblReqSpecProvTypes Properties

            this.lblReqSpecProvTypes.BackColor = System.Drawing.Color.Transparent;
            this.lblReqSpecProvTypes.Enabled = false;
            this.lblReqSpecProvTypes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblReqSpecProvTypes.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblReqSpecProvTypes.Location = new System.Drawing.Point(603, 40);
            this.lblReqSpecProvTypes.Name = "lblReqSpecProvTypes";
            this.lblReqSpecProvTypes.Size = new System.Drawing.Size(10, 18);
            this.lblReqSpecProvTypes.TabIndex = 49;
            this.lblReqSpecProvTypes.Text = "*";
            #endregion

            #region Part 2 - lblSpecProvType Properties

            this.lblSpecProvType.BackColor = System.Drawing.Color.Transparent;
            this.lblSpecProvType.Enabled = false;
            this.lblSpecProvType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblSpecProvType.Location = new System.Drawing.Point(386, 40);
            this.lblSpecProvType.Name = "lblSpecProvType";
            this.lblSpecProvType.Size = new System.Drawing.Size(61, 30);
            this.lblSpecProvType.TabIndex = 48;
            this.lblSpecProvType.Text = "Specialty Type:";
            this.lblSpecProvType.TextAlign = System.Drawing.ContentAlignment.TopRight;
            #endregion

            #region Part 2 - ubtnEditSpecProv Properties

            this.ubtnEditSpecProv.Enabled = false;
            this.ubtnEditSpecProv.Location = new System.Drawing.Point(399, 73);
            this.ubtnEditSpecProv.Name = "ubtnEditSpecProv";
            this.ubtnEditSpecProv.Size = new System.Drawing.Size(48, 23);
            this.ubtnEditSpecProv.TabIndex = 5;
            this.ubtnEditSpecProv.Text = "Edit";
            this.ubtnEditSpecProv.Click += new System.EventHandler(this.ubtnEditSpecProvTypes_Click);
            this.ubtnEditSpecProv.Enter += new System.EventHandler(this.ubtnEditSpecProv_Enter);
            #endregion

            #region Part 2 - lstSpecProvTypes Properties

            this.lstSpecProvTypes.Enabled = false;
            this.lstSpecProvTypes.FormattingEnabled = true;
            this.lstSpecProvTypes.Location = new System.Drawing.Point(453, 40);
            this.lstSpecProvTypes.Name = "lstSpecProvTypes";
            this.lstSpecProvTypes.Size = new System.Drawing.Size(144, 56);
            this.lstSpecProvTypes.TabIndex = 47;
            this.lstSpecProvTypes.TabStop = false;
            #endregion

            #region Part 2 - lblPatsAssignedToProv Properties

            this.lblPatsAssignedToProv.AutoSize = true;
            this.lblPatsAssignedToProv.Location = new System.Drawing.Point(4, 12);
            this.lblPatsAssignedToProv.Name = "lblPatsAssignedToProv";
            this.lblPatsAssignedToProv.Size = new System.Drawing.Size(53, 13);
            this.lblPatsAssignedToProv.TabIndex = 0;
            this.lblPatsAssignedToProv.Text = "*Provider:";
            #endregion

            #region Part 2 - lblSelectTypeMsg2 Properties

            this.lblSelectTypeMsg2.AutoSize = true;
            this.lblSelectTypeMsg2.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectTypeMsg2.Enabled = false;
            this.lblSelectTypeMsg2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblSelectTypeMsg2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSelectTypeMsg2.Location = new System.Drawing.Point(318, 14);
            this.lblSelectTypeMsg2.Name = "lblSelectTypeMsg2";
            this.lblSelectTypeMsg2.Size = new System.Drawing.Size(118, 13);
            this.lblSelectTypeMsg2.TabIndex = 45;
            this.lblSelectTypeMsg2.Text = "Select at least one type";
            #endregion

            #region Part 2 - lblReqBothTmframe2 Properties

            this.lblReqBothTmframe2.BackColor = System.Drawing.Color.Transparent;
            this.lblReqBothTmframe2.Enabled = false;
            this.lblReqBothTmframe2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblReqBothTmframe2.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblReqBothTmframe2.Location = new System.Drawing.Point(603, 140);
            this.lblReqBothTmframe2.Name = "lblReqBothTmframe2";
            this.lblReqBothTmframe2.Size = new System.Drawing.Size(10, 18);
            this.lblReqBothTmframe2.TabIndex = 44;
            this.lblReqBothTmframe2.Text = "*";
            #endregion

            #region Part 2 - lblReqPrimTmframe2 Properties

            this.lblReqPrimTmframe2.BackColor = System.Drawing.Color.Transparent;
            this.lblReqPrimTmframe2.Enabled = false;
            this.lblReqPrimTmframe2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblReqPrimTmframe2.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblReqPrimTmframe2.Location = new System.Drawing.Point(603, 116);
            this.lblReqPrimTmframe2.Name = "lblReqPrimTmframe2";
            this.lblReqPrimTmframe2.Size = new System.Drawing.Size(10, 18);
            this.lblReqPrimTmframe2.TabIndex = 43;
            this.lblReqPrimTmframe2.Text = "*";
            #endregion

            #region Part 2 - lblReqBothNum2 Properties

            this.lblReqBothNum2.BackColor = System.Drawing.Color.Transparent;
            this.lblReqBothNum2.Enabled = false;
            this.lblReqBothNum2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblReqBothNum2.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblReqBothNum2.Location = new System.Drawing.Point(499, 140);
            this.lblReqBothNum2.Name = "lblReqBothNum2";
            this.lblReqBothNum2.Size = new System.Drawing.Size(10, 18);
            this.lblReqBothNum2.TabIndex = 42;
            this.lblReqBothNum2.Text = "*";
            #endregion

            #region Part 2 - lblReqPrimNum2 Properties

            this.lblReqPrimNum2.BackColor = System.Drawing.Color.Transparent;
            this.lblReqPrimNum2.Enabled = false;
            this.lblReqPrimNum2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblReqPrimNum2.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblReqPrimNum2.Location = new System.Drawing.Point(499, 116);
            this.lblReqPrimNum2.Name = "lblReqPrimNum2";
            this.lblReqPrimNum2.Size = new System.Drawing.Size(10, 18);
            this.lblReqPrimNum2.TabIndex = 41;
            this.lblReqPrimNum2.Text = "*";
            #endregion

            #region Part 2 - cboPrimTimeframe2 Properties

            this.cboPrimTimeframe2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cboPrimTimeframe2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboPrimTimeframe2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPrimTimeframe2.Enabled = false;
            this.cboPrimTimeframe2.Location = new System.Drawing.Point(514, 115);
            this.cboPrimTimeframe2.Name = "cboPrimTimeframe2";
            this.cboPrimTimeframe2.Size = new System.Drawing.Size(84, 21);
            this.cboPrimTimeframe2.TabIndex = 8;
            this.cboPrimTimeframe2.SelectedIndexChanged += new System.EventHandler(this.cbo_SelectedIndexChanged);
            this.cboPrimTimeframe2.Enter += new System.EventHandler(this.ClearErrorOnControl);
            #endregion

            #region Part 2 - cboBothNumOfVisits2 Properties

            this.cboBothNumOfVisits2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cboBothNumOfVisits2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboBothNumOfVisits2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBothNumOfVisits2.Enabled = false;
            this.cboBothNumOfVisits2.Location = new System.Drawing.Point(453, 138);
            this.cboBothNumOfVisits2.Name = "cboBothNumOfVisits2";
            this.cboBothNumOfVisits2.Size = new System.Drawing.Size(42, 21);
            this.cboBothNumOfVisits2.TabIndex = 10;
            this.cboBothNumOfVisits2.SelectedIndexChanged += new System.EventHandler(this.cbo_SelectedIndexChanged);
            this.cboBothNumOfVisits2.Enter += new System.EventHandler(this.ClearErrorOnControl);
            #endregion

            #region Part 2 - cboPatsAssignedProv2 Properties

            this.cboPatsAssignedProv2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cboPatsAssignedProv2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboPatsAssignedProv2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPatsAssignedProv2.Location = new System.Drawing.Point(60, 8);
            this.cboPatsAssignedProv2.Name = "cboPatsAssignedProv2";
            this.cboPatsAssignedProv2.Size = new System.Drawing.Size(156, 21);
            this.cboPatsAssignedProv2.TabIndex = 1;
            this.cboPatsAssignedProv2.SelectedIndexChanged += new System.EventHandler(this.cboPatsAssignedProv2_SelectedIndexChanged);
            this.cboPatsAssignedProv2.Enter += new System.EventHandler(this.cboPatsAssignedProv2_Enter);
            this.cboPatsAssignedProv2.DropDown += new System.EventHandler(this.cboPatsAssignedProv2_DropDown);
            #endregion

            #region Part 2 - cboBothTimeframe2 Properties

            this.cboBothTimeframe2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cboBothTimeframe2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboBothTimeframe2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBothTimeframe2.Enabled = false;
            this.cboBothTimeframe2.Location = new System.Drawing.Point(514, 138);
            this.cboBothTimeframe2.Name = "cboBothTimeframe2";
            this.cboBothTimeframe2.Size = new System.Drawing.Size(84, 21);
            this.cboBothTimeframe2.TabIndex = 11;
            this.cboBothTimeframe2.SelectedIndexChanged += new System.EventHandler(this.cbo_SelectedIndexChanged);
            this.cboBothTimeframe2.Enter += new System.EventHandler(this.ClearErrorOnControl);
            #endregion

            #region Part 2 - cboPrimNumOfVisits2 Properties

            this.cboPrimNumOfVisits2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cboPrimNumOfVisits2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboPrimNumOfVisits2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPrimNumOfVisits2.Enabled = false;
            this.cboPrimNumOfVisits2.Location = new System.Drawing.Point(453, 115);
            this.cboPrimNumOfVisits2.Name = "cboPrimNumOfVisits2";
            this.cboPrimNumOfVisits2.Size = new System.Drawing.Size(42, 21);
            this.cboPrimNumOfVisits2.TabIndex = 7;
            this.cboPrimNumOfVisits2.SelectedIndexChanged += new System.EventHandler(this.cbo_SelectedIndexChanged);
            this.cboPrimNumOfVisits2.Enter += new System.EventHandler(this.ClearErrorOnControl);
            #endregion

            #region Part 2 - lblNumOfVisits2 Properties

            this.lblNumOfVisits2.AutoSize = true;
            this.lblNumOfVisits2.BackColor = System.Drawing.Color.Transparent;
            this.lblNumOfVisits2.Enabled = false;
            this.lblNumOfVisits2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblNumOfVisits2.Location = new System.Drawing.Point(432, 99);
            this.lblNumOfVisits2.Name = "lblNumOfVisits2";
            this.lblNumOfVisits2.Size = new System.Drawing.Size(159, 13);
            this.lblNumOfVisits2.TabIndex = 26;
            this.lblNumOfVisits2.Text = "*Min # of Visits within Timeframe";
            this.lblNumOfVisits2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            #endregion

            #region Part 2 - lblType2 Properties

            this.lblType2.BackColor = System.Drawing.Color.Transparent;
            this.lblType2.Enabled = false;
            this.lblType2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblType2.Location = new System.Drawing.Point(232, 11);
            this.lblType2.Name = "lblType2";
            this.lblType2.Size = new System.Drawing.Size(23, 15);
            this.lblType2.TabIndex = 2;
            this.lblType2.Text = "As";
            this.lblType2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            #endregion

            #region Part 2 - chkCaseManager2 Properties

            this.chkCaseManager2.AutoSize = true;
            this.chkCaseManager2.BackColor = System.Drawing.Color.Transparent;
            this.chkCaseManager2.Enabled = false;
            this.chkCaseManager2.Location = new System.Drawing.Point(261, 35);
            this.chkCaseManager2.Name = "chkCaseManager2";
            this.chkCaseManager2.Size = new System.Drawing.Size(111, 17);
            this.chkCaseManager2.TabIndex = 4;
            this.chkCaseManager2.Text = "Specialty Provider";
            this.chkCaseManager2.UseVisualStyleBackColor = false;
            this.chkCaseManager2.CheckedChanged += new System.EventHandler(this.chkCaseManager2_CheckedChanged);
            #endregion

            #region Part 2 - chkBoth2 Properties

            this.chkBoth2.AutoSize = true;
            this.chkBoth2.BackColor = System.Drawing.Color.Transparent;
            this.chkBoth2.Enabled = false;
            this.chkBoth2.Location = new System.Drawing.Point(261, 142);
            this.chkBoth2.Name = "chkBoth2";
            this.chkBoth2.Size = new System.Drawing.Size(180, 17);
            this.chkBoth2.TabIndex = 9;
            this.chkBoth2.Text = "Primary/Secondary Visit Provider";
            this.chkBoth2.UseVisualStyleBackColor = false;
            this.chkBoth2.CheckedChanged += new System.EventHandler(this.chkBoth2_CheckedChanged);
            this.chkBoth2.EnabledChanged += new System.EventHandler(this.chkBoth2_EnabledChanged);
            #endregion

            #region Part 2 - chkDPCP2 Properties

            this.chkDPCP2.AutoSize = true;
            this.chkDPCP2.BackColor = System.Drawing.Color.Transparent;
            this.chkDPCP2.Enabled = false;
            this.chkDPCP2.Location = new System.Drawing.Point(261, 12);
            this.chkDPCP2.Name = "chkDPCP2";
            this.chkDPCP2.Size = new System.Drawing.Size(55, 17);
            this.chkDPCP2.TabIndex = 3;
            this.chkDPCP2.Text = "DPCP";
            this.chkDPCP2.UseVisualStyleBackColor = false;
            this.chkDPCP2.CheckedChanged += new System.EventHandler(this.chkDPCP2_CheckedChanged);
            #endregion

            #region Part 2 - chkPrimary2 Properties

            this.chkPrimary2.AutoSize = true;
            this.chkPrimary2.BackColor = System.Drawing.Color.Transparent;
            this.chkPrimary2.Enabled = false;
            this.chkPrimary2.Location = new System.Drawing.Point(261, 119);
            this.chkPrimary2.Name = "chkPrimary2";
            this.chkPrimary2.Size = new System.Drawing.Size(124, 17);
            this.chkPrimary2.TabIndex = 6;
            this.chkPrimary2.Text = "Primary Visit Provider";
            this.chkPrimary2.UseVisualStyleBackColor = false;
            this.chkPrimary2.CheckedChanged += new System.EventHandler(this.chkPrimary2_CheckedChanged);
            this.chkPrimary2.EnabledChanged += new System.EventHandler(this.chkPrimary2_EnabledChanged);
            #endregion

            #region Part 2 - pnlMyPatients Properties

            this.pnlMyPatients.Controls.Add(this.lblDef4);
            this.pnlMyPatients.Controls.Add(this.lblDef3);
            this.pnlMyPatients.Controls.Add(this.lblDef2);
            this.pnlMyPatients.Controls.Add(this.lblDef1);
            this.pnlMyPatients.Controls.Add(this.lblMyPatsDesc2);
            this.pnlMyPatients.Controls.Add(this.ubtnUserPrefs2);
            this.pnlMyPatients.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMyPatients.Location = new System.Drawing.Point(0, 0);
            this.pnlMyPatients.Name = "pnlMyPatients";
            this.pnlMyPatients.Size = new System.Drawing.Size(0, 111);
            this.pnlMyPatients.TabIndex = 0;
            #endregion

            #region Part 2 - lblDef4 Properties

            this.lblDef4.AutoEllipsis = true;
            this.lblDef4.AutoSize = true;
            this.lblDef4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblDef4.Location = new System.Drawing.Point(4, 70);
            this.lblDef4.Name = "lblDef4";
            this.lblDef4.Size = new System.Drawing.Size(0, 13);
            this.lblDef4.TabIndex = 5;
            #endregion

            #region Part 2 - lblDef3 Properties

            this.lblDef3.AutoEllipsis = true;
            this.lblDef3.AutoSize = true;
            this.lblDef3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblDef3.Location = new System.Drawing.Point(4, 54);
            this.lblDef3.Name = "lblDef3";
            this.lblDef3.Size = new System.Drawing.Size(0, 13);
            this.lblDef3.TabIndex = 4;
            #endregion

            #region Part 2 - lblDef2 Properties

            this.lblDef2.AutoEllipsis = true;
            this.lblDef2.AutoSize = true;
            this.lblDef2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblDef2.Location = new System.Drawing.Point(4, 38);
            this.lblDef2.Name = "lblDef2";
            this.lblDef2.Size = new System.Drawing.Size(0, 13);
            this.lblDef2.TabIndex = 3;
            #endregion

            #region Part 2 - lblDef1 Properties

            this.lblDef1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblDef1.Location = new System.Drawing.Point(4, 22);
            this.lblDef1.Name = "lblDef1";
            this.lblDef1.Size = new System.Drawing.Size(748, 89);
            this.lblDef1.TabIndex = 2;
            #endregion

            #region Part 2 - lblMyPatsDesc2 Properties

            this.lblMyPatsDesc2.AutoSize = true;
            this.lblMyPatsDesc2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblMyPatsDesc2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMyPatsDesc2.Location = new System.Drawing.Point(4, 4);
            this.lblMyPatsDesc2.Name = "lblMyPatsDesc2";
            this.lblMyPatsDesc2.Size = new System.Drawing.Size(220, 13);
            this.lblMyPatsDesc2.TabIndex = 0;
            this.lblMyPatsDesc2.Text = "Please update with Tools > User Preferences";
            #endregion

            #region Part 2 - ubtnUserPrefs2 Properties

            this.ubtnUserPrefs2.Location = new System.Drawing.Point(417, 3);
            this.ubtnUserPrefs2.Name = "ubtnUserPrefs2";
            this.ubtnUserPrefs2.Size = new System.Drawing.Size(189, 24);
            this.ubtnUserPrefs2.TabIndex = 1;
            this.ubtnUserPrefs2.Text = "Update My Patients Definition";
            this.ubtnUserPrefs2.Visible = false;
            #endregion

            #region Part 2 - uegbFilters Properties

            this.uegbFilters.Controls.Add(this.uegbpFilters);
            this.uegbFilters.Dock = System.Windows.Forms.DockStyle.Top;
            this.uegbFilters.Enabled = false;
            this.uegbFilters.ExpandedSize = new System.Drawing.Size(778, 494);
            this.uegbFilters.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.uegbFilters.Location = new System.Drawing.Point(0, 0);
            this.uegbFilters.Name = "uegbFilters";
            this.uegbFilters.Size = new System.Drawing.Size(778, 494);
            this.uegbFilters.TabIndex = 12;
            this.uegbFilters.Text = "Filters - n/a";
            this.uegbFilters.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            this.uegbFilters.ExpandedStateChanged += new System.EventHandler(this.uegbFilters_ExpandedStateChanged);
            #endregion

            #region Part 2 - uegbpFilters Properties

            this.uegbpFilters.AutoScroll = true;
            this.uegbpFilters.Controls.Add(this.uegbOtherFilters);
            this.uegbpFilters.Controls.Add(this.uegbVisitFilters);
            this.uegbpFilters.Controls.Add(this.uegbPatientFilters);
            this.uegbpFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uegbpFilters.Location = new System.Drawing.Point(3, 20);
            this.uegbpFilters.Name = "uegbpFilters";
            this.uegbpFilters.Size = new System.Drawing.Size(772, 471);
            this.uegbpFilters.TabIndex = 0;
            #endregion

            #region Part 2 - uegbOtherFilters Properties

            appearance2.BorderColor = System.Drawing.Color.Black;
            this.uegbOtherFilters.Appearance = appearance2;
            this.uegbOtherFilters.Controls.Add(this.uegbpOtherFilters);
            this.uegbOtherFilters.Dock = System.Windows.Forms.DockStyle.Top;
            this.uegbOtherFilters.ExpandedSize = new System.Drawing.Size(755, 77);
            this.uegbOtherFilters.Location = new System.Drawing.Point(0, 534);
            this.uegbOtherFilters.Name = "uegbOtherFilters";
            this.uegbOtherFilters.Size = new System.Drawing.Size(755, 77);
            this.uegbOtherFilters.TabIndex = 2;
            this.uegbOtherFilters.Text = "Other";
            this.uegbOtherFilters.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.uegbOtherFilters.ExpandedStateChanged += new System.EventHandler(this.uegbPatientFilters_ExpandedStateChanged);
            #endregion

            #region Part 2 - uegbpOtherFilters Properties

            this.uegbpOtherFilters.Controls.Add(this.lstPanels2);
            this.uegbpOtherFilters.Controls.Add(this.ubtnPanelEdit2);
            this.uegbpOtherFilters.Controls.Add(this.lblPanel2);
            this.uegbpOtherFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uegbpOtherFilters.Location = new System.Drawing.Point(3, 19);
            this.uegbpOtherFilters.Name = "uegbpOtherFilters";
            this.uegbpOtherFilters.Size = new System.Drawing.Size(749, 55);
            this.uegbpOtherFilters.TabIndex = 0;
            #endregion

            #region Part 2 - lstPanels2 Properties

            this.lstPanels2.Location = new System.Drawing.Point(77, 3);
            this.lstPanels2.Name = "lstPanels2";
            this.lstPanels2.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstPanels2.Size = new System.Drawing.Size(525, 43);
            this.lstPanels2.TabIndex = 82;
            this.lstPanels2.TabStop = false;
            #endregion

            #region Part 2 - ubtnPanelEdit2 Properties

            this.ubtnPanelEdit2.Location = new System.Drawing.Point(7, 23);
            this.ubtnPanelEdit2.Name = "ubtnPanelEdit2";
            this.ubtnPanelEdit2.Size = new System.Drawing.Size(64, 23);
            this.ubtnPanelEdit2.TabIndex = 0;
            this.ubtnPanelEdit2.Text = "Edit";
            this.ubtnPanelEdit2.Click += new System.EventHandler(this.ubtnPanelEdit2_Click);
            #endregion

            #region Part 2 - lblPanel2 Properties

            this.lblPanel2.AutoSize = true;
            this.lblPanel2.Location = new System.Drawing.Point(4, 3);
            this.lblPanel2.Name = "lblPanel2";
            this.lblPanel2.Size = new System.Drawing.Size(37, 13);
            this.lblPanel2.TabIndex = 93;
            this.lblPanel2.Text = "Panel:";
            #endregion

            #region Part 2 - uegbVisitFilters Properties

            appearance3.BorderColor = System.Drawing.Color.Black;
            this.uegbVisitFilters.Appearance = appearance3;
            this.uegbVisitFilters.Controls.Add(this.uegbpVisitFilters);
            this.uegbVisitFilters.Dock = System.Windows.Forms.DockStyle.Top;
            this.uegbVisitFilters.ExpandedSize = new System.Drawing.Size(755, 132);
            this.uegbVisitFilters.Location = new System.Drawing.Point(0, 402);
            this.uegbVisitFilters.Name = "uegbVisitFilters";
            this.uegbVisitFilters.Size = new System.Drawing.Size(755, 132);
            this.uegbVisitFilters.TabIndex = 1;
            this.uegbVisitFilters.Text = "Visit";
            this.uegbVisitFilters.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.uegbVisitFilters.ExpandedStateChanged += new System.EventHandler(this.uegbPatientFilters_ExpandedStateChanged);
            #endregion

            #region Part 2 - uegbpVisitFilters Properties

            this.uegbpVisitFilters.Controls.Add(this.txtNumVisitsTo);
            this.uegbpVisitFilters.Controls.Add(this.lblNumVisitsTo);
            this.uegbpVisitFilters.Controls.Add(this.cboNumVisitsQual);
            this.uegbpVisitFilters.Controls.Add(this.ubtnClinicEdit);
            this.uegbpVisitFilters.Controls.Add(this.lstClinicCodes);
            this.uegbpVisitFilters.Controls.Add(this.lblVisitClinic);
            this.uegbpVisitFilters.Controls.Add(this.txtNumVisits2);
            this.uegbpVisitFilters.Controls.Add(this.lblNumVisits2);
            this.uegbpVisitFilters.Controls.Add(this.cboVisitProvider2);
            this.uegbpVisitFilters.Controls.Add(this.lblVisitProvider2);
            this.uegbpVisitFilters.Controls.Add(this.ugbVisitRange2);
            this.uegbpVisitFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uegbpVisitFilters.Location = new System.Drawing.Point(3, 19);
            this.uegbpVisitFilters.Name = "uegbpVisitFilters";
            this.uegbpVisitFilters.Size = new System.Drawing.Size(749, 110);
            this.uegbpVisitFilters.TabIndex = 0;
            #endregion

            #region Part 2 - txtNumVisitsTo Properties

            this.txtNumVisitsTo.Location = new System.Drawing.Point(664, 21);
            this.txtNumVisitsTo.MaxLength = 3;
            this.txtNumVisitsTo.Name = "txtNumVisitsTo";
            this.txtNumVisitsTo.Size = new System.Drawing.Size(27, 20);
            this.txtNumVisitsTo.TabIndex = 4;
            this.txtNumVisitsTo.Tag = "NUMVISTO";
            this.txtNumVisitsTo.Visible = false;
            this.txtNumVisitsTo.TextChanged += new System.EventHandler(this.txtNumVisitsTo_TextChanged);
            this.txtNumVisitsTo.Click += new System.EventHandler(this.txt_Click);
            this.txtNumVisitsTo.Leave += new System.EventHandler(this.txtNumVisitsTo_Leave);
            this.txtNumVisitsTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_NumOnly_KeyPress);
            this.txtNumVisitsTo.Enter += new System.EventHandler(this.txt_Enter);
            #endregion

            #region Part 2 - lblNumVisitsTo Properties

            this.lblNumVisitsTo.Location = new System.Drawing.Point(642, 24);
            this.lblNumVisitsTo.Name = "lblNumVisitsTo";
            this.lblNumVisitsTo.Size = new System.Drawing.Size(16, 16);
            this.lblNumVisitsTo.TabIndex = 114;
            this.lblNumVisitsTo.Text = "to";
            this.lblNumVisitsTo.Visible = false;
            #endregion

            #region Part 2 - cboNumVisitsQual Properties

            this.cboNumVisitsQual.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cboNumVisitsQual.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboNumVisitsQual.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNumVisitsQual.Enabled = false;
            this.cboNumVisitsQual.Items.AddRange(new object[] {
            "",
            "less than",
            "less than or equal to",
            "equal to",
            "greater than or equal to",
            "greater than",
            "in range (inclusive)",
            "out of range (exclusive)"});
            this.cboNumVisitsQual.Location = new System.Drawing.Point(445, 20);
            this.cboNumVisitsQual.Name = "cboNumVisitsQual";
            this.cboNumVisitsQual.Size = new System.Drawing.Size(140, 21);
            this.cboNumVisitsQual.TabIndex = 2;
            this.cboNumVisitsQual.Tag = "NUMVISQ";
            this.cboNumVisitsQual.SelectedIndexChanged += new System.EventHandler(this.cboNumVisitsQual_SelectedIndexChanged);
            this.cboNumVisitsQual.Leave += new System.EventHandler(this.cboNumVisitsQual_Leave);
            #endregion

            #region Part 2 - ubtnClinicEdit Properties

            this.ubtnClinicEdit.Enabled = false;
            this.ubtnClinicEdit.Location = new System.Drawing.Point(375, 79);
            this.ubtnClinicEdit.Name = "ubtnClinicEdit";
            this.ubtnClinicEdit.Size = new System.Drawing.Size(64, 23);
            this.ubtnClinicEdit.TabIndex = 5;
            this.ubtnClinicEdit.Text = "Edit";
            this.ubtnClinicEdit.Click += new System.EventHandler(this.ubtnClinicEdit_Click);
            #endregion

            #region Part 2 - lstClinicCodes Properties

            this.lstClinicCodes.BackColor = System.Drawing.SystemColors.Control;
            this.lstClinicCodes.Enabled = false;
            this.lstClinicCodes.Location = new System.Drawing.Point(445, 47);
            this.lstClinicCodes.Name = "lstClinicCodes";
            this.lstClinicCodes.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstClinicCodes.Size = new System.Drawing.Size(186, 56);
            this.lstClinicCodes.TabIndex = 111;
            this.lstClinicCodes.TabStop = false;
            #endregion

            #region Part 2 - lblVisitClinic Properties

            this.lblVisitClinic.AutoSize = true;
            this.lblVisitClinic.Location = new System.Drawing.Point(372, 50);
            this.lblVisitClinic.Name = "lblVisitClinic";
            this.lblVisitClinic.Size = new System.Drawing.Size(57, 13);
            this.lblVisitClinic.TabIndex = 105;
            this.lblVisitClinic.Text = "Visit Clinic:";
            #endregion

            #region Part 2 - txtNumVisits2 Properties

            this.txtNumVisits2.Enabled = false;
            this.txtNumVisits2.Location = new System.Drawing.Point(591, 21);
            this.txtNumVisits2.MaxLength = 2;
            this.txtNumVisits2.Name = "txtNumVisits2";
            this.txtNumVisits2.Size = new System.Drawing.Size(27, 20);
            this.txtNumVisits2.TabIndex = 3;
            this.txtNumVisits2.Tag = "NUMVIS";
            this.txtNumVisits2.Text = "1";
            this.txtNumVisits2.TextChanged += new System.EventHandler(this.txtNumVisits2_TextChanged);
            this.txtNumVisits2.Click += new System.EventHandler(this.txt_Click);
            this.txtNumVisits2.Leave += new System.EventHandler(this.txtNumVisits2_Leave);
            this.txtNumVisits2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_NumOnly_KeyPress);
            this.txtNumVisits2.Enter += new System.EventHandler(this.txt_Enter);
            #endregion

            #region Part 2 - lblNumVisits2 Properties

            this.lblNumVisits2.AutoSize = true;
            this.lblNumVisits2.Location = new System.Drawing.Point(337, 24);
            this.lblNumVisits2.Name = "lblNumVisits2";
            this.lblNumVisits2.Size = new System.Drawing.Size(102, 13);
            this.lblNumVisits2.TabIndex = 104;
            this.lblNumVisits2.Text = "# of Visits in Range:";
            #endregion

            #region Part 2 - cboVisitProvider2 Properties

            this.cboVisitProvider2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cboVisitProvider2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboVisitProvider2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVisitProvider2.Location = new System.Drawing.Point(103, 81);
            this.cboVisitProvider2.Name = "cboVisitProvider2";
            this.cboVisitProvider2.Size = new System.Drawing.Size(213, 21);
            this.cboVisitProvider2.TabIndex = 1;
            this.cboVisitProvider2.Tag = "PROV";
            this.cboVisitProvider2.SelectedIndexChanged += new System.EventHandler(this.cboVisitProvider2_SelectedIndexChanged);
            this.cboVisitProvider2.Leave += new System.EventHandler(this.cboVisitProvider2_Leave);
            this.cboVisitProvider2.Enter += new System.EventHandler(this.cboVisitProvider2_Enter);
            this.cboVisitProvider2.DropDown += new System.EventHandler(this.cboVisitProvider2_DropDown);
            #endregion

            #region Part 2 - lblVisitProvider2 Properties

            this.lblVisitProvider2.Location = new System.Drawing.Point(26, 84);
            this.lblVisitProvider2.Name = "lblVisitProvider2";
            this.lblVisitProvider2.Size = new System.Drawing.Size(53, 16);
            this.lblVisitProvider2.TabIndex = 40;
            this.lblVisitProvider2.Text = "Provider:";
            #endregion

            #region Part 2 - ugbVisitRange2 Properties

            this.ugbVisitRange2.Controls.Add(this.ugbVisitRangeButtons);
            this.ugbVisitRange2.Controls.Add(this.cboVisitTmframe);
            this.ugbVisitRange2.Controls.Add(this.udtVisitDtFrom2);
            this.ugbVisitRange2.Controls.Add(this.udtVisitDtTo2);
            this.ugbVisitRange2.Controls.Add(this.lblVisitDtTo2);
            this.ugbVisitRange2.Location = new System.Drawing.Point(3, 3);
            this.ugbVisitRange2.Name = "ugbVisitRange2";
            this.ugbVisitRange2.Size = new System.Drawing.Size(328, 74);
            this.ugbVisitRange2.TabIndex = 0;
            this.ugbVisitRange2.Text = "Visit Range";
            #endregion

            #region Part 2 - ugbVisitRangeButtons Properties

            this.ugbVisitRangeButtons.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded;
            this.ugbVisitRangeButtons.Controls.Add(this.radVisitByDate);
            this.ugbVisitRangeButtons.Controls.Add(this.radVisitByTmframe);
            this.ugbVisitRangeButtons.Location = new System.Drawing.Point(6, 17);
            this.ugbVisitRangeButtons.Name = "ugbVisitRangeButtons";
            this.ugbVisitRangeButtons.Size = new System.Drawing.Size(89, 51);
            this.ugbVisitRangeButtons.TabIndex = 1;
            #endregion

            #region Part 2 - radVisitByDate Properties

            this.radVisitByDate.AutoSize = true;
            this.radVisitByDate.Checked = true;
            this.radVisitByDate.Location = new System.Drawing.Point(0, 3);
            this.radVisitByDate.Name = "radVisitByDate";
            this.radVisitByDate.Size = new System.Drawing.Size(63, 17);
            this.radVisitByDate.TabIndex = 0;
            this.radVisitByDate.TabStop = true;
            this.radVisitByDate.Text = "By Date";
            this.radVisitByDate.CheckedChanged += new System.EventHandler(this.radVisitByDate2_CheckedChanged);
            #endregion

            #region Part 2 - radVisitByTmframe Properties

            this.radVisitByTmframe.AutoSize = true;
            this.radVisitByTmframe.Location = new System.Drawing.Point(0, 29);
            this.radVisitByTmframe.Name = "radVisitByTmframe";
            this.radVisitByTmframe.Size = new System.Drawing.Size(89, 17);
            this.radVisitByTmframe.TabIndex = 3;
            this.radVisitByTmframe.Text = "By Timeframe";
            this.radVisitByTmframe.CheckedChanged += new System.EventHandler(this.radVisitByTmframe2_CheckedChanged);
            #endregion

            #region Part 2 - cboVisitTmframe Properties

            this.cboVisitTmframe.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cboVisitTmframe.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboVisitTmframe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVisitTmframe.Enabled = false;
            this.cboVisitTmframe.Items.AddRange(new object[] {
            "",
            "Last Week",
            "Last 2 Weeks",
            "Last Month",
            "Last 6 Months",
            "Last Year"});
            this.cboVisitTmframe.Location = new System.Drawing.Point(100, 44);
            this.cboVisitTmframe.Name = "cboVisitTmframe";
            this.cboVisitTmframe.Size = new System.Drawing.Size(213, 21);
            this.cboVisitTmframe.TabIndex = 4;
            this.cboVisitTmframe.Tag = "VTMFRAME";
            this.cboVisitTmframe.SelectedIndexChanged += new System.EventHandler(this.cboVisitTmframe_SelectedIndexChanged);
            #endregion

            #region Part 2 - udtVisitDtFrom2 Properties
            this.udtVisitDtFrom2.Location = new System.Drawing.Point(101, 17);
            this.udtVisitDtFrom2.Name = "udtVisitDtFrom2";
            this.udtVisitDtFrom2.NullText = "(none)";
            this.udtVisitDtFrom2.Size = new System.Drawing.Size(88, 21);
            this.udtVisitDtFrom2.TabIndex = 2;
            this.udtVisitDtFrom2.Value = null;
            this.udtVisitDtFrom2.ValueChanged += new System.EventHandler(this.udtVisitDtFrom2_ValueChanged);
            this.udtVisitDtFrom2.Leave += new System.EventHandler(this.udtVisitDtFrom2_Leave);
            #endregion

            #region Part 2 - udtVisitDtTo2 Properties

            this.udtVisitDtTo2.Location = new System.Drawing.Point(225, 17);
            this.udtVisitDtTo2.Name = "udtVisitDtTo2";
            this.udtVisitDtTo2.NullText = "(none)";
            this.udtVisitDtTo2.Size = new System.Drawing.Size(88, 21);
            this.udtVisitDtTo2.TabIndex = 3;
            this.udtVisitDtTo2.Value = null;
            this.udtVisitDtTo2.ValueChanged += new System.EventHandler(this.udtVisitDtTo2_ValueChanged);
            this.udtVisitDtTo2.Leave += new System.EventHandler(this.udtVisitDtTo2_Leave);
            #endregion

            #region Part 2 - lblVisitDtTo2 Properties

            this.lblVisitDtTo2.Location = new System.Drawing.Point(206, 18);
            this.lblVisitDtTo2.Name = "lblVisitDtTo2";
            this.lblVisitDtTo2.Size = new System.Drawing.Size(16, 16);
            this.lblVisitDtTo2.TabIndex = 45;
            this.lblVisitDtTo2.Text = "to";
            #endregion

            #region Part 2 - uegbPatientFilters Properties

            appearance4.BorderColor = System.Drawing.Color.Black;
            this.uegbPatientFilters.Appearance = appearance4;
            this.uegbPatientFilters.Controls.Add(this.uegbpPatientFilters);
            this.uegbPatientFilters.Dock = System.Windows.Forms.DockStyle.Top;
            this.uegbPatientFilters.ExpandedSize = new System.Drawing.Size(755, 402);
            appearance11.FontData.Name = "Microsoft Sans Serif";
            appearance11.FontData.SizeInPoints = 8.25F;
            this.uegbPatientFilters.HeaderAppearance = appearance11;
            this.uegbPatientFilters.Location = new System.Drawing.Point(0, 0);
            this.uegbPatientFilters.Name = "uegbPatientFilters";
            this.uegbPatientFilters.Size = new System.Drawing.Size(755, 402);
            this.uegbPatientFilters.TabIndex = 0;
            this.uegbPatientFilters.Text = "Patient";
            this.uegbPatientFilters.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.uegbPatientFilters.ExpandedStateChanged += new System.EventHandler(this.uegbPatientFilters_ExpandedStateChanged);
            #endregion

            #region Part 2 - uegbpPatientFilters Properties

            this.uegbpPatientFilters.Controls.Add(this.ugbCategory);
            this.uegbpPatientFilters.Controls.Add(this.ugbCommunity2);
            this.uegbpPatientFilters.Controls.Add(this.ubtnBeneficiaryEdit);
            this.uegbpPatientFilters.Controls.Add(this.lstBeneficiaries);
            this.uegbpPatientFilters.Controls.Add(this.lblAge2);
            this.uegbpPatientFilters.Controls.Add(this.lblBeneficiary);
            this.uegbpPatientFilters.Controls.Add(this.lblGender2);
            this.uegbpPatientFilters.Controls.Add(this.cboAgeToType2);
            this.uegbpPatientFilters.Controls.Add(this.cboAgeFromType2);
            this.uegbpPatientFilters.Controls.Add(this.txtAgeTo2);
            this.uegbpPatientFilters.Controls.Add(this.lblAgeTo2);
            this.uegbpPatientFilters.Controls.Add(this.cboAgeQual2);
            this.uegbpPatientFilters.Controls.Add(this.cboGender2);
            this.uegbpPatientFilters.Controls.Add(this.txtAgeFrom2);
            this.uegbpPatientFilters.Controls.Add(this.uegbDxTag);
            this.uegbpPatientFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uegbpPatientFilters.Location = new System.Drawing.Point(3, 19);
            this.uegbpPatientFilters.Name = "uegbpPatientFilters";
            this.uegbpPatientFilters.Size = new System.Drawing.Size(749, 380);
            this.uegbpPatientFilters.TabIndex = 0;
            #endregion

            #region Part 2 - ugbCategory Properties

            this.ugbCategory.Controls.Add(this.ugbCategoryButtons);
            this.ugbCategory.Location = new System.Drawing.Point(16, 54);
            this.ugbCategory.Name = "ugbCategory";
            this.ugbCategory.Size = new System.Drawing.Size(592, 46);
            this.ugbCategory.TabIndex = 7;
            this.ugbCategory.Text = "Category";
            #endregion

            #region Part 2 - ugbCategoryButtons Properties

            this.ugbCategoryButtons.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded;
            this.ugbCategoryButtons.Controls.Add(this.lblDeceasedDtTo);
            this.ugbCategoryButtons.Controls.Add(this.udtDeceasedAsOfThru);
            this.ugbCategoryButtons.Controls.Add(this.lblDeceasedAsOf);
            this.ugbCategoryButtons.Controls.Add(this.udtDeceasedAsOf);
            this.ugbCategoryButtons.Controls.Add(this.radBothLivingAndDeceased);
            this.ugbCategoryButtons.Controls.Add(this.radDeceased);
            this.ugbCategoryButtons.Controls.Add(this.radLiving);
            this.ugbCategoryButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugbCategoryButtons.Location = new System.Drawing.Point(3, 16);
            this.ugbCategoryButtons.Name = "ugbCategoryButtons";
            this.ugbCategoryButtons.Size = new System.Drawing.Size(586, 27);
            this.ugbCategoryButtons.TabIndex = 1;
            #endregion

            #region Part 2 - lblDeceasedDtTo Properties

            this.lblDeceasedDtTo.Location = new System.Drawing.Point(401, 5);
            this.lblDeceasedDtTo.Name = "lblDeceasedDtTo";
            this.lblDeceasedDtTo.Size = new System.Drawing.Size(16, 16);
            this.lblDeceasedDtTo.TabIndex = 103;
            this.lblDeceasedDtTo.Text = "to";
            #endregion

            #region Part 2 - udtDeceasedAsOfThru Properties

            this.udtDeceasedAsOfThru.Enabled = false;
            this.udtDeceasedAsOfThru.Location = new System.Drawing.Point(423, 1);
            this.udtDeceasedAsOfThru.Name = "udtDeceasedAsOfThru";
            this.udtDeceasedAsOfThru.NullText = "(none)";
            this.udtDeceasedAsOfThru.Size = new System.Drawing.Size(88, 21);
            this.udtDeceasedAsOfThru.TabIndex = 42;
            this.udtDeceasedAsOfThru.Value = null;
            this.udtDeceasedAsOfThru.ValueChanged += new System.EventHandler(this.udtDeceasedAsOfThru_ValueChanged);
            this.udtDeceasedAsOfThru.Leave += new System.EventHandler(this.udtDeceasedAsOfThru_Leave);
            #endregion

            #region Part 2 - lblDeceasedAsOf Properties

            this.lblDeceasedAsOf.AutoSize = true;
            this.lblDeceasedAsOf.Location = new System.Drawing.Point(208, 5);
            this.lblDeceasedAsOf.Name = "lblDeceasedAsOf";
            this.lblDeceasedAsOf.Size = new System.Drawing.Size(77, 13);
            this.lblDeceasedAsOf.TabIndex = 41;
            this.lblDeceasedAsOf.Text = "Date of Death:";
            #endregion

            #region Part 2 - udtDeceasedAsOf Properties

            this.udtDeceasedAsOf.Enabled = false;
            this.udtDeceasedAsOf.Location = new System.Drawing.Point(291, 1);
            this.udtDeceasedAsOf.Name = "udtDeceasedAsOf";
            this.udtDeceasedAsOf.NullText = "(none)";
            this.udtDeceasedAsOf.Size = new System.Drawing.Size(88, 21);
            this.udtDeceasedAsOf.TabIndex = 4;
            this.udtDeceasedAsOf.Value = null;
            this.udtDeceasedAsOf.ValueChanged += new System.EventHandler(this.udtDeceasedAsOf_ValueChanged);
            this.udtDeceasedAsOf.Leave += new System.EventHandler(this.udtDeceasedAsOf_Leave);
            #endregion

            #region Part 2 - radBothLivingAndDeceased Properties

            this.radBothLivingAndDeceased.AutoSize = true;
            this.radBothLivingAndDeceased.Location = new System.Drawing.Point(142, 3);
            this.radBothLivingAndDeceased.Name = "radBothLivingAndDeceased";
            this.radBothLivingAndDeceased.Size = new System.Drawing.Size(47, 17);
            this.radBothLivingAndDeceased.TabIndex = 3;
            this.radBothLivingAndDeceased.Text = "Both";
            this.radBothLivingAndDeceased.CheckedChanged += new System.EventHandler(this.radBothLivingAndDeceased_CheckedChanged);
            #endregion

            #region Part 2 - radDeceased Properties

            this.radDeceased.AutoSize = true;
            this.radDeceased.Location = new System.Drawing.Point(62, 3);
            this.radDeceased.Name = "radDeceased";
            this.radDeceased.Size = new System.Drawing.Size(74, 17);
            this.radDeceased.TabIndex = 2;
            this.radDeceased.Text = "Deceased";
            this.radDeceased.CheckedChanged += new System.EventHandler(this.radDeceased_CheckedChanged);
            #endregion

            #region Part 2 - radLiving Properties

            this.radLiving.AutoSize = true;
            this.radLiving.Checked = true;
            this.radLiving.Location = new System.Drawing.Point(3, 3);
            this.radLiving.Name = "radLiving";
            this.radLiving.Size = new System.Drawing.Size(53, 17);
            this.radLiving.TabIndex = 1;
            this.radLiving.TabStop = true;
            this.radLiving.Text = "Living";
            this.radLiving.CheckedChanged += new System.EventHandler(this.radLiving_CheckedChanged);
            #endregion

            #region Part 2 - ugbCommunity2 Properties

            this.ugbCommunity2.Controls.Add(this.ugbCommunityButtons);
            this.ugbCommunity2.Location = new System.Drawing.Point(16, 106);
            this.ugbCommunity2.Name = "ugbCommunity2";
            this.ugbCommunity2.Size = new System.Drawing.Size(592, 126);
            this.ugbCommunity2.TabIndex = 8;
            this.ugbCommunity2.Text = "Community";
            #endregion

            #region Part 2 - ugbCommunityButtons Properties

            this.ugbCommunityButtons.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded;
            this.ugbCommunityButtons.Controls.Add(this.lblCommTaxList);
            this.ugbCommunityButtons.Controls.Add(this.lstCommTaxList);
            this.ugbCommunityButtons.Controls.Add(this.cboCommunityType);
            this.ugbCommunityButtons.Controls.Add(this.ubtnCommTax);
            this.ugbCommunityButtons.Controls.Add(this.ubtnCommEdit2);
            this.ugbCommunityButtons.Controls.Add(this.radCommBySelection);
            this.ugbCommunityButtons.Controls.Add(this.radCommByTax);
            this.ugbCommunityButtons.Controls.Add(this.lstCommunities2);
            this.ugbCommunityButtons.Controls.Add(this.cboCommTax2);
            this.ugbCommunityButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugbCommunityButtons.Location = new System.Drawing.Point(3, 16);
            this.ugbCommunityButtons.Name = "ugbCommunityButtons";
            this.ugbCommunityButtons.Size = new System.Drawing.Size(586, 107);
            this.ugbCommunityButtons.TabIndex = 1;
            #endregion

            #region Part 2 - lblCommTaxList Properties

            this.lblCommTaxList.AutoSize = true;
            this.lblCommTaxList.Location = new System.Drawing.Point(41, 29);
            this.lblCommTaxList.Name = "lblCommTaxList";
            this.lblCommTaxList.Size = new System.Drawing.Size(53, 13);
            this.lblCommTaxList.TabIndex = 109;
            this.lblCommTaxList.Text = "Including:";
            #endregion

            #region Part 2 - lstCommTaxList Properties

            this.lstCommTaxList.BackColor = System.Drawing.SystemColors.Window;
            this.lstCommTaxList.Location = new System.Drawing.Point(98, 29);
            this.lstCommTaxList.Name = "lstCommTaxList";
            this.lstCommTaxList.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstCommTaxList.Size = new System.Drawing.Size(199, 69);
            this.lstCommTaxList.TabIndex = 3;
            this.lstCommTaxList.TabStop = false;
            #endregion

            #region Part 2 - cboCommunityType Properties

            this.cboCommunityType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCommunityType.Enabled = false;
            this.cboCommunityType.FormattingEnabled = true;
            this.cboCommunityType.Items.AddRange(new object[] {
            "With At Least One Patient",
            "All"});
            this.cboCommunityType.Location = new System.Drawing.Point(378, 3);
            this.cboCommunityType.Name = "cboCommunityType";
            this.cboCommunityType.Size = new System.Drawing.Size(204, 21);
            this.cboCommunityType.TabIndex = 5;
            this.cboCommunityType.SelectedIndexChanged += new System.EventHandler(this.cboCommunityType_SelectedIndexChanged);
            #endregion

            #region Part 2 - ubtnCommTax Properties

            this.ubtnCommTax.Enabled = false;
            this.ubtnCommTax.Location = new System.Drawing.Point(303, 58);
            this.ubtnCommTax.Name = "ubtnCommTax";
            this.ubtnCommTax.Size = new System.Drawing.Size(67, 43);
            this.ubtnCommTax.TabIndex = 8;
            this.ubtnCommTax.Text = "Create Taxonomy";
            this.ubtnCommTax.Click += new System.EventHandler(this.ubtnCommTax_Click);
            #endregion

            #region Part 2 - ubtnCommEdit2 Properties

            this.ubtnCommEdit2.Enabled = false;
            this.ubtnCommEdit2.Location = new System.Drawing.Point(304, 29);
            this.ubtnCommEdit2.Name = "ubtnCommEdit2";
            this.ubtnCommEdit2.Size = new System.Drawing.Size(67, 23);
            this.ubtnCommEdit2.TabIndex = 6;
            this.ubtnCommEdit2.Text = "Edit";
            this.ubtnCommEdit2.Click += new System.EventHandler(this.ubtnCommEdit2_Click);
            #endregion

            #region Part 2 - radCommBySelection Properties

            this.radCommBySelection.AutoSize = true;
            this.radCommBySelection.Location = new System.Drawing.Point(304, 3);
            this.radCommBySelection.Name = "radCommBySelection";
            this.radCommBySelection.Size = new System.Drawing.Size(68, 17);
            this.radCommBySelection.TabIndex = 4;
            this.radCommBySelection.Text = "By Name";
            this.radCommBySelection.CheckedChanged += new System.EventHandler(this.radCommBySelection2_CheckedChanged);
            #endregion

            #region Part 2 - radCommByTax Properties

            this.radCommByTax.AutoSize = true;
            this.radCommByTax.Checked = true;
            this.radCommByTax.Location = new System.Drawing.Point(3, 3);
            this.radCommByTax.Name = "radCommByTax";
            this.radCommByTax.Size = new System.Drawing.Size(89, 17);
            this.radCommByTax.TabIndex = 1;
            this.radCommByTax.TabStop = true;
            this.radCommByTax.Text = "By Taxonomy";
            this.radCommByTax.CheckedChanged += new System.EventHandler(this.radCommByTax2_CheckedChanged);
            #endregion

            #region Part 2 - lstCommunities2 Properties

            this.lstCommunities2.BackColor = System.Drawing.SystemColors.Control;
            this.lstCommunities2.Enabled = false;
            this.lstCommunities2.Location = new System.Drawing.Point(378, 29);
            this.lstCommunities2.Name = "lstCommunities2";
            this.lstCommunities2.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstCommunities2.Size = new System.Drawing.Size(204, 69);
            this.lstCommunities2.TabIndex = 7;
            this.lstCommunities2.TabStop = false;
            #endregion

            #region Part 2 - cboCommTax2 Properties

            this.cboCommTax2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cboCommTax2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboCommTax2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCommTax2.Location = new System.Drawing.Point(98, 2);
            this.cboCommTax2.Name = "cboCommTax2";
            #endregion

        }
        #endregion

    }
}
