/*
 * Builds a dialog at runtime that either adds a diagnostic tag (category) to one or more patients
 * or changes the status of one patient's existing tag, then sends the result through RPMS remote
 * procedure calls. A constructor sets the Patients table and the AddingTag and OnePatient flags,
 * and then calls InitializeForm, which reads them to fill a two-column layout panel with
 * label/value pairs built from lookup tables. The chosen new status decides which reason radio
 * buttons RefreshReasons shows, and the status combo's change event re-runs it. On OK, SaveToRPMS
 * finds the controls again by the names the Create helpers gave them and checks the comment rules.
 * For each patient it then locks, validates and saves. With one patient it stops at the first
 * failure and shows a message or prompt; with several it collects failures into summary messages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

//ReSharper disable once CheckNamespace
namespace GalvoZa.iCare
{
    /// <summary>
    /// Can be used to add a tag for a patient, or update
    /// an existing tag for a single patient.
    /// </summary>
    public class DTagReason : Form
    {
        /// <summary>
        /// Used when adding one or more tags.
        /// </summary>
        /// <param name="dtPatients"></param>
        public DTagReason(DataTable dtPatients)
        {
            // InitializeComponent must run first so dblpTagInput exists. The flags and Patients
            // set below must also be in place before InitializeForm, which reads all of them.
            InitializeComponent();
            AddingTag = true;
            Patients = dtPatients;
            DxTagIEN = string.Empty;
            DxTagName = string.Empty;
            InitialNewStatusCode = "A";
            // OnePatient is true only for exactly one row. An empty table leaves it false, so the
            // form takes the multi-patient list path.
            if (dtPatients.Rows.Count == 1) OnePatient = true;
            // Empty codes mean no preset tag, so the category combo is built. With no current
            // status, the status loop takes the AddingTag branch and offers only "A".
            InitializeForm(string.Empty, string.Empty);
        }
        /// <summary>
        /// Used when adding one tag (preset).
        /// </summary>
        /// <param name="dtPatients"></param>
        /// <param name="DxTagIEN"></param>
        /// <param name="NewStatusCode"></param>
        public DTagReason(DataTable dtPatients, string DxTagIEN, string NewStatusCode)
        {
            InitializeComponent();
            AddingTag = true;
            Patients = dtPatients;
            // A non-empty DxTagIEN makes InitializeForm show the tag as a read-only label instead
            // of a combo. NewStatusCode is still replaced by "A" there because AddingTag is true.
            this.DxTagIEN = DxTagIEN;
            DxTagName = string.Empty;
            InitialNewStatusCode = NewStatusCode;
            if (dtPatients.Rows.Count == 1) OnePatient = true;
            InitializeForm(NewStatusCode, string.Empty);
        }

        /// <summary>
        /// Updating tag for one patient.
        /// </summary>
        /// <param name="dtPatients"></param>
        /// <param name="DxTagIEN"></param>
        public DTagReason(DataTable dtPatients, string DxTagIEN, string NewStatusCode,
            string CurrentStatusCode)
        {
            // AddingTag is not set here, so it keeps its field default of false and the form runs
            // in update mode. Patients is a copy of the caller's table, while the two adding
            // constructors keep the caller's own table.
            InitializeComponent();
            Patients = dtPatients.Copy();
            this.DxTagIEN = DxTagIEN;
            DxTagName = string.Empty;
            InitialNewStatusCode = NewStatusCode;
            if (dtPatients.Rows.Count == 1) OnePatient = true;
            // CurrentStatusCode fills the Current Status label and removes that status from the
            // new-status choices when there is one patient.
            InitializeForm(NewStatusCode, CurrentStatusCode);
        }
        private string m_strDxTagIEN;
        private string m_strDxTagName;
        /// <summary>
        /// Set to true only by the two adding constructors.
        /// </summary>
        private bool m_bAddingTag = false;
        private bool m_bOnePatient = false;
        private DataTable m_dtPatients;
        private string m_strInitialNewStatusCode;

        public DataTable Patients
        {
            get { return m_dtPatients; }
            set { m_dtPatients = value; }
        }

        /// <summary>
        /// An empty value while adding means the user picks the tag from cboDxTag, and SaveToRPMS
        /// then fills it from the chosen row.
        /// </summary>
        public string DxTagIEN
        {
            get { return m_strDxTagIEN; }
            set { m_strDxTagIEN = value; }
        }

        /// <summary>
        /// Filled only by SaveToRPMS while adding. It is used in the lock call and in the headings
        /// of the failure lists, and it stays empty in update mode.
        /// </summary>
        public string DxTagName
        {
            get { return m_strDxTagName; }
            set { m_strDxTagName = value; }
        }
        /// <summary>
        /// SaveToRPMS compares this with the chosen status. When updating, an unchanged status
        /// skips the validation RPC.
        /// </summary>
        public string InitialNewStatusCode
        {
            get { return m_strInitialNewStatusCode; }
            set { m_strInitialNewStatusCode = value; }
        }

        public bool AddingTag
        {
            get { return m_bAddingTag; }
            set { m_bAddingTag = value; }
        }

        public bool OnePatient
        {
            get { return m_bOnePatient; }
            set { m_bOnePatient = value; }
        }

        /// <summary>
        /// Appends controls to dblpTagInput in a fixed order: patient name(s), tag, current status,
        /// new status, reasons and comment. Each label is followed by exactly one value control so
        /// that pairs stay in the panel's two columns. Layout is suspended until the end.
        /// </summary>
        public void InitializeForm(string strNewStatusCode, string strCurrentStatusCode)
        {
            Label l;
            ComboBox cbo;
            RichTextBox rtb;
            ListBox lst;
            // dtDxCats supplies IEN plus the Column1 display text. dtTagStatuses supplies CODE,
            // Column1 and FLAG.
            DataTable dtDxCats = iCareUtilities.RPMSGetGlobalTable("DxCats", false);
            DataTable dtTagStatuses = iCareUtilities.RPMSGetGlobalTable("TagStatuses", false);

            dblpTagInput.SuspendLayout();
            if (AddingTag) Text = "Add Diagnostic Tag";
            else Text = "Update Diagnostic Tag";

            // Patient name(s).
            string strPatientName = string.Empty;
            if (OnePatient)
            {
                strPatientName = iCareUtilities.RowToValStr(Patients.Rows[0], "PATIENT_NAME");
                // With one patient, the name row appears only if PATIENT_NAME is non-empty.
                // Otherwise neither the label nor the value is added, which keeps the pairing
                // intact.
                if (strPatientName.Length > 0)
                {
                    l = CreateLabel("PatientName", "Patient Name:", true, true);
                    dblpTagInput.Controls.Add(l);
                    l = CreateLabel("PatientNameData", strPatientName, true, false);
                    dblpTagInput.Controls.Add(l);
                }
            }
            else
            {
                l = CreateLabel("PatientName", "Patient Names:", false, true);
                dblpTagInput.Controls.Add(l);
                // The list holds every patient. The history handlers read its selected row to pick
                // one patient.
                lst = CreateListBox("PatientNameData", Patients, false, false);
                dblpTagInput.Controls.Add(lst);
            }
            // Diagnostic tag
            l = CreateLabel("DxTag", "Diagnostic Tag:", true, true);
            dblpTagInput.Controls.Add(l);
            if (AddingTag)
            {
                if (DxTagIEN.Length == 0)
                {
                    cbo = new ComboBox();
                    cbo.Name = "cboDxTag";
                    // Works on a copy so that rows removed below leave dtDxCats itself untouched.
                    DataTable dtAvailablePatientCats = dtDxCats.Copy();
                    // This loop will look for any active or pending ("A" or "P")
                    // categories for the patient and exclude them from the drop-down.
                    if (OnePatient)
                    {
                        // For example, DFN 123 gives "BQI PAT DX CAT^123". The returned rows carry
                        // DIAG_CAT_IEN and STATUS for that patient's existing categories.
                        string strRPC = "BQI PAT DX CAT^" + iCareUtilities.RowToValStr(Patients.Rows[0], "DFN");
                        DataTable dt = iCareDocumentManager.Current.RPMSDataTable(strRPC, "PatDxCats");
                        foreach (DataRow dr in dt.Rows)
                        {
                            string strCatIEN = iCareUtilities.RowToValStr(dr, "DIAG_CAT_IEN");
                            foreach (DataRow stat in dtAvailablePatientCats.Rows)
                            {
                                if (iCareUtilities.RowToValStr(stat, "IEN") == strCatIEN)
                                {
                                    // A category the patient already holds with status "A" or "P"
                                    // is hidden. For example, category 5 with status "P" is
                                    // removed, while the same category with any other status stays
                                    // offered.
                                    if (iCareUtilities.RowToValStr(dr, "STATUS") == "A" ||
                                        iCareUtilities.RowToValStr(dr, "STATUS") == "P")
                                    {
                                        dtAvailablePatientCats.Rows.Remove(stat);
                                        // The break is required: removing a row from Rows while a
                                        // foreach walks it would throw InvalidOperationException
                                        // on the next step. It also assumes one row per IEN.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    dtAvailablePatientCats.DefaultView.Sort = "Column1";
                    cbo.DisplayMember = "Column1";
                    cbo.ValueMember = "IEN";
                    cbo.DataSource = dtAvailablePatientCats.DefaultView;
                    // Called after DataSource is set, because setWidthForDropDown returns early
                    // unless DataSource is an IList (a DataView is one).
                    setWidthForDropDown(cbo);
                    dblpTagInput.Controls.Add(cbo);
                }
                else
                {
                    string strTagName = "{Unknown}";
                    // Rows.Find searches by primary key, so dtDxCats must have one
                    // (DataRowCollection.Find throws otherwise). If no row matches, the label
                    // shows "{Unknown}".
                    DataRow drTagName = dtDxCats.Rows.Find(DxTagIEN);
                    if (drTagName != null) strTagName = iCareUtilities.RowToValStr(drTagName, "Column1");
                    l = CreateLabel("DxTagData", strTagName, true, false);
                    dblpTagInput.Controls.Add(l);
                }
            }
            else
            {
                string strTagName = "{Unknown}";
                DataRow drTagName = dtDxCats.Rows.Find(DxTagIEN);
                if (drTagName != null) strTagName = iCareUtilities.RowToValStr(drTagName, "Column1");
                l = CreateLabel("DxTagData", strTagName, true, false);
                dblpTagInput.Controls.Add(l);
            }

            // Current status (if updating for single patient).
            string strCurrentStatus;
            DataRow dr2;
            // Only an update for one patient shows the current status. The passed code is matched
            // against CODE, and "{Unknown}" is shown if no status has it.
            if (!AddingTag && OnePatient)
            {
                l = CreateLabel("CurrentStatus", "Current Status:", true, true);
                dblpTagInput.Controls.Add(l);
                strCurrentStatus = "{Unknown}";
                foreach (DataRow dr in dtTagStatuses.Rows)
                {
                    dr2 = dr;
                    if (iCareUtilities.RowToValStr(dr2, "CODE") == strCurrentStatusCode)
                    {
                        strCurrentStatus = iCareUtilities.RowToValStr(dr2, "Column1");
                        break;
                    }
                }
                l = CreateLabel("CurrentStatusData", strCurrentStatus, true, false);
                dblpTagInput.Controls.Add(l);
            }

            // New status.
            l = CreateLabel("NewStatus", "New Status:", true, true);
            dblpTagInput.Controls.Add(l);
            cbo = new ComboBox();
            cbo.Name = "cboNewStatus";
            // Copied because FLAG is overwritten below to hide choices.
            DataTable dtAvailableStatuses = dtTagStatuses.Copy();
            foreach (DataRow dr in dtAvailableStatuses.Rows)
            {
                dr2 = dr;
                // There are four cases. With one patient and a current code "P", only the "P" row
                // is hidden. With several patients and a current code, only "A" is kept. When
                // adding with no current code, only "A" is kept. When updating with no current
                // code, the table's own flags decide.
                if (strCurrentStatusCode.Length > 0)
                {
                    if (OnePatient)
                    {
                        if (iCareUtilities.RowToValStr(dr2, "CODE") == strCurrentStatusCode)
                        {
                            dr2["FLAG"] = "N";
                            // Only one row can match the current code, so the loop stops there.
                            break;
                        }
                    }
                    else
                    {
                        if (iCareUtilities.RowToValStr(dr2, "CODE") != "A")
                        {
                            dr2["FLAG"] = "N"; // Remove all but active.
                        }
                    }
                }
                else if (AddingTag)
                {
                    if (iCareUtilities.RowToValStr(dr2, "CODE") != "A")
                    {
                        dr2["FLAG"] = "N"; // Only active if adding the tag.
                    }
                }
            }
            // Rows whose FLAG was not "Y" in the lookup table are hidden as well, not just those
            // set to "N" above.
            dtAvailableStatuses.DefaultView.RowFilter = "FLAG = 'Y'";
            dtAvailableStatuses.DefaultView.Sort = "Column1";
            cbo.DisplayMember = "Column1";
            cbo.ValueMember = "CODE";
            dblpTagInput.Controls.Add(cbo);
            // ToTable copies the filtered, sorted rows into a new table, so the combo lists
            // exactly those rows in Column1 order.
            DataTable dt3 = dtAvailableStatuses.DefaultView.ToTable();
            ComboBox cboNewStatus = (ComboBox) dblpTagInput.Controls["cboNewStatus"];
            cboNewStatus.DataSource = dt3;
            // Adding always preselects "A", whatever code was passed. The reason list below is
            // built from this same code, so the two agree.
            if (AddingTag) strNewStatusCode = "A";
            // If no item's CODE matches, the loop leaves the selection as data binding set it.
            for (int n = 0; n < cboNewStatus.Items.Count; n++)
            {
                DataRowView dr3 = (DataRowView) cboNewStatus.Items[n];
                if (dr3["CODE"].ToString() == strNewStatusCode)
                {
                    cboNewStatus.SelectedIndex = n;
                    break;
                }
            }

            // Reason.
            l = CreateLabel("Reason", "Status Change Reason:", false, true);
            dblpTagInput.Controls.Add(l);
            // A nested panel holds the reason radio buttons. With AutoSize and AddRows it grows as
            // RefreshReasons adds buttons.
            DBLayoutPanel dblp = new DBLayoutPanel();
            dblp.Name = "dblpReasons";
            dblp.AutoSize = true;
            dblp.GrowStyle = TableLayoutPanelGrowStyle.AddRows;
            // Built directly for the initial code, because the change handler is not wired yet.
            RefreshReasons(dblp, strNewStatusCode);
            dblpTagInput.Controls.Add(dblp);

            // Other - free text.
            l = CreateLabel("Other", "Status Comment:", false, true);
            dblpTagInput.Controls.Add(l);
            rtb = new RichTextBox();
            rtb.Name = "rtbOther";
            rtb.Width = 300;
            rtb.Height = 100;
            dblpTagInput.Controls.Add(rtb);

            // Wire up the change event to something that will refresh the reason
            // selection based on the new selection.
            cboNewStatus.SelectedIndexChanged += OnNewStatusComboBox_SelectedIndexChanged;
            dblpTagInput.ResumeLayout();
        }
        /// <summary>
        /// Widens only the drop-down list, not the box, to fit the longest item text, without
        /// running past the right edge of the primary screen's working area.
        /// </summary>
        private void setWidthForDropDown(ComboBox cboSizeCheck)
        {
            // Set the width of the drop down list based on the contents of the combobox.
            //if the data source property does not exist, exit.
            if (!(cboSizeCheck.DataSource is IList)) return;
            //creates a graphic we can check the width of elements against (You don't have to render them to test the measurements)
            using (Graphics g = cboSizeCheck.CreateGraphics())
            {
                int iWidth = 0;
                //casts the data source of the combobox so that the various records may be easily accessed
                IList items = cboSizeCheck.DataSource as IList;
                int iItemsNumber = items.Count;
                //loops through each item in the data source updating the maximum width metric if necessary
                for (int i = 0; i < iItemsNumber; i++)
                    iWidth = Math.Max(iWidth, (int)g.MeasureString(cboSizeCheck.GetItemText(items[i]), cboSizeCheck.Font).Width);
                // Adds 20 pixels of padding. For example, a 250-pixel longest item gives 270.
                iWidth += 20;
                int iScreenLeftEdge = this.PointToScreen(new Point(0, this.Left)).X;
                // With a 1280-pixel working area and a form client edge at screen X 1100, the
                // width is capped at 180. The final Math.Max then keeps it at least as wide as the
                // combo itself.
                if (iWidth > Screen.PrimaryScreen.WorkingArea.Width - iScreenLeftEdge)
                    iWidth = Screen.PrimaryScreen.WorkingArea.Width - iScreenLeftEdge;
                //sets the width of the drop down list to either the maximum width or the width of the combination box itself
                cboSizeCheck.DropDownWidth = Math.Max(iWidth, cboSizeCheck.Width);
            }
        }

        private Label CreateLabel(string strName, string strLabel, bool bAnchorLeft, bool bBold)
        {
            Label l = new Label();
            // The "lbl" prefix forms names such as "lblDxTagData", which SaveToRPMS looks up.
            l.Name = "lbl" + strName;
            l.AutoSize = true;
            l.Height = 20;
            l.Text = strLabel;
            if (bAnchorLeft) l.Anchor = AnchorStyles.Left;
            l.BackColor = Color.Transparent;
            if (bBold)
                l.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                    GraphicsUnit.Point, ((byte) (0)));
            return l;
        }

        private ListBox CreateListBox(string strName, DataTable dtItems, bool bAnchorLeft, bool bBold)
        {
            ListBox l = new ListBox();
            l.Name = "lst" + strName;
            if (dtItems.Rows.Count == 1)
                l.AutoSize = true;
            else
                l.Size = new Size(300, 50);
            l.DataSource = dtItems;
            // Column 0 of the table is used as the value and column 1 as the display text, so the
            // order of the Patients columns decides what is shown.
            l.ValueMember = dtItems.Columns[0].ToString();
            l.DisplayMember = dtItems.Columns[1].ToString();
            // Single selection means SelectedItems holds zero or one item, which the history
            // handlers rely on.
            l.SelectionMode = SelectionMode.One;
            return l;
        }
        private RadioButton CreateRadioButton(string strName, string strText, string strTag, bool bAnchorLeft, bool bBold)
        {
            RadioButton r = new RadioButton();
            r = new RadioButton();
            r.Name = strName;
            r.Text = strText;
            // Tag carries the reason IEN, which SaveToRPMS reads back from the checked button.
            r.Tag = strTag;
            r.AutoSize = true;
            r.Anchor = AnchorStyles.Left;
            return r;
        }

        private void OnNewStatusComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ComboBox cbo = (ComboBox) sender;
                DataRowView line = (DataRowView) cbo.SelectedItem;
                // SelectedItem can be null when nothing is selected. The reason panel is then left
                // as it is.
                if (line == null) return;
                RefreshReasons((DBLayoutPanel) dblpTagInput.Controls["dblpReasons"],
                    iCareUtilities.RowToValStr(line.Row, "CODE"));
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Rebuilds the reason buttons for one status code. It shows each TagComments row with FLAG
        /// "Y", in DISPLAY_ORDER order, whose ASSOC_STATUS list contains the code. If none match,
        /// the panel stays empty and SaveToRPMS sends an empty reason IEN.
        /// </summary>
        private void RefreshReasons(DBLayoutPanel dblpControl, string strNewStatusCode)
        {
            dblpControl.SuspendLayout();
            dblpControl.Controls.Clear();
            RadioButton r;
            int n = 0;
            DataTable dt = iCareUtilities.RPMSGetGlobalTable("TagComments", false);
            dt.DefaultView.RowFilter = "FLAG = 'Y'";
            dt.DefaultView.Sort = "DISPLAY_ORDER";
            foreach (DataRowView line in dt.DefaultView)
            {
                DataRow dr = line.Row;
                // The comma-based stuff keeps partial IEN matches from being used.
                // ex: strNewStatusCode = "1", but "10" or "11" = "1" in strAssoc.
                string strAssoc = iCareUtilities.RowToValStr(dr, "ASSOC_STATUS");
                // For example, "A,P" becomes ",A,P,", which contains ",A," but would not match a
                // code that is only part of an entry.
                strAssoc = "," + strAssoc + ",";
                if (strAssoc.Contains("," + strNewStatusCode + ","))
                {
                    // n counts only matched rows, so names run radItem0, radItem1 and so on.
                    r = CreateRadioButton("radItem" + n.ToString(),
                        iCareUtilities.RowToValStr(dr, "Column1"),
                        iCareUtilities.RowToValStr(dr, "IEN"), true, false);
                    dblpControl.Controls.Add(r);
                    n++;
                    // The first matching reason is checked so that a reason is always chosen when
                    // any exist.
                    if (n == 1) r.Checked = true;
                }
            }
            dblpControl.ResumeLayout();
        }

        private void ubtnOK_Click(object sender, EventArgs e)
        {
            // The dialog closes only when SaveToRPMS returns true; otherwise it stays open for
            // correction.
            if (SaveToRPMS())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        /// <summary>
        /// Reads the tag, status, reason and comment from the controls, then locks, validates and
        /// saves each patient in Patients. It returns true once at least one save reports RESULT
        /// "1".
        /// </summary>
        private bool SaveToRPMS()
        {
            bool bReturn = false;
            string strRPC = "BQI UPDATE DX CAT";
            string strRPCFinal;

            DataRowView line;
            ComboBox cbo;
            string strValExecResult;

            string strLockFailList = string.Empty;
            string strValFailList = string.Empty;
            string strSaveFailList = string.Empty;

            string strDFN;
            string strPatientName;
            string strLockResult;

            // Get and verify the tag name.
            if (AddingTag)
            {
                // While adding, the tag is either the combo (no preset) or the read-only label
                // (preset). The label text can be "{Unknown}".
                if (dblpTagInput.Controls.ContainsKey("cboDxTag"))
                {
                    cbo = (ComboBox) dblpTagInput.Controls["cboDxTag"];
                    line = (DataRowView) cbo.SelectedItem;
                    if (line == null)
                    {
                        MessageBox.Show("Diagnostic tag missing - unable to add the tag");
                        return bReturn;
                    }
                    DxTagIEN = iCareUtilities.RowToValStr(line.Row, "IEN");
                    DxTagName = iCareUtilities.RowToValStr(line.Row, "Column1");
                }
                else if (dblpTagInput.Controls.ContainsKey("lblDxTagData"))
                {
                    Label lbl = (Label) dblpTagInput.Controls["lblDxTagData"];
                    DxTagName = lbl.Text;
                }
            }

            // Get and verify the status.
            cbo = (ComboBox) dblpTagInput.Controls["cboNewStatus"];
            line = (DataRowView) cbo.SelectedItem;
            if (line == null)
            {
                MessageBox.Show("New status missing - unable to save");
                return bReturn;
            }
            string strDxStatCode = iCareUtilities.RowToValStr(line.Row, "CODE");

            DBLayoutPanel dblpReasons = (DBLayoutPanel) dblpTagInput.Controls["dblpReasons"];
            string strComIEN = string.Empty;
            // Reason handling - radio buttons.
            bool bNeedComment = false; // If picked comment is "Other".
            // The first checked radio button gives the reason IEN from its Tag. A reason whose
            // text is exactly "Other" also requires a comment.
            foreach (Control cr in dblpReasons.Controls)
            {
                if (cr.GetType() == typeof(RadioButton))
                {
                    RadioButton r = (RadioButton) cr;
                    if (r.Checked)
                    {
                        strComIEN = Convert.ToString(r.Tag);
                        if (r.Text == "Other") bNeedComment = true;
                        break;
                    }
                }
            }
            // Comment handling - free text.
            string strFreeTextComment = string.Empty;
            RichTextBox rtb = (RichTextBox) dblpTagInput.Controls["rtbOther"];
            strFreeTextComment = rtb.Text;
            // If "Other" picked, require comment.
            if (bNeedComment && strFreeTextComment.Trim().Length == 0)
            {
                MessageBox.Show("Comment is missing - unable to save if Other reason is selected");
                return bReturn;
            }
            // If saving with "N" (Not Accepted), require a comment.
            else if (strDxStatCode == "N" && strFreeTextComment.Trim().Length == 0)
            {
                MessageBox.Show("Comment is missing - unable to save if updating status to NOT ACCEPTED");
                return bReturn;
            }
               // If adding a tag manually, require a comment.
            else if (AddingTag && strFreeTextComment.Trim().Length == 0)
            {
                MessageBox.Show("Comment is missing - unable to save if adding a tag manually");
                return bReturn;
            }
            foreach (DataRow dr in Patients.Rows)
            {
                strDFN = iCareUtilities.RowToValStr(dr, "DFN");
                strPatientName = iCareUtilities.RowToValStr(dr, "PATIENT_NAME");
                // Lock if adding a tag.
                if (AddingTag)
                {
                    if (OnePatient)
                    {
                        // With one patient, a failed lock stops the loop before anything is saved,
                        // so the method returns false.
                        if (!iCareDocumentManager.Current.AttemptPatientLock("BQI LOCK PATIENT BY DX TAG",
                            strDFN, DxTagName, string.Empty))
                        {
                            break;
                        }
                    }
                    else
                    {
                        // With several patients, a non-empty result is the failure text. That
                        // patient is listed and skipped, and the rest continue.
                        strLockResult = iCareDocumentManager.Current.LockPatient("BQI LOCK PATIENT BY DX TAG",
                            strDFN, DxTagName, string.Empty);
                        if (strLockResult.Length > 0)
                        {
                            if (strLockFailList.Length == 0)
                            {
                                strLockFailList = "The following patient(s) could not be locked for " + DxTagName +
                                                  ":\n";
                            }
                            strLockFailList = strLockFailList + "\n" + strPatientName + " -- " + strLockResult;
                            continue;
                        }
                    }
                }
                // Validate.
                if (AddingTag || InitialNewStatusCode != strDxStatCode)
                {
                    if (OnePatient)
                    {
                        if (!AttemptValidateTagUpdate(strDFN, DxTagIEN, strDxStatCode))
                        {
                            break;
                        }
                    }
                    else
                    {
                        // The multi-patient path shows no override prompt: any non-pass result,
                        // including handler "O", skips the patient. The listed text has the form
                        // "HANDLER^MSG".
                        strValExecResult = ValidateTagUpdate(strDFN, DxTagIEN, strDxStatCode);
                        if (strValExecResult.Length > 0)
                        {
                            if (strValFailList.Length == 0)
                            {
                                strValFailList = "The following patient(s) could not be validated for " +
                                                 DxTagName + ":\n";
                            }
                            strValFailList = strValFailList + "\n" + strPatientName + " -- " + strValExecResult;
                            continue;
                        }
                    }
                }
                // Save.
                strRPCFinal = strRPC + "^" + strDFN + "^" + DxTagIEN + "^" + strDxStatCode;
                // For example, DFN 123, tag 5, status "A", reason 7 and comment "x" give "BQI
                // UPDATE DX CAT^123^5^A^^^7^x", with two empty fields between the status and the
                // reason.
                strRPCFinal = strRPCFinal + "^^^" + strComIEN + "^" + strFreeTextComment;
                DataTable dtResult = iCareDocumentManager.Current.RPMSDataTable(strRPCFinal, "UpdateDxTag");
                if (dtResult.Rows.Count == 1)
                {
                    // Once set, bReturn stays true even if later patients fail.
                    if (iCareUtilities.RowToValStr(dtResult.Rows[0], "RESULT") == "1") bReturn = true;
                    else
                    {
                        // Really unexpected here - new tag insert failed. No data.
                        if (OnePatient)
                        {
                            MessageBox.Show("Unexpected error when saving to RPMS");
                            break;
                        }
                        if (strSaveFailList.Length == 0)
                        {
                            strSaveFailList = "The following patient(s) could not be updated for " + DxTagName +
                                              ":\n";
                        }
                        strSaveFailList = strSaveFailList + "\n" + strPatientName + " -- " +
                                          "Unexpected error when saving to RPMS";
                    }
                }
                else
                {
                    // Really unexpected here - new tag insert failed. No Result.
                    if (OnePatient)
                    {
                        MessageBox.Show("Unexpected error when saving to RPMS");
                        break;
                    }
                    if (strSaveFailList.Length == 0)
                    {
                        strSaveFailList = "The following patient(s) could not be updated for " + DxTagName +
                                          ":\n";
                    }
                    strSaveFailList = strSaveFailList + "\n" + strPatientName + " -- " +
                                      "Unexpected error when saving to RPMS";
                }
            }
            // Up to three summary messages appear after the loop, one per stage that had failures.
            if (strLockFailList.Length > 0) MessageBox.Show(strLockFailList);
            if (strValFailList.Length > 0) MessageBox.Show(strValFailList);
            if (strSaveFailList.Length > 0) MessageBox.Show(strSaveFailList);
            // With several patients, true closes the dialog even though some patients failed;
            // their names were shown above.
            return bReturn;
        }

        private void ubtnCancel_Click(object sender, EventArgs e)
        {
            // Allowed to close the dialog.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Runs the validation RPC for one patient with prompts. It returns true when RESULT is 1,
        /// or when handler "O" is overridden with OK. It returns false when handler "W" shows its
        /// message, for any other handler (silently), or when no rows come back.
        /// </summary>
        private bool AttemptValidateTagUpdate(string strDFN, string strTagIEN, string strNewStatus)
        {
            bool bPass = true;
            string strExec = "BQI DX TAG VALIDATION^" + strDFN + "^" + strTagIEN + "^" + strNewStatus;
            DataTable dt = iCareDocumentManager.Current.RPMSDataTable(strExec, "tmp_TagValidation");
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                if (iCareUtilities.RowToValInt(dr, "RESULT") != 1)
                {
                    string strHandler = iCareUtilities.RowToValStr(dr, "HANDLER");
                    string strMessage = iCareUtilities.RowToValStr(dr, "MSG");
                    if (strHandler == "O")
                    {
                        if (MessageBox.Show(
                                strMessage + "\nDo you wish to proceed and override this status change?",
                                "RPMS iCare", MessageBoxButtons.OKCancel) != DialogResult.OK)
                        {
                            bPass = false;
                        }
                    }
                    else if (strHandler == "W")
                    {
                        MessageBox.Show(strMessage, "RPMS iCare", MessageBoxButtons.OK);
                        bPass = false;
                    }
                    else bPass = false;
                }
            }
            else bPass = false;
            return bPass;
        }

        /// <summary>
        /// Runs the same validation without prompts. It returns an empty string on pass,
        /// "HANDLER^MSG" on failure, or a "U^..." text when the result does not have exactly one
        /// row.
        /// </summary>
        private string ValidateTagUpdate(string strDFN, string strTagIEN, string strNewStatus)
        {
            string strResult = string.Empty;
            string strExec = "BQI DX TAG VALIDATION^" + strDFN + "^" + strTagIEN + "^" + strNewStatus;
            DataTable dt = iCareDocumentManager.Current.RPMSDataTable(strExec, "tmp_TagValidation");
            if (dt.Rows.Count == 1)
            {
                DataRow dr = dt.Rows[0];
                if (iCareUtilities.RowToValInt(dr, "RESULT") != 1)
                {
                    strResult = iCareUtilities.RowToValStr(dr, "HANDLER") + "^" + iCareUtilities.RowToValStr(dr, "MSG");
                }
            }
            else strResult = "U^Unexpected error when saving to RPMS";
            return strResult;
        }

        private void ubtnHistory_Click(object sender, EventArgs e)
        {
            string strTagIEN = DxTagIEN.ToString();
            string strDFN = string.Empty;
            string strPatientName = string.Empty;
            // "0" requests history for all tags when no tag IEN is known yet, as when adding
            // through the combo.
            if (strTagIEN.Length == 0) strTagIEN = "0"; // History with all if adding tag.
            if (Patients.Rows.Count == 1)
            {
                strDFN = iCareUtilities.RowToValStr(Patients.Rows[0], "DFN");
                strPatientName = iCareUtilities.RowToValStr(Patients.Rows[0], "PATIENT_NAME");
            }
            else
            {
                Control[] ctrls = dblpTagInput.Controls.Find("lstPatientNameData", true);
                // The list exists only when InitializeForm took the multi-patient path. If it is
                // not found, strDFN stays empty and no history opens.
                if (ctrls.Length == 1)
                {
                    ListBox lst = (ListBox) ctrls[0];
                    if (lst.SelectedItems.Count != 1)
                    {
                        MessageBox.Show("Please select one patient in the list to view their tag activity.",
                            "RPMS iCare");
                        return;
                    }
                    DataRowView drv = (DataRowView) lst.SelectedItems[0];
                    strDFN = drv["DFN"].ToString();
                    strPatientName = drv["PATIENT_NAME"].ToString();
                }
            }
            if (strDFN.Length > 0)
            {
                // Shown modally with this dialog as its owner.
                DTagHistory d = new DTagHistory(strDFN, strTagIEN, strPatientName);
                d.ShowDialog(this);
            }
        }

        /// <summary>
        /// The "History" toolbar tool repeats the View Tag Activity button's logic; any other key
        /// does nothing.
        /// </summary>
        private void utbmTagReason_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "History":
                    string strTagIEN = DxTagIEN.ToString();
                    string strDFN = string.Empty;
                    string strPatientName = string.Empty;
                    if (strTagIEN.Length == 0) strTagIEN = "0"; // History with all if adding tag.
                    if (Patients.Rows.Count == 1)
                    {
                        strDFN = iCareUtilities.RowToValStr(Patients.Rows[0], "DFN");
                        strPatientName = iCareUtilities.RowToValStr(Patients.Rows[0], "PATIENT_NAME");
                    }
                    else
                    {
                        Control[] ctrls = dblpTagInput.Controls.Find("lstPatientNameData", true);
                        if (ctrls.Length == 1)
                        {
                            ListBox lst = (ListBox) ctrls[0];
                            if (lst.SelectedItems.Count != 1)
                            {
                                MessageBox.Show(
                                    "Please select one patient in the list to view their tag activity.",
                                    "RPMS iCare");
                                return;
                            }
                            DataRowView drv = (DataRowView) lst.SelectedItems[0];
                            strDFN = drv["DFN"].ToString();
                            strPatientName = drv["PATIENT_NAME"].ToString();
                        }
                    }
                    if (strDFN.Length > 0)
                    {
                        DTagHistory d = new DTagHistory(strDFN, strTagIEN, strPatientName);
                        d.ShowDialog(this);
                    }
                    break;
            }
        }

        private Infragistics.Win.Misc.UltraButton ubtnOK;
        private Infragistics.Win.Misc.UltraButton ubtnCancel;
        private Infragistics.Win.Misc.UltraGroupBox ugbInputForm;
        private System.Windows.Forms.Panel pnlInputForm;
        private DBLayoutPanel dblpTagInput;
        private Infragistics.Win.Misc.UltraButton ubtnHistory;
        private System.Windows.Forms.Label lblSpacer;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utbmTagReason;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DTagReason_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DTagReason_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DTagReason_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DTagReason_Toolbars_Dock_Area_Bottom;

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
        /// Designer layout: dblpTagInput has two auto-sized columns and starts with lblSpacer
        /// spanning both in the first row. InitializeForm's controls then fill cells left to right,
        /// so each label lands in the first column and its value in the second; a single unpaired
        /// control would shift every later pair. The Cancel button also carries
        /// DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("utbTagReason");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("History");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("History");
            this.ubtnOK = new Infragistics.Win.Misc.UltraButton();
            this.ubtnCancel = new Infragistics.Win.Misc.UltraButton();
            this.ugbInputForm = new Infragistics.Win.Misc.UltraGroupBox();
            this.pnlInputForm = new System.Windows.Forms.Panel();
            this.dblpTagInput = new DBLayoutPanel(this.components);
            this.lblSpacer = new System.Windows.Forms.Label();
            this.ubtnHistory = new Infragistics.Win.Misc.UltraButton();
            this._DTagReason_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.utbmTagReason = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._DTagReason_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._DTagReason_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._DTagReason_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize)(this.ugbInputForm)).BeginInit();
            this.ugbInputForm.SuspendLayout();
            this.pnlInputForm.SuspendLayout();
            this.dblpTagInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utbmTagReason)).BeginInit();
            this.SuspendLayout();
            // 
            // ubtnOK
            // 
            this.ubtnOK.AccessibleDescription = "OK button to commit user input";
            this.ubtnOK.AccessibleName = "OK button";
            this.ubtnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ubtnOK.Location = new System.Drawing.Point(277, 382);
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
            this.ubtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ubtnCancel.Location = new System.Drawing.Point(358, 382);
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
            this.ugbInputForm.Location = new System.Drawing.Point(0, 21);
            this.ugbInputForm.Name = "ugbInputForm";
            this.ugbInputForm.Size = new System.Drawing.Size(442, 427);
            this.ugbInputForm.TabIndex = 2;
            this.ugbInputForm.Text = "Add/Update Diagnostic Tag";
            this.ugbInputForm.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // pnlInputForm
            // 
            this.pnlInputForm.BackColor = System.Drawing.Color.Transparent;
            this.pnlInputForm.Controls.Add(this.dblpTagInput);
            this.pnlInputForm.Controls.Add(this.ubtnHistory);
            this.pnlInputForm.Controls.Add(this.ubtnCancel);
            this.pnlInputForm.Controls.Add(this.ubtnOK);
            this.pnlInputForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInputForm.Location = new System.Drawing.Point(3, 16);
            this.pnlInputForm.Margin = new System.Windows.Forms.Padding(6);
            this.pnlInputForm.Name = "pnlInputForm";
            this.pnlInputForm.Size = new System.Drawing.Size(436, 408);
            this.pnlInputForm.TabIndex = 0;
            // 
            // dblpTagInput
            // 
            this.dblpTagInput.AutoSize = true;
            this.dblpTagInput.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dblpTagInput.ColumnCount = 2;
            this.dblpTagInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.dblpTagInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.dblpTagInput.Controls.Add(this.lblSpacer, 0, 0);
            this.dblpTagInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.dblpTagInput.Location = new System.Drawing.Point(0, 0);
            this.dblpTagInput.Name = "dblpTagInput";
            this.dblpTagInput.Padding = new System.Windows.Forms.Padding(2);
            this.dblpTagInput.RowCount = 16;
            this.dblpTagInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpTagInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpTagInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpTagInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpTagInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpTagInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpTagInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpTagInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpTagInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpTagInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpTagInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpTagInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpTagInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpTagInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpTagInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpTagInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dblpTagInput.Size = new System.Drawing.Size(436, 14);
            this.dblpTagInput.TabIndex = 0;
            // 
            // lblSpacer
            // 
            this.dblpTagInput.SetColumnSpan(this.lblSpacer, 2);
            this.lblSpacer.Location = new System.Drawing.Point(5, 2);
            this.lblSpacer.Name = "lblSpacer";
            this.lblSpacer.Size = new System.Drawing.Size(100, 10);
            this.lblSpacer.TabIndex = 0;
            // 
            // ubtnHistory
            // 
            this.ubtnHistory.Location = new System.Drawing.Point(3, 382);
            this.ubtnHistory.Name = "ubtnHistory";
            this.ubtnHistory.Size = new System.Drawing.Size(102, 23);
            this.ubtnHistory.TabIndex = 3;
            this.ubtnHistory.Text = "View Tag Activity";
            this.ubtnHistory.Click += new System.EventHandler(this.ubtnHistory_Click);
            // 
            // _DTagReason_Toolbars_Dock_Area_Left
            // 
            this._DTagReason_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DTagReason_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._DTagReason_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._DTagReason_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DTagReason_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 21);
            this._DTagReason_Toolbars_Dock_Area_Left.Name = "_DTagReason_Toolbars_Dock_Area_Left";
            this._DTagReason_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 427);
            this._DTagReason_Toolbars_Dock_Area_Left.ToolbarsManager = this.utbmTagReason;
            // 
            // utbmTagReason
            // 
            this.utbmTagReason.DesignerFlags = 1;
            this.utbmTagReason.DockWithinContainer = this;
            this.utbmTagReason.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.utbmTagReason.LockToolbars = true;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.IsMainMenuBar = true;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1});
            ultraToolbar1.Text = "utbTagReason";
            this.utbmTagReason.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            buttonTool2.SharedProps.Caption = "&View Tag Activity";
            buttonTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            this.utbmTagReason.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool2});
            this.utbmTagReason.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utbmTagReason_ToolClick);
            // 
            // _DTagReason_Toolbars_Dock_Area_Right
            // 
            this._DTagReason_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DTagReason_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._DTagReason_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._DTagReason_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DTagReason_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(442, 21);
            this._DTagReason_Toolbars_Dock_Area_Right.Name = "_DTagReason_Toolbars_Dock_Area_Right";
            this._DTagReason_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 427);
            this._DTagReason_Toolbars_Dock_Area_Right.ToolbarsManager = this.utbmTagReason;
            // 
            // _DTagReason_Toolbars_Dock_Area_Top
            // 
            this._DTagReason_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DTagReason_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._DTagReason_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._DTagReason_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DTagReason_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._DTagReason_Toolbars_Dock_Area_Top.Name = "_DTagReason_Toolbars_Dock_Area_Top";
            this._DTagReason_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(442, 21);
            this._DTagReason_Toolbars_Dock_Area_Top.ToolbarsManager = this.utbmTagReason;
            // 
            // _DTagReason_Toolbars_Dock_Area_Bottom
            // 
            this._DTagReason_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DTagReason_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._DTagReason_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._DTagReason_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DTagReason_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 448);
            this._DTagReason_Toolbars_Dock_Area_Bottom.Name = "_DTagReason_Toolbars_Dock_Area_Bottom";
            this._DTagReason_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(442, 0);
            this._DTagReason_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utbmTagReason;
            // 
            // DTagReason
            // 
            this.AccessibleDescription = "Used to gather user input";
            this.AccessibleName = "Input Box";
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Dialog;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 448);
            this.Controls.Add(this.ugbInputForm);
            this.Controls.Add(this._DTagReason_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._DTagReason_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._DTagReason_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._DTagReason_Toolbars_Dock_Area_Bottom);
            this.Name = "DTagReason";
            this.Text = "Add/Update Diagnostic Tag";
            ((System.ComponentModel.ISupportInitialize)(this.ugbInputForm)).EndInit();
            this.ugbInputForm.ResumeLayout(false);
            this.pnlInputForm.ResumeLayout(false);
            this.pnlInputForm.PerformLayout();
            this.dblpTagInput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.utbmTagReason)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
