/*
 * Part of the panel view form. It exposes the panel's document manager, layout document, share
 * level and repopulation flags as properties, and it dispatches toolbar commands by the key of the
 * selected outer tab and, for Registers, the selected inner register tab. Reset View reloads the
 * chosen grid's stored "DesignTime" layout and clears the matching dirty flags. Refresh calls the
 * refresh method for that tab, and Glossary opens that tab's help. Mail Merge sends the distinct
 * DFN values of the selected rows in one RPC request and shows the result in a modal grid dialog,
 * whose Instructions tool is handled by a static method that fetches the glossary text.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabbedMdi;


namespace GalvoZa.iCare
{
	/// <summary>
	/// Dialog containing a panel view document displaying lists of patients by flag and encounters for 
	/// an individual patient
	/// </summary>
	public partial class DPanelView : System.Windows.Forms.Form
	{
		/// <summary>
		/// Contains the Panel's associated Document Manager
		/// </summary>
		public iCareDocumentManager DocManager
		{
			get { return m_DocManager; }
			set{ m_DocManager = value;}
		}

		/// <summary>
		/// Contains the Panel Layout Document
		/// </summary>
		public PnlDocument Panel
		{
			get { return m_PnlDocument; }
			set{ m_PnlDocument = value;}
		}

		/// <summary>
		/// Contains the current Panel's share access level
		/// </summary>
		public string ShareAccessLevel
		{
			get { return m_ShareAccessLevel; }
			set
			{
				// Every assignment reapplies the share-level options, even when the value has not
				// changed.
				m_ShareAccessLevel = value;
				UpdateOptionsForShareLevel(m_ShareAccessLevel);
			}
		}

		/// <summary>
		/// Indicates the panel should be automatically repopulated when exited
		/// </summary>
		public bool AsyncRepopOnExit
		{
			get { return m_bAsyncRepopOnExit; }
			set{m_bAsyncRepopOnExit = value;}

		}

		/// <summary>
		/// Indicates the panel should be automatically repopulated when exited, but manual entries should be left intact
		/// </summary>
		public bool AsyncRepopKeepManual
		{
			get { return m_bAsyncRepopKeepManual; }
			set{m_bAsyncRepopKeepManual = value;}
		}

		/// <summary>
		/// Flag indicates that an automatic refresh was already initiated by a tab switch
		/// </summary>
		public bool TabChangeProcessing
		{
			get { return m_bTabChangeProcessing; }
			set{ m_bTabChangeProcessing = value;}
		}

		/// <summary>
		/// Returns reference to status bar
		/// </summary>
		public Infragistics.Win.UltraWinStatusBar.UltraStatusBar FlagStatusBar
		{
			// Returns the form's own status bar control, the same one Reset View updates.
			get{ return ustsPanelView;}
		}

		/// <summary>
		/// Handle toolbar button click events
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugdt_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			// The grid stays null when no case matches the tab key, and the Reset View and Mail
			// Merge branches then return early.
			Infragistics.Win.UltraWinGrid.UltraGrid	ultraGrid = null;
			ViewLayoutType		laytype;
			switch (e.Tool.Key)
			{
				#region Tool Clicks
				case "Reset View" :
					Infragistics.Win.UltraWinStatusBar.UltraStatusBar	stsFlag ;
					// The cast yields null only when ustsPanelView is null, which is why the
					// row-count update below checks it.
					stsFlag = ustsPanelView as UltraStatusBar;
					switch (utcPanelView.SelectedTab.Key.ToString())
					{
						case "Patient List":
							ultraGrid = ugdPatients;
							break;
						case "Alerts":		
							ultraGrid = ugdAlerts;
							break;
						case "GPRA":
							ultraGrid = ugdGPRA;
							break;
						case "GPRA Agg":
							ultraGrid = ugdGPRAAgg;
							break;
						case "Reminders":
							ultraGrid = ugdReminders;
							break;
						case "Reminders Agg":
							ultraGrid = ugdRemindersAgg;
							break;
						case "Diagnostic Tags":
							ultraGrid = ugdDiagnosticTags;
							break;
						case "Registers":
							//Determine current register, perform appropriate actions
							switch (utcRegister.SelectedTab.Key.ToString())
							{
								case "Main":
									ultraGrid = ugdRegisterMain;
									break;
								case "Reminders":
									ultraGrid = ugdRegisterReminders;
									break;
							}
							break;
					}
					// A Registers inner tab other than Main or Reminders also leaves no grid, so
					// nothing is reset.
					if (ultraGrid == null)
						return;
					// Grids without a saved layout named "DesignTime" are left untouched, and
					// their dirty flags stay as they are.
					if (ultraGrid.Layouts.Exists("DesignTime"))
					{
						// Loading every property category replaces the user's column order,
						// widths, sorting and other settings with the stored layout.
						ultraGrid.DisplayLayout.Load(ultraGrid.Layouts["DesignTime"], PropertyCategories.All);
						if (stsFlag != null)
							iCareUtilities.UpdateStatusBarRowCounts(ultraGrid, stsFlag);
						//Indicate panel layout matches the design time layout again
						laytype = ViewLayoutType.Unknown;
						switch (utcPanelView.SelectedTab.Key.ToString())
						{
							case "Patient List":
								laytype = ViewLayoutType.PatientList;
								Panel.IsLayoutDirty = false;
								break;
							case "GPRA":
								laytype = ViewLayoutType.GPRA;
								Panel.IsGPRALayoutDirty = false;
								break;
							case "Reminders":
								laytype = ViewLayoutType.Reminders;
								Panel.IsRemindersLayoutDirty = false;
								break;
							case "Registers":
								switch (utcRegister.SelectedTab.Key.ToString())
								{
									case "Main":
										//Determine the specific register
										DataRowView	drv = cboRegisters.SelectedItem as DataRowView;
										string		register = string.Empty;
										if (drv != null)
											register = drv.Row.RowToValStr("REGISTER");
										// Only the Asthma and HIV Management System register names
										// map to a layout type. Any other register keeps Unknown,
										// but its main-register dirty flag is still cleared.
										switch (register)
										{
											case "Asthma":
												laytype = ViewLayoutType.Asthma;
												break;
											case "HIV Management System":
												laytype = ViewLayoutType.HMSRegister;
												break;
										}
										Panel.IsRegisterMainLayoutDirty = false;
										break;
								}
								break;
						}
						//Also need to mark the appropriate layout as not dirty
						foreach(PnlLayout currentLayout in Panel.Layouts)
						{
							if (currentLayout.LayoutType == laytype)
							{
								currentLayout.IsLayoutDirty = false;
								break;
							}
						}
						iCareUtilities.UpdateStatusBarLayout(laytype, Panel, ustsPanelView);
					}
					break;
				case "Refresh":
					switch (utcPanelView.SelectedTab.Key.ToString())
					{
						case "Patient List":
							// Yes saves the panel and refreshes the main view, No drops the dirty
							// flag, and Cancel breaks out of the tab switch, skipping the list
							// reset and RefreshView below.
							if (Panel.IsPatListDirty)
							{
								//If the patient list has been changed manually, ask if they want to keep those changes
								//or discard them
								DialogResult	dr = MessageBox.Show(this, "You have modified your patient list manually, do you wish to save your changes before refreshing?", "RPMS iCare", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
								if (dr == DialogResult.Yes)
								{
									Panel.Save(true, false, false, false);
									this.RefreshLastPopulated();
									iCareDocumentManager.DiCareMain.RefreshView(true, false, false, false);
								}
								else if (dr == DialogResult.No)
									Panel.IsPatListDirty = false; //Allow it normal behavior
								else if (dr == DialogResult.Cancel)
									break; //Cancel the refresh
							}
							// Both the Yes and No answers reach this point, so the patient list is
							// always set to null before RefreshView runs.
							Panel.PatientList = null;
							RefreshView();
							break;
						case "Alerts":		
							RefreshFlags();
							break;
						case "GPRA":
							RefreshGPRA();
							break;
						case "GPRA Agg":
							RefreshGPRAAgg();
							break;
						case "Reminders":
							// The Tag is set to "Refresh" only on this tab, and it is set before
							// RefreshReminders runs.
							ugdReminders.Tag = "Refresh";
							RefreshReminders();
							break;
						case "Reminders Agg":
							RefreshRemindersAgg();
							break;
						case "Diagnostic Tags":
							RefreshDiagnosticTags();
							break;
						case "Registers":
							switch (utcRegister.SelectedTab.Key.ToString())
							{
								case "Main":
									RefreshRegisterMain();
									break;
								case "Reminders":
									RefreshRegisterReminders();
									break;
							}
							break;
					}
					break;
				case "Glossary":
					// Patient List and Alerts have no case here, so Glossary does nothing on those
					// tabs.
					switch (utcPanelView.SelectedTab.Key.ToString())
					{
						case "GPRA":
						case "GPRA Agg":
							iCareUtilities.DisplayGPRAHelp();
							break;
						case "Reminders":
						case "Reminders Agg":
							iCareUtilities.DisplayRemindersHelp();
							break;
						case "Diagnostic Tags":
							iCareUtilities.DisplayDxTagHelp();
							break;
						case "Registers":
							switch (utcRegister.SelectedTab.Key.ToString())
							{
								case "Main":
									//Determine the specific register
									DataRowView	drv = cboRegisters.SelectedItem as DataRowView;
									string		register = string.Empty;
									if (drv != null)
										register = drv.Row.RowToValStr("REGISTER");
									switch (register)
									{
										case "Asthma":
											iCareUtilities.DisplayAsthmaGlossary();
											break;
										case "HIV Management System":
											iCareUtilities.DisplayHMSGlossary();
											break;
									}
									break;
								case "Reminders":
									iCareUtilities.DisplayRemindersHelp();
									break;
							}
							break;
					}
					break;
				case "Mail Merge":
					//get grid & determine if any rows are selected
					string	tag = "BQI GET MAIL MERGE GLOSSARY";
					switch (utcPanelView.SelectedTab.Key.ToString())
					{
						case "Patient List":
							ultraGrid = ugdPatients;
							break;
						case "Alerts":		
							ultraGrid = ugdAlerts;
							break;
						case "GPRA":
							ultraGrid = ugdGPRA;
							break;
						case "GPRA Agg":
							ultraGrid = ugdGPRAAgg;
							break;
						case "Reminders":
							ultraGrid = ugdReminders;
							break;
						case "Reminders Agg":
							ultraGrid = ugdRemindersAgg;
							break;
						case "Diagnostic Tags":
							ultraGrid = ugdDiagnosticTags;
							break;
						case "Registers":
							switch (utcRegister.SelectedTab.Key.ToString())
							{
								case "Main":
									ultraGrid = ugdRegisterMain;
									break;
								case "Reminders":
									ultraGrid = ugdRegisterReminders;
									break;
							}
							break;
					}
					if (ultraGrid == null)
						return;
					// With zero selected rows, only a message is shown and no request is sent.
					if (ultraGrid.Selected.Rows.Count<=0)
					{
						MessageBox.Show("Mail Merge Export requires at least 1 patient be selected.");
					}
					else
					{
						//Start of mail merge export.
						ArrayList Patients = new ArrayList();
						// A linear scan removes duplicate DFN values while keeping first-seen
						// order. For example, rows with DFN 5, 7 and 5 give the list [5, 7].
						foreach(UltraGridRow row in ultraGrid.Selected.Rows)
						{
							//Don't allow overlaps
							bool not_found = true;
							for (int i = 0; i < Patients.Count; ++i)
							{
								if (Patients[i].ToString() == row.UGCToStr("DFN"))
								{
									not_found = false;
									break;
								}
							}
							if (not_found)  Patients.Add(row.UGCToStr("DFN"));
						}
						string PatientList = string.Empty;
						// The values are joined with the 0x1C separator character, so [5, 7]
						// becomes "5", then the separator, then "7".
						for(int i = 0; i<Patients.Count; ++i)
						{
							if (PatientList == String.Empty)
							{
								PatientList = Patients[i].ToString();
							}
							else
							{
								PatientList = PatientList + Char.ToString('\x001c') + Patients[i].ToString();
							}
						}

						// The request is the RPC name followed by three carets and then the joined
						// list, for example "BQI MAIL MERGE LIST^^^5" with the separator and "7"
						// after it.
						string PatListParams = @"BQI MAIL MERGE LIST^^^" + PatientList;
						System.Data.DataTable temp;
						try
						{
							temp = iCareDocumentManager.Current.RPMSDataTable(PatListParams,"tmp_Item");
						}
						catch (Exception ex)
						{
							// The prefix "RPC Call Failed:" is 16 characters long, so
							// Substring(16) shows only the server's message. Any other exception
							// is rethrown.
							if (ex.Message.StartsWith("RPC Call Failed:"))
							{
								string	mstr = ex.Message.Substring(16);
								MessageBox.Show(mstr);
								return;
							}
							else
								throw;
						}

						// If we have records, then launch new form to show
						if (temp.Rows.Count > 0)
						{
							DataRow tempr;
							string GlossaryText = "";
							// This second call has no try block, so a failure here propagates to
							// the caller.
							System.Data.DataTable tempg = iCareDocumentManager.Current.RPMSDataTable(tag,"tmp_Item");
							if (tempg.Rows.Count >0)
							{
								// Only the TEXT column of the first row is used. When no rows come
								// back, the glossary stays empty.
								tempr = tempg.Rows[0];
								GlossaryText = tempr["TEXT"].ToString();
							}

							DGridView view = new DGridView();
							view.Text = "Mail Merge Export";
							#region Toolbar
							view.PreventHeader = true;
							view.RemoveUnderlines = true;
							view.PrintExcelTitle = "Mail Merge Export";

							// A "Mail Merge" popup menu is added to the main menu manager. Further
							// down it is inserted as the first entry of the existing "File" menu.
							PopupMenuTool file_tool = new PopupMenuTool("Mail Merge");
							file_tool.SharedProps.Caption = "Mail Merge";
							view.MainMenuToolBarManager.Tools.Add(file_tool);
							PopupMenuTool main = (PopupMenuTool)view.MainMenuToolBarManager.Tools["File"];
							// Each toolbar manager gets its own ButtonTool instance under the same
							// "Instructions" key. This instance goes to the toolbar manager and is
							// placed first on its first toolbar.
							ButtonTool instr = new ButtonTool("Instructions");
							instr.SharedProps.Caption = "Instructions";
							instr.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
							instr.SharedProps.AppearancesSmall.Appearance.Image = imageListPanelView.Images["envelope.bmp"];
							view.ToolBarManager.ImageListSmall = imageListPanelView;
							view.ToolBarManager.ImageTransparentColor = System.Drawing.Color.Fuchsia; 
							instr.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlI;
							view.ToolBarManager.Tools.Add(instr);
							instr = new ButtonTool("Instructions");
							instr.SharedProps.Caption = "Instructions";
							instr.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
							instr.SharedProps.AppearancesSmall.Appearance.Image = imageListPanelView.Images["envelope.bmp"];
							view.MainMenuToolBarManager.ImageListSmall = imageListPanelView;
							view.MainMenuToolBarManager.ImageTransparentColor = System.Drawing.Color.Fuchsia; 
							instr.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlI;
							view.MainMenuToolBarManager.Tools.Add(instr);
							view.ToolBarManager.Toolbars[0].Tools.InsertTool(0,"Instructions");
							file_tool.Tools.AddTool("Instructions");
							main.Tools.InsertTool(0, "Mail Merge");
							// Both managers send their clicks to the same static handler, so
							// Instructions behaves the same from the toolbar and from the menu.
							view.ToolBarManager.ToolClick +=new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(ToolBarManager_ToolClick);
							view.MainMenuToolBarManager.ToolClick +=new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(ToolBarManager_ToolClick);
							#endregion
							view.GlossaryText = GlossaryText;
							view.FormDataTable = temp;
							view.InitializeForm();
							// The dialog is modal, so this click handler returns only after the
							// export window closes.
							view.ShowDialog();
						}
							// If no records, show a message
						else
						{
							MessageBox.Show("No Data Available", "RPMS iCare");
						}
					}
					break;
				#endregion
			}
		}
		/// <summary>
		/// Handles the Instructions tool from the export dialog. It calls the glossary RPC again
		/// and shows the first row's TEXT in a text dialog; if no rows come back, nothing is shown.
		/// It uses no instance state, which lets it be static.
		/// </summary>
		private static void ToolBarManager_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			switch (e.Tool.Key)
			{
				case "Instructions":
				{
					string GlossaryText = "";
					string tag = "BQI GET MAIL MERGE GLOSSARY";
					// For temporary information
					System.Data.DataTable temp = new System.Data.DataTable();
					DataRow tempr;
					temp = iCareDocumentManager.Current.RPMSDataTable(tag,"tmp_Item");
					if (temp.Rows.Count >0)
					{
						tempr = temp.Rows[0];
						GlossaryText = tempr["TEXT"].ToString();
						DTextView dlg = new DTextView("RPMS iCare - Mail Merge Instructions", GlossaryText, true);
						// The cursor is reset to the default before the modal text dialog opens.
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
						dlg.ShowDialog();					
					}
					break;
				}
			}
		}
	}
}
