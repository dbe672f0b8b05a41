using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace GalvoZa.iCare
{
	public partial class DGenEdit : System.Windows.Forms.UserControl
	{
		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.UltraToolbar _DGenEdit_Toolbars_0 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("utblabs");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add Event");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Remove Event");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save Events");
			Infragistics.Win.UltraWinToolbars.LabelTool labelTool0 = new Infragistics.Win.UltraWinToolbars.LabelTool("Spacer");
			Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool4 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ugtb");
			Infragistics.Win.UltraWinToolbars.LabelTool labelTool1 = new Infragistics.Win.UltraWinToolbars.LabelTool("Spacer");
			Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool1 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ugtb");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add Event");
			Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit Event");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Remove Event");
			Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save Events");
			Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DGenEdit));
			Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.OptionSet optionSet1 = new Infragistics.Win.UltraWinToolbars.OptionSet("PCC Type");
			Infragistics.Win.UltraWinToolbars.UltraToolbar _DGenEdit_Toolbars_2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("iCareMain");
			Infragistics.Win.UltraWinToolbars.UltraToolbar _DGenEdit_Toolbars_3 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("utbMainMenu");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PCC Type");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tools");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
			Infragistics.Win.UltraWinToolbars.LabelTool labelTool2 = new Infragistics.Win.UltraWinToolbars.LabelTool("                                        ");
			Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("PCC Type:");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
			Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add Event");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Remove Event");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save Events");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Close");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Close");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool6 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tools");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GridSearch");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GridExcelExport");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GridPrint");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GridCopy");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool7 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("iCare Help");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("About iCare");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("iCare Help");
			Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("About iCare");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GridSearch");
			Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GridExcelExport");
			Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GridPrint");
			Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GridCopy");
			Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool8 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PCC Type");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool22 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Elder Care", "PCC Type");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Exams", "PCC Type");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Health Factors", "PCC Type");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Immunizations", "PCC Type");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Lab", "PCC Type");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Measurements", "PCC Type");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Medications", "PCC Type");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool8 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Patient Education", "PCC Type");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool9 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Procedures", "PCC Type");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool10 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Radiology", "PCC Type");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool11 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Skin Test", "PCC Type");
			Infragistics.Win.UltraWinToolbars.PopupGalleryTool popupGalleryTool1 = new Infragistics.Win.UltraWinToolbars.PopupGalleryTool("PopupGalleryTool1");
			Infragistics.Win.UltraWinToolbars.GalleryToolItem galleryTool1 = new Infragistics.Win.UltraWinToolbars.GalleryToolItem("Item1", "Health Factors");
			Infragistics.Win.UltraWinToolbars.GalleryToolItem galleryTool2 = new Infragistics.Win.UltraWinToolbars.GalleryToolItem("Item2", "Immunizations");
			Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool2 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("ComboBoxTool1");
			Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Elder Care", "PCC Type");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool12 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Exams", "PCC Type");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool13 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Health Factors", "PCC Type");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool14 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Immunizations", "PCC Type");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool15 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Lab", "PCC Type");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool16 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Measurements", "PCC Type");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool17 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Medications", "PCC Type");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool18 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Patient Education", "PCC Type");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool19 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Procedures", "PCC Type");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool20 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Radiology", "PCC Type");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool21 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Skin Test", "PCC Type");
			Infragistics.Win.UltraWinToolbars.PopupGalleryTool popupGalleryTool2 = new Infragistics.Win.UltraWinToolbars.PopupGalleryTool("PopupGalleryTool2");
			Infragistics.Win.UltraWinToolbars.GalleryToolItem galleryTool3 = new Infragistics.Win.UltraWinToolbars.GalleryToolItem("Item1", "Elder Care");
			Infragistics.Win.UltraWinToolbars.GalleryToolItem galleryTool4 = new Infragistics.Win.UltraWinToolbars.GalleryToolItem("Item2", "Exams");
			Infragistics.Win.UltraWinToolbars.GalleryToolItem galleryTool5 = new Infragistics.Win.UltraWinToolbars.GalleryToolItem("Item3", "Health Factors");
			Infragistics.Win.UltraWinToolbars.GalleryToolItem galleryTool6 = new Infragistics.Win.UltraWinToolbars.GalleryToolItem("Item4", "Immunizations");
			Infragistics.Win.UltraWinToolbars.GalleryToolItem galleryTool7 = new Infragistics.Win.UltraWinToolbars.GalleryToolItem("Item5", "Lab");
			Infragistics.Win.UltraWinToolbars.GalleryToolItem galleryTool8 = new Infragistics.Win.UltraWinToolbars.GalleryToolItem("Item6", "Measurements");
			Infragistics.Win.UltraWinToolbars.GalleryToolItem galleryTool9 = new Infragistics.Win.UltraWinToolbars.GalleryToolItem("Item7", "Medications");
			Infragistics.Win.UltraWinToolbars.GalleryToolItem galleryTool10 = new Infragistics.Win.UltraWinToolbars.GalleryToolItem("Item8", "Patient Education");
			Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool3 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("PCC Type:");
			Infragistics.Win.ValueList valueList2 = new Infragistics.Win.ValueList(0);
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem11 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.UltraWinToolbars.LabelTool labelTool3 = new Infragistics.Win.UltraWinToolbars.LabelTool("                                        ");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add Event");
			Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Remove Event");
			Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save Events");
			Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
			this.ugdtGenEdit = new ultraGridToolbar();
			this.ugdGenEdit = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.pnlPending = new System.Windows.Forms.Panel();
			this._pnlPending_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.utbmGenEdit = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this._pnlPending_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._pnlPending_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._pnlPending_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.pnlPCCData = new System.Windows.Forms.Panel();
			this.ugbPending = new Infragistics.Win.Misc.UltraGroupBox();
			this.bsGenEdit = new System.Windows.Forms.BindingSource(this.components);
			this.scGenEdit = new System.Windows.Forms.SplitContainer();
			this.ugbEdit = new Infragistics.Win.Misc.UltraGroupBox();
			this.pnlSpacer = new System.Windows.Forms.Panel();
			this.tblpGenEditPanel = new DBLayoutPanel(this.components);
			this.lblBlank2 = new System.Windows.Forms.Label();
			this.lblBlank1 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.ubtnCancel = new Infragistics.Win.Misc.UltraButton();
			this.ubtnApplyAndAdd = new Infragistics.Win.Misc.UltraButton();
			this.ubtnApply = new Infragistics.Win.Misc.UltraButton();
			this.ttGenEdit = new System.Windows.Forms.ToolTip(this.components);
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.infoProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this._DPCCEdit_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.utbmMain = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._DPCCEdit_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._DPCCEdit_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._DPCCEdit_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			((System.ComponentModel.ISupportInitialize)(this.ugdGenEdit)).BeginInit();
			this.pnlPending.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.utbmGenEdit)).BeginInit();
			this.pnlPCCData.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ugbPending)).BeginInit();
			this.ugbPending.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsGenEdit)).BeginInit();
			this.scGenEdit.Panel1.SuspendLayout();
			this.scGenEdit.Panel2.SuspendLayout();
			this.scGenEdit.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ugbEdit)).BeginInit();
			this.ugbEdit.SuspendLayout();
			this.pnlSpacer.SuspendLayout();
			this.tblpGenEditPanel.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.infoProvider1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.utbmMain)).BeginInit();
			this.SuspendLayout();
			// 
			// ugdtGenEdit
			// 
			this.ugdtGenEdit.BackColor = System.Drawing.Color.Transparent;
			this.ugdtGenEdit.ExcelExportConfHeader = "";
			this.ugdtGenEdit.ExcelExportDocumentTitle = "";
			this.ugdtGenEdit.IsAutoPositioning = true;
			this.ugdtGenEdit.Location = new System.Drawing.Point(690, 23);
			this.ugdtGenEdit.Name = "ugdtGenEdit";
			this.ugdtGenEdit.PreventHeader = false;
			this.ugdtGenEdit.Size = new System.Drawing.Size(96, 22);
			this.ugdtGenEdit.TabIndex = 0;
			this.ugdtGenEdit.TabStop = false;
			this.ugdtGenEdit.ultraGridBinding = this.ugdGenEdit;
			this.ugdtGenEdit.UserInitials = "";
			// 
			// ugdGenEdit
			// 
			appearance47.BackColor = System.Drawing.SystemColors.Window;
			appearance47.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.ugdGenEdit.DisplayLayout.Appearance = appearance47;
			this.ugdGenEdit.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ugdGenEdit.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance48.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance48.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance48.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance48.BorderColor = System.Drawing.SystemColors.Window;
			this.ugdGenEdit.DisplayLayout.GroupByBox.Appearance = appearance48;
			appearance49.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ugdGenEdit.DisplayLayout.GroupByBox.BandLabelAppearance = appearance49;
			this.ugdGenEdit.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ugdGenEdit.DisplayLayout.GroupByBox.Hidden = true;
			appearance50.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance50.BackColor2 = System.Drawing.SystemColors.Control;
			appearance50.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance50.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ugdGenEdit.DisplayLayout.GroupByBox.PromptAppearance = appearance50;
			this.ugdGenEdit.DisplayLayout.MaxColScrollRegions = 1;
			this.ugdGenEdit.DisplayLayout.MaxRowScrollRegions = 1;
			appearance51.BackColor = System.Drawing.SystemColors.Window;
			appearance51.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ugdGenEdit.DisplayLayout.Override.ActiveCellAppearance = appearance51;
			this.ugdGenEdit.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.ugdGenEdit.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinGroup;
			this.ugdGenEdit.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			this.ugdGenEdit.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.ugdGenEdit.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
			this.ugdGenEdit.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.ugdGenEdit.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ugdGenEdit.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance52.BackColor = System.Drawing.SystemColors.Window;
			this.ugdGenEdit.DisplayLayout.Override.CardAreaAppearance = appearance52;
			appearance53.BorderColor = System.Drawing.Color.Silver;
			appearance53.TextTrimming = Infragistics.Win.TextTrimming.Word;
			this.ugdGenEdit.DisplayLayout.Override.CellAppearance = appearance53;
			this.ugdGenEdit.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.ugdGenEdit.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.True;
			this.ugdGenEdit.DisplayLayout.Override.CellPadding = 0;
			this.ugdGenEdit.DisplayLayout.Override.GroupByColumnsHidden = Infragistics.Win.DefaultableBoolean.True;
			appearance54.BackColor = System.Drawing.SystemColors.Control;
			appearance54.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance54.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance54.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance54.BorderColor = System.Drawing.SystemColors.Window;
			this.ugdGenEdit.DisplayLayout.Override.GroupByRowAppearance = appearance54;
			this.ugdGenEdit.DisplayLayout.Override.GroupByRowInitialExpansionState = Infragistics.Win.UltraWinGrid.GroupByRowInitialExpansionState.Collapsed;
			this.ugdGenEdit.DisplayLayout.Override.GroupBySummaryDisplayStyle = Infragistics.Win.UltraWinGrid.GroupBySummaryDisplayStyle.SummaryCells;
			appearance55.TextHAlignAsString = "Left";
			appearance55.TextTrimming = Infragistics.Win.TextTrimming.Word;
			this.ugdGenEdit.DisplayLayout.Override.HeaderAppearance = appearance55;
			this.ugdGenEdit.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.ugdGenEdit.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			this.ugdGenEdit.DisplayLayout.Override.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
			appearance56.BackColor = System.Drawing.SystemColors.Window;
			appearance56.BorderColor = System.Drawing.Color.Silver;
			this.ugdGenEdit.DisplayLayout.Override.RowAppearance = appearance56;
			this.ugdGenEdit.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.SeparateElement;
			this.ugdGenEdit.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
			this.ugdGenEdit.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
			appearance57.BackColor = System.Drawing.SystemColors.Highlight;
			appearance57.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.ugdGenEdit.DisplayLayout.Override.SelectedRowAppearance = appearance57;
			this.ugdGenEdit.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.ugdGenEdit.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.ugdGenEdit.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
			appearance58.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ugdGenEdit.DisplayLayout.Override.TemplateAddRowAppearance = appearance58;
			this.ugdGenEdit.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.ugdGenEdit.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ugdGenEdit.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
			this.ugdGenEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ugdGenEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ugdGenEdit.Location = new System.Drawing.Point(0, 47);
			this.ugdGenEdit.MinimumSize = new System.Drawing.Size(0, 60);
			this.ugdGenEdit.Name = "ugdGenEdit";
			this.ugdGenEdit.Size = new System.Drawing.Size(786, 115);
			this.ugdGenEdit.TabIndex = 1;
			this.ugdGenEdit.Text = "ultraGrid1";
			this.ugdGenEdit.UpdateMode = Infragistics.Win.UltraWinGrid.UpdateMode.OnCellChangeOrLostFocus;
			this.ugdGenEdit.BeforeRowActivate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.ugdGenEdit_BeforeRowActivate);
			this.ugdGenEdit.Enter += new System.EventHandler(this.ugdGenEdit_Enter);
			this.ugdGenEdit.AfterRowActivate += new System.EventHandler(this.ugdGenEdit_AfterRowActivate);
			this.ugdGenEdit.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ugdGenEdit_InitializeRow);
			this.ugdGenEdit.Leave += new System.EventHandler(this.ugdGenEdit_Leave);
			this.ugdGenEdit.BeforeCellActivate += new Infragistics.Win.UltraWinGrid.CancelableCellEventHandler(this.ugdGenEdit_BeforeCellActivate);
			this.ugdGenEdit.BeforeRowDeactivate += new System.ComponentModel.CancelEventHandler(this.ugdGenEdit_BeforeRowDeactivate);
			// 
			// pnlPending
			// 
			this.pnlPending.Controls.Add(this.ugdGenEdit);
			this.pnlPending.Controls.Add(this.ugdtGenEdit);
			this.pnlPending.Controls.Add(this._pnlPending_Toolbars_Dock_Area_Left);
			this.pnlPending.Controls.Add(this._pnlPending_Toolbars_Dock_Area_Right);
			this.pnlPending.Controls.Add(this._pnlPending_Toolbars_Dock_Area_Top);
			this.pnlPending.Controls.Add(this._pnlPending_Toolbars_Dock_Area_Bottom);
			this.pnlPending.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlPending.Location = new System.Drawing.Point(3, 16);
			this.pnlPending.Name = "pnlPending";
			this.pnlPending.Size = new System.Drawing.Size(786, 162);
			this.pnlPending.TabIndex = 0;
			// 
			// _pnlPending_Toolbars_Dock_Area_Left
			// 
			this._pnlPending_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._pnlPending_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
			this._pnlPending_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._pnlPending_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._pnlPending_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 47);
			this._pnlPending_Toolbars_Dock_Area_Left.Name = "_pnlPending_Toolbars_Dock_Area_Left";
			this._pnlPending_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 115);
			this._pnlPending_Toolbars_Dock_Area_Left.ToolbarsManager = this.utbmGenEdit;
			// 
			// utbmGenEdit
			// 
			this.utbmGenEdit.DesignerFlags = 1;
			this.utbmGenEdit.DockWithinContainer = this.pnlPending;
			this.utbmGenEdit.ImageListSmall = this.imageList1;
			this.utbmGenEdit.LockToolbars = true;
			this.utbmGenEdit.MdiMergeable = false;
			this.utbmGenEdit.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
			this.utbmGenEdit.ShowFullMenusDelay = 500;
			this.utbmGenEdit.ShowQuickCustomizeButton = false;
			this.utbmGenEdit.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
			_DGenEdit_Toolbars_0.DockedColumn = 0;
			_DGenEdit_Toolbars_0.DockedRow = 0;
			_DGenEdit_Toolbars_0.FloatingLocation = new System.Drawing.Point(290, 390);
			_DGenEdit_Toolbars_0.FloatingSize = new System.Drawing.Size(467, 40);
			buttonTool3.InstanceProps.IsFirstInGroup = true;
			labelTool0.InstanceProps.Width = 25;
			controlContainerTool4.ControlName = "ugdtGenEdit";
			controlContainerTool4.InstanceProps.Width = 96;
			_DGenEdit_Toolbars_0.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            labelTool0,
            controlContainerTool4});
			_DGenEdit_Toolbars_0.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			_DGenEdit_Toolbars_0.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.Beneath;
			_DGenEdit_Toolbars_0.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
			_DGenEdit_Toolbars_0.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Edge;
			_DGenEdit_Toolbars_0.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			_DGenEdit_Toolbars_0.Text = "utbLabs";
			this.utbmGenEdit.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            _DGenEdit_Toolbars_0});
			this.utbmGenEdit.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			this.utbmGenEdit.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			this.utbmGenEdit.ToolbarSettings.CaptionPlacement = Infragistics.Win.TextPlacement.Beneath;
			this.utbmGenEdit.ToolbarSettings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			labelTool1.SharedProps.Spring = true;
			controlContainerTool1.ControlName = "ugdtGenEdit";
			controlContainerTool1.SharedProps.Width = 96;
			appearance31.Image = "AddTable.bmp";
			buttonTool4.SharedProps.AppearancesSmall.Appearance = appearance31;
			buttonTool4.SharedProps.Caption = "Add &New";
			buttonTool4.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			buttonTool5.SharedProps.Caption = "Edit";
			appearance32.Image = "Delete.bmp";
			buttonTool6.SharedProps.AppearancesSmall.Appearance = appearance32;
			buttonTool6.SharedProps.Caption = "&Remove";
			buttonTool6.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
			appearance33.Image = "SaveAll.bmp";
			buttonTool7.SharedProps.AppearancesSmall.Appearance = appearance33;
			buttonTool7.SharedProps.Caption = "&Save && Close";
			buttonTool7.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.utbmGenEdit.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            labelTool1,
            controlContainerTool1,
            buttonTool4,
            buttonTool5,
            buttonTool6,
            buttonTool7});
			this.utbmGenEdit.BeforeShortcutKeyProcessed += new Infragistics.Win.UltraWinToolbars.BeforeShortcutKeyProcessedEventHandler(this.utbmGenEdit_BeforeShortcutKeyProcessed);
			this.utbmGenEdit.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utbmGenEdit_ToolClick);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
			this.imageList1.Images.SetKeyName(0, "Delete.bmp");
			this.imageList1.Images.SetKeyName(1, "AddTable.bmp");
			this.imageList1.Images.SetKeyName(2, "SaveAll.bmp");
			// 
			// _pnlPending_Toolbars_Dock_Area_Right
			// 
			this._pnlPending_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._pnlPending_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
			this._pnlPending_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._pnlPending_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._pnlPending_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(786, 47);
			this._pnlPending_Toolbars_Dock_Area_Right.Name = "_pnlPending_Toolbars_Dock_Area_Right";
			this._pnlPending_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 115);
			this._pnlPending_Toolbars_Dock_Area_Right.ToolbarsManager = this.utbmGenEdit;
			// 
			// _pnlPending_Toolbars_Dock_Area_Top
			// 
			this._pnlPending_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._pnlPending_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
			this._pnlPending_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._pnlPending_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._pnlPending_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._pnlPending_Toolbars_Dock_Area_Top.Name = "_pnlPending_Toolbars_Dock_Area_Top";
			this._pnlPending_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(786, 47);
			this._pnlPending_Toolbars_Dock_Area_Top.ToolbarsManager = this.utbmGenEdit;
			// 
			// _pnlPending_Toolbars_Dock_Area_Bottom
			// 
			this._pnlPending_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._pnlPending_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
			this._pnlPending_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._pnlPending_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._pnlPending_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 162);
			this._pnlPending_Toolbars_Dock_Area_Bottom.Name = "_pnlPending_Toolbars_Dock_Area_Bottom";
			this._pnlPending_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(786, 0);
			this._pnlPending_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utbmGenEdit;
			// 
			// pnlPCCData
			// 
			this.pnlPCCData.BackColor = System.Drawing.Color.Transparent;
			this.pnlPCCData.Controls.Add(this.ugbPending);
			this.pnlPCCData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlPCCData.Location = new System.Drawing.Point(0, 0);
			this.pnlPCCData.MinimumSize = new System.Drawing.Size(0, 100);
			this.pnlPCCData.Name = "pnlPCCData";
			this.pnlPCCData.Size = new System.Drawing.Size(792, 181);
			this.pnlPCCData.TabIndex = 86;
			// 
			// ugbPending
			// 
			this.ugbPending.Controls.Add(this.pnlPending);
			this.ugbPending.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ugbPending.Location = new System.Drawing.Point(0, 0);
			this.ugbPending.Name = "ugbPending";
			this.ugbPending.Size = new System.Drawing.Size(792, 181);
			this.ugbPending.TabIndex = 40;
			this.ugbPending.Text = "Record List";
			this.ugbPending.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
			// 
			// bsGenEdit
			// 
			this.bsGenEdit.PositionChanged += new System.EventHandler(this.bsGenEdit_PositionChanged);
			// 
			// scGenEdit
			// 
			this.scGenEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scGenEdit.Location = new System.Drawing.Point(0, 24);
			this.scGenEdit.Name = "scGenEdit";
			this.scGenEdit.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// scGenEdit.Panel1
			// 
			this.scGenEdit.Panel1.CausesValidation = false;
			this.scGenEdit.Panel1.Controls.Add(this.ugbEdit);
			this.scGenEdit.Panel1MinSize = 50;
			// 
			// scGenEdit.Panel2
			// 
			this.scGenEdit.Panel2.AutoScroll = true;
			this.scGenEdit.Panel2.AutoScrollMinSize = new System.Drawing.Size(0, 120);
			this.scGenEdit.Panel2.Controls.Add(this.pnlPCCData);
			this.scGenEdit.Panel2MinSize = 120;
			this.scGenEdit.Size = new System.Drawing.Size(792, 542);
			this.scGenEdit.SplitterDistance = 357;
			this.scGenEdit.TabIndex = 100;
			this.scGenEdit.TabStop = false;
			// 
			// ugbEdit
			// 
			this.ugbEdit.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Etched;
			this.ugbEdit.CausesValidation = false;
			this.ugbEdit.Controls.Add(this.pnlSpacer);
			this.ugbEdit.Controls.Add(this.pnlButtons);
			this.ugbEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ugbEdit.Location = new System.Drawing.Point(0, 0);
			this.ugbEdit.Name = "ugbEdit";
			this.ugbEdit.Size = new System.Drawing.Size(792, 357);
			this.ugbEdit.TabIndex = 10;
			this.ugbEdit.Text = "Add/Edit";
			this.ugbEdit.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
			// 
			// pnlSpacer
			// 
			this.pnlSpacer.AutoScroll = true;
			this.pnlSpacer.AutoSize = true;
			this.pnlSpacer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnlSpacer.BackColor = System.Drawing.Color.Transparent;
			this.pnlSpacer.CausesValidation = false;
			this.pnlSpacer.Controls.Add(this.tblpGenEditPanel);
			this.pnlSpacer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlSpacer.Location = new System.Drawing.Point(3, 16);
			this.pnlSpacer.Name = "pnlSpacer";
			this.pnlSpacer.Size = new System.Drawing.Size(786, 308);
			this.pnlSpacer.TabIndex = 20;
			// 
			// tblpGenEditPanel
			// 
			this.tblpGenEditPanel.AutoScroll = true;
			this.tblpGenEditPanel.AutoSize = true;
			this.tblpGenEditPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tblpGenEditPanel.BackColor = System.Drawing.Color.Transparent;
			this.tblpGenEditPanel.CausesValidation = false;
			this.tblpGenEditPanel.ColumnCount = 4;
			this.tblpGenEditPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tblpGenEditPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.tblpGenEditPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tblpGenEditPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.tblpGenEditPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tblpGenEditPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tblpGenEditPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tblpGenEditPanel.Controls.Add(this.lblBlank2, 3, 0);
			this.tblpGenEditPanel.Controls.Add(this.lblBlank1, 2, 0);
			this.tblpGenEditPanel.Controls.Add(this.label1, 0, 0);
			this.tblpGenEditPanel.Controls.Add(this.label2, 1, 0);
			this.tblpGenEditPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.tblpGenEditPanel.Location = new System.Drawing.Point(0, 0);
			this.tblpGenEditPanel.Margin = new System.Windows.Forms.Padding(0);
			this.tblpGenEditPanel.MinimumSize = new System.Drawing.Size(0, 20);
			this.tblpGenEditPanel.Name = "tblpGenEditPanel";
			this.tblpGenEditPanel.RowCount = 2;
			this.tblpGenEditPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tblpGenEditPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tblpGenEditPanel.Size = new System.Drawing.Size(786, 20);
			this.tblpGenEditPanel.TabIndex = 0;
			// 
			// lblBlank2
			// 
			this.lblBlank2.AutoSize = true;
			this.lblBlank2.Location = new System.Drawing.Point(552, 0);
			this.lblBlank2.Name = "lblBlank2";
			this.lblBlank2.Size = new System.Drawing.Size(31, 13);
			this.lblBlank2.TabIndex = 3;
			this.lblBlank2.Text = "        ";
			// 
			// lblBlank1
			// 
			this.lblBlank1.AutoSize = true;
			this.lblBlank1.Location = new System.Drawing.Point(395, 0);
			this.lblBlank1.Name = "lblBlank1";
			this.lblBlank1.Size = new System.Drawing.Size(31, 13);
			this.lblBlank1.TabIndex = 2;
			this.lblBlank1.Text = "        ";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(31, 13);
			this.label1.TabIndex = 11;
			this.label1.Text = "        ";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(160, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(31, 13);
			this.label2.TabIndex = 12;
			this.label2.Text = "        ";
			// 
			// pnlButtons
			// 
			this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
			this.pnlButtons.Controls.Add(this.ubtnCancel);
			this.pnlButtons.Controls.Add(this.ubtnApplyAndAdd);
			this.pnlButtons.Controls.Add(this.ubtnApply);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(3, 324);
			this.pnlButtons.MinimumSize = new System.Drawing.Size(200, 30);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(786, 30);
			this.pnlButtons.TabIndex = 30;
			// 
			// ubtnCancel
			// 
			this.ubtnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.ubtnCancel.Location = new System.Drawing.Point(700, 3);
			this.ubtnCancel.Name = "ubtnCancel";
			this.ubtnCancel.Size = new System.Drawing.Size(81, 24);
			this.ubtnCancel.TabIndex = 160;
			this.ubtnCancel.Text = "Cancel";
			this.ubtnCancel.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
			this.ubtnCancel.Click += new System.EventHandler(this.ubtnCancel_Click);
			// 
			// ubtnApplyAndAdd
			// 
			this.ubtnApplyAndAdd.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.ubtnApplyAndAdd.Location = new System.Drawing.Point(360, 3);
			this.ubtnApplyAndAdd.Name = "ubtnApplyAndAdd";
			this.ubtnApplyAndAdd.Size = new System.Drawing.Size(144, 24);
			this.ubtnApplyAndAdd.TabIndex = 102;
			this.ubtnApplyAndAdd.TabStop = false;
			this.ubtnApplyAndAdd.Text = "Update and Add Another";
			this.ubtnApplyAndAdd.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
			this.ubtnApplyAndAdd.Visible = false;
			this.ubtnApplyAndAdd.Click += new System.EventHandler(this.ubtnApplyAndAdd_Click);
			// 
			// ubtnApply
			// 
			this.ubtnApply.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.ubtnApply.Location = new System.Drawing.Point(584, 3);
			this.ubtnApply.Name = "ubtnApply";
			this.ubtnApply.Size = new System.Drawing.Size(81, 24);
			this.ubtnApply.TabIndex = 150;
			this.ubtnApply.Text = "Update";
			this.ubtnApply.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
			this.ubtnApply.Click += new System.EventHandler(this.ubtnApply_Click);
			// 
			// errorProvider1
			// 
			this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.errorProvider1.ContainerControl = this;
			// 
			// infoProvider1
			// 
			this.infoProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.infoProvider1.ContainerControl = this;
			this.infoProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("infoProvider1.Icon")));
			// 
			// _DPCCEdit_Toolbars_Dock_Area_Left
			// 
			this._DPCCEdit_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._DPCCEdit_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
			this._DPCCEdit_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._DPCCEdit_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._DPCCEdit_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 24);
			this._DPCCEdit_Toolbars_Dock_Area_Left.Name = "_DPCCEdit_Toolbars_Dock_Area_Left";
			this._DPCCEdit_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 542);
			this._DPCCEdit_Toolbars_Dock_Area_Left.ToolbarsManager = this.utbmMain;
			// 
			// utbmMain
			// 
			appearance34.BackColor = System.Drawing.SystemColors.Control;
			appearance34.BackColor2 = System.Drawing.SystemColors.Control;
			appearance34.BackGradientAlignment = Infragistics.Win.GradientAlignment.Container;
			appearance34.BackGradientStyle = Infragistics.Win.GradientStyle.None;
			this.utbmMain.Appearance = appearance34;
			this.utbmMain.DesignerFlags = 1;
			this.utbmMain.DockWithinContainer = this;
			this.utbmMain.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
			this.utbmMain.ImageListSmall = this.imageList1;
			this.utbmMain.LockToolbars = true;
			this.utbmMain.MenuAnimationStyle = Infragistics.Win.UltraWinToolbars.MenuAnimationStyle.Fade;
			optionSet1.AllowAllUp = false;
			this.utbmMain.OptionSets.Add(optionSet1);
			this.utbmMain.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
			this.utbmMain.ShowFullMenusDelay = 500;
			this.utbmMain.ShowQuickCustomizeButton = false;
			this.utbmMain.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
			_DGenEdit_Toolbars_2.DockedColumn = 0;
			_DGenEdit_Toolbars_2.DockedRow = 1;
			_DGenEdit_Toolbars_2.IsStockToolbar = false;
			_DGenEdit_Toolbars_2.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			_DGenEdit_Toolbars_2.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
			_DGenEdit_Toolbars_2.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			_DGenEdit_Toolbars_2.ShowInToolbarList = false;
			_DGenEdit_Toolbars_2.Text = "iCareMain";
			_DGenEdit_Toolbars_2.Visible = false;
			_DGenEdit_Toolbars_3.DockedColumn = 0;
			_DGenEdit_Toolbars_3.DockedRow = 0;
			_DGenEdit_Toolbars_3.IsMainMenuBar = true;
			_DGenEdit_Toolbars_3.IsStockToolbar = false;
			_DGenEdit_Toolbars_3.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            popupMenuTool2,
            popupMenuTool3,
            popupMenuTool4,
            labelTool2,
            comboBoxTool1});
			_DGenEdit_Toolbars_3.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
			_DGenEdit_Toolbars_3.Text = "utbMainMenu";
			this.utbmMain.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            _DGenEdit_Toolbars_2,
            _DGenEdit_Toolbars_3});
			this.utbmMain.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			popupMenuTool5.Settings.IsSideStripVisible = Infragistics.Win.DefaultableBoolean.False;
			popupMenuTool5.Settings.PopupStyle = Infragistics.Win.UltraWinToolbars.PopupStyle.PopupOnly;
			appearance35.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance35.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			popupMenuTool5.Settings.SideStripAppearance = appearance35;
			popupMenuTool5.SharedProps.Caption = "&File";
			popupMenuTool5.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			popupMenuTool5.SharedProps.MergeType = Infragistics.Win.UltraWinToolbars.MenuMergeType.MatchOnText;
			buttonTool8.InstanceProps.IsFirstInGroup = true;
			buttonTool11.InstanceProps.IsFirstInGroup = true;
			popupMenuTool5.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool8,
            buttonTool9,
            buttonTool10,
            buttonTool11});
			buttonTool12.SharedProps.Caption = "&Close";
			buttonTool12.SharedProps.MergeOrder = 2;
			popupMenuTool6.SharedProps.Caption = "&Tools";
			popupMenuTool6.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			popupMenuTool6.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool13,
            buttonTool14,
            buttonTool15,
            buttonTool17});
			popupMenuTool7.SharedProps.Caption = "&Help";
			popupMenuTool7.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			buttonTool19.InstanceProps.IsFirstInGroup = true;
			popupMenuTool7.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool18,
            buttonTool19});
			appearance36.Image = "Help.bmp";
			buttonTool20.SharedProps.AppearancesSmall.Appearance = appearance36;
			buttonTool20.SharedProps.Caption = "iCare &Help";
			buttonTool20.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F1;
			buttonTool20.SharedProps.ToolTipText = "Help";
			buttonTool26.SharedProps.Caption = "&About iCare";
			appearance37.Image = 24;
			buttonTool21.SharedProps.AppearancesSmall.Appearance = appearance37;
			buttonTool21.SharedProps.Caption = "&Search";
			buttonTool21.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
			appearance38.Image = "excel-ultra.bmp";
			buttonTool22.SharedProps.AppearancesSmall.Appearance = appearance38;
			buttonTool22.SharedProps.Caption = "&Excel Export";
			buttonTool22.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
			appearance39.Image = 17;
			buttonTool23.SharedProps.AppearancesSmall.Appearance = appearance39;
			buttonTool23.SharedProps.Caption = "&Print";
			buttonTool23.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
			appearance44.Image = 2;
			buttonTool25.SharedProps.AppearancesSmall.Appearance = appearance44;
			buttonTool25.SharedProps.Caption = "&Copy Rows to Clipboard";
			buttonTool25.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftC;
			popupMenuTool8.SharedProps.Caption = "&PCC Event Type";
			popupMenuTool8.SharedProps.Visible = false;
			stateButtonTool22.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
			stateButtonTool2.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
			stateButtonTool3.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
			popupMenuTool8.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool22,
            stateButtonTool2,
            stateButtonTool3,
            stateButtonTool4,
            stateButtonTool5,
            stateButtonTool6,
            stateButtonTool7,
            stateButtonTool8,
            stateButtonTool9,
            stateButtonTool10,
            stateButtonTool11});
			popupGalleryTool1.ItemsInternal.AddRange(new Infragistics.Win.UltraWinToolbars.GalleryToolItem[] {
            galleryTool1,
            galleryTool2});
			popupGalleryTool1.ItemStyle = Infragistics.Win.UltraWinToolbars.ItemStyle.DisplayStyleAndText;
			popupGalleryTool1.SharedProps.Caption = "PopupGalleryTool1";
			comboBoxTool2.SharedProps.Caption = "ComboBoxTool1";
			comboBoxTool2.Text = "PCC Type:";
			comboBoxTool2.ValueList = valueList1;
			stateButtonTool1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
			stateButtonTool1.OptionSetKey = "PCC Type";
			stateButtonTool1.SharedProps.Caption = "Elder Care";
			stateButtonTool12.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
			stateButtonTool12.OptionSetKey = "PCC Type";
			stateButtonTool12.SharedProps.Caption = "Exams";
			stateButtonTool13.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
			stateButtonTool13.OptionSetKey = "PCC Type";
			stateButtonTool13.SharedProps.Caption = "Health Factors";
			stateButtonTool14.OptionSetKey = "PCC Type";
			stateButtonTool14.SharedProps.Caption = "Immunizations";
			stateButtonTool15.OptionSetKey = "PCC Type";
			stateButtonTool15.SharedProps.Caption = "Lab";
			stateButtonTool16.OptionSetKey = "PCC Type";
			stateButtonTool16.SharedProps.Caption = "Measurements";
			stateButtonTool17.OptionSetKey = "PCC Type";
			stateButtonTool17.SharedProps.Caption = "Medications";
			stateButtonTool18.OptionSetKey = "PCC Type";
			stateButtonTool18.SharedProps.Caption = "Patient Education";
			stateButtonTool19.OptionSetKey = "PCC Type";
			stateButtonTool19.SharedProps.Caption = "Procedures";
			stateButtonTool20.OptionSetKey = "PCC Type";
			stateButtonTool20.SharedProps.Caption = "Radiology";
			stateButtonTool21.OptionSetKey = "PCC Type";
			stateButtonTool21.SharedProps.Caption = "Skin Test";
			popupGalleryTool2.ItemsInternal.AddRange(new Infragistics.Win.UltraWinToolbars.GalleryToolItem[] {
            galleryTool3,
            galleryTool4,
            galleryTool5,
            galleryTool6,
            galleryTool7,
            galleryTool8,
            galleryTool9,
            galleryTool10});
			popupGalleryTool2.SharedProps.Caption = "PopupGalleryTool2";
			comboBoxTool3.AutoComplete = true;
			comboBoxTool3.SharedProps.Caption = "PCC Type:";
			comboBoxTool3.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			comboBoxTool3.SharedProps.Visible = false;
			valueListItem1.DataValue = "Elder Care";
			valueListItem2.DataValue = "Exams";
			valueListItem3.DataValue = "Health Factors";
			valueListItem4.DataValue = "Immunizations";
			valueListItem5.DataValue = "Lab";
			valueListItem6.DataValue = "Measurements";
			valueListItem7.DataValue = "Medications";
			valueListItem8.DataValue = "Patient Education";
			valueListItem9.DataValue = "Procedures";
			valueListItem10.DataValue = "Radiology";
			valueListItem11.DataValue = "Skin Test";
			valueList2.ValueListItems.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3,
            valueListItem4,
            valueListItem5,
            valueListItem6,
            valueListItem7,
            valueListItem8,
            valueListItem9,
            valueListItem10,
            valueListItem11});
			comboBoxTool3.ValueList = valueList2;
			labelTool3.SharedProps.Caption = "                                        ";
			appearance40.Image = "AddTable.bmp";
			buttonTool27.SharedProps.AppearancesSmall.Appearance = appearance40;
			buttonTool27.SharedProps.Caption = "Add &New";
			buttonTool27.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			appearance41.Image = "Delete.bmp";
			buttonTool28.SharedProps.AppearancesSmall.Appearance = appearance41;
			buttonTool28.SharedProps.Caption = "&Remove";
			buttonTool28.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
			appearance42.Image = "SaveAll.bmp";
			buttonTool29.SharedProps.AppearancesSmall.Appearance = appearance42;
			buttonTool29.SharedProps.Caption = "&Save && Close";
			buttonTool29.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.utbmMain.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool5,
            buttonTool12,
            popupMenuTool6,
            popupMenuTool7,
            buttonTool20,
            buttonTool26,
            buttonTool21,
            buttonTool22,
            buttonTool23,
            buttonTool25,
            popupMenuTool8,
            popupGalleryTool1,
            comboBoxTool2,
            stateButtonTool1,
            stateButtonTool12,
            stateButtonTool13,
            stateButtonTool14,
            stateButtonTool15,
            stateButtonTool16,
            stateButtonTool17,
            stateButtonTool18,
            stateButtonTool19,
            stateButtonTool20,
            stateButtonTool21,
            popupGalleryTool2,
            comboBoxTool3,
            labelTool3,
            buttonTool27,
            buttonTool28,
            buttonTool29});
			this.utbmMain.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utbmMain_ToolClick);
			// 
			// _DPCCEdit_Toolbars_Dock_Area_Right
			// 
			this._DPCCEdit_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._DPCCEdit_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
			this._DPCCEdit_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._DPCCEdit_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._DPCCEdit_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(792, 24);
			this._DPCCEdit_Toolbars_Dock_Area_Right.Name = "_DPCCEdit_Toolbars_Dock_Area_Right";
			this._DPCCEdit_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 542);
			this._DPCCEdit_Toolbars_Dock_Area_Right.ToolbarsManager = this.utbmMain;
			// 
			// _DPCCEdit_Toolbars_Dock_Area_Top
			// 
			this._DPCCEdit_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._DPCCEdit_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
			this._DPCCEdit_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._DPCCEdit_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._DPCCEdit_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._DPCCEdit_Toolbars_Dock_Area_Top.Name = "_DPCCEdit_Toolbars_Dock_Area_Top";
			this._DPCCEdit_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(792, 24);
			this._DPCCEdit_Toolbars_Dock_Area_Top.ToolbarsManager = this.utbmMain;
			// 
			// _DPCCEdit_Toolbars_Dock_Area_Bottom
			// 
			this._DPCCEdit_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._DPCCEdit_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
			this._DPCCEdit_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._DPCCEdit_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._DPCCEdit_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 566);
			this._DPCCEdit_Toolbars_Dock_Area_Bottom.Name = "_DPCCEdit_Toolbars_Dock_Area_Bottom";
			this._DPCCEdit_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(792, 0);
			this._DPCCEdit_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utbmMain;
			// 
			// DGenEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.Controls.Add(this.scGenEdit);
			this.Controls.Add(this._DPCCEdit_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._DPCCEdit_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._DPCCEdit_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._DPCCEdit_Toolbars_Dock_Area_Bottom);
			this.Name = "DGenEdit";
			this.Size = new System.Drawing.Size(792, 566);
			this.Resize += new System.EventHandler(this.DGenEdit_Resize);
			((System.ComponentModel.ISupportInitialize)(this.ugdGenEdit)).EndInit();
			this.pnlPending.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.utbmGenEdit)).EndInit();
			this.pnlPCCData.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ugbPending)).EndInit();
			this.ugbPending.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bsGenEdit)).EndInit();
			this.scGenEdit.Panel1.ResumeLayout(false);
			this.scGenEdit.Panel2.ResumeLayout(false);
			this.scGenEdit.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ugbEdit)).EndInit();
			this.ugbEdit.ResumeLayout(false);
			this.ugbEdit.PerformLayout();
			this.pnlSpacer.ResumeLayout(false);
			this.pnlSpacer.PerformLayout();
			this.tblpGenEditPanel.ResumeLayout(false);
			this.tblpGenEditPanel.PerformLayout();
			this.pnlButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.infoProvider1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.utbmMain)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
