/*
 * Configures the preview grid, status bar, auto-repopulate tab, context menu, OK/Cancel buttons
 * and five-tab control, and wires their event handlers.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

// Microsoft Namespaces
using Microsoft.Win32;

// Infragistics Namespaces
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;

using GalvoZa.iCare;

#endregion

namespace GalvoZa.iCare

{
	public partial class DPanelDef : Form
    {

        /// <summary>
        /// Ends with EndInit and ResumeLayout calls across the form's controls, so it must run
        /// after their other setup.
        /// </summary>
        private void InitializeComponentPart4()
        {
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FLAG_INDICATOR");
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DPanelDef));
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel4 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            // 
            // ugdPreview
            // 
            appearance28.Image = "Flag_red.bmp";
            ultraGridColumn1.Header.Appearance = appearance28;
            ultraGridColumn1.Header.Caption = "";
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 45;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1});
            ultraGridBand1.GroupHeadersVisible = false;
            this.ugdPreview.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ugdPreview.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdPreview.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance29.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance29.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance29.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance29.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdPreview.DisplayLayout.GroupByBox.Appearance = appearance29;
            appearance30.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugdPreview.DisplayLayout.GroupByBox.BandLabelAppearance = appearance30;
            this.ugdPreview.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance31.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance31.BackColor2 = System.Drawing.SystemColors.Control;
            appearance31.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance31.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugdPreview.DisplayLayout.GroupByBox.PromptAppearance = appearance31;
            this.ugdPreview.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdPreview.DisplayLayout.MaxRowScrollRegions = 1;
            appearance32.BackColor = System.Drawing.SystemColors.Window;
            appearance32.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdPreview.DisplayLayout.Override.ActiveCellAppearance = appearance32;
            this.ugdPreview.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ugdPreview.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinBand;
            this.ugdPreview.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ugdPreview.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ugdPreview.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            this.ugdPreview.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ugdPreview.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ugdPreview.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdPreview.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance33.BackColor = System.Drawing.SystemColors.Window;
            this.ugdPreview.DisplayLayout.Override.CardAreaAppearance = appearance33;
            appearance34.BorderColor = System.Drawing.Color.Silver;
            appearance34.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdPreview.DisplayLayout.Override.CellAppearance = appearance34;
            this.ugdPreview.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ugdPreview.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.True;
            this.ugdPreview.DisplayLayout.Override.CellPadding = 0;
            this.ugdPreview.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.VisibleRows;
            appearance35.BackColor = System.Drawing.SystemColors.Control;
            appearance35.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance35.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance35.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance35.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdPreview.DisplayLayout.Override.GroupByRowAppearance = appearance35;
            appearance36.TextHAlignAsString = "Left";
            appearance36.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdPreview.DisplayLayout.Override.HeaderAppearance = appearance36;
            this.ugdPreview.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdPreview.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance41.BackColor = System.Drawing.SystemColors.Window;
            appearance41.BorderColor = System.Drawing.Color.Silver;
            this.ugdPreview.DisplayLayout.Override.RowAppearance = appearance41;
            this.ugdPreview.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.SeparateElement;
            this.ugdPreview.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.ugdPreview.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
            appearance42.BackColor = System.Drawing.SystemColors.Highlight;
            appearance42.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdPreview.DisplayLayout.Override.SelectedRowAppearance = appearance42;
            this.ugdPreview.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
            this.ugdPreview.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
            this.ugdPreview.DisplayLayout.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.None;
            appearance43.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdPreview.DisplayLayout.Override.TemplateAddRowAppearance = appearance43;
            this.ugdPreview.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdPreview.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdPreview.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.ugdPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugdPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ugdPreview.ImageList = this.ilstPanelDef;
            this.ugdPreview.Location = new System.Drawing.Point(0, 0);
            this.ugdPreview.Name = "ugdPreview";
            this.ugdPreview.Size = new System.Drawing.Size(946, 559);
            this.ugdPreview.TabIndex = 64;
            this.ugdPreview.Text = "ultraGrid2";
            this.ugdPreview.AfterColPosChanged += new Infragistics.Win.UltraWinGrid.AfterColPosChangedEventHandler(this.udgPreview_AfterColPosChanged);
            this.ugdPreview.Enter += new System.EventHandler(this.ugd_Enter);
            this.ugdPreview.AfterRowFilterChanged += new Infragistics.Win.UltraWinGrid.AfterRowFilterChangedEventHandler(this.udgPreview_AfterRowFilterChanged);
            this.ugdPreview.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.udgPreview_InitializeRow);
            this.ugdPreview.BeforeRowFilterDropDown += new Infragistics.Win.UltraWinGrid.BeforeRowFilterDropDownEventHandler(this.ugd_BeforeRowFilterDropDown);
            this.ugdPreview.Leave += new System.EventHandler(this.ugd_Leave);
            this.ugdPreview.BeforeCustomRowFilterDialog += new Infragistics.Win.UltraWinGrid.BeforeCustomRowFilterDialogEventHandler(this.ugd_BeforeCustomFilterDialog);
            this.ugdPreview.AfterSortChange += new Infragistics.Win.UltraWinGrid.BandEventHandler(this.udgPreview_AfterSortChange);
            this.ugdPreview.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugdPreview_InitializeLayout);
            this.ugdPreview.BindingContextChanged += new System.EventHandler(this.udgPreview_BindingContextChanged);
            this.ugdPreview.BeforeColPosChanged += new Infragistics.Win.UltraWinGrid.BeforeColPosChangedEventHandler(this.udgPreview_BeforeColPosChanged);
            this.ugdPreview.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.udgPreview_AfterSelectChange);
            // 
            // ilstPanelDef
            // 
            this.ilstPanelDef.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilstPanelDef.ImageStream")));
            this.ilstPanelDef.TransparentColor = System.Drawing.Color.Fuchsia;
            this.ilstPanelDef.Images.SetKeyName(0, "Flag_red.bmp");
            this.ilstPanelDef.Images.SetKeyName(1, "AddTable.bmp");
            this.ilstPanelDef.Images.SetKeyName(2, "RestrictedPermission_document.bmp");
            this.ilstPanelDef.Images.SetKeyName(3, "Breakpoint.bmp");
            // 
            // ustsPreview
            // 
            this.ustsPreview.Location = new System.Drawing.Point(0, 559);
            this.ustsPreview.Name = "ustsPreview";
            this.ustsPreview.Padding = new Infragistics.Win.UltraWinStatusBar.UIElementMargins(2, 2, 2, 2);
            ultraStatusPanel1.Key = "Spring";
            ultraStatusPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            appearance37.TextHAlignAsString = "Center";
            ultraStatusPanel2.Appearance = appearance37;
            ultraStatusPanel2.Key = "Selected";
            ultraStatusPanel2.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            ultraStatusPanel2.Text = "Total Rows:";
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            appearance38.TextHAlignAsString = "Center";
            ultraStatusPanel3.Appearance = appearance38;
            ultraStatusPanel3.Key = "Visible";
            ultraStatusPanel3.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            ultraStatusPanel3.Text = "Visible Rows:";
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            appearance39.TextHAlignAsString = "Center";
            ultraStatusPanel4.Appearance = appearance39;
            ultraStatusPanel4.Key = "Total";
            ultraStatusPanel4.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            ultraStatusPanel4.Text = "Selected Rows:";
            this.ustsPreview.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1,
            ultraStatusPanel2,
            ultraStatusPanel3,
            ultraStatusPanel4});
            this.ustsPreview.Size = new System.Drawing.Size(946, 22);
            this.ustsPreview.SizeGripVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ustsPreview.TabIndex = 66;
            this.ustsPreview.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.VisualStudio2005;
            // 
            // utpcAutoRefresh
            // 
            this.utpcAutoRefresh.Controls.Add(this.grpiCareGeneral);
            this.utpcAutoRefresh.Controls.Add(this.grpPanelSpecific);
            this.utpcAutoRefresh.Location = new System.Drawing.Point(-10000, -10000);
            this.utpcAutoRefresh.Name = "utpcAutoRefresh";
            this.utpcAutoRefresh.Size = new System.Drawing.Size(946, 581);
            // 
            // grpiCareGeneral
            // 
            this.grpiCareGeneral.BackColor = System.Drawing.Color.Transparent;
            this.grpiCareGeneral.Controls.Add(this.grpNightlyJobSettings);
            this.grpiCareGeneral.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpiCareGeneral.Location = new System.Drawing.Point(3, 210);
            this.grpiCareGeneral.Name = "grpiCareGeneral";
            this.grpiCareGeneral.Size = new System.Drawing.Size(780, 218);
            this.grpiCareGeneral.TabIndex = 16;
            this.grpiCareGeneral.TabStop = false;
            this.grpiCareGeneral.Text = "iCare";
            // 
            // grpNightlyJobSettings
            // 
            this.grpNightlyJobSettings.BackColor = System.Drawing.Color.Transparent;
            this.grpNightlyJobSettings.Controls.Add(this.lblNightlyJobDesc);
            this.grpNightlyJobSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpNightlyJobSettings.Location = new System.Drawing.Point(24, 19);
            this.grpNightlyJobSettings.Name = "grpNightlyJobSettings";
            this.grpNightlyJobSettings.Size = new System.Drawing.Size(732, 183);
            this.grpNightlyJobSettings.TabIndex = 13;
            this.grpNightlyJobSettings.TabStop = false;
            this.grpNightlyJobSettings.Text = "Nightly Job Settings";
            // 
            // lblNightlyJobDesc
            // 
            this.lblNightlyJobDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNightlyJobDesc.Location = new System.Drawing.Point(167, 24);
            this.lblNightlyJobDesc.Name = "lblNightlyJobDesc";
            this.lblNightlyJobDesc.Size = new System.Drawing.Size(565, 153);
            this.lblNightlyJobDesc.TabIndex = 1;
            this.lblNightlyJobDesc.Text = "{Insert Nightly Job Settings Description Here}";
            // 
            // grpPanelSpecific
            // 
            this.grpPanelSpecific.BackColor = System.Drawing.Color.Transparent;
            this.grpPanelSpecific.Controls.Add(this.grpAutoRefreshSettings);
            this.grpPanelSpecific.Controls.Add(this.grpRefreshProps);
            this.grpPanelSpecific.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpPanelSpecific.Location = new System.Drawing.Point(3, 19);
            this.grpPanelSpecific.Name = "grpPanelSpecific";
            this.grpPanelSpecific.Size = new System.Drawing.Size(780, 185);
            this.grpPanelSpecific.TabIndex = 15;
            this.grpPanelSpecific.TabStop = false;
            this.grpPanelSpecific.Text = "Panel Specific";
            // 
            // grpAutoRefreshSettings
            // 
            this.grpAutoRefreshSettings.BackColor = System.Drawing.Color.Transparent;
            this.grpAutoRefreshSettings.Controls.Add(this.radRefreshNightly);
            this.grpAutoRefreshSettings.Controls.Add(this.chkAutoRefresh);
            this.grpAutoRefreshSettings.Controls.Add(this.radRefreshAtLogin);
            this.grpAutoRefreshSettings.Controls.Add(this.radRefreshBoth);
            this.grpAutoRefreshSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpAutoRefreshSettings.Location = new System.Drawing.Point(24, 19);
            this.grpAutoRefreshSettings.Name = "grpAutoRefreshSettings";
            this.grpAutoRefreshSettings.Size = new System.Drawing.Size(732, 64);
            this.grpAutoRefreshSettings.TabIndex = 14;
            this.grpAutoRefreshSettings.TabStop = false;
            this.grpAutoRefreshSettings.Text = "Repopulate Settings";
            // 
            // radRefreshNightly
            // 
            this.radRefreshNightly.AutoSize = true;
            this.radRefreshNightly.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radRefreshNightly.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radRefreshNightly.Location = new System.Drawing.Point(312, 23);
            this.radRefreshNightly.Name = "radRefreshNightly";
            this.radRefreshNightly.Size = new System.Drawing.Size(111, 17);
            this.radRefreshNightly.TabIndex = 8;
            this.radRefreshNightly.TabStop = true;
            this.radRefreshNightly.Text = "During Nightly Job";
            this.radRefreshNightly.UseVisualStyleBackColor = true;
            this.radRefreshNightly.Visible = false;
            this.radRefreshNightly.CheckedChanged += new System.EventHandler(this.radRefreshNightly_CheckedChanged);
            // 
            // chkAutoRefresh
            // 
            this.chkAutoRefresh.BackColor = System.Drawing.Color.Transparent;
            this.chkAutoRefresh.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkAutoRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAutoRefresh.Location = new System.Drawing.Point(167, 20);
            this.chkAutoRefresh.Name = "chkAutoRefresh";
            this.chkAutoRefresh.Size = new System.Drawing.Size(124, 24);
            this.chkAutoRefresh.TabIndex = 7;
            this.chkAutoRefresh.Text = "Auto Repopulate?";
            this.chkAutoRefresh.UseVisualStyleBackColor = false;
            this.chkAutoRefresh.CheckedChanged += new System.EventHandler(this.chkAutoRefresh_CheckedChanged);
            // 
            // radRefreshAtLogin
            // 
            this.radRefreshAtLogin.AutoSize = true;
            this.radRefreshAtLogin.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radRefreshAtLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radRefreshAtLogin.Location = new System.Drawing.Point(429, 23);
            this.radRefreshAtLogin.Name = "radRefreshAtLogin";
            this.radRefreshAtLogin.Size = new System.Drawing.Size(123, 17);
            this.radRefreshAtLogin.TabIndex = 9;
            this.radRefreshAtLogin.TabStop = true;
            this.radRefreshAtLogin.Text = "First Login Each Day";
            this.radRefreshAtLogin.UseVisualStyleBackColor = true;
            this.radRefreshAtLogin.Visible = false;
            this.radRefreshAtLogin.CheckedChanged += new System.EventHandler(this.radRefreshAtLogin_CheckedChanged);
            // 
            // radRefreshBoth
            // 
            this.radRefreshBoth.AutoSize = true;
            this.radRefreshBoth.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radRefreshBoth.Enabled = false;
            this.radRefreshBoth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radRefreshBoth.Location = new System.Drawing.Point(578, 23);
            this.radRefreshBoth.Name = "radRefreshBoth";
            this.radRefreshBoth.Size = new System.Drawing.Size(47, 17);
            this.radRefreshBoth.TabIndex = 10;
            this.radRefreshBoth.TabStop = true;
            this.radRefreshBoth.Text = "Both";
            this.radRefreshBoth.UseVisualStyleBackColor = true;
            this.radRefreshBoth.Visible = false;
            this.radRefreshBoth.CheckedChanged += new System.EventHandler(this.radRefreshBoth_CheckedChanged);
            // 
            // grpRefreshProps
            // 
            this.grpRefreshProps.BackColor = System.Drawing.Color.Transparent;
            this.grpRefreshProps.Controls.Add(this.lblLastPopulatedData);
            this.grpRefreshProps.Controls.Add(this.lblDTLastPopulatedData);
            this.grpRefreshProps.Controls.Add(this.lblLastPopulatedBy);
            this.grpRefreshProps.Controls.Add(this.lblDTLastPopulated);
            this.grpRefreshProps.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.grpRefreshProps.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpRefreshProps.Location = new System.Drawing.Point(24, 92);
            this.grpRefreshProps.Name = "grpRefreshProps";
            this.grpRefreshProps.Size = new System.Drawing.Size(732, 78);
            this.grpRefreshProps.TabIndex = 14;
            this.grpRefreshProps.TabStop = false;
            this.grpRefreshProps.Text = "Repopulate Properties";
            // 
            // lblLastPopulatedData
            // 
            this.lblLastPopulatedData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastPopulatedData.Location = new System.Drawing.Point(318, 46);
            this.lblLastPopulatedData.Name = "lblLastPopulatedData";
            this.lblLastPopulatedData.Size = new System.Drawing.Size(234, 16);
            this.lblLastPopulatedData.TabIndex = 3;
            this.lblLastPopulatedData.Text = "{Username}";
            // 
            // lblDTLastPopulatedData
            // 
            this.lblDTLastPopulatedData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDTLastPopulatedData.Location = new System.Drawing.Point(318, 30);
            this.lblDTLastPopulatedData.Name = "lblDTLastPopulatedData";
            this.lblDTLastPopulatedData.Size = new System.Drawing.Size(234, 16);
            this.lblDTLastPopulatedData.TabIndex = 2;
            this.lblDTLastPopulatedData.Text = "{Date/time}";
            // 
            // lblLastPopulatedBy
            // 
            this.lblLastPopulatedBy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastPopulatedBy.Location = new System.Drawing.Point(164, 46);
            this.lblLastPopulatedBy.Name = "lblLastPopulatedBy";
            this.lblLastPopulatedBy.Size = new System.Drawing.Size(151, 16);
            this.lblLastPopulatedBy.TabIndex = 1;
            this.lblLastPopulatedBy.Text = "Last Populated By:";
            // 
            // lblDTLastPopulated
            // 
            this.lblDTLastPopulated.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDTLastPopulated.Location = new System.Drawing.Point(164, 30);
            this.lblDTLastPopulated.Name = "lblDTLastPopulated";
            this.lblDTLastPopulated.Size = new System.Drawing.Size(151, 16);
            this.lblDTLastPopulated.TabIndex = 0;
            this.lblDTLastPopulated.Text = "Date/time Last Populated:";
            // 
            // utpcDefinition_New
            // 
            this.utpcDefinition_New.Location = new System.Drawing.Point(-10000, -10000);
            this.utpcDefinition_New.Name = "utpcDefinition_New";
            this.utpcDefinition_New.Size = new System.Drawing.Size(786, 503);
            // 
            // utpcLayout
            // 
            this.utpcLayout.Location = new System.Drawing.Point(-10000, -10000);
            this.utpcLayout.Name = "utpcLayout";
            this.utpcLayout.Size = new System.Drawing.Size(786, 503);
            // 
            // utpcReminders
            // 
            this.utpcReminders.Location = new System.Drawing.Point(-10000, -10000);
            this.utpcReminders.Name = "utpcReminders";
            this.utpcReminders.Size = new System.Drawing.Size(786, 503);
            // 
            // utpcGPRA
            // 
            this.utpcGPRA.Location = new System.Drawing.Point(-10000, -10000);
            this.utpcGPRA.Name = "utpcGPRA";
            this.utpcGPRA.Size = new System.Drawing.Size(786, 503);
            // 
            // utpcMyMeasures
            // 
            this.utpcMyMeasures.Location = new System.Drawing.Point(-10000, -10000);
            this.utpcMyMeasures.Name = "utpcMyMeasures";
            this.utpcMyMeasures.Size = new System.Drawing.Size(786, 503);
            // 
            // mnuContext
            // 
			System.Windows.Forms.Menu.MenuItemCollection contextMenuItems = this.mnuContext.MenuItems;
			System.Windows.Forms.MenuItem[] contextItems = new System.Windows.Forms.MenuItem[] {
				mnuContextEdit,
				mnuContextRemove,
				mnuSeparator,
				mnuContextFind
			};
			contextMenuItems.AddRange(contextItems);
            // 
            // mnuContextEdit
            // 
            this.mnuContextEdit.Index = 0;
            this.mnuContextEdit.Text = "Edit";
            this.mnuContextEdit.Click += new System.EventHandler(this.mnuContextEdit_Click);
            // 
            // mnuContextRemove
            // 
            this.mnuContextRemove.Index = 1;
            this.mnuContextRemove.Text = "Remove";
            this.mnuContextRemove.Click += new System.EventHandler(this.mnuContextRemove_Click);
            // 
            // mnuSeparator
            // 
            this.mnuSeparator.Index = 2;
            this.mnuSeparator.Text = "-";
            // 
            // mnuContextFind
            // 
            this.mnuContextFind.Index = 3;
            this.mnuContextFind.Text = "Find";
            // 
            // ubtnCancel
            // 
            this.ubtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ubtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ubtnCancel.Location = new System.Drawing.Point(858, 610);
            this.ubtnCancel.Name = "ubtnCancel";
            this.ubtnCancel.Size = new System.Drawing.Size(80, 26);
            this.ubtnCancel.TabIndex = 10;
            this.ubtnCancel.Text = "Cancel";
            // 
            // ubtnSave
            // 
            this.ubtnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ubtnSave.Location = new System.Drawing.Point(771, 610);
            this.ubtnSave.Name = "ubtnSave";
            this.ubtnSave.Size = new System.Drawing.Size(80, 26);
            this.ubtnSave.TabIndex = 9;
            this.ubtnSave.Text = "OK";
            this.ubtnSave.Click += new System.EventHandler(this.ubtnSave_Click);
            // 
            // utcPanelDef
            // 
            this.utcPanelDef.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.utcPanelDef.Controls.Add(this.utpcPreview);
            this.utcPanelDef.Controls.Add(this.utpcSharing);
            this.utcPanelDef.Controls.Add(this.utpcAutoRefresh);
            this.utcPanelDef.Controls.Add(this.utscpPanelDef);
            this.utcPanelDef.Controls.Add(this.utpcLayouts);
            this.utcPanelDef.Controls.Add(this.utpcDefinition2);
            this.utcPanelDef.Location = new System.Drawing.Point(0, 0);
            this.utcPanelDef.Name = "utcPanelDef";
            appearance40.TextHAlignAsString = "Left";
            appearance40.TextTrimming = Infragistics.Win.TextTrimming.Character;
            this.utcPanelDef.SelectedTabAppearance = appearance40;
            this.utcPanelDef.SharedControlsPage = this.utscpPanelDef;
            this.utcPanelDef.ShowTabListButton = Infragistics.Win.DefaultableBoolean.False;
            this.utcPanelDef.Size = new System.Drawing.Size(950, 604);
            this.utcPanelDef.TabIndex = 0;
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            ultraTab1.Key = "Definition2";
            ultraTab1.TabPage = this.utpcDefinition2;
            ultraTab1.Text = "Definition";
            ultraTab2.Key = "Layouts";
            ultraTab2.TabPage = this.utpcLayouts;
            ultraTab2.Text = "Layouts";
            ultraTab3.Key = "Sharing";
            ultraTab3.TabPage = this.utpcSharing;
            ultraTab3.Text = "Sharing";
            ultraTab4.Key = "Preview";
            ultraTab4.TabPage = this.utpcPreview;
            ultraTab4.Text = "Preview";
            ultraTab5.Key = "Auto Refresh";
            ultraTab5.TabPage = this.utpcAutoRefresh;
            ultraTab5.Text = "Auto Repopulate Options";
            this.utcPanelDef.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5});
            this.utcPanelDef.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.VisualStudio2005;
            this.utcPanelDef.SelectedTabChanging += new Infragistics.Win.UltraWinTabControl.SelectedTabChangingEventHandler(this.utcPanelDef_SelectedTabChanging);
            this.utcPanelDef.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.utcPanelDef_OnSelectedTabChanged);
            // 
            // utscpPanelDef
            // 
            this.utscpPanelDef.Location = new System.Drawing.Point(-10000, -10000);
            this.utscpPanelDef.Name = "utscpPanelDef";
            this.utscpPanelDef.Size = new System.Drawing.Size(946, 581);
            // 
            // errDPanelDef
            // 
            this.errDPanelDef.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errDPanelDef.ContainerControl = this;
            // 
            // hlpPanelDef
            // 
            this.hlpPanelDef.HelpNamespace = "iCare_Population_Management_GUI.chm";
            // 
            // DPanelDef
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(950, 648);
            this.Controls.Add(this.ubtnSave);
            this.Controls.Add(this.ubtnCancel);
            this.Controls.Add(this.utcPanelDef);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MinimumSize = new System.Drawing.Size(800, 593);
            this.Name = "DPanelDef";
            this.Load += new System.EventHandler(this.DPanelDef_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DPanelDef_FormClosed);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.DPanelDef_Closing);
            this.Resize += new System.EventHandler(this.DPanelDef_Resize);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DPanelDef_HelpRequested);
            this.utpcDefinition2.ResumeLayout(false);
            this.utpcDefinition2.PerformLayout();
            this.splDefinition.Panel1.ResumeLayout(false);
            this.splDefinition.Panel2.ResumeLayout(false);
            this.splDefinition.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uegbSearchOptions)).EndInit();
            this.uegbSearchOptions.ResumeLayout(false);
            this.uegbSearchOptions.PerformLayout();
            this.uegbpSearchOptions.ResumeLayout(false);
            this.splParameters.Panel1.ResumeLayout(false);
            this.splParameters.Panel2.ResumeLayout(false);
            this.splParameters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uegbParameters)).EndInit();
            this.uegbParameters.ResumeLayout(false);
            this.uegbParameters.PerformLayout();
            this.uegbpParameters.ResumeLayout(false);
            this.pnlEHRPersonalList.ResumeLayout(false);
            this.pnlEHRPersonalList.PerformLayout();
            this.pnlRegister2.ResumeLayout(false);
            this.pnlRegister2.PerformLayout();
            this.pnlQMan2.ResumeLayout(false);
            this.pnlQMan2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucboQMan)).EndInit();
            this.pnlSchedAppts2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugbApptRange2)).EndInit();
            this.ugbApptRange2.ResumeLayout(false);
            this.ugbApptRange2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udtApptDtTo2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtApptDtFrom2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbApptLocations)).EndInit();
            this.ugbApptLocations.ResumeLayout(false);
            this.ugbApptLocations.PerformLayout();
            this.pnlPatsAssignedTo2.ResumeLayout(false);
            this.pnlPatsAssignedTo2.PerformLayout();
            this.pnlMyPatients.ResumeLayout(false);
            this.pnlMyPatients.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uegbFilters)).EndInit();
            this.uegbFilters.ResumeLayout(false);
            this.uegbpFilters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uegbOtherFilters)).EndInit();
            this.uegbOtherFilters.ResumeLayout(false);
            this.uegbpOtherFilters.ResumeLayout(false);
            this.uegbpOtherFilters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uegbVisitFilters)).EndInit();
            this.uegbVisitFilters.ResumeLayout(false);
            this.uegbpVisitFilters.ResumeLayout(false);
            this.uegbpVisitFilters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbVisitRange2)).EndInit();
            this.ugbVisitRange2.ResumeLayout(false);
            this.ugbVisitRange2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbVisitRangeButtons)).EndInit();
            this.ugbVisitRangeButtons.ResumeLayout(false);
            this.ugbVisitRangeButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udtVisitDtFrom2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtVisitDtTo2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uegbPatientFilters)).EndInit();
            this.uegbPatientFilters.ResumeLayout(false);
            this.uegbpPatientFilters.ResumeLayout(false);
            this.uegbpPatientFilters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbCategory)).EndInit();
            this.ugbCategory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugbCategoryButtons)).EndInit();
            this.ugbCategoryButtons.ResumeLayout(false);
            this.ugbCategoryButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udtDeceasedAsOfThru)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtDeceasedAsOf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbCommunity2)).EndInit();
            this.ugbCommunity2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugbCommunityButtons)).EndInit();
            this.ugbCommunityButtons.ResumeLayout(false);
            this.ugbCommunityButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uegbDxTag)).EndInit();
            this.uegbDxTag.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugdDxTags)).EndInit();
            this.utpcLayouts.ResumeLayout(false);
            this.utpcLayouts.PerformLayout();
            this.utpcSharing.ResumeLayout(false);
            this.utpcSharing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udtShareEndDt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udtShareStartDt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdShared)).EndInit();
            this.utpcPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugdPreview)).EndInit();
            this.utpcAutoRefresh.ResumeLayout(false);
            this.grpiCareGeneral.ResumeLayout(false);
            this.grpNightlyJobSettings.ResumeLayout(false);
            this.grpPanelSpecific.ResumeLayout(false);
            this.grpAutoRefreshSettings.ResumeLayout(false);
            this.grpAutoRefreshSettings.PerformLayout();
            this.grpRefreshProps.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.utcPanelDef)).EndInit();
            this.utcPanelDef.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errDPanelDef)).EndInit();
            this.ResumeLayout(false);
        }
    }

}
