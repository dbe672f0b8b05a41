/*
 * Handles every toolbar and menu click on the panel form, choosing the action from the clicked
 * tool's key. Keys that begin with "WebLinks" open a link; every other key goes through one large
 * switch. Most layout and properties actions first write back a dirty patient list: they show a
 * wait box in the shared dmb field, call Panel.Save, and refresh both this form and the main
 * window before the dialog opens. Grid actions work on GetActiveugtb() or on a grid chosen from
 * the selected tab and sub-tab. Each grid's "DesignTime" layout is a saved snapshot that Reset
 * View loads back, so the layout cases delete it and take it again. Mail Merge and register
 * reports join the selected rows' DFN values with the U+001C character before the RPC is sent.
 */
#region NameSpaces

using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Diagnostics;
using System.IO;

using System.Windows.Forms;

using Infragistics.Documents.Excel;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;

#endregion


namespace GalvoZa.iCare
{
	/// <summary>
	/// Summary description for DPanelView.
	/// </summary>
	public partial class DPanelView : System.Windows.Forms.Form
	{
		#region iCare Events

		/// <summary>
		/// Nothing runs after the outer if/else, so the early return statements in the layout,
		/// Activity, Reset View and Mail Merge cases have the same effect as break. Tool keys that
		/// match no case go to default, which acts only when the tool carries a DataRow in
		/// SharedProps.Tag.
		/// </summary>
		private void utbmPanelView_ToolClick(object sender, ToolClickEventArgs e)
		{
			#region Variables

			// The GPRA, View, Reminders and Register layout cases share this one variable, each
			// holding its own new dialog. View Layout also reads back the dialog's Panel after OK.
			DViewLayout dViewLayout;

			DialogResult dr;

			// strQuery holds the glossary RPC, strSQLCopy the joined DFN list, and strSQLView the
			// mail merge RPC that carries that list; only the Mail Merge case sets them.
			string strQuery = string.Empty;
			string strSQLCopy = string.Empty;
			string strSQLView = string.Empty;

			DataColumn[] dataColumns = new DataColumn[1];

			string strName = string.Empty;

			// Stays null when the selected tab or register sub-tab key matches no case, so Reset
			// View and Mail Merge return without doing anything.
			UltraGrid ugtb = null;

			#region Register MainVariables

			// The Reset View, Glossary, Register Update and Register Layout cases fill these from
			// the row selected in cboRegisters. The "REGISTER" column of that row decides which
			// register is open.
			DataRowView dataRowView;

			string strRegister = string.Empty;

			#endregion

			#region PanelLayoutTypes

			// Starts as Unknown and stays Unknown for any tab or register name that no case maps,
			// so the later match against Panel.Layouts only finds a layout whose type is Unknown.
			ViewLayoutType viewLayoutType = ViewLayoutType.Unknown;

			#endregion

			#endregion

			if (e.Tool.Key.StartsWith("WebLinks"))
			{
				// Replace removes every "WebLinks" in the key, not only the leading one. A key
				// "WebLinksX" becomes "X", and the shell opens that value.
				string tmpURL = e.Tool.Key.Replace ("WebLinks","");
				Process.Start(tmpURL);
			}
			else
			{
				switch (e.Tool.Key)
				{
					#region ButtonTool1

					case "ButtonTool1":
						// The tool's resolved caption, not its key, is what the shell starts.
						Process.Start(e.Tool.CaptionResolved);
						break;

					#endregion

					#region New Panel

					case "New Panel":
						iCareDocumentManager.DiCareMain.CreateNewPanel();
						break;

					#endregion

					#region Open Selected Panels

					case "Open Selected Panels":
						MessageBox.Show(this, "TODO:  Implement panel list selector dialog here", "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						break;

					#endregion

					#region Delete Selected Panels

					case "Delete Selected Panels":
						break;

						#endregion

					#region Print

					case "Print":
						// When no grid is active, Print does nothing. GetServerDateTime is called
						// twice, once for the date part and once for the time part, and the footer
						// joins the two.
						if (this.GetActiveugtb() != null)
						{
							this.GetActiveugtb().PrintDocument.Footer.TextLeft = "Printed On: " + iCareUtilities.GetServerDateTime().ToShortDateString() + " " + iCareUtilities.GetServerDateTime().ToShortTimeString();
							this.GetActiveugtb().PrintDocument.Print();
						}
						break;

					#endregion

					#region Print Preview

					case "Print Preview":
						if (this.GetActiveugtb() != null)
						{
							this.GetActiveugtb().PrintUG();
						}
						break;

					#endregion

					#region Page Setup

					case "Page Setup":
						// As in Print, Page Setup does nothing when there is no active grid.
						// All five margins are forced to 75 hundredths of
						// an inch before the dialog opens.
						if (this.GetActiveugtb() == null) break;
						// The dialog edits the active grid's PrintDocument, so the 75 margins are
						// written into that grid's default page settings before the user sees
						// them.
						pageSetupDialog1.Document = this.GetActiveugtb().PrintDocument;
						pageSetupDialog1.Document.DefaultPageSettings.Margins.Top = 75;
						pageSetupDialog1.Document.DefaultPageSettings.Margins.Left = 75;
						pageSetupDialog1.Document.DefaultPageSettings.Margins.Bottom = 75;
						pageSetupDialog1.Document.DefaultPageSettings.Margins.Right = 75;

						// Cancel keeps the forced margins on the active grid but copies nothing.
						// Any other result copies the dialog's PageSettings to all five ugdt print
						// documents, so one setup covers every one of them.
						if (pageSetupDialog1.ShowDialog() != DialogResult.Cancel)
						{
							this.ugdtPatients.PrintDocument.DefaultPageSettings = this.pageSetupDialog1.PageSettings;
							this.ugdtAlerts.PrintDocument.DefaultPageSettings = this.pageSetupDialog1.PageSettings;
							this.ugdtReminders.PrintDocument.DefaultPageSettings = this.pageSetupDialog1.PageSettings;
							this.ugdtGPRA.PrintDocument.DefaultPageSettings = this.pageSetupDialog1.PageSettings;
							this.ugdtGPRAAgg.PrintDocument.DefaultPageSettings = this.pageSetupDialog1.PageSettings;
						}

						break;

						#endregion

					#region Repopulate

					case "Repopulate":
						// Manual edits to the patient list are saved before the panel is
						// repopulated. RefreshLastPopulated and RefreshView update this form, and
						// the main window's RefreshView updates the panel list there. The same
						// block appears before Share, Edit Properties, the layout dialogs and
						// Panel Properties.
						if (Panel.IsPatListDirty)
						{
							dmb = new DMsgBox("Updating the patient list.\n\nPlease wait.");
							dmb.Show();
							dmb.Refresh();
							dmb.Update();
							Panel.Save(true,false,false,false);
							RefreshLastPopulated();
							RefreshView();
							iCareDocumentManager.DiCareMain.RefreshView(true,false,false,true);

						}

						// Runs whether or not the list was dirty, so Repopulate always reaches
						// RepopulateOpenPanel.
						RepopulateOpenPanel();

						break;

					#endregion

					#region Share Panel

					case "Share Panel":
						if (Panel.IsPatListDirty)
						{
							dmb = new DMsgBox("Updating the patient list.\n\nPlease wait.");
							dmb.Show();
							dmb.Refresh();
							dmb.Update();
							Panel.Save(true,false,false,false);
							RefreshLastPopulated();
							RefreshView();
							iCareDocumentManager.DiCareMain.RefreshView(true,false,false,true);

						}

						// Share Panel and Edit Panel Properties both call ModifyOpenPanel and
						// differ only in the "Sharing" argument; Edit passes an empty string.
						ModifyOpenPanel("Sharing");

						break;

					#endregion

					#region Edit Panel Properties

					case "Edit Panel Properties":
						if (Panel.IsPatListDirty)
						{
							dmb = new DMsgBox("Updating the patient list.\n\nPlease wait.");
							dmb.Show();
							dmb.Refresh();
							dmb.Update();
							Panel.Save(true,false,false,false);
							RefreshLastPopulated();
							RefreshView();
							iCareDocumentManager.DiCareMain.RefreshView(true,false,false,true);
						}

						ModifyOpenPanel("");

						break;

						#endregion

					#region Clear

					case "Clear":
						// Clear and Show send their tool key as the action word to the same
						// ActUponSelectedFlag call.
						ActUponSelectedFlag("Clear");
						break;

						#endregion

					#region Show

					case "Show":
						ActUponSelectedFlag("Show");
						break;

						#endregion

					#region GridSearch

					case "GridSearch":
						// The four grid tools each act on whatever grid GetActiveugtb returns and
						// are ignored when it returns null.
						if (this.GetActiveugtb() != null)
							this.GetActiveugtb().FindInUG();
						break;

						#endregion

					#region GridExcelExport

					case "GridExcelExport":
						if (this.GetActiveugtb() != null)
							this.GetActiveugtb().ExportUG();
						break;

						#endregion

					#region GridPrint

					case "GridPrint":
						if (this.GetActiveugtb() != null)
							this.GetActiveugtb().PrintUG();
						break;

						#endregion

					#region GridCopy

					case "GridCopy":
						if (this.GetActiveugtb() != null)
							this.GetActiveugtb().CopySelectedRows();
						break;

						#endregion

					#region Copy Patient(s)

					case "Copy Patient(s)":
						// The copy source depends on the visible tab. Tabs with no case, such as
						// Alerts or the aggregate tabs, copy nothing, and on Registers only the
						// Main and Reminders sub-tabs copy.
						switch (utcPanelView.ActiveTab.Key)
						{
							case "Patient List":
								CopySelectedPatientsToClipboard(this.ugdPatients);
								break;
							case "GPRA":
								CopySelectedPatientsToClipboard(this.ugdGPRA);
								break;
							case "Reminders":
								CopySelectedPatientsToClipboard(this.ugdReminders);
								break;
							case "My Measures":
								CopySelectedPatientsToClipboard(this.ugdMyMeasures);
								break;
							case "Diagnostic Tags":
								CopySelectedPatientsToClipboard(this.ugdDiagnosticTags);
								break;
							case "Registers":
								switch (utcRegister.ActiveTab.Key)
								{
									case "Main":
										CopySelectedPatientsToClipboard(this.ugdRegisterMain);
										break;
									case "Reminders":
										CopySelectedPatientsToClipboard(this.ugdRegisterReminders);
										break;
								}
								break;
						}

						break;

						#endregion

					#region GPRA Help

					case "GPRA Help":
						iCareUtilities.DisplayGPRAHelp();
						break;

						#endregion

					#region GPRA Layout

					case "GPRA Layout":
						if (Panel.IsPatListDirty)
						{
							dmb = new DMsgBox("Updating the patient list.\n\nPlease wait.");
							dmb.Show();
							dmb.Refresh();
							dmb.Update();
							Panel.Save(true,false,false,false);
							RefreshLastPopulated();
							RefreshView();
							iCareDocumentManager.DiCareMain.RefreshView(true,false,false,true);
						}

						// Clear Temp Flag to Force User to Respond to FileNew Prompt
						foreach (PnlLayout pl in Panel.Layouts)
						{
							// Only the first GPRA layout in Panel.Layouts is checked, and its
							// TemplateName is cleared only when that layout is dirty.
							if (pl.LayoutType == ViewLayoutType.GPRA)
							{
								if (pl.IsLayoutDirty) pl.TemplateName = string.Empty;
								break;
							}
						}

						dViewLayout = new DViewLayout(ViewLayoutType.GPRA, Panel);
						dr = dViewLayout.ShowDialog(this);

						// Only OK goes on. Every other result leaves the grid and its DesignTime
						// snapshot as they were.
						if (dr != DialogResult.OK) return;

						// Remove the old design time layout
						if (this.ugdGPRA.Layouts.Exists("DesignTime")) 
						{
							// The GPRA snapshot is dropped before RefreshGPRA so that the next
							// Reset View cannot bring back the layout from before the dialog.
							this.ugdGPRA.Layouts.Remove(this.ugdGPRA.Layouts["DesignTime"]);
						}

						RefreshGPRA(); 
						break;

						#endregion

					case "Copy Panel":
						break;
					case "File":
						break;
					case "View":
						break;
					case "Spacer":
						break;
					case "Panel":
						break;

					#region Close

					case "Close":
						Close();
						break;

						#endregion

					#region Save

					case "Save":
					{
						try
						{
							#region Check for dirty layouts

							bool bDirty = false;

							// Stops at the first dirty layout. With a clean patient list and no
							// dirty layout, Save does nothing apart from the cursor reset in
							// finally.
							foreach (PnlLayout pl in Panel.Layouts)
							{
								if (pl.IsLayoutDirty)
								{
									bDirty = true;
									break;
								}
							}

							#endregion

							if (Panel.IsPatListDirty || bDirty)
							{
								Cursor.Current = Cursors.WaitCursor;

								// This uses the three-argument Save, not the four-argument call
								// the other cases use before their dialogs.
								Panel.Save(true, false, false);

								RefreshLastPopulated();
								ResetNonPatientListTabs();

								// Remove design time view settings
								if (this.ugdPatients.Layouts.Exists("DesignTime"))
								{
									this.ugdPatients.Layouts.Remove(this.ugdPatients.Layouts["DesignTime"]);
								}

								if (this.ugdReminders.Layouts.Exists("DesignTime")) 
								{
									this.ugdReminders.Layouts.Remove(this.ugdReminders.Layouts["DesignTime"]);
								}

								if (this.ugdGPRA.Layouts.Exists("DesignTime")) 
								{
									this.ugdGPRA.Layouts.Remove(this.ugdGPRA.Layouts["DesignTime"]);
								}

								if (this.ugdRegisterMain.Layouts.Exists("DesignTime")) 
								{
									this.ugdRegisterMain.Layouts.Remove(this.ugdRegisterMain.Layouts["DesignTime"]);
								}

								// Refresh the underlying views.
								strName = utcPanelView.SelectedTab.Key.ToString();
								// Only the tab on screen is refreshed after saving.
								// ResetNonPatientListTabs has already run for the other tabs.
								switch (strName)
								{
									case "Patient List":
										RefreshViewDisplay();
										RefreshViewColLayout();

										if (this.ugdPatients.DataSource != null)
										{
											if (!ugdPatients.Layouts.Exists("DesignTime"))
											{
												ugdPatients.Layouts.Add("DesignTime");
												ugdPatients.Layouts["DesignTime"].Load(ugdPatients.DisplayLayout, PropertyCategories.All);
											}
										}
										break;
									case "Alerts":
										RefreshFlags();
										break;
									case "Reminders":
										RefreshReminders();
										break;
									case "Reminders Agg":
										RefreshRemindersAgg();
										break;
									case "GPRA":
										RefreshGPRA();
										break;
									case "GPRA Agg":
										RefreshGPRAAgg();
										break;
									case "Diagnostic Tags":
										RefreshDiagnosticTags();
										break;
									case "Registers":
										// A Registers tab with no selected sub-tab refreshes
										// neither register grid. Any sub-tab other than Main
										// counts as Reminders.
										if (utcRegister.SelectedTab == null) break;
										if (utcRegister.SelectedTab.Key.ToString() == "Main")
										{
											RefreshRegisterMain();
										}
										else
										{
											RefreshRegisterReminders();
										}
										break;
								}

								// Refresh iCare View
								iCareDocumentManager.DiCareMain.RefreshView(true,false,false,true);

							}
						}
						finally
						{
							// The finally block puts the cursor back even when Panel.Save or a
							// refresh throws.
							Cursor.Current = Cursors.Default;
						}
					}

						break;

						#endregion

					case "Patient":
						break;

					#region Add Patient

					case "Add Patient":
						this.AddSelectedPatients();

						break;

						#endregion

					#region Open Patient

					// Open Patient acts only on the Patient List tab; on other tabs it does
					// nothing.
					case "Open Patient":
						if (this.utcPanelView.SelectedTab.Key.ToString() == "Patient List")
						{
							OpenSelectedPatients(this.ugdPatients);
						}
						break;

						#endregion

					#region Remove Patient

					case "Remove Patient":
						// Remove Patient passes true to RemoveSelectedPatients, and Cut passes
						// false after copying.
						RemoveSelectedPatients(true);
						break;

						#endregion

					#region Cut Patient

					case "Cut Patient(s)":
						// Cut always copies from ugdPatients, whatever tab is selected, and then
						// removes the selected patients.
						this.CopySelectedPatientsToClipboard(this.ugdPatients);
						this.RemoveSelectedPatients(false);
						break;

						#endregion

					#region Paste Patient

					case "Paste Patient(s)":
						// This paste will be called after the pasted has already been performed
						// This is caused by the menu accelerator and keyboard -> ctrl + V
						// So if this is the case, just ignore this as when ctrl-v is used
						// while editing in textbox.
						if (e.Tool.ShortcutResolved != Shortcut.CtrlV ||
							((TextBoxTool)utbmPanelView.Tools["txtPatientSearch"]).IsInEditMode == true)
							break;

						// Only reached when the tool's resolved shortcut is Ctrl+V and the search
						// text box is not being edited. A paste chosen from a menu with another
						// shortcut, or none, breaks out earlier.
						this.PastePatientsFromClipboard();
						break;

						#endregion

					#region Select All Patients

					case "Select All":
						// GetFilteredInNonGroupByRows skips rows hidden by a filter and group-by
						// header rows, so only visible data rows are added to the selection.
						if (this.GetActiveugtb() != null)
							GetActiveugtb().ultraGridBinding.Selected.Rows.AddRange(this.GetActiveugtb().ultraGridBinding.Rows.GetFilteredInNonGroupByRows());
						break;

						#endregion

					#region Deselect All Patients

					case "Deselect All":
						if (this.GetActiveugtb() != null)
							GetActiveugtb().ultraGridBinding.Selected.Rows.Clear();
						break;

						#endregion

					#region Panel Properties

					case "Panel Properties":
						// Behaves the same as Edit Panel Properties: flush a dirty patient list,
						// then call ModifyOpenPanel with an empty string.
						if (Panel.IsPatListDirty)
						{
							dmb = new DMsgBox("Updating the patient list.\n\nPlease wait.");
							dmb.Show();
							dmb.Refresh();
							dmb.Update();
							Panel.Save(true,false,false,false);
							RefreshLastPopulated();
							RefreshView();
							iCareDocumentManager.DiCareMain.RefreshView(true,false,false,true);
						}

						ModifyOpenPanel("");

						break;

						#endregion

					#region View Layout

					case "View Layout":
						if (Panel.IsPatListDirty)
						{
							dmb = new DMsgBox("Updating the patient list.\n\nPlease wait.");
							dmb.Show();
							dmb.Refresh();
							dmb.Update();
							Panel.Save(true,false,false,false);
							RefreshLastPopulated();
							RefreshView();
							iCareDocumentManager.DiCareMain.RefreshView(true,false,false,true);
						}

						// Clear Temp Flag to Force User to Respond to FileNew Prompt
						foreach (PnlLayout pl in Panel.Layouts)
						{
							// Matches the first PatientList layout; clearing TemplateName for a
							// dirty one is what makes the dialog prompt as a new file.
							if (pl.LayoutType == ViewLayoutType.PatientList)
							{
								if (pl.IsLayoutDirty) pl.TemplateName = string.Empty;
								break;
							}
						}

						dViewLayout = new DViewLayout(ViewLayoutType.PatientList, Panel);

						dr = dViewLayout.ShowDialog(this);

						if (dr != DialogResult.OK) return;

						// The dialog's Panel replaces this form's Panel, so the refresh below
						// reads the settings the dialog saved.
						Panel = dViewLayout.Panel;

						// With AsyncRepopOnExit set, the main window is refreshed and this form
						// closes without redrawing its grid or taking a new snapshot.
						if (AsyncRepopOnExit)
						{
							iCareDocumentManager.DiCareMain.RefreshView(true, false, false, true);
							Close();
							return;
						}

						// Remove the old design time layout
						if (this.ugdPatients.Layouts.Exists("DesignTime")) 
						{
							this.ugdPatients.Layouts.Remove(this.ugdPatients.Layouts["DesignTime"]);
						}

						RefreshViewDisplay();
						RefreshViewColLayout();

						// The snapshot is taken after RefreshViewColLayout, so Reset View later
						// restores the layout the dialog just applied.
						if (!ugdPatients.Layouts.Exists("DesignTime"))
						{
							ugdPatients.Layouts.Add("DesignTime");
							ugdPatients.Layouts["DesignTime"].Load(ugdPatients.DisplayLayout, PropertyCategories.All);
						}

						break;

						#endregion

					#region Quick Patient Search

					case "Quick Patient Search":
						// The menu entry passes true and the Go button passes false; the argument
						// is the only difference between them.
						PanelQuickSearch(true);
						break;

						#endregion

						#region User Preferences

					case "User Preferences...":
						iCareDocumentManager.DiCareMain.OpenUserPreferences();
						break;

						#endregion

						#region Help

					case "Help":
						break;

						#region HMS Help

					case "HMS Help":
						// Opens a named topic page inside the help file set on
						// helpProviderPanelView.
						Help.ShowHelp(this, helpProviderPanelView.HelpNamespace, "HIV_AIDS_Management_in_iCare.htm");
						break;

						#endregion

						#region iCare Help

					case "iCare Help":
						ShowPanelViewHelp();
						break;
						#endregion

						#region GPRA Glossary

					case "GPRA Glossary":
						iCareUtilities.DisplayGPRAHelp();
						break;

						#endregion

						#region Diagnostic Tag Glossary

					case "Diagnostic Tag Glossary":
						iCareUtilities.DisplayDxTagHelp();
						break;

						#endregion

						#region About Box

					case "About iCare":
						iCareDocumentManager.DiCareMain.ShowAboutBox();
						break;

						#endregion

						#endregion

					case "Tools":
						break;
						#region Background Jobs

					case "Background Jobs":
						DBackProcProperties dBP = new DBackProcProperties();
						if (dBP.ShowDialog(this) == DialogResult.OK)
						{
						}
						break;

						#endregion

					case "Properties":
						//Panel Properties
						PanelProperties();
						break;
					case "Patient Search Label":
						break;
					case "txtPatientSearch":
						break;
					case "btnPatientSearchGo":
						PanelQuickSearch(false);
						break;

					#region OpenWindowList

					case "OpenWindowList":
						// This is required to make the tool event happen immediately.
						// Otherwise, it is started, but tool not highlighted for 
						// 1-2 seconds;
						this.Update();

						// The list item's key names the window to open.
						string strKey = ((ListTool)e.Tool).SelectedItem.Key;
						// BeginInvoke queues the open on the main form's message loop, so it runs
						// after this handler has returned.
						iCareDocumentManager.DiCareMain.BeginInvoke(
							new delOpenWindowFromList(iCareDocumentManager.DiCareMain.OpenSelectedWindowFromList),	new object[] {strKey});

						break;

						#endregion

						#region Reminders Help

					case "Reminders Help":
						iCareUtilities.DisplayRemindersHelp();
						break;

						#endregion

						#region My Measures Help

					case "My Measures Help":
						iCareUtilities.DisplayMyMeasuresHelp();
						break;

						#endregion

						#region Reminders Layout

					case "Reminders Layout":
						if (Panel.IsPatListDirty)
						{
							dmb = new DMsgBox("Updating the patient list.\n\nPlease wait.");
							dmb.Show();
							dmb.Refresh();
							dmb.Update();
							Panel.Save(true,false,false,false);
							RefreshLastPopulated();
							RefreshView();
							iCareDocumentManager.DiCareMain.RefreshView(true,false,false,true);
						}

						// Clear Temp Flag to Force User to Respond to FileNew Prompt
						foreach (PnlLayout pl in Panel.Layouts)
						{
							if (pl.LayoutType == ViewLayoutType.Reminders)
							{
								// Same rule as the other layout cases: only the first Reminders
								// layout is checked, and its template name is cleared only when it
								// is dirty.
								if (pl.IsLayoutDirty) pl.TemplateName = string.Empty;
								break;
							}
						}

						dViewLayout = new DViewLayout(ViewLayoutType.Reminders, Panel);

						dr = dViewLayout.ShowDialog (this);

						if (dr != DialogResult.OK) return;

						// Remove the old design time layout
						if (this.ugdReminders.Layouts.Exists("DesignTime")) 
						{
							// Removed before RefreshReminders so that Reset View cannot return to
							// the old Reminders layout.
							this.ugdReminders.Layouts.Remove(this.ugdReminders.Layouts["DesignTime"]);
						}

						RefreshReminders();
						break;

						#endregion

						#region My Measures Layout

					case "My Measures Layout":
						break;

						#endregion

						#region Accept DxTag

					case "Accept":
						// Accept, Not Accept and Propose send the codes "A", "N" and "P" with the
						// selected rows. On the Registers tab only the Main sub-tab reacts,
						// through the care-management version of the update.
						switch (utcPanelView.ActiveTab.Key)
						{
							case "Diagnostic Tags":
								UpdateDxTag(this.ugdDiagnosticTags.Selected,"A");
								break;
							case "Registers":
								switch (utcRegister.ActiveTab.Key)
								{
									case "Main":
										UpdateCareMgmtDxTag(this.ugdRegisterMain.Selected,"A");
										break;
								}
								break;
						}
						break;

						#endregion

						#region Not Accept DxTag

					case "Not Accept":
						switch (utcPanelView.ActiveTab.Key)
						{
							case "Diagnostic Tags":
								UpdateDxTag(this.ugdDiagnosticTags.Selected,"N");
								break;
							case "Registers":
								switch (utcRegister.ActiveTab.Key)
								{
									case "Main":
										UpdateCareMgmtDxTag(this.ugdRegisterMain.Selected,"N");
										break;
								}
								break;
						}
						break;

						#endregion

						#region Propose DxTag

					case "Propose":
						switch (utcPanelView.ActiveTab.Key)
						{
							case "Diagnostic Tags":
								UpdateDxTag(this.ugdDiagnosticTags.Selected,"P");
								break;
							case "Registers":
								switch (utcRegister.ActiveTab.Key)
								{
									case "Main":
										UpdateCareMgmtDxTag(this.ugdRegisterMain.Selected,"P");
										break;
								}
								break;
						}
						break;

						#endregion

						#region Add Dx Tag

					case "Add Tag":
						switch (utcPanelView.ActiveTab.Key)
						{
							case "Diagnostic Tags":
								// Add Tag follows the same tab routing as the status codes: the
								// Diagnostic Tags grid or, on Registers, the Main sub-tab only.
								AddDxTag(this.ugdDiagnosticTags.Selected);
								break;
							case "Registers":
								switch (utcRegister.ActiveTab.Key)
								{
									case "Main":
										AddCareMgmtDxTag(this.ugdRegisterMain.Selected);
										break;
								}
								break;
						}
						break;

						#endregion

						#region Diagnostic Tabs History


					case "Activity":
						// The history popup shows one patient, so zero or several selected rows
						// end the handler with a message.
						if (this.ugdDiagnosticTags.Selected.Rows.Count != 1)
						{
							MessageBox.Show("Operation Cancelled - Only select one patient at a time to view history");
							return;
						}
						UltraGridRow ugrSelected = ugdDiagnosticTags.Selected.Rows[0];

						// Display the History Popup
						DTagHistory dTagHistory = new DTagHistory(iCareUtilities.UGCToStr(ugrSelected,"DFN"), string.Empty,
							iCareUtilities.UGCToStr(ugrSelected,"PATIENT_NAME") + " (" + iCareUtilities.UGCToStr(ugrSelected,"HRN").Replace("\n",",") + ")");
						dTagHistory.ShowDialog(this);						

						break;

						#endregion

						#region Reset View

					case "Reset View":
						// When the status bar is there, the row counts are updated after the
						// layout is loaded back.
						UltraStatusBar ultraStatusBar1 = this.ustsPanelView;

						switch (utcPanelView.SelectedTab.Key.ToString())
						{
							case "Patient List":
								ugtb = ugdPatients;
								break;
							case "Alerts":
								ugtb = ugdAlerts;
								break;
							case "GPRA":
								ugtb = ugdGPRA;
								break;
							case "GPRA Agg":
								ugtb = ugdGPRAAgg;
								break;
							case "Reminders":
								ugtb = ugdReminders;
								break;
							case "Reminders Agg":
								ugtb = ugdRemindersAgg;
								break;
							case "Diagnostic Tags":
								ugtb = ugdDiagnosticTags;
								break;
							case "Registers":
								switch (utcRegister.SelectedTab.Key.ToString())
								{
									case "Main":
										ugtb = ugdRegisterMain;
										break;
									case "Reminders":
										ugtb = ugdRegisterReminders;
										break;
								}
								break;
						}

						// Tabs with no case leave ugtb null, and the handler returns.
						if (ugtb == null) return;								

						// A grid without a DesignTime snapshot is left as it is, and no dirty
						// flags are cleared.
						if (ugtb.Layouts.Exists("DesignTime"))
						{
							// PropertyCategories.All brings back everything stored in the
							// snapshot, not only column widths or order.
							ugtb.DisplayLayout.Load(ugtb.Layouts["DesignTime"], PropertyCategories.All);

							if (ultraStatusBar1 != null)
								iCareUtilities.UpdateStatusBarRowCounts(ugtb, ultraStatusBar1);

							viewLayoutType = ViewLayoutType.Unknown;

							// Each reset tab clears its own Panel flag: IsLayoutDirty,
							// IsGPRALayoutDirty, IsRemindersLayoutDirty or
							// IsRegisterMainLayoutDirty. Alerts and the aggregate tabs clear none
							// of these.
							switch (utcPanelView.SelectedTab.Key.ToString())
							{
								case "Patient List":
									viewLayoutType = ViewLayoutType.PatientList;
									Panel.IsLayoutDirty = false;
									break;
								case "GPRA":
									viewLayoutType = ViewLayoutType.GPRA;
									Panel.IsGPRALayoutDirty = false;
									break;
								case "Reminders":
									viewLayoutType = ViewLayoutType.Reminders;
									Panel.IsRemindersLayoutDirty = false;
									break;
								case "Registers":
									// Which Register Is Open
									switch (utcRegister.SelectedTab.Key.ToString())
									{
										case "Main":

											dataRowView = (DataRowView)cboRegisters.SelectedItem;

											strRegister = string.Empty;
											if (dataRowView != null) strRegister = iCareUtilities.RowToValStr(dataRowView.Row, "REGISTER");

											// Only the "Asthma" and "HIV Management System"
											// registers map to a layout type; any other name, or a
											// null selection, keeps Unknown.
											switch (strRegister)
											{
												case "Asthma":
													viewLayoutType = ViewLayoutType.Asthma;
													break;
												case "HIV Management System":
													viewLayoutType = ViewLayoutType.HMSRegister;
													break;
											}

											Panel.IsRegisterMainLayoutDirty = false;

											break;
									}
									break;
							}

							// Clears the dirty flag on the first matching PnlLayout, so the next
							// layout dialog does not treat this layout as edited.
							foreach (PnlLayout pl in Panel.Layouts)
							{
								if (pl.LayoutType == viewLayoutType)
								{
									pl.IsLayoutDirty = false;
									break;
								}
							}

							// The status bar is given the layout type found above, which may be
							// Unknown.
							iCareUtilities.UpdateStatusBarLayout(viewLayoutType, Panel, ustsPanelView);
						}
						break;

						#endregion

						#region Refresh Tabs

					case "Refresh Tab":
						// Refresh the underlying view.
						strName = utcPanelView.SelectedTab.Key.ToString();
						switch (strName)
						{
							case "Patient List":
								// Yes saves the list and refreshes the main window, No drops the
								// edits by clearing the dirty flag, and Cancel ends the handler
								// before anything is refreshed.
								if (Panel.IsPatListDirty)
								{
									DialogResult drTmp = MessageBox.Show(this, "You have modified your patient list manually, do you wish to save your changes before refreshing?", "RPMS iCare", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
									if (drTmp == DialogResult.Yes)
									{
										Panel.Save(true, false, false, false);

										RefreshLastPopulated();

										// Refresh iCare View
										iCareDocumentManager.DiCareMain.RefreshView(true,false,false,false);
									}
									else if (drTmp == DialogResult.No)
									{
										Panel.IsPatListDirty = false;
									}
									else
									{
										return;
									}
								}

								// Clear the patient list so that it gets re-created
								// when we refresh the data for the view.
								Panel.PatientList = null;

								// Setting PatientList to null first makes RefreshView build the
								// list again from the data instead of reusing the one in memory.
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
								// The grid's Tag is set to "Refresh" just before RefreshReminders
								// runs, so that call sees this value in Tag.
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
								if (utcRegister.SelectedTab.Key.ToString() == "Main")
								{
									RefreshRegisterMain();
								}
								else
								{
									RefreshRegisterReminders();
								}
								break;
						}
						break;

						#endregion

						#region Glossary

					case "Glossary":
						// Display the Appropriate Glossary
						switch (utcPanelView.SelectedTab.Key.ToString())
						{
							// The aggregate tabs share a glossary with their detail tabs. On
							// Registers, the Main sub-tab picks a glossary by register name and
							// shows none for an unmapped register.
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
										dataRowView = (DataRowView)cboRegisters.SelectedItem;

										strRegister = string.Empty;
										if (dataRowView != null) strRegister = iCareUtilities.RowToValStr(dataRowView.Row, "REGISTER");

										switch (strRegister)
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

						#endregion

						#region Mail Merge

					case "Mail Merge":
						// This RPC fetches only the glossary text. It runs later, and only when
						// the export returns rows.
						strQuery = "BQI GET MAIL MERGE GLOSSARY";

						// The grid is chosen with the same tab mapping as Reset View; an unmatched
						// tab returns at the null check.
						switch (utcPanelView.SelectedTab.Key.ToString())
						{
							case "Patient List":
								ugtb = ugdPatients;
								break;
							case "Alerts":
								ugtb = ugdAlerts;
								break;
							case "GPRA":
								ugtb = ugdGPRA;
								break;
							case "GPRA Agg":
								ugtb = ugdGPRAAgg;
								break;
							case "Reminders":
								ugtb = ugdReminders;
								break;
							case "Reminders Agg":
								ugtb = ugdRemindersAgg;
								break;
							case "Diagnostic Tags":
								ugtb = ugdDiagnosticTags;
								break;
							case "Registers":
								switch (utcRegister.SelectedTab.Key.ToString())
								{
									case "Main":
										ugtb = ugdRegisterMain;
										break;
									case "Reminders":
										ugtb = ugdRegisterReminders;
										break;
								}
								break;
						}

						if (ugtb == null) return;

						#region Check 1 or More Rows Are Selected

						if (ugtb.Selected.Rows.Count <= 0)
						{
							MessageBox.Show("Mail Merge Export requires at least 1 patient be selected.");
							return;
						}

						#endregion

						#region Create Copy of Select Rows

						ArrayList dfnList;

						dfnList = new ArrayList(); 

						// Each DFN is added only once. isDup starts true, turns false when the
						// value is already in dfnList, and the add happens only while it is still
						// true. Selected rows with DFNs 101, 205, 101 give the list [101, 205].
						foreach (UltraGridRow ugr in ugtb.Selected.Rows)
						{
							bool isDup = true;
							for (int i = 0; i < dfnList.Count; i ++)
							{
								if(dfnList[i].ToString() == iCareUtilities.UGCToStr(ugr,"DFN"))
								{
									isDup = false;
									break;
								}
							}
							if(isDup)
								dfnList.Add(iCareUtilities.UGCToStr(ugr,"DFN"));
						}
						#endregion

                        #region Create Parameter for Mail Merge RPC

                        strSQLCopy = string.Empty;
						// No separator goes before the first item. [101, 205] becomes "101", the
						// U+001C character and "205", and the RPC text becomes "BQI MAIL MERGE
						// LIST^^^" followed by that string.
						for (int i = 0; i < dfnList.Count; i ++)
						{
							if(strSQLCopy == string.Empty)
							{
								strSQLCopy = dfnList[i].ToString();
							}
							else
							{
								strSQLCopy = strSQLCopy + '\u001C'.ToString() + dfnList[i].ToString();
							}
						}

						strSQLView = "BQI MAIL MERGE LIST^^^" + strSQLCopy;

						#endregion

						#region  Execute the RPC and retrieve the table

						DataTable dtExport;
						try
						{
							dtExport = iCareDocumentManager.Current.RPMSDataTable(strSQLView, "tmp_Item");
						}
						catch (Exception ErrorInfo)
						{
							// "RPC Call Failed:" is 16 characters long, so Substring(16) keeps
							// only what follows it. "RPC Call Failed: no access" shows " no
							// access" with its leading space. Any other error is thrown again
							// unchanged.
							if (ErrorInfo.Message.StartsWith("RPC Call Failed:"))
							{
								string strMessage = ErrorInfo.Message.Substring(16);
								MessageBox.Show(strMessage);
								return;
							}
							else
							{
								throw;
							}
						}

						#endregion

						#region Display Mail Merge Dialog

						if (dtExport.Rows.Count > 0)
						{
							// Stays empty when the glossary RPC returns no rows; otherwise it
							// holds the TEXT column of the first row.
							string strMessage = "";

							DataTable dtQuery = iCareDocumentManager.Current.RPMSDataTable(strQuery, "tmp_Item");

							if (dtQuery.Rows.Count > 0)
							{
								DataRow dr1 = dtQuery.Rows[0];
								strMessage = dr1["TEXT"].ToString();
							}

							DGridView dGV1 = new DGridView();
							dGV1.Text = "Mail Merge Export";
							dGV1.PreventHeader = true;
							dGV1.RemoveUnderlines = true;
							dGV1.PrintExcelTitle = "Mail Merge Export";

							// Each toolbar manager gets its own "Instructions" ButtonTool, because
							// a tool has to exist in a manager's Tools collection before
							// InsertTool or AddTool can place it by key.
							PopupMenuTool popMenuTool = new PopupMenuTool("Mail Merge");
							popMenuTool.SharedProps.Caption = "Mail Merge";
							dGV1.MainMenuToolBarManager.Tools.Add(popMenuTool);

							PopupMenuTool popupMenuTool1 = (PopupMenuTool)dGV1.MainMenuToolBarManager.Tools["File"];

							ButtonTool buttonTool1 = new ButtonTool("Instructions");
							buttonTool1.SharedProps.Caption = "Instructions";
							buttonTool1.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
							buttonTool1.SharedProps.AppearancesSmall.Appearance.Image =
								this.imageListPanelView.Images["envelope.bmp"];
							dGV1.ToolBarManager.ImageListSmall = imageListPanelView;
							dGV1.ToolBarManager.ImageTransparentColor = Color.Fuchsia;
							buttonTool1.SharedProps.Shortcut = Shortcut.CtrlI;
							dGV1.ToolBarManager.Tools.Add(buttonTool1);

							ButtonTool buttonTool2 = new ButtonTool("Instructions");
							buttonTool2.SharedProps.Caption = "Instructions";
							buttonTool2.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
							buttonTool2.SharedProps.AppearancesSmall.Appearance.Image =
								this.imageListPanelView.Images["envelope.bmp"];
							dGV1.MainMenuToolBarManager.ImageListSmall = imageListPanelView;
							dGV1.MainMenuToolBarManager.ImageTransparentColor = Color.Fuchsia;
							buttonTool2.SharedProps.Shortcut = Shortcut.CtrlI;
							dGV1.MainMenuToolBarManager.Tools.Add(buttonTool2);

							// The Instructions button goes first on the first toolbar, inside the
							// new Mail Merge popup, and that popup goes first in the existing File
							// menu.
							dGV1.ToolBarManager.Toolbars[0].Tools.InsertTool(0, "Instructions");
							popMenuTool.Tools.AddTool("Instructions");
							popupMenuTool1.Tools.InsertTool(0, "Mail Merge");

							// Clicks from both toolbar managers go to ToolBarManager_ToolClick, so
							// the two Instructions tools act the same.
							dGV1.ToolBarManager.ToolClick += new ToolClickEventHandler(ToolBarManager_ToolClick);
							dGV1.MainMenuToolBarManager.ToolClick += new ToolClickEventHandler(ToolBarManager_ToolClick);

							dGV1.GlossaryText = strMessage;
							dGV1.FormDataTable = dtExport;
							dGV1.InitializeForm();
							dGV1.ShowDialog();
						}
						else
						{
							MessageBox.Show("No Data Available", "RPMS iCare");
						}

						#endregion

						break;
						#endregion

						#region HMS Register Glossary

					case "HMS Register Glossary":
						iCareUtilities.DisplayHMSGlossary();
						break;

						#endregion

						#region Asthma Glossary

					case "Asthma Glossary":
						iCareUtilities.DisplayAsthmaGlossary();
						break;

						#endregion

						#region Treatment Prompts Glossary

					case "Treatment Prompts Glossary":
						iCareUtilities.DisplayTxPromptsHelp();
						break;

						#endregion

						#region Register Update

					case "Register Update":
						// The register name comes from the row selected in cboRegisters and is
						// passed with the selected rows of the main register grid.
						dataRowView = (DataRowView)cboRegisters.SelectedItem;

						strRegister = iCareUtilities.RowToValStr(dataRowView.Row, "REGISTER");

						UpdateRegData(this.ugdRegisterMain.Selected, strRegister);

						break;
						#endregion

						#region Register Layout

					case "Register Layout":
						if (Panel.IsPatListDirty)
						{
							// Same flush as the other layout cases, but the wait box text reads
							// "Updating Main."
							dmb = new DMsgBox("Updating Main.\n\nPlease wait.");
							dmb.Show();
							dmb.Refresh();
							dmb.Update();
							Panel.Save(true,false,false,false);
							RefreshLastPopulated();
							RefreshView();
							iCareDocumentManager.DiCareMain.RefreshView(true,false,false,true);
						}

						viewLayoutType = ViewLayoutType.Unknown;
						
						dataRowView = (DataRowView) cboRegisters.SelectedItem;
						strRegister = iCareUtilities.RowToValStr(dataRowView.Row, "REGISTER");

						// Asthma and HIV Management System pick their layout type. Other names
						// open the dialog with Unknown.
						switch (strRegister)
						{
							case "Asthma":
								viewLayoutType = ViewLayoutType.Asthma;
								break;
							case "HIV Management System":
								viewLayoutType = ViewLayoutType.HMSRegister;
								break;
						}

						// Clear Temp Flag to Force User to Respond to FileNew Prompt
						foreach (PnlLayout pl in Panel.Layouts)
						{
							if (pl.LayoutType == viewLayoutType)
							{
								if (pl.IsLayoutDirty) pl.TemplateName = string.Empty;
								break;
							}
						}

						dViewLayout = new DViewLayout(viewLayoutType, Panel);
						dr = dViewLayout.ShowDialog(this);
						if (dr != DialogResult.OK) return;

						// Remove the old design time layout
						if (this.ugdRegisterMain.Layouts.Exists("DesignTime")) 
						{
							// Removed before RefreshRegisterMain so that Reset View cannot bring
							// back the register layout from before the dialog.
							this.ugdRegisterMain.Layouts.Remove(this.ugdRegisterMain.Layouts["DesignTime"]);
						}

						this.RefreshRegisterMain(); 

						break;
						#endregion

					default:
						if (e.Tool.SharedProps.Tag != null)
						{
							// Report tools carry their definition row in SharedProps.Tag, and this
							// cast assumes that row is a DataRow.
							DataRow drTmp = (DataRow)e.Tool.SharedProps.Tag;

							#region Create DFN Parameter for Register Reports

							string strDFNs = string.Empty;
							// The selected rows of the main register grid give the DFN list,
							// joined with the U+001C character in selection order; duplicates are
							// not removed here. DFNs 101 and 205 become "101", the separator and
							// "205".
							foreach (Infragistics.Win.UltraWinGrid.UltraGridRow ugr in this.ugdRegisterMain.Selected.Rows)
							{
								if (strDFNs.Length > 0) strDFNs += '\u001C';

								strDFNs += iCareUtilities.UGCToStr(ugr, "DFN");
							}
							#endregion

							// With no selected rows the DFN string is empty, and a prompt takes
							// the place of the report.
							if (strDFNs.Length > 0)
								DisplayReport(strDFNs, drTmp);
							else MessageBox.Show("Please select one or more patients for the report.");
						}

						break;
				}
			}
		}

		#endregion
	}
}
