/*
 * Sets sizes, positions, list items, grid layouts and event handlers for the form's age, sex,
 * diagnostic tag, layout, sharing and preview controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;



using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinChart;

namespace GalvoZa.iCare
{
	public partial class DPanelDef : Form
	{
		#region CODE ****************************************************

		/// <summary>
		/// The ultraGridBand0 local is reassigned to a new band for ugdShared only after the first
		/// band is added to ugdDxTags.
		/// </summary>
		private void InitializeComponentPart3()
		{
			this.cboCommTax2.Size = new System.Drawing.Size(199, 21);
			this.cboCommTax2.TabIndex = 2;
			this.cboCommTax2.Tag = "AGEQ";
			this.cboCommTax2.SelectedIndexChanged += new System.EventHandler(this.cboCommTax2_SelectedIndexChanged);
			this.cboCommTax2.Enter += new System.EventHandler(this.cboCommTax2_Enter);
			this.cboCommTax2.DropDown += new System.EventHandler(this.cboCommTax2_DropDown);

			this.ubtnBeneficiaryEdit.Location = new System.Drawing.Point(325, 20);
			this.ubtnBeneficiaryEdit.Name = "ubtnBeneficiaryEdit";
			this.ubtnBeneficiaryEdit.Size = new System.Drawing.Size(64, 23);
			this.ubtnBeneficiaryEdit.TabIndex = 6;
			this.ubtnBeneficiaryEdit.Text = "Edit";
			this.ubtnBeneficiaryEdit.Click += new System.EventHandler(this.ubtnBeneficiaryEdit_Click);

			this.lstBeneficiaries.Location = new System.Drawing.Point(395, 1);
			this.lstBeneficiaries.Name = "lstBeneficiaries";
			this.lstBeneficiaries.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.lstBeneficiaries.Size = new System.Drawing.Size(210, 43);
			this.lstBeneficiaries.TabIndex = 121;
			this.lstBeneficiaries.TabStop = false;

			this.lblAge2.AutoSize = true;
			this.lblAge2.Location = new System.Drawing.Point(10, 4);
			this.lblAge2.Name = "lblAge2";
			this.lblAge2.Size = new System.Drawing.Size(29, 13);
			this.lblAge2.TabIndex = 119;
			this.lblAge2.Text = "Age:";
			
			this.lblBeneficiary.AutoSize = true;
			this.lblBeneficiary.Location = new System.Drawing.Point(322, 3);
			this.lblBeneficiary.Name = "lblBeneficiary";
			this.lblBeneficiary.Size = new System.Drawing.Size(62, 13);
			this.lblBeneficiary.TabIndex = 112;
			this.lblBeneficiary.Text = "Beneficiary:";

			this.lblGender2.AutoSize = true;
			this.lblGender2.Location = new System.Drawing.Point(10, 31);
			this.lblGender2.Name = "lblGender2";
			this.lblGender2.Size = new System.Drawing.Size(28, 13);
			this.lblGender2.TabIndex = 109;
			this.lblGender2.Text = "Sex:";

			this.cboAgeToType2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
			this.cboAgeToType2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboAgeToType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAgeToType2.Items.AddRange(new object[] {
            "YRS",
            "MOS",
            "DYS"});
			this.cboAgeToType2.Location = new System.Drawing.Point(251, 27);
			this.cboAgeToType2.Name = "cboAgeToType2";
			this.cboAgeToType2.Size = new System.Drawing.Size(54, 21);
			this.cboAgeToType2.TabIndex = 4;
			this.cboAgeToType2.Tag = "AGEQ";
			this.cboAgeToType2.Visible = false;

			this.cboAgeFromType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAgeFromType2.Items.AddRange(new object[] {
            "YRS",
            "MOS",
            "DYS"});
			this.cboAgeFromType2.Location = new System.Drawing.Point(251, 0);
			this.cboAgeFromType2.Name = "cboAgeFromType2";
			this.cboAgeFromType2.Size = new System.Drawing.Size(54, 21);
			this.cboAgeFromType2.TabIndex = 2;
			this.cboAgeFromType2.Tag = "AGEQ";
			this.cboAgeFromType2.SelectedIndexChanged += new System.EventHandler(this.cbo_SelectedIndexChanged);

			this.txtAgeTo2.Location = new System.Drawing.Point(204, 26);
			this.txtAgeTo2.MaxLength = 3;
			this.txtAgeTo2.Name = "txtAgeTo2";
			this.txtAgeTo2.Size = new System.Drawing.Size(27, 20);
			this.txtAgeTo2.TabIndex = 3;
			this.txtAgeTo2.Tag = "AGE2";
			this.txtAgeTo2.Visible = false;
			this.txtAgeTo2.TextChanged += new System.EventHandler(this.txtAgeTo2_TextChanged);
			this.txtAgeTo2.Click += new System.EventHandler(this.txt_Click);
			this.txtAgeTo2.Leave += new System.EventHandler(this.txtAgeTo2_Leave);
			this.txtAgeTo2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_NumOnly_KeyPress);
			this.txtAgeTo2.Enter += new System.EventHandler(this.txt_Enter);

			this.lblAgeTo2.Location = new System.Drawing.Point(169, 30);
			this.lblAgeTo2.Name = "lblAgeTo2";
			this.lblAgeTo2.Size = new System.Drawing.Size(16, 16);
			this.lblAgeTo2.TabIndex = 102;
			this.lblAgeTo2.Text = "to";
			this.lblAgeTo2.Visible = false;
					   
			this.cboAgeQual2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
			this.cboAgeQual2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboAgeQual2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAgeQual2.Items.AddRange(new object[] {
            "",
            "less than",
            "less than or equal to",
            "equal to",
            "greater than or equal to",
            "greater than",
            "in range (inclusive)",
            "out of range (exclusive)"});
			this.cboAgeQual2.Location = new System.Drawing.Point(45, 0);
			this.cboAgeQual2.Name = "cboAgeQual2";
			this.cboAgeQual2.Size = new System.Drawing.Size(140, 21);
			this.cboAgeQual2.TabIndex = 0;
			this.cboAgeQual2.Tag = "AGEQ";
			this.cboAgeQual2.SelectedIndexChanged += new System.EventHandler(this.cboAgeQual2_SelectedIndexChanged);
			this.cboAgeQual2.Leave += new System.EventHandler(this.cboAgeQual2_Leave);
			this.cboAgeQual2.Enter += new System.EventHandler(this.ClearErrorOnControl);

			this.cboGender2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
			this.cboGender2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboGender2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboGender2.Items.AddRange(new object[] {
            "",
            "Female",
            "Male"});
			this.cboGender2.Location = new System.Drawing.Point(45, 27);
			this.cboGender2.Name = "cboGender2";
			this.cboGender2.Size = new System.Drawing.Size(72, 21);
			this.cboGender2.TabIndex = 5;
			this.cboGender2.Tag = "SEX";
			this.cboGender2.SelectedIndexChanged += new System.EventHandler(this.cboGender2_SelectedIndexChanged);
			this.cboGender2.Leave += new System.EventHandler(this.cboGender2_Leave);

			this.txtAgeFrom2.Location = new System.Drawing.Point(204, 0);
			this.txtAgeFrom2.MaxLength = 3;
			this.txtAgeFrom2.Name = "txtAgeFrom2";
			this.txtAgeFrom2.Size = new System.Drawing.Size(27, 20);
			this.txtAgeFrom2.TabIndex = 1;
			this.txtAgeFrom2.Tag = "AGE1";
			this.txtAgeFrom2.TextChanged += new System.EventHandler(this.txtAgeFrom2_TextChanged);
			this.txtAgeFrom2.Click += new System.EventHandler(this.txt_Click);
			this.txtAgeFrom2.Leave += new System.EventHandler(this.txtAgeFrom2_Leave);
			this.txtAgeFrom2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_NumOnly_KeyPress);
			this.txtAgeFrom2.Enter += new System.EventHandler(this.txt_Enter);

		
			this.uegbDxTag.Controls.Add(this.ultraExpandableGroupBoxPanel1);
			this.uegbDxTag.ExpandedSize = new System.Drawing.Size(592, 131);
			this.uegbDxTag.Location = new System.Drawing.Point(16, 238);
			this.uegbDxTag.Name = "uegbDxTag";
			this.uegbDxTag.Size = new System.Drawing.Size(592, 131);
			this.uegbDxTag.TabIndex = 9;
			this.uegbDxTag.Text = "Diagnostic Tag";
			this.uegbDxTag.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.uegbDxTag.ExpandedStateChanged += new System.EventHandler(this.uegbDxTag_ExpandedStateChanged);
			
			// ultraExpandableGroupBoxPanel1
			this.ultraExpandableGroupBoxPanel1.Controls.Add(this.ugdDxTags);
			this.ultraExpandableGroupBoxPanel1.Controls.Add(this.ubtnDiagEdit2);
			this.ultraExpandableGroupBoxPanel1.Controls.Add(this.chkDxCatOperator);
			this.ultraExpandableGroupBoxPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraExpandableGroupBoxPanel1.Location = new System.Drawing.Point(3, 19);
			this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
			this.ultraExpandableGroupBoxPanel1.Size = new System.Drawing.Size(586, 109);
			this.ultraExpandableGroupBoxPanel1.TabIndex = 0;

			Infragistics.Win.Appearance appearance80 = new Infragistics.Win.Appearance();
			appearance80.BackColor = System.Drawing.SystemColors.Window;
			appearance80.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.ugdDxTags.DisplayLayout.Appearance = appearance80;
			UltraGridBand ultraGridBand0 = new UltraGridBand("Band 0", -1);
			UltraGridColumn ultraGridColumn15 = new UltraGridColumn("Column1", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
			ultraGridColumn15.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			ultraGridColumn15.Header.Caption = "Tag";
			ultraGridColumn15.Header.VisiblePosition = 0;
			ultraGridColumn15.Width = 150;
			UltraGridColumn ultraGridColumn16 = new UltraGridColumn("IEN");
			ultraGridColumn16.Header.VisiblePosition = 1;
			ultraGridColumn16.Hidden = true;
			UltraGridColumn ultraGridColumn17 = new UltraGridColumn("FILE_DEFN_IEN");
			ultraGridColumn17.Header.VisiblePosition = 2;
			ultraGridColumn17.Hidden = true;
			ultraGridBand0.Columns.AddRange(new object[] {
            ultraGridColumn15,
            ultraGridColumn16,
            ultraGridColumn17});
			Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
			appearance65.TextHAlignAsString = "Center";
			ultraGridBand0.Header.Appearance = appearance65;
			ultraGridBand0.Override.WrapHeaderText = Infragistics.Win.DefaultableBoolean.True;
			this.ugdDxTags.DisplayLayout.BandsSerializer.Add(ultraGridBand0);
			this.ugdDxTags.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ugdDxTags.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			Infragistics.Win.Appearance appearance81 = new Infragistics.Win.Appearance();
			appearance81.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance81.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance81.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance81.BorderColor = System.Drawing.SystemColors.Window;
			this.ugdDxTags.DisplayLayout.GroupByBox.Appearance = appearance81;
			Infragistics.Win.Appearance appearance82 = new Infragistics.Win.Appearance();
			appearance82.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ugdDxTags.DisplayLayout.GroupByBox.BandLabelAppearance = appearance82;
			this.ugdDxTags.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			Infragistics.Win.Appearance appearance83 = new Infragistics.Win.Appearance();
			appearance83.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance83.BackColor2 = System.Drawing.SystemColors.Control;
			appearance83.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance83.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ugdDxTags.DisplayLayout.GroupByBox.PromptAppearance = appearance83;
			this.ugdDxTags.DisplayLayout.MaxColScrollRegions = 1;
			this.ugdDxTags.DisplayLayout.MaxRowScrollRegions = 1;
			Infragistics.Win.Appearance appearance84 = new Infragistics.Win.Appearance();
			appearance84.BackColor = System.Drawing.SystemColors.Window;
			appearance84.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ugdDxTags.DisplayLayout.Override.ActiveCellAppearance = appearance84;
			Infragistics.Win.Appearance appearance85 = new Infragistics.Win.Appearance();
			appearance85.BackColor = System.Drawing.SystemColors.Highlight;
			appearance85.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.ugdDxTags.DisplayLayout.Override.ActiveRowAppearance = appearance85;
			this.ugdDxTags.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
			this.ugdDxTags.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.ugdDxTags.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
			this.ugdDxTags.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			this.ugdDxTags.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.ugdDxTags.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
			this.ugdDxTags.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
			this.ugdDxTags.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ugdDxTags.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			Infragistics.Win.Appearance appearance86 = new Infragistics.Win.Appearance();
			appearance86.BackColor = System.Drawing.SystemColors.Window;
			this.ugdDxTags.DisplayLayout.Override.CardAreaAppearance = appearance86;
			Infragistics.Win.Appearance appearance87 = new Infragistics.Win.Appearance();
			appearance87.BorderColor = System.Drawing.Color.Silver;
			appearance87.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.ugdDxTags.DisplayLayout.Override.CellAppearance = appearance87;
			this.ugdDxTags.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.ugdDxTags.DisplayLayout.Override.CellPadding = 0;
			Infragistics.Win.Appearance appearance88 = new Infragistics.Win.Appearance();
			appearance88.BackColor = System.Drawing.SystemColors.Control;
			appearance88.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance88.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance88.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance88.BorderColor = System.Drawing.SystemColors.Window;
			this.ugdDxTags.DisplayLayout.Override.GroupByRowAppearance = appearance88;
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			appearance21.TextHAlignAsString = "Left";
			this.ugdDxTags.DisplayLayout.Override.HeaderAppearance = appearance21;
			this.ugdDxTags.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.ugdDxTags.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			this.ugdDxTags.DisplayLayout.Override.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
			Infragistics.Win.Appearance appearance89 = new Infragistics.Win.Appearance();
			appearance89.BackColor = System.Drawing.SystemColors.Window;
			appearance89.BorderColor = System.Drawing.Color.Silver;
			this.ugdDxTags.DisplayLayout.Override.RowAppearance = appearance89;
			this.ugdDxTags.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.SeparateElement;
			this.ugdDxTags.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.ugdDxTags.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
			this.ugdDxTags.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.ugdDxTags.DisplayLayout.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.None;
			Infragistics.Win.Appearance appearance90 = new Infragistics.Win.Appearance();
			appearance90.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ugdDxTags.DisplayLayout.Override.TemplateAddRowAppearance = appearance90;
			this.ugdDxTags.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.ugdDxTags.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ugdDxTags.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
			this.ugdDxTags.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ugdDxTags.Location = new System.Drawing.Point(65, 0);
			this.ugdDxTags.Name = "ugdDxTags";
			this.ugdDxTags.Size = new System.Drawing.Size(518, 100);
			this.ugdDxTags.TabIndex = 9;
			this.ugdDxTags.Tag = "DXCAT";
			this.ugdDxTags.Enter += new System.EventHandler(this.ugdDxTags_Enter);
			this.ugdDxTags.Leave += new System.EventHandler(this.ugd_Leave);
			this.ugdDxTags.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ugdDxTags_CellChange);

			// ubtnDiagEdit2
			this.ubtnDiagEdit2.Location = new System.Drawing.Point(5, 3);
			this.ubtnDiagEdit2.Name = "ubtnDiagEdit2";
			this.ubtnDiagEdit2.Size = new System.Drawing.Size(54, 23);
			this.ubtnDiagEdit2.TabIndex = 7;
			this.ubtnDiagEdit2.Text = "Edit";
			this.ubtnDiagEdit2.Click += new System.EventHandler(this.ubtnDxTagEdit2_Click);
			// chkDxCatOperator
			this.chkDxCatOperator.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkDxCatOperator.Enabled = false;
			this.chkDxCatOperator.Location = new System.Drawing.Point(3, 66);
			this.chkDxCatOperator.Name = "chkDxCatOperator";
			this.chkDxCatOperator.Size = new System.Drawing.Size(56, 34);
			this.chkDxCatOperator.TabIndex = 8;
			this.chkDxCatOperator.Text = "Use AND?";
			this.chkDxCatOperator.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.chkDxCatOperator.UseVisualStyleBackColor = true;
			this.chkDxCatOperator.CheckedChanged += new System.EventHandler(this.chkDxCatOperator_CheckedChanged);
			// lblGeneratedDesc2
			this.lblGeneratedDesc2.AutoSize = true;
			this.lblGeneratedDesc2.BackColor = System.Drawing.Color.Transparent;
			this.lblGeneratedDesc2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblGeneratedDesc2.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblGeneratedDesc2.Location = new System.Drawing.Point(359, 8);
			this.lblGeneratedDesc2.Name = "lblGeneratedDesc2";
			this.lblGeneratedDesc2.Size = new System.Drawing.Size(64, 13);
			this.lblGeneratedDesc2.TabIndex = 2;
			this.lblGeneratedDesc2.Text = "Properties";
			this.lblGeneratedDesc2.Visible = false;
			// lblPanelName2
			this.lblPanelName2.AutoSize = true;
			this.lblPanelName2.BackColor = System.Drawing.Color.Transparent;
			this.lblPanelName2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblPanelName2.Location = new System.Drawing.Point(3, 8);
			this.lblPanelName2.Name = "lblPanelName2";
			this.lblPanelName2.Size = new System.Drawing.Size(84, 13);
			this.lblPanelName2.TabIndex = 0;
			this.lblPanelName2.Text = "*Panel Name:";
			// txtPanelName2
			this.txtPanelName2.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.txtPanelName2.Location = new System.Drawing.Point(141, 4);
			this.txtPanelName2.MaxLength = 120;
			this.txtPanelName2.Name = "txtPanelName2";
			this.txtPanelName2.Size = new System.Drawing.Size(196, 22);
			this.txtPanelName2.TabIndex = 1;
			this.txtPanelName2.TextChanged += new System.EventHandler(this.txtPanelName2_TextChanged);
			this.txtPanelName2.Click += new System.EventHandler(this.txt_Click);
			this.txtPanelName2.Leave += new System.EventHandler(this.txtPanelName2_Leave);
			this.txtPanelName2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
			this.txtPanelName2.Enter += new System.EventHandler(this.txt_Enter);
			// txtPanelDesc2
			this.txtPanelDesc2.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.txtPanelDesc2.Location = new System.Drawing.Point(141, 30);
			this.txtPanelDesc2.MaxLength = 250;
			this.txtPanelDesc2.Name = "txtPanelDesc2";
			this.txtPanelDesc2.Size = new System.Drawing.Size(643, 22);
			this.txtPanelDesc2.TabIndex = 4;
			this.txtPanelDesc2.TextChanged += new System.EventHandler(this.txtPanelDesc2_TextChanged);
			this.txtPanelDesc2.Click += new System.EventHandler(this.txt_Click);
			this.txtPanelDesc2.Leave += new System.EventHandler(this.txtPanelDesc2_Leave);
			this.txtPanelDesc2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
			this.txtPanelDesc2.Enter += new System.EventHandler(this.txt_Enter);
			// lblPanelDesc2
			this.lblPanelDesc2.AutoSize = true;
			this.lblPanelDesc2.BackColor = System.Drawing.Color.Transparent;
			this.lblPanelDesc2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblPanelDesc2.Location = new System.Drawing.Point(3, 35);
			this.lblPanelDesc2.Name = "lblPanelDesc2";
			this.lblPanelDesc2.Size = new System.Drawing.Size(111, 13);
			this.lblPanelDesc2.TabIndex = 3;
			this.lblPanelDesc2.Text = "Panel Description:";

			// utpcLayouts
			this.utpcLayouts.Controls.Add(this.lblCareMgmtGrp);
			this.utpcLayouts.Controls.Add(this.ubtnAsthmaLayout);
			this.utpcLayouts.Controls.Add(this.ubtnHIVAIDSLayout);
			this.utpcLayouts.Controls.Add(this.ubtnPatListLayout);
			this.utpcLayouts.Controls.Add(this.ubtnRemindersLayout);
			this.utpcLayouts.Controls.Add(this.ubtnNatlPerfLayout);
			this.utpcLayouts.Location = new System.Drawing.Point(-10000, -10000);
			this.utpcLayouts.Name = "utpcLayouts";
			this.utpcLayouts.Size = new System.Drawing.Size(946, 581);
			// lblCareMgmtGrp
			this.lblCareMgmtGrp.AutoSize = true;
			this.lblCareMgmtGrp.BackColor = System.Drawing.Color.Transparent;
			this.lblCareMgmtGrp.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
			this.lblCareMgmtGrp.Location = new System.Drawing.Point(371, 171);
			this.lblCareMgmtGrp.Name = "lblCareMgmtGrp";
			this.lblCareMgmtGrp.Size = new System.Drawing.Size(95, 13);
			this.lblCareMgmtGrp.TabIndex = 6;
			this.lblCareMgmtGrp.Text = "Care Mgmt Groups";
			// ubtnAsthmaLayout
			this.ubtnAsthmaLayout.Location = new System.Drawing.Point(374, 194);
			this.ubtnAsthmaLayout.Name = "ubtnAsthmaLayout";
			this.ubtnAsthmaLayout.Size = new System.Drawing.Size(199, 30);
			this.ubtnAsthmaLayout.TabIndex = 4;
			this.ubtnAsthmaLayout.Text = "Edit Asthma Layout";
			this.ubtnAsthmaLayout.Click += new System.EventHandler(this.ubtnAsthmaLayout_Click);
			// ubtnHIVAIDSLayout
			this.ubtnHIVAIDSLayout.Location = new System.Drawing.Point(374, 230);
			this.ubtnHIVAIDSLayout.Name = "ubtnHIVAIDSLayout";
			this.ubtnHIVAIDSLayout.Size = new System.Drawing.Size(199, 30);
			this.ubtnHIVAIDSLayout.TabIndex = 6;
			this.ubtnHIVAIDSLayout.Text = "Edit HIV/AIDS  Layout";
			this.ubtnHIVAIDSLayout.Click += new System.EventHandler(this.ubtnHIVAIDSLayout_Click);
			// ubtnPatListLayout
			this.ubtnPatListLayout.Location = new System.Drawing.Point(374, 56);
			this.ubtnPatListLayout.Name = "ubtnPatListLayout";
			this.ubtnPatListLayout.Size = new System.Drawing.Size(199, 30);
			this.ubtnPatListLayout.TabIndex = 0;
			this.ubtnPatListLayout.Text = "Edit Patient List Layout";
			this.ubtnPatListLayout.Click += new System.EventHandler(this.ubtnPatListLayout_Click);
			// ubtnRemindersLayout
			this.ubtnRemindersLayout.Location = new System.Drawing.Point(374, 95);
			this.ubtnRemindersLayout.Name = "ubtnRemindersLayout";
			this.ubtnRemindersLayout.Size = new System.Drawing.Size(199, 29);
			this.ubtnRemindersLayout.TabIndex = 1;
			this.ubtnRemindersLayout.Text = "Edit Reminders Layout";
			this.ubtnRemindersLayout.Click += new System.EventHandler(this.ubtnRemindersLayout_Click);
			// ubtnNatlPerfLayout
			this.ubtnNatlPerfLayout.Location = new System.Drawing.Point(374, 130);
			this.ubtnNatlPerfLayout.Name = "ubtnNatlPerfLayout";
			this.ubtnNatlPerfLayout.Size = new System.Drawing.Size(199, 30);
			this.ubtnNatlPerfLayout.TabIndex = 2;
			this.ubtnNatlPerfLayout.Text = "Edit Nat\'l Measures Layout";
			this.ubtnNatlPerfLayout.Click += new System.EventHandler(this.ubtnNatlPerfLayout_Click);
			// utpcSharing
			this.utpcSharing.Controls.Add(this.lblShareLayouts);
			this.utpcSharing.Controls.Add(this.chkShareLayouts);
			this.utpcSharing.Controls.Add(this.udtShareEndDt);
			this.utpcSharing.Controls.Add(this.udtShareStartDt);
			this.utpcSharing.Controls.Add(this.ustsSharing);
			this.utpcSharing.Controls.Add(this.ugdtShared);
			this.utpcSharing.Controls.Add(this.lblStartDate);
			this.utpcSharing.Controls.Add(this.ubtnEdit);
			this.utpcSharing.Controls.Add(this.chkTemp);
			this.utpcSharing.Controls.Add(this.radInactive);
			this.utpcSharing.Controls.Add(this.ubtnRemove);
			this.utpcSharing.Controls.Add(this.lblEndDate);
			this.utpcSharing.Controls.Add(this.lblAccess);
			this.utpcSharing.Controls.Add(this.radReadWrite);
			this.utpcSharing.Controls.Add(this.radReadOnly);
			this.utpcSharing.Controls.Add(this.ubtnAdd);
			this.utpcSharing.Controls.Add(this.ugdShared);
			this.utpcSharing.Controls.Add(this.cboUser);
			this.utpcSharing.Controls.Add(this.lblSharedWith);
			this.utpcSharing.Location = new System.Drawing.Point(-10000, -10000);
			this.utpcSharing.Name = "utpcSharing";
			this.utpcSharing.Size = new System.Drawing.Size(946, 581);
			// lblShareLayouts
			this.lblShareLayouts.BackColor = System.Drawing.Color.Transparent;
			this.lblShareLayouts.Location = new System.Drawing.Point(10, 91);
			this.lblShareLayouts.Name = "lblShareLayouts";
			this.lblShareLayouts.Size = new System.Drawing.Size(88, 23);
			this.lblShareLayouts.TabIndex = 39;
			this.lblShareLayouts.Text = "Share Layouts?";
			this.lblShareLayouts.Visible = false;
			// chkShareLayouts
			this.chkShareLayouts.AutoSize = true;
			this.chkShareLayouts.BackColor = System.Drawing.Color.Transparent;
			this.chkShareLayouts.Enabled = false;
			this.chkShareLayouts.Location = new System.Drawing.Point(99, 91);
			this.chkShareLayouts.Name = "chkShareLayouts";
			this.chkShareLayouts.Size = new System.Drawing.Size(100, 17);
			this.chkShareLayouts.TabIndex = 30;
			this.chkShareLayouts.Text = "Share Layouts?";
			this.chkShareLayouts.UseVisualStyleBackColor = false;
			// udtShareEndDt
			this.udtShareEndDt.DateTime = new System.DateTime(2008, 1, 24, 0, 0, 0, 0);
			this.udtShareEndDt.Location = new System.Drawing.Point(403, 62);
			this.udtShareEndDt.Name = "udtShareEndDt";
			this.udtShareEndDt.Size = new System.Drawing.Size(96, 21);
			this.udtShareEndDt.TabIndex = 29;
			this.udtShareEndDt.Value = new System.DateTime(2008, 1, 24, 0, 0, 0, 0);
			this.udtShareEndDt.Visible = false;
			this.udtShareEndDt.Leave += new System.EventHandler(this.udtShareEndDt_Leave);
			// udtShareStartDt
			this.udtShareStartDt.DateTime = new System.DateTime(2008, 1, 24, 0, 0, 0, 0);
			this.udtShareStartDt.Location = new System.Drawing.Point(243, 62);
			this.udtShareStartDt.Name = "udtShareStartDt";
			this.udtShareStartDt.Size = new System.Drawing.Size(88, 21);
			this.udtShareStartDt.TabIndex = 28;
			this.udtShareStartDt.Value = new System.DateTime(2008, 1, 24, 0, 0, 0, 0);
			this.udtShareStartDt.Visible = false;
			this.udtShareStartDt.Leave += new System.EventHandler(this.udtShareStartDt_Leave);
			// ustsSharing
			this.ustsSharing.Location = new System.Drawing.Point(0, 559);
			this.ustsSharing.Name = "ustsSharing";
			this.ustsSharing.Padding = new Infragistics.Win.UltraWinStatusBar.UIElementMargins(2, 2, 2, 2);
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel4 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			appearance8.TextHAlignAsString = "Center";
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			appearance9.TextHAlignAsString = "Center";
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			appearance10.TextHAlignAsString = "Center";
			ultraStatusPanel4.Key = "Spring";
			ultraStatusPanel4.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
			ultraStatusPanel1.Appearance = appearance8;
			ultraStatusPanel1.Key = "Selected";
			ultraStatusPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
			ultraStatusPanel1.Text = "Total Rows:";
			ultraStatusPanel2.Appearance = appearance9;
			ultraStatusPanel2.Key = "Visible";
			ultraStatusPanel2.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
			ultraStatusPanel2.Text = "Visible Rows:";
			ultraStatusPanel3.Appearance = appearance10;
			ultraStatusPanel3.Key = "Total";
			ultraStatusPanel3.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
			ultraStatusPanel3.Text = "Selected Rows:";
			this.ustsSharing.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel4,
            ultraStatusPanel1,
            ultraStatusPanel2,
            ultraStatusPanel3});
			this.ustsSharing.Size = new System.Drawing.Size(946, 22);
			this.ustsSharing.SizeGripVisible = Infragistics.Win.DefaultableBoolean.False;
			this.ustsSharing.TabIndex = 37;
			this.ustsSharing.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Office2007;
			// ugdtShared
			this.ugdtShared.BackColor = System.Drawing.SystemColors.Control;
			this.ugdtShared.ExcelExportConfHeader = "";
			this.ugdtShared.ExcelExportDocumentTitle = "";
			this.ugdtShared.IsAutoPositioning = true;
			this.ugdtShared.Location = new System.Drawing.Point(685, 121);
			this.ugdtShared.Name = "ugdtShared";
			this.ugdtShared.PreventHeader = false;
			this.ugdtShared.Size = new System.Drawing.Size(96, 22);
			this.ugdtShared.TabIndex = 36;
			this.ugdtShared.TabStop = false;
			this.ugdtShared.ultraGridBinding = this.ugdShared;
			this.ugdtShared.UserInitials = "";
			// ugdShared
			Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
			appearance58.BackColor = System.Drawing.SystemColors.Window;
			appearance58.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.ugdShared.DisplayLayout.Appearance = appearance58;
			this.ugdShared.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			ultraGridBand0 = new UltraGridBand("Band 0", -1);
			UltraGridColumn ultraGridColumn53 = new UltraGridColumn("SHARE_DUZ");
			ultraGridColumn53.Header.VisiblePosition = 0;
			ultraGridColumn53.Hidden = true;
			ultraGridColumn53.Width = 106;
			UltraGridColumn ultraGridColumn54 = new UltraGridColumn("SHARE_USER_NAME");
			ultraGridColumn54.Header.Caption = "Username";
			ultraGridColumn54.Header.VisiblePosition = 1;
			ultraGridColumn54.Width = 165;
			UltraGridColumn ultraGridColumn55 = new UltraGridColumn("SHARE_ACCESS");
			ultraGridColumn55.Header.Caption = "Shared Access";
			ultraGridColumn55.Header.VisiblePosition = 2;
			ultraGridColumn55.Width = 142;
			UltraGridColumn ultraGridColumn56 = new UltraGridColumn("SHARE_START_DT");
			ultraGridColumn56.Header.Caption = "Start Date";
			ultraGridColumn56.Header.VisiblePosition = 3;
			ultraGridColumn56.Width = 153;
			UltraGridColumn ultraGridColumn57 = new UltraGridColumn("SHARE_END_DT");
			ultraGridColumn57.Header.Caption = "End Date";
			ultraGridColumn57.Header.VisiblePosition = 4;
			ultraGridColumn57.Width = 137;
			UltraGridColumn ultraGridColumn58 = new UltraGridColumn("SHARE_LAYOUTS");
			ultraGridColumn58.Header.Caption = "Share Layouts?";
			ultraGridColumn58.Header.VisiblePosition = 5;
			ultraGridColumn58.Width = 145;
			ultraGridBand0.Columns.AddRange(new object[] {
            ultraGridColumn53,
            ultraGridColumn54,
            ultraGridColumn55,
            ultraGridColumn56,
            ultraGridColumn57,
            ultraGridColumn58});
			this.ugdShared.DisplayLayout.BandsSerializer.Add(ultraGridBand0);
			this.ugdShared.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ugdShared.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			appearance7.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance7.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance7.BorderColor = System.Drawing.SystemColors.Window;
			this.ugdShared.DisplayLayout.GroupByBox.Appearance = appearance7;
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			appearance11.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ugdShared.DisplayLayout.GroupByBox.BandLabelAppearance = appearance11;
			this.ugdShared.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			appearance18.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance18.BackColor2 = System.Drawing.SystemColors.Control;
			appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance18.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ugdShared.DisplayLayout.GroupByBox.PromptAppearance = appearance18;
			this.ugdShared.DisplayLayout.MaxColScrollRegions = 1;
			this.ugdShared.DisplayLayout.MaxRowScrollRegions = 1;
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			appearance12.BackColor = System.Drawing.SystemColors.Window;
			appearance12.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ugdShared.DisplayLayout.Override.ActiveCellAppearance = appearance12;
			this.ugdShared.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
			this.ugdShared.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.ugdShared.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
			this.ugdShared.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.ugdShared.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ugdShared.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			Infragistics.Win.Appearance appearance21b = new Infragistics.Win.Appearance();
			appearance21b.BackColor = System.Drawing.SystemColors.Window;
			this.ugdShared.DisplayLayout.Override.CardAreaAppearance = appearance21b;
			Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
			appearance59.BorderColor = System.Drawing.Color.Silver;
			appearance59.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.ugdShared.DisplayLayout.Override.CellAppearance = appearance59;
			this.ugdShared.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.ugdShared.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.True;
			this.ugdShared.DisplayLayout.Override.CellPadding = 0;
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			appearance13.BackColor = System.Drawing.SystemColors.Control;
			appearance13.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance13.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance13.BorderColor = System.Drawing.SystemColors.Window;
			this.ugdShared.DisplayLayout.Override.GroupByRowAppearance = appearance13;
			Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
			appearance60.TextHAlignAsString = "Left";
			appearance60.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.ugdShared.DisplayLayout.Override.HeaderAppearance = appearance60;
			this.ugdShared.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.ugdShared.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
			appearance61.BackColor = System.Drawing.SystemColors.Window;
			appearance61.BorderColor = System.Drawing.Color.Silver;
			this.ugdShared.DisplayLayout.Override.RowAppearance = appearance61;
			this.ugdShared.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
			this.ugdShared.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
			Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
			appearance75.BackColor = System.Drawing.SystemColors.Highlight;
			appearance75.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.ugdShared.DisplayLayout.Override.SelectedRowAppearance = appearance75;
			this.ugdShared.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
			appearance76.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ugdShared.DisplayLayout.Override.TemplateAddRowAppearance = appearance76;
			this.ugdShared.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.ugdShared.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ugdShared.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
			this.ugdShared.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ugdShared.Location = new System.Drawing.Point(1, 145);
			this.ugdShared.Name = "ugdShared";
			this.ugdShared.Size = new System.Drawing.Size(780, 303);
			this.ugdShared.TabIndex = 34;
			this.ugdShared.Text = "ultraGrid1";
			this.ugdShared.Enter += new System.EventHandler(this.ugd_Enter);
			this.ugdShared.AfterRowFilterChanged += new Infragistics.Win.UltraWinGrid.AfterRowFilterChangedEventHandler(this.ugdShared_AfterRowFilterChanged);
			this.ugdShared.Leave += new System.EventHandler(this.ugd_Leave);
			this.ugdShared.BeforeCellActivate += new Infragistics.Win.UltraWinGrid.CancelableCellEventHandler(this.ugdShared_BeforeCellActivate);
			this.ugdShared.BindingContextChanged += new System.EventHandler(this.ugdShared_BindingContextChanged);
			this.ugdShared.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ugdShared_AfterSelectChange);
			// lblStartDate
			this.lblStartDate.BackColor = System.Drawing.Color.Transparent;
			this.lblStartDate.Location = new System.Drawing.Point(180, 66);
			this.lblStartDate.Name = "lblStartDate";
			this.lblStartDate.Size = new System.Drawing.Size(61, 19);
			this.lblStartDate.TabIndex = 28;
			this.lblStartDate.Text = "Start Date:";
			this.lblStartDate.Visible = false;
			// ubtnEdit
			this.ubtnEdit.Enabled = false;
			this.ubtnEdit.Location = new System.Drawing.Point(183, 116);
			this.ubtnEdit.Name = "ubtnEdit";
			this.ubtnEdit.Size = new System.Drawing.Size(75, 23);
			this.ubtnEdit.TabIndex = 32;
			this.ubtnEdit.Text = "Apply";
			this.ubtnEdit.Click += new System.EventHandler(this.ubtnEdit_Click);
			// chkTemp
			this.chkTemp.BackColor = System.Drawing.Color.Transparent;
			this.chkTemp.Enabled = false;
			this.chkTemp.Location = new System.Drawing.Point(99, 61);
			this.chkTemp.Name = "chkTemp";
			this.chkTemp.Size = new System.Drawing.Size(90, 24);
			this.chkTemp.TabIndex = 27;
			this.chkTemp.Text = "Temporary?";
			this.chkTemp.UseVisualStyleBackColor = false;
			this.chkTemp.CheckedChanged += new System.EventHandler(this.chkTemp_CheckedChanged);
			// radInactive
			this.radInactive.BackColor = System.Drawing.Color.Transparent;
			this.radInactive.Enabled = false;
			this.radInactive.Location = new System.Drawing.Point(267, 36);
			this.radInactive.Name = "radInactive";
			this.radInactive.Size = new System.Drawing.Size(64, 24);
			this.radInactive.TabIndex = 26;
			this.radInactive.Text = "Inactive";
			this.radInactive.UseVisualStyleBackColor = false;
			// ubtnRemove
			this.ubtnRemove.Enabled = false;
			this.ubtnRemove.Location = new System.Drawing.Point(267, 116);
			this.ubtnRemove.Name = "ubtnRemove";
			this.ubtnRemove.Size = new System.Drawing.Size(75, 23);
			this.ubtnRemove.TabIndex = 33;
			this.ubtnRemove.Text = "Remove";
			this.ubtnRemove.Click += new System.EventHandler(this.ubtnRemove_Click);
			// lblEndDate
			this.lblEndDate.BackColor = System.Drawing.Color.Transparent;
			this.lblEndDate.Location = new System.Drawing.Point(340, 66);
			this.lblEndDate.Name = "lblEndDate";
			this.lblEndDate.Size = new System.Drawing.Size(57, 22);
			this.lblEndDate.TabIndex = 30;
			this.lblEndDate.Text = "End Date:";
			this.lblEndDate.Visible = false;
			// lblAccess
			this.lblAccess.BackColor = System.Drawing.Color.Transparent;
			this.lblAccess.Location = new System.Drawing.Point(11, 42);
			this.lblAccess.Name = "lblAccess";
			this.lblAccess.Size = new System.Drawing.Size(88, 23);
			this.lblAccess.TabIndex = 23;
			this.lblAccess.Text = "Shared Access:";
			// radReadWrite
			this.radReadWrite.BackColor = System.Drawing.Color.Transparent;
			this.radReadWrite.Enabled = false;
			this.radReadWrite.Location = new System.Drawing.Point(179, 36);
			this.radReadWrite.Name = "radReadWrite";
			this.radReadWrite.Size = new System.Drawing.Size(82, 24);
			this.radReadWrite.TabIndex = 24;
			this.radReadWrite.Text = "Read/Write";
			this.radReadWrite.UseVisualStyleBackColor = false;
			// radReadOnly
			this.radReadOnly.BackColor = System.Drawing.Color.Transparent;
			this.radReadOnly.Checked = true;
			this.radReadOnly.Enabled = false;
			this.radReadOnly.Location = new System.Drawing.Point(99, 36);
			this.radReadOnly.Name = "radReadOnly";
			this.radReadOnly.Size = new System.Drawing.Size(80, 24);
			this.radReadOnly.TabIndex = 23;
			this.radReadOnly.TabStop = true;
			this.radReadOnly.Text = "Read Only";
			this.radReadOnly.UseVisualStyleBackColor = false;
			// ubtnAdd
			this.ubtnAdd.Enabled = false;
			this.ubtnAdd.Location = new System.Drawing.Point(99, 116);
			this.ubtnAdd.Name = "ubtnAdd";
			this.ubtnAdd.Size = new System.Drawing.Size(75, 23);
			this.ubtnAdd.TabIndex = 31;
			this.ubtnAdd.Text = "Add";
			this.ubtnAdd.Click += new System.EventHandler(this.ubtnAdd_Click);
			// cboUser
			this.cboUser.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
			this.cboUser.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboUser.Location = new System.Drawing.Point(99, 12);
			this.cboUser.Name = "cboUser";
			this.cboUser.Size = new System.Drawing.Size(394, 21);
			this.cboUser.TabIndex = 22;
			this.cboUser.SelectedIndexChanged += new System.EventHandler(this.cboUsers_OnSelectionChangeCommitted);
			this.cboUser.DropDown += new System.EventHandler(this.cboUser_OnDropDown);
			// lblSharedWith
			this.lblSharedWith.BackColor = System.Drawing.Color.Transparent;
			this.lblSharedWith.Location = new System.Drawing.Point(11, 15);
			this.lblSharedWith.Name = "lblSharedWith";
			this.lblSharedWith.Size = new System.Drawing.Size(88, 23);
			this.lblSharedWith.TabIndex = 21;
			this.lblSharedWith.Text = "Shared with:";
			// utpcPreview
			this.utpcPreview.Controls.Add(this.ugdtPreview);
			this.utpcPreview.Controls.Add(this.ugdPreview);
			this.utpcPreview.Controls.Add(this.ustsPreview);
			this.utpcPreview.Location = new System.Drawing.Point(-10000, -10000);
			this.utpcPreview.Name = "utpcPreview";
			this.utpcPreview.Size = new System.Drawing.Size(946, 581);
			// ugdtPreview
			this.ugdtPreview.BackColor = System.Drawing.SystemColors.Control;
			this.ugdtPreview.ExcelExportConfHeader = "";
			this.ugdtPreview.ExcelExportDocumentTitle = "";
			this.ugdtPreview.IsAutoPositioning = true;
			this.ugdtPreview.Location = new System.Drawing.Point(854, -24);
			this.ugdtPreview.Name = "ugdtPreview";
			this.ugdtPreview.PreventHeader = false;
			this.ugdtPreview.Size = new System.Drawing.Size(92, 23);
			this.ugdtPreview.TabIndex = 65;
			this.ugdtPreview.ultraGridBinding = this.ugdPreview;
			this.ugdtPreview.UserInitials = "";
			// ugdPreview
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			appearance24.BackColor = System.Drawing.SystemColors.Window;
			appearance24.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.ugdPreview.DisplayLayout.Appearance = appearance24;
		}
		#endregion CODE *************************************************


	}
}
