/*
 * Runs a two-list picker dialog. Rows move between an Available table and a Selected table, both
 * held in m_dsVal with IEN as primary key and bound to the two list boxes through binding sources
 * sorted on Column1. A constructor fills Available either from a global table fetched by name or
 * from a caller's table, then moves every row whose IEN is in the current-value array into
 * Selected. Add and Remove import the chosen rows into the other table, delete them from their
 * source and reselect. OK copies the Selected IENs into SelectedArray and, when TableOptions is
 * set, the chosen option's TABLE value into TableName, for the caller to read after the dialog
 * closes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using GalvoZa.iCare;
using Infragistics.Win.Misc;

namespace GalvoZa.iCare
{
	public class DValAddRemove : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lstAvailable;
		private System.Windows.Forms.ListBox lstSelected;
		private Infragistics.Win.Misc.UltraButton ubtnAdd;
		private Infragistics.Win.Misc.UltraButton ubtnRemove;
		private Infragistics.Win.Misc.UltraButton ubtnOK;
		private Infragistics.Win.Misc.UltraButton ubtnCancel;
		private System.Windows.Forms.Label lblCurrentSelections;
		private System.Windows.Forms.Label lblAvailableSelections;
		private System.Windows.Forms.Label lblHelpText;
		/// <summary>
		/// Stays null until OK is pressed unless a caller assigns SelectedArray; Cancel leaves it
		/// as it was.
		/// </summary>
		private string[] m_strSelected;
		/// <summary>
		/// Holds the "Available" and "Selected" tables and any source table cached under its own
		/// name for the options combo; disposed with the form.
		/// </summary>
		private System.Data.DataSet m_dsVal = new DataSet();
		private System.Data.DataTable m_dtTableOptions;
		private System.Windows.Forms.TextBox txtAvailFind;
		private System.Windows.Forms.Label lblAvailFind;
		private System.Windows.Forms.Label lblCurrFind;
		private System.Windows.Forms.TextBox txtCurrFind;
		private System.Windows.Forms.BindingSource bsAvailable;
		private System.Windows.Forms.BindingSource bsSelected;
		private System.Windows.Forms.ComboBox cboTableOptions;
		private System.ComponentModel.IContainer components;
		private string m_strTableName;

		/// <summary>
		/// Fetches the source table by name. TableOptions stays null here, so the options combo
		/// stays hidden.
		/// </summary>
		public DValAddRemove(string strTableName, string[] strCurrValArray)
		{
			InitializeComponent();
			this.InitializeForm(strTableName, strCurrValArray);
		}

		/// <summary>
		/// Uses a table the caller already built, which needs IEN and Column1 columns; no options
		/// combo is offered.
		/// </summary>
		public DValAddRemove(System.Data.DataTable dtAvail, string[] strCurrValArray)
		{
			InitializeComponent();
			this.InitializeForm(dtAvail, strCurrValArray);
		}

		/// <summary>
		/// TableOptions and TableName are set before InitializeForm because that method reads
		/// TableOptions to append third-column text and to fill and preselect the combo, and the
		/// combo handler later falls back to TableName for row-filter options.
		/// </summary>
		public DValAddRemove(string strTableName, System.Data.DataTable dtTableOptions, string[] strCurrValArray)
		{
			InitializeComponent();
			TableOptions = dtTableOptions;
			TableName = strTableName;
			this.InitializeForm(strTableName, strCurrValArray);
		}
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lstAvailable = new System.Windows.Forms.ListBox();
			this.lstSelected = new System.Windows.Forms.ListBox();
			this.ubtnAdd = new Infragistics.Win.Misc.UltraButton();
			this.ubtnRemove = new Infragistics.Win.Misc.UltraButton();
			this.ubtnOK = new Infragistics.Win.Misc.UltraButton();
			this.ubtnCancel = new Infragistics.Win.Misc.UltraButton();
			this.lblCurrentSelections = new System.Windows.Forms.Label();
			this.lblAvailableSelections = new System.Windows.Forms.Label();
			this.lblHelpText = new System.Windows.Forms.Label();
			this.txtAvailFind = new System.Windows.Forms.TextBox();
			this.lblAvailFind = new System.Windows.Forms.Label();
			this.lblCurrFind = new System.Windows.Forms.Label();
			this.txtCurrFind = new System.Windows.Forms.TextBox();
			this.bsAvailable = new System.Windows.Forms.BindingSource(this.components);
			this.bsSelected = new System.Windows.Forms.BindingSource(this.components);
			this.cboTableOptions = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.bsAvailable)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsSelected)).BeginInit();
			this.SuspendLayout();
			// 
			// lstAvailable
			// 
			this.lstAvailable.Location = new System.Drawing.Point(12, 60);
			this.lstAvailable.Name = "lstAvailable";
			this.lstAvailable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstAvailable.Size = new System.Drawing.Size(340, 160);
			this.lstAvailable.TabIndex = 1;
			this.lstAvailable.DoubleClick += new System.EventHandler(this.ubtnAdd_Click);
			// 
			// lstSelected
			// 
			this.lstSelected.Location = new System.Drawing.Point(441, 60);
			this.lstSelected.Name = "lstSelected";
			this.lstSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstSelected.Size = new System.Drawing.Size(340, 160);
			this.lstSelected.TabIndex = 5;
			this.lstSelected.DoubleClick += new System.EventHandler(this.ubtnRemove_Click);
			// 
			// ubtnAdd
			// 
			this.ubtnAdd.Location = new System.Drawing.Point(358, 91);
			this.ubtnAdd.Name = "ubtnAdd";
			this.ubtnAdd.Size = new System.Drawing.Size(75, 23);
			this.ubtnAdd.TabIndex = 2;
			this.ubtnAdd.Text = "Add >>";
			this.ubtnAdd.Click += new System.EventHandler(this.ubtnAdd_Click);
			// 
			// ubtnRemove
			// 
			this.ubtnRemove.Location = new System.Drawing.Point(358, 120);
			this.ubtnRemove.Name = "ubtnRemove";
			this.ubtnRemove.Size = new System.Drawing.Size(75, 23);
			this.ubtnRemove.TabIndex = 3;
			this.ubtnRemove.Text = "<< Remove";
			this.ubtnRemove.Click += new System.EventHandler(this.ubtnRemove_Click);
			// 
			// ubtnOK
			// 
			this.ubtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ubtnOK.Location = new System.Drawing.Point(625, 229);
			this.ubtnOK.Name = "ubtnOK";
			this.ubtnOK.Size = new System.Drawing.Size(75, 23);
			this.ubtnOK.TabIndex = 6;
			this.ubtnOK.Text = "OK";
			this.ubtnOK.Click += new System.EventHandler(this.ubtnOK_Click);
			// 
			// ubtnCancel
			// 
			this.ubtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ubtnCancel.Location = new System.Drawing.Point(706, 229);
			this.ubtnCancel.Name = "ubtnCancel";
			this.ubtnCancel.Size = new System.Drawing.Size(75, 23);
			this.ubtnCancel.TabIndex = 7;
			this.ubtnCancel.Text = "Cancel";
			this.ubtnCancel.Click += new System.EventHandler(this.ubtnCancel_Click);
			// 
			// lblCurrentSelections
			// 
			this.lblCurrentSelections.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCurrentSelections.Location = new System.Drawing.Point(441, 8);
			this.lblCurrentSelections.Name = "lblCurrentSelections";
			this.lblCurrentSelections.Size = new System.Drawing.Size(162, 23);
			this.lblCurrentSelections.TabIndex = 6;
			this.lblCurrentSelections.Text = "Current Selections";
			this.lblCurrentSelections.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblAvailableSelections
			// 
			this.lblAvailableSelections.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAvailableSelections.Location = new System.Drawing.Point(12, 8);
			this.lblAvailableSelections.Name = "lblAvailableSelections";
			this.lblAvailableSelections.Size = new System.Drawing.Size(133, 23);
			this.lblAvailableSelections.TabIndex = 7;
			this.lblAvailableSelections.Text = "Available Selections";
			this.lblAvailableSelections.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtAvailFind
			// 
			this.txtAvailFind.Location = new System.Drawing.Point(53, 37);
			this.txtAvailFind.Name = "txtAvailFind";
			this.txtAvailFind.Size = new System.Drawing.Size(121, 20);
			this.txtAvailFind.TabIndex = 0;
			this.txtAvailFind.TextChanged += new System.EventHandler(this.txtAvailFind_TextChanged);
			// 
			// lblAvailFind
			// 
			this.lblAvailFind.AutoSize = true;
			this.lblAvailFind.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAvailFind.Location = new System.Drawing.Point(12, 40);
			this.lblAvailFind.Name = "lblAvailFind";
			this.lblAvailFind.Size = new System.Drawing.Size(35, 13);
			this.lblAvailFind.TabIndex = 9;
			this.lblAvailFind.Text = "Find:";
			// 
			// lblCurrFind
			// 
			this.lblCurrFind.AutoSize = true;
			this.lblCurrFind.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCurrFind.Location = new System.Drawing.Point(441, 40);
			this.lblCurrFind.Name = "lblCurrFind";
			this.lblCurrFind.Size = new System.Drawing.Size(35, 13);
			this.lblCurrFind.TabIndex = 11;
			this.lblCurrFind.Text = "Find:";
			// 
			// txtCurrFind
			// 
			this.txtCurrFind.Location = new System.Drawing.Point(482, 37);
			this.txtCurrFind.Name = "txtCurrFind";
			this.txtCurrFind.Size = new System.Drawing.Size(121, 20);
			this.txtCurrFind.TabIndex = 4;
			this.txtCurrFind.TextChanged += new System.EventHandler(this.txtCurrFind_TextChanged);
			// 
			// cboTableOptions
			// 
			this.cboTableOptions.FormattingEnabled = true;
			this.cboTableOptions.Location = new System.Drawing.Point(151, 10);
			this.cboTableOptions.Name = "cboTableOptions";
			this.cboTableOptions.Size = new System.Drawing.Size(201, 21);
			this.cboTableOptions.TabIndex = 12;
			this.cboTableOptions.Visible = false;
			this.cboTableOptions.SelectedIndexChanged += new System.EventHandler(this.cboTableOptions_SelectedIndexChanged);
			// 
			// lblHelpText
			// 
			this.lblHelpText.AutoSize = true;
			this.lblHelpText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHelpText.Location = new System.Drawing.Point(180, 40);
			this.lblHelpText.Name = "lblHelpText";
			this.lblHelpText.Size = new System.Drawing.Size(0, 13);
			this.lblHelpText.TabIndex = 13;
			// 
			// DValAddRemove
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(790, 264);
			this.Controls.Add(this.lblHelpText);
			this.Controls.Add(this.cboTableOptions);
			this.Controls.Add(this.lblCurrFind);
			this.Controls.Add(this.txtCurrFind);
			this.Controls.Add(this.lblAvailFind);
			this.Controls.Add(this.txtAvailFind);
			this.Controls.Add(this.lblAvailableSelections);
			this.Controls.Add(this.lblCurrentSelections);
			this.Controls.Add(this.ubtnOK);
			this.Controls.Add(this.ubtnCancel);
			this.Controls.Add(this.ubtnRemove);
			this.Controls.Add(this.ubtnAdd);
			this.Controls.Add(this.lstSelected);
			this.Controls.Add(this.lstAvailable);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DValAddRemove";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Add/Remove Selections";

			((System.ComponentModel.ISupportInitialize)(this.bsAvailable)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsSelected)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		public string[] SelectedArray
		{
			get
			{
				return m_strSelected;
			}
			set
			{
				m_strSelected = value;
			}
		}

		/// <summary>
		/// A non-null table shows the combo, which the designer creates hidden; assigning null
		/// afterwards does not hide it again.
		/// </summary>
		public System.Data.DataTable TableOptions
		{
			get
			{
				return m_dtTableOptions;
			}
			set
			{
				m_dtTableOptions = value;
				if (m_dtTableOptions != null)
					cboTableOptions.Visible = true;
			}
		}

		public string TableName
		{
			get
			{
				return m_strTableName;
			}
			set
			{
				m_strTableName = value;
			}
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				if(m_dsVal != null)
				{
					m_dsVal.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Order matters here: the source copy is edited and cached before the HospitalLocations
		/// filter runs, so the cache still holds starred rows, and Available is filtered before
		/// current values are moved into Selected.
		/// </summary>
		private void InitializeForm(string strTableName, string[] strCurrValArray)
		{
			int i;
			string strTemp;
			string strDisplayCol = "Column1";
			string strTableAlias = "Selections";
			bool bInactiveClinic = false;

			try
			{
				Cursor.Current = Cursors.WaitCursor;

				// Picks the caption used in the title and the empty warning; e.g. "DxCats" gives
				// "Add/Remove Diagnostic Tags", and an unlisted name is shown as is.
				switch (strTableName)
				{
					case "ClinicStops":
						strTableAlias = "Visit Clinics";
						break;
					case "DxCats":
						strTableAlias = "Diagnostic Tags";
						break;
					case "HospitalLocations":
						strTableAlias = "Scheduling Clinics";
						lblHelpText.Text = "* - Inactivated Clinic";
						break;
					case "ApptStatuses":
						strTableAlias = "Appointment Statuses";
						break;
					case "SpecialtyProviderTypes":
						strTableAlias = "Specialty Provider Types";
						break;
					case "EHRPersonalList":
						strTableAlias = "EHR Personal Lists";
						break;
					default:
						strTableAlias = strTableName;
						break;
				}

				Text = "Add/Remove " + strTableAlias;

				string strTableValue;
				// Works on a copy so the filtering, text edits and deletions below leave the table
				// returned by RPMSGetGlobalTable untouched.
				DataTable dtTableAvail = iCareUtilities.RPMSGetGlobalTable(strTableName, false).Copy();
				// Designated Primary Provider is not assignable from the Specialty Providers table
				if ( strTableName == "SpecialtyProviderTypes")
				{
					// ToTable returns a new table holding only the rows that pass the filter,
					// which is why the key is set afterwards on that new table.
					dtTableAvail.DefaultView.RowFilter = "Column1 <> 'Designated Primary Provider'";
					dtTableAvail = dtTableAvail.DefaultView.ToTable();
				}
					
				// The IEN key is what Rows.Find relies on below to locate rows by their current
				// values.
				DataColumn dcPrimary = dtTableAvail.Columns["IEN"];
				DataColumn[] dcarrayPrimary = new DataColumn[1];
					
				dcarrayPrimary[0] = dcPrimary;
					
				dtTableAvail.PrimaryKey = dcarrayPrimary;
				dtTableAvail.TableName = strTableName;

				// Append the third column's value to the display text when table options are offered
				if (TableOptions != null)
				{
					// Appends the third column's value to Column1 in parentheses. For a table
					// whose name contains "Communities" with a COUNT third column, a row "Elm"
					// with COUNT 1 becomes "Elm (1 patient)" and with COUNT 3 "Elm (3 patients)";
					// other tables get "Name (value)".
					if (dtTableAvail.Columns.Count > 2)
					{
						strTableValue = dtTableAvail.Columns[2].ColumnName.ToString();

						foreach (DataRow drAvail in dtTableAvail.Rows)
						{
							// Appending count of patients for communities
							if (strTableValue == "COUNT" && strTableName.Contains("Communities"))
							{
								int tableTotal = iCareUtilities.RowToValInt(drAvail, strTableValue);
								drAvail["Column1"] =  drAvail["Column1"] + " (" + tableTotal.ToString() + " patient" + (tableTotal != 1 ? "s" : "") + ")";
							}
							else
							{
								drAvail["Column1"] =  drAvail["Column1"] + " (" + iCareUtilities.RowToValStr(drAvail, strTableValue) + ")";
							}
						}

						// Commits the text edits so the rows are unchanged before they are copied
						// into the other tables.
						dtTableAvail.AcceptChanges();
					}
				}
				
				DataTable dtTableSelect;
				// Clone copies the columns but no rows, so Selected starts empty with the same
				// schema; its key has to name its own IEN column.
				dtTableSelect = dtTableAvail.Clone();
				dcPrimary = dtTableSelect.Columns["IEN"];
				dcarrayPrimary[0] = dcPrimary;

				dtTableSelect.PrimaryKey = dcarrayPrimary;
				dtTableSelect.TableName = "Selected";

				// Stored under the source table's name so the combo handler finds it with
				// Tables.IndexOf instead of fetching again; it already carries the appended text
				// and, for SpecialtyProviderTypes, the filtered rows.
				DataTable dtDataSourceTable = dtTableAvail.Copy();
				dtDataSourceTable.TableName = strTableName;

				m_dsVal.Tables.Add(dtDataSourceTable);
				
				// A trailing "*" in Column1 marks an inactivated clinic. Such rows stay in
				// Available only when a current value points at one; e.g. current values
				// {"12","40"} with row 40 shown as "Clinic B*" sets bInactiveClinic and ends the
				// scan.
				if (strTableName == "HospitalLocations")
				{
					for (i=0; i < strCurrValArray.GetUpperBound(0)+1; i++)

					{
						strTemp = strCurrValArray[i].ToString();
						DataRow dr = m_dsVal.Tables[strTableName].Rows.Find(strTemp);
						if (dr != null)
						{
							if (iCareUtilities.RowToValStr(dr, strDisplayCol).EndsWith("*"))
							{
								bInactiveClinic = true;
								break;
							}
						}
					}

					if (!bInactiveClinic)
					{
						// In a DataColumn expression [*] matches a literal asterisk, so rows whose
						// Column1 ends in "*" are dropped. ToTable yields a new table without a
						// key, so the key is set again.
						dtTableAvail.DefaultView.RowFilter = "Column1 NOT LIKE '%[*]'";
						dtTableAvail = dtTableAvail.DefaultView.ToTable();

						dcPrimary = dtTableAvail.Columns["IEN"];
						dcarrayPrimary = new DataColumn[1];

						dcarrayPrimary[0] = dcPrimary;

						dtTableAvail.PrimaryKey = dcarrayPrimary;
					}
				}
						
				dtTableAvail.TableName = "Available";

				m_dsVal.Tables.Add(dtTableAvail);
				m_dsVal.Tables.Add(dtTableSelect);
						
				// The array must not be null; GetUpperBound(0)+1 is its length, so an empty array
				// moves nothing. ImportRow copies the row into Selected and Delete only marks the
				// Available row deleted, which hides it from the bound view; values with no
				// matching IEN are skipped.
				for (i=0; i < strCurrValArray.GetUpperBound(0)+1; i++)
				{
					strTemp = strCurrValArray[i].ToString();
					DataRow dr = m_dsVal.Tables["Available"].Rows.Find(strTemp);
					if (dr != null)
					{
							m_dsVal.Tables["Selected"].ImportRow(dr);
							dr.Delete();
					}
				}

				// Both lists display Column1, sorted on it, and carry IEN as the value.
				bsAvailable.DataSource = m_dsVal.Tables["Available"];
				bsAvailable.Sort = strDisplayCol;
				lstAvailable.DataSource = bsAvailable;
				lstAvailable.DisplayMember = strDisplayCol;
				lstAvailable.ValueMember = "IEN";
				bsSelected.DataSource = m_dsVal.Tables["Selected"];
				bsSelected.Sort = strDisplayCol;
				lstSelected.DataSource = bsSelected;
				lstSelected.DisplayMember = strDisplayCol;
				lstSelected.ValueMember = "IEN";
				// Clears the selection that binding made so nothing starts highlighted, then
				// focuses the Available find box.
				lstAvailable.SelectedIndex = -1;
				lstSelected.SelectedIndex = -1;
				txtAvailFind.Select();

				// Set to the previous selection or default to All
				if (TableOptions != null)
				{
					// A non-null Tag makes cboTableOptions_SelectedIndexChanged return at once, so
					// setting DataSource and SelectedIndex here does not rebuild the lists.
					cboTableOptions.Tag = "Initializing";
					cboTableOptions.DisplayMember = "DESC";
					cboTableOptions.ValueMember = "TABLE";
					cboTableOptions.DataSource = TableOptions;
					// An entry with a plain TABLE value is chosen when it equals the table name.
					// Entries whose TABLE starts with "RowFilter" are chosen by DESC: the first
					// starting with "All" when a current clinic is inactive, otherwise the first
					// not starting with "All". With no match the combo keeps the selection it got
					// from binding.
					for (int i1 = 0; i1 < cboTableOptions.Items.Count; i1++)
					{
						DataRowView drv = (DataRowView)cboTableOptions.Items[i1];
						if (!drv["TABLE"].ToString().StartsWith("RowFilter"))
						{
							if (drv["TABLE"].ToString() == strTableName)
							{
								cboTableOptions.SelectedIndex = i1;
								break;
							}
						}
						else
						{
							if (bInactiveClinic)
							{
								if (drv["DESC"].ToString().StartsWith("All"))
								{
									cboTableOptions.SelectedIndex = i1;
									break;
								}
							}
							else
							{
								if (!drv["DESC"].ToString().StartsWith("All"))
								{
									cboTableOptions.SelectedIndex = i1;
									break;
								}
							}
						}
					}
					cboTableOptions.Tag = null;
				}

				// Rows.Count still includes the rows marked deleted by the move above, so this
				// warns only when the source itself had no rows.
				if (dtTableAvail.Rows.Count == 0)
					MessageBox.Show("There are no " + strTableAlias + " for selection.", "Warning: No Selections Available");
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		// Special processing for coversheet with filtered tables
		private void InitializeForm(DataTable dtAvail, string[] strCurrValArray)
		{
			int i;
			string strTemp;
			string strDisplayCol = "Column1";

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// Copies the caller's table so the deletions below do not touch it; its TableName
				// supplies the title and warning text.
				DataTable dtTableAvail = dtAvail.Copy();
				Text = "Add/Remove " + dtAvail.TableName;

				DataColumn dcPrimary = dtTableAvail.Columns["IEN"];
				DataColumn[] dcarrayPrimary = new DataColumn[1];
					
				dcarrayPrimary[0] = dcPrimary;
					
				dtTableAvail.PrimaryKey = dcarrayPrimary;
						
				dtTableAvail.TableName = "Available";
						
				DataTable dtTableSelect;
				dtTableSelect = dtTableAvail.Clone();
				dcPrimary = dtTableSelect.Columns["IEN"];
				dcarrayPrimary[0] = dcPrimary;

				dtTableSelect.PrimaryKey = dcarrayPrimary;
				dtTableSelect.TableName = "Selected";
						
				m_dsVal.Tables.Add(dtTableAvail);
				m_dsVal.Tables.Add(dtTableSelect);

				// Same move as the by-name path: matching IEN rows are imported into Selected and
				// marked deleted in Available.
				for (i=0; i < strCurrValArray.GetUpperBound(0)+1; i++)
				{
					strTemp = strCurrValArray[i].ToString();
					DataRow dr = m_dsVal.Tables["Available"].Rows.Find(strTemp);
					if (dr != null)
					{
						m_dsVal.Tables["Selected"].ImportRow(dr);
						dr.Delete();
					}
				}

				bsAvailable.DataSource = m_dsVal.Tables["Available"];
				bsAvailable.Sort = strDisplayCol;
				lstAvailable.DataSource = bsAvailable;
				lstAvailable.DisplayMember = strDisplayCol;
				lstAvailable.ValueMember = "IEN";
				bsSelected.DataSource = m_dsVal.Tables["Selected"];
				bsSelected.Sort = strDisplayCol;
				lstSelected.DataSource = bsSelected;
				lstSelected.DisplayMember = strDisplayCol;
				lstSelected.ValueMember = "IEN";
				lstAvailable.SelectedIndex = -1;
				lstSelected.SelectedIndex = -1;
				txtAvailFind.Select();

				// Rows marked deleted above still count here as well.
				if (dtTableAvail.Rows.Count == 0)
					MessageBox.Show("There are no " + dtAvail.TableName + " for selection.", "Warning: No Selections Available");
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
		private void ubtnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// Reads the IENs from the bound Selected list, so the array follows the display
				// order sorted on Column1, not the order rows were added.
				SelectedArray = new string[lstSelected.Items.Count];
				for (int i=0; i < lstSelected.Items.Count; i++)
				{
					DataRow dr = ((DataRowView)lstSelected.Items[i]).Row;
					SelectedArray[i] = dr["IEN"].ToString();
				}
				// Allow the user to select only Active Clinics or all Clinics
				if (TableOptions != null)
				{
					// For a row-filter option TableName becomes the whole "RowFilter" TABLE string
					// rather than a table name.
					DataRowView drv = (DataRowView)cboTableOptions.SelectedItem;
					TableName = drv["TABLE"].ToString();
				}

				// The button's DialogResult is OK, so ShowDialog returns OK after Close.
				Close();
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void ubtnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Change events on both binding sources are turned off for the move. The early return with
		/// nothing selected still runs the finally block.
		/// </summary>
		private void ubtnAdd_Click(object sender, System.EventArgs e)
		{
			int iNextItem;
			int iChoiceCount;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				lstAvailable.SuspendLayout();
				lstSelected.SuspendLayout();
				bsAvailable.RaiseListChangedEvents = false;
				bsSelected.RaiseListChangedEvents = false;

				if (lstAvailable.SelectedIndex == -1)
					return;
				
				ArrayList arrAdded = new ArrayList();
				iChoiceCount = lstAvailable.SelectedItems.Count;
				iNextItem = 0;

				// Chooses the row to highlight after the move. With 5 rows, selected {1,2} gives
				// row 3; selected {3,4} ends at the last row, so the scan runs backward past 4 and
				// 3 to row 2. If every row is selected iNextItem stays 0, a moved row, so nothing
				// is highlighted afterwards.
				int iSelectedIndex = lstAvailable.SelectedIndices[iChoiceCount-1];
				
				if (iSelectedIndex == lstAvailable.Items.Count-1)
				{
					for (int i = lstAvailable.Items.Count-1; i > -1; i--)
					{
						if (!lstAvailable.SelectedIndices.Contains(i))
						{
							iNextItem = i;
							break;
						}
					}
				}
				else
				{
					iNextItem = iSelectedIndex + 1;
				}
					
				// The next row is remembered by IEN, not by index, because deleting rows shifts
				// the indices.
				DataRow drNext = ((DataRowView)lstAvailable.Items[iNextItem]).Row;
				string strNext = iCareUtilities.RowToValStr(drNext, "IEN");
					
				// Doesn't work unless it's done separately
				for (int i = 0; i < iChoiceCount; i++)
				{
					DataRow dr = ((DataRowView)lstAvailable.SelectedItems[i]).Row;
					m_dsVal.Tables["Selected"].ImportRow(dr);
					arrAdded.Add(iCareUtilities.RowToValStr(dr, "IEN"));
				}

				m_dsVal.Tables["Selected"].AcceptChanges();

				// Deletion goes through the collected IEN values and Rows.Find, after every
				// selected row has been copied.
				foreach (string strIEN in arrAdded)
				{
					DataRow dr = m_dsVal.Tables["Available"].Rows.Find(strIEN);
					if (dr != null)
					{
                     dr.Delete();
					}
				}
					
				// AcceptChanges physically removes the deleted rows, including any still marked
				// deleted from initialization.
				m_dsVal.Tables["Available"].AcceptChanges();
				bsAvailable.SuspendBinding();
				bsAvailable.ResumeBinding();
				// Mono: ResumeBinding does not refill the list, which then paints the deleted rows; a reset does (a no-op on .NET with events off)
				bsAvailable.ResetBindings(false);
				lstAvailable.Refresh();
				lstAvailable.SelectedIndices.Clear();

				// Finds the remembered row by IEN in the refreshed list.
				for (int i = 0; i < lstAvailable.Items.Count; i++)
				{
					DataRow dr = ((DataRowView)lstAvailable.Items[i]).Row;
					if (dr != null)
					{
						if (iCareUtilities.RowToValStr(dr, "IEN") == strNext)
						{
							lstAvailable.SetSelected(i, true); 
							break;
						}
					}
				}
					
				bsSelected.SuspendBinding();
				bsSelected.ResumeBinding();
				bsSelected.ResetBindings(false);

				lstSelected.Refresh();
				lstSelected.SelectedIndices.Clear();
				lstSelected.SelectedIndex = -1;

				// Highlights each row just added, wherever the Column1 sort placed it.
				for (int i = 0; i < lstSelected.Items.Count; i++)
				{
					DataRow dr = ((DataRowView)lstSelected.Items[i]).Row;
					if (dr != null)
					{
						if (arrAdded.Contains(iCareUtilities.RowToValStr(dr, "IEN")))
						{
							lstSelected.SetSelected(i, true);
						}
					}
				}
			}
			finally
			{
				lstAvailable.ResumeLayout(true);
				lstSelected.ResumeLayout(true);
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Mirrors ubtnAdd_Click with the tables swapped: Selected rows go back to Available, the
		/// next Selected row is highlighted and the returned rows are highlighted in Available.
		/// </summary>
		private void ubtnRemove_Click(object sender, System.EventArgs e)
		{
			int iNextItem;
			int iChoiceCount;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				lstAvailable.SuspendLayout();
				lstSelected.SuspendLayout();
				bsAvailable.RaiseListChangedEvents = false;
				bsSelected.RaiseListChangedEvents = false;

				if (lstSelected.SelectedIndex == -1)
					return;
				
				ArrayList arrRemoved = new ArrayList();
				iChoiceCount = lstSelected.SelectedItems.Count;
				iNextItem = 0;

				// Same next-row rule as in ubtnAdd_Click, applied to the Selected list.
				int iSelectedIndex = lstSelected.SelectedIndices[iChoiceCount-1];
				
				if (iSelectedIndex == lstSelected.Items.Count-1)
				{
					for (int i = lstSelected.Items.Count-1; i > -1; i--)
					{
						if (!lstSelected.SelectedIndices.Contains(i))
						{
							iNextItem = i;
							break;
						}
					}
				}
				else
				{
					iNextItem = iSelectedIndex + 1;
				}

				DataRow drNext = ((DataRowView)lstSelected.Items[iNextItem]).Row;
				string strNext = iCareUtilities.RowToValStr(drNext, "IEN");

				// Doesn't work unless it's done separately
				for (int i = 0; i < iChoiceCount; i++)
				{
					DataRow dr = ((DataRowView)lstSelected.SelectedItems[i]).Row;
					m_dsVal.Tables["Available"].ImportRow(dr);
					arrRemoved.Add(iCareUtilities.RowToValStr(dr, "IEN"));
				}

				m_dsVal.Tables["Available"].AcceptChanges();

				foreach (string strIEN in arrRemoved)
				{
					DataRow dr = m_dsVal.Tables["Selected"].Rows.Find(strIEN);
					if (dr != null)
					{
						dr.Delete();
					}
				}

				m_dsVal.Tables["Selected"].AcceptChanges();
				bsSelected.SuspendBinding();
				bsSelected.ResumeBinding();
				// Mono: ResumeBinding does not refill the list, which then paints the deleted rows; a reset does (a no-op on .NET with events off)
				bsSelected.ResetBindings(false);
				lstSelected.Refresh();
				lstSelected.SelectedIndices.Clear();

				for (int i = 0; i < lstSelected.Items.Count; i++)
				{
					DataRow dr = ((DataRowView)lstSelected.Items[i]).Row;
					if (dr != null)
					{
						if (iCareUtilities.RowToValStr(dr, "IEN") == strNext)
						{
							lstSelected.SetSelected(i, true); 
							break;
						}
					}
				}
				
				bsAvailable.SuspendBinding();
				bsAvailable.ResumeBinding();
				bsAvailable.ResetBindings(false);

				lstAvailable.Refresh();
				lstAvailable.SelectedIndices.Clear();
				lstAvailable.SelectedIndex = -1;

				for (int i = 0; i < lstAvailable.Items.Count; i++)
				{
					DataRow dr = ((DataRowView)lstAvailable.Items[i]).Row;
					if (dr != null)
					{
						if (arrRemoved.Contains(iCareUtilities.RowToValStr(dr, "IEN")))
						{
							lstAvailable.SetSelected(i, true);
						}
					}
				}
			}
			finally
			{
				lstAvailable.ResumeLayout(true);
				lstSelected.ResumeLayout(true);
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Each keystroke clears the selection; FindString then finds the first item whose text
		/// starts with the typed text, ignoring case, and the list scrolls it to the top and
		/// selects it. Empty text or no match leaves nothing selected.
		/// </summary>
		private void txtAvailFind_TextChanged(object sender, System.EventArgs e)
		{
			lstAvailable.ClearSelected();
			lstAvailable.SelectedIndex = -1;
			if (txtAvailFind.Text != null && txtAvailFind.Text != "")
			{
				int iIndex = lstAvailable.FindString(txtAvailFind.Text);
				if (iIndex != -1)
				{
					lstAvailable.TopIndex = iIndex;
					lstAvailable.SetSelected(iIndex, true);
				}
			}
		}

		/// <summary>
		/// Same prefix lookup as txtAvailFind_TextChanged, for the Selected list.
		/// </summary>
		private void txtCurrFind_TextChanged(object sender, System.EventArgs e)
		{
			lstSelected.ClearSelected();
			lstSelected.SelectedIndex = -1;
			if (txtCurrFind.Text != null && txtCurrFind.Text != "" )
			{
				int iIndex = lstSelected.FindString(txtCurrFind.Text);
				if (iIndex != -1)
				{
					lstSelected.TopIndex = iIndex;
					lstSelected.SetSelected(iIndex, true);
				}
			}
		}
		
		private void cboTableOptions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A non-null Tag marks a change made in code during setup or reset.
			if (cboTableOptions.Tag != null)
				return;

			DataRowView drv = (DataRowView)cboTableOptions.SelectedItem;
			string strTableName = drv["TABLE"].ToString();
			string strTableAlias = drv["DESC"].ToString();
			// A TABLE value starting with "RowFilter" holds a '^'-separated filter and the source
			// stays TableName; e.g. "RowFilter^X" splits into ["RowFilter","X"] and X becomes the
			// RowFilter. Without a '^' no filter is applied.
			bool bRowFilter = strTableName.StartsWith("RowFilter");
			string strRowFilter = string.Empty;
			string[] arrRowFilter = strRowFilter.Split('^');
			if (bRowFilter)
			{
				arrRowFilter = strTableName.Split('^');
				strTableName = this.TableName;
			}

			// 'All' includes every item, so no selections need to be checked
			if (strTableAlias != "All" && lstSelected.Items.Count > 0)
			{
				// Looks for a selected item the new option would drop: a Communities row with
				// COUNT 0 or a HospitalLocations row shown with a trailing "*". One hit is enough
				// to warn.
				bool bRefresh = false;
				for (int i = 0; i < lstSelected.Items.Count; i++)
				{
					// Reset Selection for Communities without Patients
					DataRow dr = ((DataRowView)lstSelected.Items[i]).Row;
					if (strTableName == "Communities")
					{
						if (iCareUtilities.RowToValInt(dr, "COUNT") == 0)
						{
							bRefresh = true;
							break;
						}
					}
					else if (strTableName == "HospitalLocations")
					{
						if (iCareUtilities.RowToValStr(dr, "Column1").EndsWith("*"))
						{
							bRefresh = true;
							break;
						}
					}
				}
				
				if (bRefresh)
				{
					if (MessageBox.Show("The table option selected will exclude some previously selected items that no longer meet the filter.\nDo you wish to continue?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
					{
						// Cancel moves the combo to the entry whose DESC is exactly "All", not
						// back to the previous entry, with the Tag set so this handler does not
						// rerun; the lists stay unchanged.
						cboTableOptions.Tag = "Resetting Selection";						
						for (int i = 0; i < cboTableOptions.Items.Count; i++)
						{
							drv = (DataRowView)cboTableOptions.Items[i];
							if (drv["DESC"].ToString() == "All")
							{
								cboTableOptions.SelectedIndex = i;
								break;
							}
						}
						cboTableOptions.Tag = null;
						return;
					}
				}
			}

			try
			{
				string strDisplayCol = "Column1";
				Cursor.Current = Cursors.WaitCursor;
				// The source table is fetched and given the same third-column text only on first
				// use, then cached in m_dsVal under its name.
				if (m_dsVal.Tables.IndexOf(strTableName) == -1)
				{
					DataTable dt = iCareUtilities.RPMSGetGlobalTable(strTableName, false).Copy();
					if (dt.Columns.Count > 2)
					{
						string strValue = dt.Columns[2].ColumnName.ToString();

						foreach (DataRow dr in dt.Rows)
						{
							// Appending count of patients for communities
							if (strValue == "COUNT" && strTableName.Contains("Communities"))
							{
								int tableTotal = iCareUtilities.RowToValInt(dr, strValue);
								dr["Column1"] = dr["Column1"] + " (" + tableTotal.ToString() + " patient" + (tableTotal != 1 ? "s" : "") + ")";
							}
							else
							{
								dr["Column1"] = dr["Column1"] + " (" + iCareUtilities.RowToValStr(dr, strValue) + ")";
							}
						}
						dt.AcceptChanges();
					}
					m_dsVal.Tables.Add(dt);
				}
				// Filters a copy so the cached table keeps all its rows for later options.
				DataTable dtTableAvail = m_dsVal.Tables[strTableName].Copy();

				if (bRowFilter)
				{
					if (arrRowFilter.GetUpperBound(0) > 0)
					{
						dtTableAvail.DefaultView.RowFilter = arrRowFilter[1];
						dtTableAvail = dtTableAvail.DefaultView.ToTable();
					}
				}

				DataColumn dcPrimary = dtTableAvail.Columns["IEN"];
				DataColumn[] dcarrayPrimary = new DataColumn[1];
				dcarrayPrimary[0] = dcPrimary;
				dtTableAvail.PrimaryKey = dcarrayPrimary;
				dtTableAvail.TableName = "Available";

				// Binding on both sources stays suspended while Available is replaced and Selected
				// rebuilt, and each is resumed only after it is rebound below.
				bsAvailable.SuspendBinding();
				bsSelected.SuspendBinding();
				m_dsVal.Tables.Remove("Available");
				m_dsVal.Tables.Add(dtTableAvail);

				// Captures the current selections, empties Selected and reimports only IENs found
				// in the new Available; items outside the filter are dropped, which is the loss
				// the warning describes. Empty values are skipped.
				string[] strCurrValArray = new string[lstSelected.Items.Count];
				for (int i = 0; i < lstSelected.Items.Count; i++)
				{
					DataRow dr = ((DataRowView)lstSelected.Items[i]).Row;
						strCurrValArray[i] = dr["IEN"].ToString();
				}

				m_dsVal.Tables["Selected"].Clear();
				for (int i=0; i < strCurrValArray.GetUpperBound(0)+1; i++)
				{
					string strTemp = strCurrValArray[i].ToString();
					if (strTemp.Length > 0)
					{
						DataRow dr = m_dsVal.Tables["Available"].Rows.Find(strTemp);
						if (dr != null)
						{
							m_dsVal.Tables["Selected"].ImportRow(dr);
							dr.Delete();
						}
					}
				}

				// Removes the rows marked deleted from Available and commits the reimported rows
				// in Selected.
				m_dsVal.Tables["Available"].AcceptChanges();
				m_dsVal.Tables["Selected"].AcceptChanges();

				// Rebind both lists, retaining the selections
				bsAvailable.DataSource = m_dsVal.Tables["Available"];
				// Rebinding follows InitializeForm's setup, with no row highlighted in either
				// list.
				bsAvailable.Sort = strDisplayCol;
				lstAvailable.DataSource = bsAvailable;
				lstAvailable.DisplayMember = strDisplayCol;
				lstAvailable.ValueMember = "IEN";
				lstAvailable.SelectedIndex = -1;
				bsAvailable.ResumeBinding();
				lstAvailable.Refresh();

				bsSelected.DataSource = m_dsVal.Tables["Selected"];
				bsSelected.Sort = strDisplayCol;
				lstSelected.DataSource = bsSelected;
				lstSelected.DisplayMember = strDisplayCol;
				lstSelected.ValueMember = "IEN";
				lstSelected.SelectedIndex = -1;
				bsSelected.ResumeBinding();
				lstSelected.Refresh();
				
				txtAvailFind.Select();
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
	}
}
