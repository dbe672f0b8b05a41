/*
 * Loads a user's application preferences from the server into one shared DataSet, m_dsUserPrefs,
 * shows them in the dialog's controls, and saves the flag settings back. InitializeForm sets up
 * tabs and buttons from WizardMode and adds the predefined-panel table "tmp_Predefs". Then it runs
 * the section loaders in a fixed order: default lists, flags, startup view, communication alerts,
 * layouts. The loaders call SetControlTagValue, which reads "tmp_Predefs", so that table has to be
 * added first. Each source row carries a PARMS string of name=value entries that selects combo
 * items, and ValidateFlagSetup and SaveFlagSetup check and send the four flag sources one by one.
 */
namespace GalvoZa.iCare
{
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Windows.Forms;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinTabControl;

    public partial class DUserAppPrefs : System.Windows.Forms.Form
    {
        /// <summary>
        /// Built in support for checking when control has changed (progamatic or user action).
        /// </summary>
        public bool IsDefDirty
        {
            get { return m_bIsDefDirty; }
            set { m_bIsDefDirty = value; }
        }

        /// <summary>
        /// Whether or not user default patient list, specialty providers, etc has been saved.
        /// </summary>
        public bool WasDefSaved
        {
            get { return m_bWasDefSaved; }
            set { m_bWasDefSaved = value; }
        }

        /// <summary>
        /// Built in support for checking when control has changed (progamatic or user action).
        /// </summary>
        public bool IsFlagDirty
        {
            get { return m_bIsFlagDirty; }
            set { m_bIsFlagDirty = value; }
        }

        /// <summary>
        /// User flag setup has been saved.
        /// </summary>
        public bool WasFlagSaved
        {
            get { return m_bWasFlagSaved; }
            set { m_bWasFlagSaved = value; }
        }

        /// <summary>
        /// Built in support for checking when control has changed (progamatic or user action).
        /// </summary>
        public bool IsStartupDirty
        {
            get { return m_bIsStartupDirty; }
            set { m_bIsStartupDirty = value; }
        }

        /// <summary>
        /// Built in support for checking when control has changed (progamatic or user action).
        /// </summary>
        public bool IsPatientViewDirty
        {
            get { return m_bIsPatientViewDirty; }
            set { m_bIsPatientViewDirty = value; }
        }

        /// <summary>
        /// Built in support for checking when control has changed (progamatic or user action).
        /// </summary>
        public bool IsCommAlertsDirty
        {
            get { return m_bIsCommAlertsDirty; }
            set { m_bIsCommAlertsDirty = value; }
        }

        /// <summary>
        /// User communication alerts setup has been saved.
        /// </summary>
        public bool WasCommAlertsSaved
        {
            get { return m_bWasCommAlertsSaved; }
            set { m_bWasCommAlertsSaved = value; }
        }

        /// <summary>
        /// Has to be set before InitializeForm runs. When true, the Introduction tab and Next
        /// button are shown, OK, Cancel and the control box are hidden, and InitDefMyPats does not
        /// fall back to ticking the no-patients box.
        /// </summary>
        public bool WizardMode
        {
            get { return m_bWizardMode; }
            set { m_bWizardMode = value; }
        }

        /// <summary>
        /// InitializeForm does not reset this flag, unlike the dirty flags it clears after each
        /// loader.
        /// </summary>
        public bool IsLayoutsDirty
        {
            get { return m_bIsLayoutsDirty; }
            set { m_bIsLayoutsDirty = value; }
        }

        /// <summary>
        /// The designer components and the shared dataset are released only on an explicit Dispose.
        /// On the finalizer path (disposing false) only the base class is called, following the
        /// usual dispose pattern for managed members.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
                if(m_dsUserPrefs != null)
                {
                    m_dsUserPrefs.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Initialize form
        /// </summary>
        public void InitializeForm()
        {
            // The finally block restores the cursor even when a data request or a loader throws.
            // The exception still reaches the caller.
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // Mono: a button's DialogResult closes a modal form at once, before its Click handler saves; OK is set by the handler alone
                ubtnOK.DialogResult = DialogResult.None;

                //Configure tabs and buttons
                if (this.WizardMode)
                {
                    // Wizard mode leaves Next as the only visible button, and Back starts hidden
                    // on the first page.
                    this.utbcUserPrefs.Tabs["Introduction"].Visible = true;
                    this.ubtnNext.Visible = true;
                    this.ubtnBack.Visible = false;
                    this.ubtnOK.Visible = false;
                    this.ubtnCancel.Visible = false;
                    this.ControlBox = false;

                    // These three tabs are hidden in wizard mode, but their loaders below still
                    // run and fill them.
                    utbcUserPrefs.Tabs["Patient View"].Visible = false;
                    utbcUserPrefs.Tabs["Comm Alert Setup"].Visible = false;
                    utbcUserPrefs.Tabs["Layouts"].Visible = false;

                }
                else  //This is not first login with this device
                {
                    // In normal mode Back is hidden as well, so OK and Cancel are the only ones
                    // shown.
                    this.utbcUserPrefs.Tabs["Introduction"].Visible = false;
                    this.ubtnNext.Visible = false;
                    this.ubtnBack.Visible = false;
                    this.ubtnOK.Visible = true;
                    this.ubtnCancel.Visible = true;
                }

                // The predefined panel list must be in the dataset before the loaders below,
                // because SetControlTagValue finds each source's PREDEF_IEN in it.
                // DataTableCollection.Add throws on a second table with the same name, so
                // InitializeForm can run only once per form instance.
                string uRPCString = "BQI GET PREDEF PANEL LIST";
                DataTable tmpTable = iCareDocumentManager.Current.RPMSDataTable(uRPCString, "tmp_Predefs");
                // Adding a Copy gives the dataset its own table. Add would reject a table that
                // already belongs to another DataSet.
                m_dsUserPrefs.Tables.Add(tmpTable.Copy());

                // *** Default lists
                InitDefMyPats();
                // InitDefMyPats sets Checked and SelectedIndex in code, which raises change
                // events. Clearing the flags afterward stops any handler bound to those events
                // from leaving the section marked as changed when the user has not touched it.
                IsDefDirty = false;
                WasDefSaved = false;

                // *** Flag Setup
                InitFlagSetup();
                IsFlagDirty = false;
                WasFlagSaved = false;

                // *** Start up settings
                InitStartupView();
                // IsCommAlertsDirty, WasCommAlertsSaved and IsLayoutsDirty are not reset here.
                IsStartupDirty = false;
                IsPatientViewDirty = false;

                // *** Communication alerts
                InitCommAlertSetup();

                //Layouts
                InitLayoutsView();
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }

        }

        /// <summary>
        /// Fetches the layouts for the signed-in user (keyed by DUZ) and fills five default-layout
        /// combos, one for each TYPE code: D, R, G, A, H. Each combo gets its own table made with
        /// DefaultView.ToTable. The shared view's RowFilter is changed by every block, so binding
        /// the view itself would leave all five combos showing the last filter. In each combo the
        /// first row with DEFAULT = 'Y' is selected and its LAST_EDITED date is shown.
        /// </summary>
        private void InitLayoutsView()
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                string uRPCStr = "BQI GET LAYOUTS^" + iCareDocumentManager.Current.ConnectInfo.DUZ;
                DataTable dt = iCareDocumentManager.Current.RPMSDataTable(uRPCStr, "tmp_UserLayouts");
                // Removing the old table first lets this method run more than once without Add
                // throwing on a duplicate name. The returned table is added as is, without a Copy.
                if (!(m_dsUserPrefs.Tables.IndexOf("tmp_UserLayouts") == -1)) m_dsUserPrefs.Tables.Remove("tmp_UserLayouts");
                m_dsUserPrefs.Tables.Add(dt);

                // The label is cleared first so that no earlier date stays on screen when no row
                // is the default or the default has no date.
                lblPatientListLastEdited.Text = string.Empty;
                this.m_dsUserPrefs.Tables["tmp_UserLayouts"].DefaultView.RowFilter = "TYPE = 'D'";
                DataRowView drvLayout;
                // ToTable takes a snapshot of only the TYPE 'D' rows. Later changes to RowFilter
                // do not alter dtDefaults.
                DataTable dtDefaults = this.m_dsUserPrefs.Tables["tmp_UserLayouts"].DefaultView.ToTable();
                this.cboPatientListDefault.DisplayMember = "TEMPLATE_NAME";
                this.cboPatientListDefault.ValueMember = "TEMPL_IEN";
                this.cboPatientListDefault.DataSource = dtDefaults;
                // Items are DataRowViews over dtDefaults. The loop stops at the first DEFAULT =
                // 'Y', so the earliest such row wins. For example, rows A(N), B(Y), C(Y) select
                // index 1. If no row is Y, this code sets no selection.
                for (int i = 0; i < this.cboPatientListDefault.Items.Count; i++)
                {
                    drvLayout = (DataRowView)cboPatientListDefault.Items[i];
                    if (drvLayout["DEFAULT"].ToString() == "Y")
                    {
                        this.cboPatientListDefault.SelectedIndex = i;
                        // The date is formatted with DateDispFormat only when RowToValDT returns
                        // something other than DateTime.MinValue. Otherwise the label stays empty.
                        if (iCareUtilities.RowToValDT(drvLayout.Row, "LAST_EDITED") != DateTime.MinValue)
                        {
                            this.lblPatientListLastEdited.Text = iCareUtilities.RowToValDT(drvLayout.Row, "LAST_EDITED").ToString(iCareUtilities.DateDispFormat());
                        }
                        break;
                    }
                }

                // Same filter, snapshot and select steps, for TYPE 'R' rows in the reminders
                // combo.
                this.lblRemindersLastEdited.Text = string.Empty;
                this.m_dsUserPrefs.Tables["tmp_UserLayouts"].DefaultView.RowFilter = "TYPE = 'R'";
                DataTable dtReminders = this.m_dsUserPrefs.Tables["tmp_UserLayouts"].DefaultView.ToTable();
                this.cboRemindersDefault.DisplayMember = "TEMPLATE_NAME";
                this.cboRemindersDefault.ValueMember = "TEMPL_IEN";
                this.cboRemindersDefault.DataSource = dtReminders;
                for (int i = 0; i < this.cboRemindersDefault.Items.Count; i++)
                {
                    drvLayout = (DataRowView)cboRemindersDefault.Items[i];
                    if (drvLayout["DEFAULT"].ToString() == "Y")
                    {
                        this.cboRemindersDefault.SelectedIndex = i;
                        if (iCareUtilities.RowToValDT(drvLayout.Row, "LAST_EDITED") != DateTime.MinValue)
                        {
                            this.lblRemindersLastEdited.Text = iCareUtilities.RowToValDT(drvLayout.Row, "LAST_EDITED").ToString(iCareUtilities.DateDispFormat());
                        }
                        break;
                    }
                }

                // Same steps for TYPE 'G' rows in the national measures combo.
                this.lblNatlMeasuresLastEdited.Text = string.Empty;
                this.m_dsUserPrefs.Tables["tmp_UserLayouts"].DefaultView.RowFilter = "TYPE = 'G'";
                DataTable dtGmrcTemplates = this.m_dsUserPrefs.Tables["tmp_UserLayouts"].DefaultView.ToTable();
                this.cboNatlMeasuresDefault.DisplayMember = "TEMPLATE_NAME";
                this.cboNatlMeasuresDefault.ValueMember = "TEMPL_IEN";
                this.cboNatlMeasuresDefault.DataSource = dtGmrcTemplates;
                for (int i = 0; i < this.cboNatlMeasuresDefault.Items.Count; i++)
                {
                    drvLayout = (DataRowView)cboNatlMeasuresDefault.Items[i];
                    if (drvLayout["DEFAULT"].ToString() == "Y")
                    {
                        this.cboNatlMeasuresDefault.SelectedIndex = i;
                        if (iCareUtilities.RowToValDT(drvLayout.Row, "LAST_EDITED") != DateTime.MinValue)
                        {
                            this.lblNatlMeasuresLastEdited.Text = iCareUtilities.RowToValDT(drvLayout.Row, "LAST_EDITED").ToString(iCareUtilities.DateDispFormat());
                        }
                        break;
                    }
                }

                // Same steps for TYPE 'A' rows in the asthma combo.
                this.lblAsthmaLastEdited.Text = string.Empty;
                this.m_dsUserPrefs.Tables["tmp_UserLayouts"].DefaultView.RowFilter = "TYPE = 'A'";
                DataTable dtAsthmaTemplates = this.m_dsUserPrefs.Tables["tmp_UserLayouts"].DefaultView.ToTable();
                this.cboAsthmaDefault.DisplayMember = "TEMPLATE_NAME";
                this.cboAsthmaDefault.ValueMember = "TEMPL_IEN";
                this.cboAsthmaDefault.DataSource = dtAsthmaTemplates;
                for (int i = 0; i < this.cboAsthmaDefault.Items.Count; i++)
                {
                    drvLayout = (DataRowView)cboAsthmaDefault.Items[i];
                    if (drvLayout["DEFAULT"].ToString() == "Y")
                    {
                        this.cboAsthmaDefault.SelectedIndex = i;
                        if (iCareUtilities.RowToValDT(drvLayout.Row, "LAST_EDITED") != DateTime.MinValue)
                        {
                            this.lblAsthmaLastEdited.Text = iCareUtilities.RowToValDT(drvLayout.Row, "LAST_EDITED").ToString(iCareUtilities.DateDispFormat());
                        }
                        break;
                    }
                }

                // Same steps for TYPE 'H' rows in the HIV/AIDS combo. The shared view is left
                // filtered on 'H' afterward.
                this.lblHIVAIDSLastEdited.Text = string.Empty;
                this.m_dsUserPrefs.Tables["tmp_UserLayouts"].DefaultView.RowFilter = "TYPE = 'H'";
                DataTable dtHIVAIDSTemplates = this.m_dsUserPrefs.Tables["tmp_UserLayouts"].DefaultView.ToTable();
                this.cboHIVAIDSDefault.DisplayMember = "TEMPLATE_NAME";
                this.cboHIVAIDSDefault.ValueMember = "TEMPL_IEN";
                this.cboHIVAIDSDefault.DataSource = dtHIVAIDSTemplates;
                for (int i = 0; i < this.cboHIVAIDSDefault.Items.Count; i++)
                {
                    drvLayout = (DataRowView)cboHIVAIDSDefault.Items[i];
                    if (drvLayout["DEFAULT"].ToString() == "Y")
                    {
                        this.cboHIVAIDSDefault.SelectedIndex = i;
                        if (iCareUtilities.RowToValDT(drvLayout.Row, "LAST_EDITED") != DateTime.MinValue)
                        {
                            this.lblHIVAIDSLastEdited.Text = iCareUtilities.RowToValDT(drvLayout.Row, "LAST_EDITED").ToString(iCareUtilities.DateDispFormat());
                        }                        
                        break;
                    }
                }

            }
            finally
            {
                // This resets the cursor to Default when the method ends, even though
                // InitializeForm sets the wait cursor too.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }

        }        

        /// <summary>
        /// Parse settings returned from FULLPARM WP. <SourceName>;<ParamName>;<Min>;<Max>;<Default>
        /// </summary>
        /// <param name="strSourceName"></param>
        /// <param name="strParamName"></param>
        /// <returns></returns>
        private ParamSettings SetControlTagValue(string strSourceName, string strParamName)
        {
            // Finds strSourceName by PREDEF_NAME in "tmp_Predefs" to get its PREDEF_IEN. It then
            // fetches that predef's parameter list and copies the lower, upper and default of the
            // row whose PARAM_NAME equals strParamName. Each call sends a request and replaces
            // "tmp_PredefParams", so one source with PROV, VISITS and TMFRAME costs three
            // requests. If the source name is not found, the ParamSettings is returned as
            // constructed, and none of its fields are assigned here.
            ParamSettings retParams;

            retParams = new ParamSettings();
            
            string strDefault = "";
            string strLower = "";
            string strUpper = "";
            string strId = "";
            DataRow rowSetting;
            // Names are compared exactly and case-sensitively, and the first match wins.
            foreach (object tmpRow in m_dsUserPrefs.Tables["tmp_Predefs"].Rows)
            {
                rowSetting = (DataRow)tmpRow;
                if (iCareUtilities.RowToValStr(rowSetting, "PREDEF_NAME") == strSourceName)
                {
                    strId = iCareUtilities.RowToValStr(rowSetting, "PREDEF_IEN");
                    break;
                }
            }

            if (strId != "")
            {
                string uRPCString = "BQI GET PREDEF PARAM LIST" + "^" + strId;
                DataTable tmpTable = iCareDocumentManager.Current.RPMSDataTable(uRPCString, "tmp_PredefParams");
                // The previous call's parameter table is removed so that Add does not throw on the
                // duplicate name.
                if (!(m_dsUserPrefs.Tables.IndexOf("tmp_PredefParams") == -1)) m_dsUserPrefs.Tables.Remove("tmp_PredefParams");
                m_dsUserPrefs.Tables.Add(tmpTable.Copy());
                foreach (object tmpRow in m_dsUserPrefs.Tables["tmp_PredefParams"].Rows)
                {
                    rowSetting = (DataRow)tmpRow;
                    // Only TMFRAME, PROV and VISITS copy values, and PROV copies only a default.
                    // For example, a TMFRAME row with lower 1, upper 12 and default 6 yields lower
                    // "1", upper "12", dflt "6". A matching row with any other name leaves all
                    // three strings empty.
                    if (iCareUtilities.RowToValStr(rowSetting, "PARAM_NAME") == strParamName)
                    {
                        switch (iCareUtilities.RowToValStr(rowSetting, "PARAM_NAME"))
                        {
                            case "TMFRAME":
                                strLower = iCareUtilities.RowToValStr(rowSetting, "PARAM_LOWER");
                                strUpper = iCareUtilities.RowToValStr(rowSetting, "PARAM_UPPER");
                                strDefault = iCareUtilities.RowToValStr(rowSetting, "PARAM_DEFAULT");
                                break;
                            case "PROV":
                                strDefault = iCareUtilities.RowToValStr(rowSetting, "PARAM_DEFAULT");
                                break;
                            case "VISITS":
                                strDefault = iCareUtilities.RowToValStr(rowSetting, "PARAM_DEFAULT");
                                strLower = iCareUtilities.RowToValStr(rowSetting, "PARAM_LOWER");
                                strUpper = iCareUtilities.RowToValStr(rowSetting, "PARAM_UPPER");
                                break;
                        }
                        break;
                    }
                }
                // These are assigned whenever the source was found, even if no parameter row
                // matched. In that case all three are empty strings.
                retParams.dflt = strDefault;
                retParams.lower = strLower;
                retParams.upper = strUpper;
            }
            return retParams;
        }

        private void SetControlFocus(object sender, System.EventArgs e)
        {
            // Clears the error-provider message on the control that raised the event. The cast
            // throws if sender is not a Control.
            errDUserAppPrefs.SetError((Control)sender, string.Empty);
        }

        private void InitFlagSetup()
        {
            // Fetches the user's flag preferences into "tmp_UserFlagPrefs" and passes each row's
            // SOURCE_NAME and PARMS to InitFlagSetupParams. No removal comes before the Add, so
            // the table must not already be in the dataset. This holds when InitializeForm runs
            // once.
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                string uRPCString = "BQI GET FLAG PREFS";
                System.Data.DataTable tmpTable = iCareDocumentManager.Current.RPMSDataTable(uRPCString, "tmp_UserFlagPrefs");
                m_dsUserPrefs.Tables.Add(tmpTable.Copy());

                foreach (System.Data.DataRow row in m_dsUserPrefs.Tables["tmp_UserFlagPrefs"].Rows)
                {
                    string srcName = iCareUtilities.RowToValStr(row, "SOURCE_NAME");
                    string strPrms = iCareUtilities.RowToValStr(row, "PARMS");
                    InitFlagSetupParams(srcName, strPrms);
                }

            }
            finally
            {
                // The cursor returns to Default here while InitializeForm is still running its
                // later loaders.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }

        }

        private void InitFlagSetupParams(string strSource, string strParams)
        {
            // Maps each of the four flag sources to its timeframe combo. It stores that source's
            // TMFRAME predef settings in the combo's Tag and ticks the source's checkbox when
            // PARMS is not empty. Sources not listed leave cboTF null and return before parsing.
            // Only the TMFRAME entry of PARMS selects anything, by matching the REL_TF_CODE of the
            // combo's rows.
            string[] prms;
            int idx;
            string p;
            string v;
            ComboBox cboTF = null;

            switch (strSource)
            {
                case "ABNORMAL LAB":

                    cboTF = cboLabTimeframe;
                    // The Tag must hold a ParamSettings before parsing, because the TMFRAME case
                    // casts it to read the default.
                    cboTF.Tag = SetControlTagValue(strSource, "TMFRAME");
                    if (strParams != "")
                    {
                        this.chkAbnormalLabs.Checked = true;
                    }
                    break;

                case "EMERGENCY ROOM VISIT":

                    cboTF = cboERTimeframe;
                    cboTF.Tag = SetControlTagValue(strSource, "TMFRAME");
                    if (strParams != "")
                    {
                        this.chkERVisit.Checked = true;
                    }
                    break;

                case "UNANTICIPATED ER RETURN":

                    cboTF = cboUnERTimeframe;
                    cboTF.Tag = SetControlTagValue(strSource, "TMFRAME");
                    if (strParams != "")
                    {
                        this.chkUnERVisit.Checked = true;
                    }
                    break;

                case "HOSPITAL ADMISSION":

                    cboTF = cboHospTimeframe;
                    cboTF.Tag = SetControlTagValue(strSource, "TMFRAME");
                    if (strParams != "")
                    {
                        this.chkHospVisit.Checked = true;
                    }
                    break;

                default:
                    break;
            }


            //parse PARMS value.
            if (cboTF == null | strParams == string.Empty)
                return;

            // Reached only for one of the four known sources with a non-empty PARMS string, which
            // ParseRPCstring splits into entries.
            prms = iCareUtilities.ParseRPCstring(strParams);
            foreach (string param in prms)
            {
                // idx > 0 skips entries with no '=' or with an empty name before it. For example,
                // "TMFRAME=ABC" gives p "TMFRAME" and v "ABC", and "TMFRAME=" gives an empty v.
                idx = param.IndexOf("=");
                if (idx > 0)
                {
                    p = param.Substring(0, idx);
                    v = param.Substring(idx + 1, param.Length - idx - 1);

                    switch (p)
                    {
                        //use global default if no value.

                        case "TMFRAME":
                            // An empty value falls back to the predef default from the Tag. If
                            // that default is empty too, v stays empty and is compared like any
                            // other code.
                            if (v == "" && ((ParamSettings)cboTF.Tag).dflt != "")
                                v = ((ParamSettings)cboTF.Tag).dflt.ToString();
                            // The combo must already be bound to rows with a REL_TF_CODE column.
                            // If no code matches, SelectedIndex keeps its previous value.
                            for (int i = 0; i < cboTF.Items.Count; i++)
                            {
                                DataRowView rv = (DataRowView)cboTF.Items[i];
                                if (v == rv["REL_TF_CODE"].ToString())
                                {
                                    cboTF.SelectedIndex = i;
                                    break;
                                }
                            }
                            break;

                        default:
                            break;

                    }
                }

            }

        }

        private void SaveFlagSetup()
        {
            // Sends one save request per flag source in a fixed order: Abnormal Labs, ER visit,
            // unanticipated ER return, hospital admission. PARMS is "TMFRAME=<code>" only when the
            // box is ticked and a timeframe is chosen. Otherwise it is empty, so the request ends
            // with "^", as in "BQI SET FLAG PREFS^ABNORMAL LAB^". A failed source shows a message,
            // and the remaining sources are still sent.
            string strSrcName = "";
            string strParms = "";

            //save settings.

            //Abnormal Labs
            strSrcName = "ABNORMAL LAB";
            strParms = "";
            if (this.chkAbnormalLabs.Checked)
            {
                if (this.cboLabTimeframe.SelectedIndex != -1)
                {
                    strParms = "TMFRAME=";
                    // Casting SelectedValue to DataRowView works only while the combo has no
                    // ValueMember. In that case WinForms returns the selected item itself, which
                    // is the row view holding REL_TF_CODE.
                    DataRowView rv = (DataRowView)this.cboLabTimeframe.SelectedValue;
                    strParms += rv["REL_TF_CODE"].ToString();
                }
            }

            string uRPCString = "BQI SET FLAG PREFS" + "^" + strSrcName + "^" + strParms;
            // The result replaces "tmp_UserPrefs" in the dataset. Only resultTable is read below.
            DataTable resultTable = iCareDocumentManager.Current.RPMSDataTable(uRPCString, "tmp_UserPrefs");
            if (!(m_dsUserPrefs.Tables.IndexOf("tmp_UserPrefs") == -1)) m_dsUserPrefs.Tables.Remove("tmp_UserPrefs");
            m_dsUserPrefs.Tables.Add(resultTable.Copy());
            // Debug.Assert runs only in debug builds, and row 0 is read either way. The (int) cast
            // needs RESULT to hold a boxed int, and only the value 1 counts as success.
            System.Diagnostics.Debug.Assert(resultTable.Rows.Count == 1);
            DataRow rowResult = resultTable.Rows[0];
            int intResult = (int)rowResult["RESULT"];

            if (intResult != 1)
            {
                System.Windows.Forms.MessageBox.Show(this, "Error: Unable to save user Abnormal Labs flag setup, please try again later.");
            }

            //Emergency Room
            strSrcName = "EMERGENCY ROOM VISIT";
            // strParms is reset for each source so that an unticked box cannot reuse the previous
            // source's timeframe. The request, replacement and RESULT check that follow are the
            // same as for Abnormal Labs.
            strParms = "";
            if (this.chkERVisit.Checked)
            {
                if (this.cboERTimeframe.SelectedIndex != -1)
                {
                    strParms = "TMFRAME=";
                    DataRowView rv = (DataRowView)this.cboERTimeframe.SelectedValue;
                    strParms += rv["REL_TF_CODE"].ToString();
                }
            }

            uRPCString = "BQI SET FLAG PREFS" + "^" + strSrcName + "^" + strParms;
            resultTable = iCareDocumentManager.Current.RPMSDataTable(uRPCString, "tmp_UserPrefs");
            if (!(m_dsUserPrefs.Tables.IndexOf("tmp_UserPrefs") == -1)) m_dsUserPrefs.Tables.Remove("tmp_UserPrefs");
            m_dsUserPrefs.Tables.Add(resultTable.Copy());
            System.Diagnostics.Debug.Assert(resultTable.Rows.Count == 1);
            rowResult = resultTable.Rows[0];
            intResult = (int)rowResult["RESULT"];

            if (intResult != 1)
            {
                System.Windows.Forms.MessageBox.Show(this, "Error: Unable to save user Emergency Room flag setup, please try again later.");
            }

            //Unanticipated ER
            strSrcName = "UNANTICIPATED ER RETURN";
            // Same build, send and check steps for the unanticipated ER return source.
            strParms = "";
            if (this.chkUnERVisit.Checked)
            {
                if (this.cboUnERTimeframe.SelectedIndex != -1)
                {
                    strParms = "TMFRAME=";
                    DataRowView rv = (DataRowView)this.cboUnERTimeframe.SelectedValue;
                    strParms += rv["REL_TF_CODE"].ToString();
                }
            }

            uRPCString = "BQI SET FLAG PREFS" + "^" + strSrcName + "^" + strParms;
            resultTable = iCareDocumentManager.Current.RPMSDataTable(uRPCString, "tmp_UserPrefs");
            if (!(m_dsUserPrefs.Tables.IndexOf("tmp_UserPrefs") == -1)) m_dsUserPrefs.Tables.Remove("tmp_UserPrefs");
            m_dsUserPrefs.Tables.Add(resultTable.Copy());
            System.Diagnostics.Debug.Assert(resultTable.Rows.Count == 1);
            rowResult = resultTable.Rows[0];
            intResult = (int)rowResult["RESULT"];

            if (intResult != 1)
            {
                System.Windows.Forms.MessageBox.Show(this, "Error: Unable to save user Unanticipated ER Return flag setup, please try again later.");
            }

            //Hospital Visits
            strSrcName = "HOSPITAL ADMISSION";
            // Same build, send and check steps for the hospital admission source.
            strParms = "";
            if (this.chkHospVisit.Checked)
            {
                if (this.cboHospTimeframe.SelectedIndex != -1)
                {
                    strParms = "TMFRAME=";
                    DataRowView rv = (DataRowView)this.cboHospTimeframe.SelectedValue;
                    strParms += rv["REL_TF_CODE"].ToString();
                }
            }

            uRPCString = "BQI SET FLAG PREFS" + "^" + strSrcName + "^" + strParms;
            resultTable = iCareDocumentManager.Current.RPMSDataTable(uRPCString, "tmp_UserPrefs");
            if (!(m_dsUserPrefs.Tables.IndexOf("tmp_UserPrefs") == -1)) m_dsUserPrefs.Tables.Remove("tmp_UserPrefs");
            m_dsUserPrefs.Tables.Add(resultTable.Copy());
            System.Diagnostics.Debug.Assert(resultTable.Rows.Count == 1);
            rowResult = resultTable.Rows[0];
            intResult = (int)rowResult["RESULT"];
            
            if (intResult != 1)
            {
                System.Windows.Forms.MessageBox.Show(this, "Error: Unable to save user Hospital Visits flag setup, please try again later.");
            }

            // This is set after all four requests, whatever their RESULT values.
            WasFlagSaved = true;

            return;

        }

        private bool ValidateFlagSetup()
        {
            // All four sources are validated, even after one fails, so every bad combo gets its
            // error marker in one pass. The result is true only if all four pass.
            bool isValid = true;

            //Abnormal Labs
            isValid = ValidateTimeframe(this.chkAbnormalLabs, this.cboLabTimeframe, "ABNORMAL LAB");

            //Emergency Room
            bool isValid2 = ValidateTimeframe(this.chkERVisit, this.cboERTimeframe, "EMERGENCY ROOM VISIT");
            // The ternary keeps a false once it has been seen. For example, results true, false,
            // true, true give false.
            isValid = (isValid == false) ? false : isValid2;

            //Unanticipated ER
            isValid2 = ValidateTimeframe(this.chkUnERVisit, this.cboUnERTimeframe, "UNANTICIPATED ER RETURN");
            isValid = (isValid == false) ? false : isValid2;

            //Hospital Visits
            isValid2 = ValidateTimeframe(this.chkHospVisit, this.cboHospTimeframe, "HOSPITAL VISITS");
            isValid = (isValid == false) ? false : isValid2;

            return isValid;
        }

        private bool ValidateTimeframe(CheckBox chkFlagType, ComboBox cboTimeframe, string strFlagType)
        {
            // A source fails only when its box is ticked and no timeframe is selected. An unticked
            // box always passes.
            bool isValid = true;

            if (chkFlagType.Checked)
            {
                if (cboTimeframe.SelectedIndex == -1)
                {
                    isValid = false;
                    errDUserAppPrefs.SetError(cboTimeframe, "Please select a timeframe.");
                }
            }

            if (isValid)
            {
                // A passing source clears any earlier error, so a corrected combo loses its marker
                // on the next validation.
                errDUserAppPrefs.SetError(cboTimeframe, string.Empty);
            }

            return isValid;
        }

        private void FlagIsDirty(object sender, EventArgs e)
        {
            // Marks the whole flag section as changed, whichever control raised the event.
            this.IsFlagDirty = true;
        }

        private void InitDefMyPats()
        {
            try
            {
                // Fetches the default "My Patients" definitions into "tmp_UserMyPatDef" and
                // applies each row through InitDefMyPatsParams. As with the flag table, Add is not
                // preceded by a removal.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                string uRPCString = "BQI GET USER MY PATIENTS DEF";
                System.Data.DataTable tmpTable = iCareDocumentManager.Current.RPMSDataTable(uRPCString, "tmp_UserMyPatDef");
                m_dsUserPrefs.Tables.Add(tmpTable.Copy());

                foreach (System.Data.DataRow row in m_dsUserPrefs.Tables["tmp_UserMyPatDef"].Rows)
                {
                    string srcName = iCareUtilities.RowToValStr(row, "SOURCE_NAME");
                    string strPrms = iCareUtilities.RowToValStr(row, "PARMS");
                    InitDefMyPatsParams(srcName, strPrms);
                }

                // Outside wizard mode, the no-patients box is ticked when none of the four list
                // checkboxes was ticked while the rows were applied.
                if (!this.WizardMode)
                {
                    if (!this.chkDPCP.Checked && !this.chkCaseManager.Checked && !this.chkPrimary.Checked && !this.chkBoth.Checked)
                    {
                        this.chkNoPatients.Checked = true;
                    }
                }
            }
            finally
            {
                // The cursor goes back to Default here, before the flag setup loads.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }

        }

        private void InitDefMyPatsParams(string strSource, string strParams)
        {
            // Applies one My Patients source. It ticks the matching checkbox when PARMS is not
            // empty and stores predef settings in combo Tags. It then parses PARMS entries named
            // PROV, VISITS, TMFRAME and SPEC, and other names are ignored. An unexpected source
            // name shows a message box, and parsing still goes on.
            string[] prms;
            int idx;
            string p;
            string v;
            ComboBox cboProv;
            ComboBox cboNv = null;
            ComboBox cboTF = null;

            // The provider combo is shared by all sources, so each call overwrites its Tag with
            // the PROV settings of the latest source.
            cboProv = this.cboDPCPProv;
            cboProv.Tag = SetControlTagValue(strSource, "PROV");

            switch (strSource)
            {
                case "MY PATIENTS-DPCP":

                    if (strParams != "")
                    {
                        this.chkDPCP.Checked = true;
                    }
                    break;

                case "MY PATIENTS-PRIMARY":

                    // Only the two visit-based sources assign a visits combo and a timeframe
                    // combo. The others leave cboNv and cboTF null.
                    cboNv = this.cboPrimNumOfVisits;
                    cboNv.Tag = SetControlTagValue(strSource, "VISITS");
                    cboTF = this.cboPrimTimeframe;
                    cboTF.Tag = SetControlTagValue(strSource, "TMFRAME");
                    if (strParams != "")
                    {
                        this.chkPrimary.Checked = true;
                    }
                    break;

                case "MY PATIENTS-PRIMARY/SECONDARY":

                    cboNv = this.cboBothNumOfVisits;
                    cboNv.Tag = SetControlTagValue(strSource, "VISITS");
                    cboTF = this.cboBothTimeframe;
                    cboTF.Tag = SetControlTagValue(strSource, "TMFRAME");
                    if (strParams != "")
                    {
                        this.chkBoth.Checked = true;
                    }
                    break;

                case "MY PATIENTS-CASE MANAGER":

                    // This source changes no control here.
                    break;

                case "MY PATIENTS-SPECIALTY PROVIDER":

                    if (strParams != "")
                    {
                        this.chkCaseManager.Checked = true;
                    }
                    break;

                default:
                    System.Windows.Forms.MessageBox.Show(this, "Unexpected SOURCE_NAME = " + strSource);
                    break;
            }


            //parse PARMS value.
            if (cboProv == null)
                return;

            prms = iCareUtilities.ParseRPCstring(strParams);
            foreach (string param in prms)
            {
                // Entries are split at the first '=', as in InitFlagSetupParams.
                idx = param.IndexOf("=");
                if (idx > 0)
                {
                    p = param.Substring(0, idx);
                    v = param.Substring(idx + 1, param.Length - idx - 1);
                    switch (p)
                    {
                        //use global default if no value.
                        case "PROV":
                            // The provider list is bound once, on the first PROV entry. The
                            // "Users" table is fetched once and cached in the dataset. A sorted
                            // copy becomes the DataSource, and SelectedIndex -1 clears the first
                            // item that binding selects automatically.
                            if (cboProv.DataSource == null)
                            {
                                if (m_dsUserPrefs.Tables.IndexOf("Users") == -1)
                                {
                                    m_dsUserPrefs.Tables.Add(iCareUtilities.RPMSGetGlobalTable("Users",false).Copy());
                                }
                                DataTable dtProvs = m_dsUserPrefs.Tables["Users"].Copy();
                                dtProvs.DefaultView.Sort = "Column1";
                                cboProv.DataSource = dtProvs.DefaultView;
                                cboProv.DisplayMember = "Column1";
                                cboProv.SelectedIndex = -1;
                            }

                            // An empty value uses the PROV predef default. Matching is on the IEN
                            // column rather than the shown name, and no match leaves the current
                            // selection.
                            if (v == "" && ((ParamSettings)cboProv.Tag).dflt != "")
                                v = ((ParamSettings)cboProv.Tag).dflt.ToString();
                            for (int i = 0; i < cboProv.Items.Count; i++)
                            {
                                DataRowView rv = (DataRowView)cboProv.Items[i];
                                if (v == rv["IEN"].ToString())
                                {
                                    cboProv.SelectedIndex = i;
                                    break;
                                }
                            }
                            break;

                        case "VISITS":
                            // Selects by display text. FindString returns the first item that
                            // starts with v, ignoring case, or -1 when there is none, and -1
                            // clears the selection. For example, with items "12" then "1", v "1"
                            // selects "12".
                            v = (v == "") ? ((ParamSettings)cboNv.Tag).dflt : v;
                            cboNv.SelectedIndex = cboNv.FindString(v);
                            break;

                        case "TMFRAME":
                            // An empty value takes the TMFRAME predef default, even if that
                            // default is empty, and is then matched on REL_TF_CODE.
                            v = (v == "") ? ((ParamSettings)cboTF.Tag).dflt : v;
                            for (int i = 0; i < cboTF.Items.Count; i++)
                            {
                                DataRowView rv = (DataRowView)cboTF.Items[i];
                                if (v == rv["REL_TF_CODE"].ToString())
                                {
                                    cboTF.SelectedIndex = i;
                                    break;
                                }
                            }
                            break;

                        case "SPEC":
                            // SPEC holds several specialty-type ids, split by ParseRPCmultiple.
                            // The full type list is fetched once, cached, and sorted by Column1.
                            string[] arrSpecs = iCareUtilities.ParseRPCmultiple(v);
                            if (m_dsUserPrefs.Tables.IndexOf("SpecialtyProviderTypes") == -1)
                            {
                                m_dsUserPrefs.Tables.Add(iCareUtilities.RPMSGetGlobalTable("SpecialtyProviderTypes", false).Copy());
                                m_dsUserPrefs.Tables["SpecialtyProviderTypes"].DefaultView.Sort = "Column1";
                            }

                            if (m_dsUserPrefs.Tables.IndexOf("SpecProvParams") == -1)
                            {
                                // The table is a schema-only clone, created once and emptied on
                                // later calls, so only the current SPEC ids remain. Clone also
                                // carries over the primary key that Rows.Find needs.
                                DataTable dtSpecProvList = m_dsUserPrefs.Tables["SpecialtyProviderTypes"].Clone();
                                dtSpecProvList.TableName = "SpecProvParams";
                                m_dsUserPrefs.Tables.Add(dtSpecProvList);
                            }
                            else
                            {
                                m_dsUserPrefs.Tables["SpecProvParams"].Clear();
                            }

                            for (int i = 0; i <= arrSpecs.GetUpperBound(0); i++)
                            {
                                if (strParams[i].ToString() != "")
                                {
                                    // Rows.Find throws if the type table has no primary key. Ids
                                    // that are not found are skipped, and ImportRow copies the
                                    // row, leaving the source table unchanged.
                                    DataRow row = m_dsUserPrefs.Tables["SpecialtyProviderTypes"].Rows.Find(arrSpecs[i].ToString());
                                    if (row != null)
                                    {
                                        m_dsUserPrefs.Tables["SpecProvParams"].ImportRow(row);
                                    }
                                }
                            }
                              
                            // The list shows Column1 and uses IEN as its value. ClearSelected
                            // removes the automatic selection so that no type appears chosen.
                            this.lstSpecProvTypes.DisplayMember = "Column1";
                            this.lstSpecProvTypes.ValueMember = "IEN";
                            this.lstSpecProvTypes.DataSource = m_dsUserPrefs.Tables["SpecProvParams"].DefaultView;

                            lstSpecProvTypes.ClearSelected();
                            break;

                        default:
                            break;

                    }
                }
            }
        }

    }
}
