/*
 * Handles the patient, community, diagnostic-tag and visit filter controls of a panel definition
 * form, using the data set m_dsPanelDef as a shared cache of lookup and selection tables. A lookup
 * table is fetched by name with iCareUtilities.RPMSGetGlobalTable and stored as a copy the first
 * time it is needed. A "Selected..." clone of it is then refilled with the rows whose IENs a
 * DValAddRemove dialog returns, and rebound to a list or grid. Radio buttons switch between
 * mutually exclusive control groups, date handlers keep each end date from falling before its
 * start date, and most changes call panelIsDefDirty to mark the definition as modified. The
 * community type combo uses its Tag as a guard, so that selecting an entry from code does not run
 * its rebuild handler.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;

#endregion

namespace GalvoZa.iCare
{
  /// <summary>
  /// DPanelDef class.
  /// </summary>
  public partial class DPanelDef : System.Windows.Forms.Form
  {
    #region Keep Method Here

    /// <summary>
    /// Sends the IENs now shown in lstBeneficiaries to a DValAddRemove dialog as its preselection;
    /// on OK, rebuilds "SelectedBeneficiaries" from the IENs the dialog returns, and on Cancel
    /// leaves the list and tables as they were.
    /// </summary>
    private void ubtnBeneficiaryEdit_Click(object sender, EventArgs e)
    { //insert patient beneficiary definition
      String sList = "";
      sList = "Beneficiaries";
      // Each list item is a DataRowView, so the IEN is read from its underlying row; the array has
      // one slot per item, in list order.
      String[] sArray = new String[lstBeneficiaries.Items.Count];

      DataRow dr;
      DataRow drItem;
      for (int i = 0; i < lstBeneficiaries.Items.Count; i++)
      {
        drItem = ((DataRowView)lstBeneficiaries.Items[i]).Row;
        sArray[i] = drItem["IEN"].ToString();
      }
      DValAddRemove pDval = new DValAddRemove(sList, sArray);
      if (pDval.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
      {
        // The lookup table is added only once per data set, and as a copy, so the shared global
        // table is not itself put into this data set.
        if (m_dsPanelDef.Tables.IndexOf(sList) == -1)
          m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable(sList).Copy());
        if (m_dsPanelDef.Tables.IndexOf("SelectedBeneficiaries") == -1)
        {
          // Clone copies the lookup table's columns and primary key but no rows, so ImportRow
          // below can copy matching rows straight across.
          DataTable dtNew = m_dsPanelDef.Tables[sList].Clone();
          dtNew.TableName = "SelectedBeneficiaries";
          m_dsPanelDef.Tables.Add(dtNew);
        }
        m_dsPanelDef.Tables["SelectedBeneficiaries"].Rows.Clear();
        for (int i = 0; i <= pDval.SelectedArray.GetUpperBound(0); i++)
        {
          // Rows.Find searches the lookup table's primary key, so that table must have one; an IEN
          // with no matching row is skipped without any message.
          dr = m_dsPanelDef.Tables[sList].Rows.Find(pDval.SelectedArray[i].ToString());
          if (dr != null)
          {
            m_dsPanelDef.Tables["SelectedBeneficiaries"].ImportRow(dr);
          }
        }
        // The list is rebound to the selected table's view, showing Column1 and returning IEN as
        // its value.
        lstBeneficiaries.DataSource = m_dsPanelDef.Tables["SelectedBeneficiaries"].DefaultView;
        lstBeneficiaries.DisplayMember = "Column1";
        lstBeneficiaries.ValueMember = "IEN";
        lstBeneficiaries.Visible = true;
        lstBeneficiaries.BackColor = Color.White;
        panelIsDefDirty(sender, e, true);
        pDval.Dispose();
      }
    }

    private void radBothLivingAndDeceased_CheckedChanged(object sender, EventArgs e)
    {
      panelIsDefDirty(sender, e, true);
    }

    /// <summary>
    /// Choosing living patients disables both deceased date pickers, and any other state enables
    /// them again; the definition is marked dirty either way.
    /// </summary>
    private void radLiving_CheckedChanged(object sender, EventArgs e)
    {
      if (radLiving.Checked)
      {
        udtDeceasedAsOf.Enabled = false;
        udtDeceasedAsOfThru.Enabled = false;
      }
      else
      {
        udtDeceasedAsOf.Enabled = true;
        udtDeceasedAsOfThru.Enabled = true;
      }
      panelIsDefDirty(sender, e, true);
    }

    private void radDeceased_CheckedChanged(object sender, EventArgs e)
    {
      panelIsDefDirty(sender, e, true);
    }

    private void udtDeceasedAsOf_ValueChanged(object sender, EventArgs e)
    {
      panelIsDefDirty(sender, e, true);
    }

    /// <summary>
    /// On leaving the deceased start date, an empty end date takes the start value and an earlier
    /// end date is raised to it; for example, start 10 March with end 1 March makes the end 10
    /// March. Clearing the start also clears the end.
    /// </summary>
    private void udtDeceasedAsOf_Leave(object sender, EventArgs e)
    {
      if (udtDeceasedAsOf.Value != null)
      {
        if (udtDeceasedAsOfThru.Value != null)
        {
          DateTime dtDeceasedAsOf = Convert.ToDateTime(udtDeceasedAsOf.Value);
          DateTime dtDeceasedAsOfThru = Convert.ToDateTime(udtDeceasedAsOfThru.Value);
          if (dtDeceasedAsOf > dtDeceasedAsOfThru)
          {
            udtDeceasedAsOfThru.Value = udtDeceasedAsOf.Value;
          }
        }
        else
        {
          DateTime dtDeceasedAsOfThru = Convert.ToDateTime(udtDeceasedAsOfThru.Value);
          udtDeceasedAsOfThru.Value = udtDeceasedAsOf.Value;
        }
      }
      else
        udtDeceasedAsOfThru.Value = null;
    }

    private void udtDeceasedAsOfThru_ValueChanged(object sender, EventArgs e)
    {
      panelIsDefDirty(sender, e, true);
    }

    /// <summary>
    /// On leaving the deceased end date, an empty end is first filled from the start date, so the
    /// second check then compares equal dates and shows no warning; only an end typed earlier than
    /// the start gets the warning and is reset to the start.
    /// </summary>
    private void udtDeceasedAsOfThru_Leave(object sender, EventArgs e)
    {
      if ((udtDeceasedAsOf.Value != null) && (udtDeceasedAsOfThru.Value == null))
      {
        DateTime dtDeceasedAsOfThru = Convert.ToDateTime(udtDeceasedAsOfThru.Value);
        udtDeceasedAsOfThru.Value = udtDeceasedAsOf.Value;
      }
      if ((udtDeceasedAsOf.Value != null) && (udtDeceasedAsOfThru.Value != null))
      {
        DateTime dtDeceasedAsOfThru = Convert.ToDateTime(udtDeceasedAsOfThru.Value);
        DateTime dtDeceasedAsOf = Convert.ToDateTime(udtDeceasedAsOf.Value);
        if (dtDeceasedAsOfThru < dtDeceasedAsOf)
        {
          MessageBox.Show(this, "The deceased end date cannot be before the start date.", "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          udtDeceasedAsOfThru.Value = udtDeceasedAsOf.Value;
        }
      }
    }

    /// <summary>
    /// Re-reads the selected communities from the newly chosen type's table, keeping only IENs that
    /// also exist in that table.
    /// </summary>
    private void cboCommunityType_SelectedIndexChanged(object sender, EventArgs e)
    { //switch community types on the fly.  Exclude inapplicable list items if applicable.
      // A non-null Tag means ubtnCommEdit2_Click is changing the selection from code and rebuilds
      // the list itself, so this handler must not run a second rebuild or show the warning.
      if (cboCommunityType.Tag != null) return;
      // Nothing to convert without a chosen type or without selected communities.
      if (cboCommunityType.SelectedIndex == -1) return;
      if (lstCommunities2.Items.Count == 0) return;

      DataRowView pDataItem = (DataRowView)cboCommunityType.SelectedItem;
      String sTable = pDataItem["TABLE"].ToString();

      // Two or more communities allow a taxonomy to be made from them; this handler only enables
      // the button and never disables it.
      if (lstCommunities2.Items.Count > 1)
      {
        ubtnCommTax.Enabled = true;
      }

      // Any selected row whose COUNT column reads as 0 triggers the confirmation; answering Cancel
      // returns before any table is changed.
      bool lWarn = false;
      for (int i = 0; i < lstCommunities2.Items.Count; i++)
      {
        DataRow dr = ((DataRowView)lstCommunities2.Items[i]).Row;
        if (iCareUtilities.RowToValInt(dr, "COUNT") == 0)
        {
          lWarn = true;
          break;
        }
      }
      if (lWarn)
      {
        if (MessageBox.Show("The table option selected will exclude some previously selected items that no longer meet the filter.\nDo you wish to continue?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel) return;
      }
      try
      {
        Cursor.Current = Cursors.WaitCursor;

        DataTable dtSwitch;
        // The new type's table is fetched and cached the first time that type is chosen.
        if (m_dsPanelDef.Tables.IndexOf(sTable) == -1)
        {
          dtSwitch = iCareUtilities.RPMSGetGlobalTable(sTable).Copy();
          m_dsPanelDef.Tables.Add(dtSwitch);
        }

        // The IENs are captured before SelectedCommunities is cleared, because the list is bound
        // to that table's view and would otherwise have no items left to read.
        String[] sArray = new String[lstCommunities2.Items.Count];
        for (int i = 0; i < lstCommunities2.Items.Count; i++)
        {
          DataRow dr = ((DataRowView)lstCommunities2.Items[i]).Row;
          sArray[i] = dr["IEN"].ToString();
        }

        // For example, IENs 4 and 9 are both selected, but only 4 exists in the new table: after
        // this loop only row 4 remains in SelectedCommunities.
        m_dsPanelDef.Tables["SelectedCommunities"].Clear();
        for (int i = 0; i <= sArray.GetUpperBound(0); i++)
        {
          String sFile = sArray[i].ToString();
          if (sFile.Length > 0)
          {
            // Rows.Find searches the new type's table by primary key; IENs absent from it are
            // dropped, which is the exclusion the warning above describes.
            DataRow dr = m_dsPanelDef.Tables[sTable].Rows.Find(sFile);
            if (dr != null)
            {
              m_dsPanelDef.Tables["SelectedCommunities"].ImportRow(dr);
            }
          }
        }

        lstCommunities2.DataSource = m_dsPanelDef.Tables["SelectedCommunities"].DefaultView;
        lstCommunities2.DisplayMember = "Column1";
        lstCommunities2.ValueMember = "IEN";
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }
    }

    /// <summary>
    /// Taxonomy mode enables the taxonomy combo and its item list and disables the community
    /// selection controls, so only one of the two modes feeds the filter.
    /// </summary>
    private void radCommByTax2_CheckedChanged(object sender, EventArgs e)
    {
      if (radCommByTax.Checked)
      {
        cboCommTax2.Enabled = true;
        lstCommTaxList.BackColor = SystemColors.Window;
        lstCommTaxList.Enabled = true;
        cboCommunityType.Enabled = false;
        ubtnCommEdit2.Enabled = false;
        lstCommunities2.Enabled = false;
        lstCommunities2.BackColor = SystemColors.Control;
        lstCommunities2.ClearSelected();
        // Selected communities are emptied in taxonomy mode, and with no list to build a taxonomy
        // from, the taxonomy button is disabled.
        if (m_dsPanelDef.Tables.IndexOf("SelectedCommunities") != -1)
        {
          m_dsPanelDef.Tables["SelectedCommunities"].Rows.Clear();
          ubtnCommTax.Enabled = false;
        }
      }
      panelIsDefDirty(sender, e, true);
    }

    /// <summary>
    /// Selection mode is the reverse: it enables the community controls, defaults the type to the
    /// first entry when none is chosen, and clears the taxonomy choice with index -1.
    /// </summary>
    private void radCommBySelection2_CheckedChanged(object sender, EventArgs e)
    {
      if (radCommBySelection.Checked)
      {
        cboCommunityType.Enabled = true;
        if (cboCommunityType.SelectedIndex == -1)
            cboCommunityType.SelectedIndex = 0;
        ubtnCommEdit2.Enabled = true;
        lstCommunities2.Enabled = true;
        lstCommunities2.BackColor = SystemColors.Window;
        cboCommTax2.Enabled = false;
        cboCommTax2.SelectedIndex = -1;
        lstCommTaxList.Enabled = false;
        lstCommTaxList.BackColor = SystemColors.Control;
      }
      panelIsDefDirty(sender, e, true);
    }

    /// <summary>
    /// The combo is filled lazily on first focus, using the same code as opening the drop-down.
    /// </summary>
    private void cboCommTax2_Enter(object sender, EventArgs e)
    {
      if (cboCommTax2.DataSource == null)
        cboCommTax2_DropDown(sender, e);
    }

    /// <summary>
    /// Loads CommunityTaxonomies into the data set once, then, while the combo has no DataSource,
    /// binds it to a sorted copy with an extra blank row; setting DataSource to null forces this
    /// rebuild.
    /// </summary>
    private void cboCommTax2_DropDown(object sender, EventArgs e)
    {
      try
      {
        Cursor.Current = Cursors.WaitCursor;
        if (m_dsPanelDef.Tables.IndexOf("CommunityTaxonomies") == -1)
        {
          m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable("CommunityTaxonomies").Copy());
          m_dsPanelDef.Tables["CommunityTaxonomies"].DefaultView.Sort = "COMM_TAX_NAME";
        }
        if (cboCommTax2.DataSource == null)
        {
          // The blank row is added to a copy, so the cached CommunityTaxonomies table stays free
          // of it.
          DataTable dtComm = m_dsPanelDef.Tables["CommunityTaxonomies"].Copy();
          DataRow drBlank = dtComm.NewRow();
          drBlank["COMM_TAX_NAME"] = "";
          drBlank["IEN"] = "0";
          dtComm.Rows.Add(drBlank);
          // Sorting by name puts the empty-named row first, so index 0 is the blank entry that
          // cboCommTax2_SelectedIndexChanged treats as no taxonomy.
          dtComm.DefaultView.Sort = "COMM_TAX_NAME";
          cboCommTax2.DataSource = dtComm.DefaultView;
          cboCommTax2.DisplayMember = "COMM_TAX_NAME";
          cboCommTax2.ValueMember = "IEN";
          if (cboCommTax2.SelectedIndex == -1)
            cboCommTax2.SelectedIndex = 0;
        }
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }
    }

    /// <summary>
    /// A real taxonomy (index above 0) loads its items into Comm_Tax_Items for the item list; the
    /// blank entry or no selection just empties that table.
    /// </summary>
    private void cboCommTax2_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (cboCommTax2.SelectedIndex != -1 && cboCommTax2.SelectedIndex != 0)
      {
        DataRowView drv = (DataRowView)cboCommTax2.SelectedItem;
        String sType = drv["IEN"].ToString();
        // The request text is built from the taxonomy's IEN; for IEN 42 it reads "BQI GET TAXONOMY
        // ITEMS^42;ATXAX(".
        String sRPCData = "BQI GET TAXONOMY ITEMS^" + sType + ";ATXAX(";
        DataTable dt = iCareDocumentManager.Current.RPMSDataTable(sRPCData, "Comm_Tax_Items");
        // Table names must be unique in a data set, so the first result is added as it is and
        // later results are copied row by row into the table already there.
        if (m_dsPanelDef.Tables.IndexOf("Comm_Tax_Items") == -1)
          m_dsPanelDef.Tables.Add(dt);
        else
        {
          m_dsPanelDef.Tables["Comm_Tax_Items"].Rows.Clear();
          foreach (DataRow dataRow in dt.Rows)
          {
            m_dsPanelDef.Tables["Comm_Tax_Items"].ImportRow(dataRow);
          }
          // AcceptChanges leaves the imported rows in the Unchanged state.
          m_dsPanelDef.Tables["Comm_Tax_Items"].AcceptChanges();
        }
        lstCommTaxList.DisplayMember = "LOW_VALUE";
        lstCommTaxList.DataSource = m_dsPanelDef.Tables["Comm_Tax_Items"];
        lstCommTaxList.SelectedItems.Clear();
      }
      else
      {
        if (m_dsPanelDef.Tables.IndexOf("Comm_Tax_Items") != -1)
          m_dsPanelDef.Tables["Comm_Tax_Items"].Rows.Clear();
      }
      panelIsDefDirty(sender, e, true);
    }

    /// <summary>
    /// Works like the beneficiary edit, but the dialog also receives the community type table and
    /// can return a different TableName; on OK the type combo is moved to match before the selected
    /// list is rebuilt.
    /// </summary>
    private void ubtnCommEdit2_Click(object sender, EventArgs e)
    { //Edit the communities list

      String sList = "";
      DataRowView drItem = (DataRowView)cboCommunityType.SelectedItem;
      sList = drItem["TABLE"].ToString();
      String[] sArray = new String[lstCommunities2.Items.Count];

      DataRow dr;
      DataRow drI;
      for (int i = 0; i < lstCommunities2.Items.Count; i++)
      {
        drI = ((DataRowView)lstCommunities2.Items[i]).Row;
        sArray[i] = drI["IEN"].ToString();
      }
      // The combo must be bound directly to a DataTable for this cast to succeed.
      DataTable dtCommunityTypes = (DataTable)cboCommunityType.DataSource;
      DValAddRemove pDVal = new DValAddRemove(sList, dtCommunityTypes, sArray);
      if (pDVal.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
      {
        // When the user switched type inside the dialog, sList is replaced so the rows below are
        // looked up in the newly chosen table.
        if (sList != pDVal.TableName)
        {
          sList = pDVal.TableName;
          // The Tag guard stops cboCommunityType_SelectedIndexChanged from rebuilding while
          // SelectedIndex is set here; the loop has no break, so the last entry with a matching
          // TABLE wins.
          cboCommunityType.Tag = "Synchronizing";
          for (int i = 0; i < cboCommunityType.Items.Count; i++)
          {
            DataRowView dv = (DataRowView)cboCommunityType.Items[i];
            if (dv["TABLE"].ToString() == sList)
            {
              cboCommunityType.SelectedIndex = i;
            }
          }
          // Clearing the Tag lets the user's own later type changes run the handler again.
          cboCommunityType.Tag = null;
        }
        if (m_dsPanelDef.Tables.IndexOf(sList) == -1)
          m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable(sList).Copy());
        if (m_dsPanelDef.Tables.IndexOf("SelectedCommunities") == -1)
        {
          // The clone is taken only when SelectedCommunities does not yet exist, so an existing
          // table keeps the columns it was first given.
          DataTable dtNew = m_dsPanelDef.Tables[sList].Clone();
          dtNew.TableName = "SelectedCommunities";
          m_dsPanelDef.Tables.Add(dtNew);
        }
        m_dsPanelDef.Tables["SelectedCommunities"].Rows.Clear();
        for (int i = 0; i <= pDVal.SelectedArray.GetUpperBound(0); i++)
        {
          dr = m_dsPanelDef.Tables[sList].Rows.Find(pDVal.SelectedArray[i].ToString());
          if (dr != null)
          {
            m_dsPanelDef.Tables["SelectedCommunities"].ImportRow(dr);
          }
        }
        lstCommunities2.DataSource = m_dsPanelDef.Tables["SelectedCommunities"].DefaultView;
        lstCommunities2.DisplayMember = "Column1";
        lstCommunities2.ValueMember = "IEN";
        lstCommunities2.Visible = true;
        lstCommunities2.BackColor = Color.White;

        // For example, three selected communities enable the taxonomy button; one or none disables
        // it.
        if (m_dsPanelDef.Tables["SelectedCommunities"].Rows.Count > 1)
          ubtnCommTax.Enabled = true;
        else
          ubtnCommTax.Enabled = false;

        panelIsDefDirty(sender, e, true);
        pDVal.Dispose();
      }
    }

    /// <summary>
    /// Requires the editor or package manager key, then opens a generic edit form for a community
    /// taxonomy, prefilled with the listed communities. After a save it reloads the taxonomies,
    /// switches the panel to taxonomy mode and selects the saved taxonomy by name.
    /// </summary>
    private void ubtnCommTax_Click(object sender, EventArgs e)
    {
      if (!iCareUtilities.CurrentUserHasEditorKey() && !iCareUtilities.CurrentUserHasPackageManagerKey())
      {
        MessageBox.Show("This option requires either the iCare Editor (BQIZCMED) or iCare Package Manager (BQIZMGR) security key.", "Insufficient Access Rights", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        return;
      }
      DGenEditForm dlg = new DGenEditForm();

      dlg.Text = "Create/Update Community Taxonomy";
      dlg.GenEditControl.FormEditMode = DGenEdit.FormEditModes.SingleRecordAddEdit;
      dlg.GenEditControl.ExternalRPCText.FormType = "Community Taxonomy";
      dlg.GenEditControl.ExternalRPCText.FieldDefinitionCall = "BQI GET VFILE DISPLAY^Community Taxonomy^O";
      dlg.GenEditControl.ExternalRPCText.SaveDataCall = "BQI UPDATE COMM TAXONOMY";
      dlg.GenEditControl.BeforeSaveClick += new CancelEventHandler(GenEditControl_BeforeSaveClick);
      dlg.GenEditControl.FormDataTable = null;
      // Row 0 of FormDataTable is written just below, so InitializeForm must leave at least one
      // row in it.
      dlg.GenEditControl.InitializeForm();
      if (lstCommunities2.Items.Count > 0)
      {
        String sList = String.Empty;
        foreach (Object obj in lstCommunities2.Items)
        {
          DataRowView drv = (DataRowView)obj;
          // The IENs are joined with character code 29 between them and none at the end; IENs 3
          // and 7 give "3", that character, then "7".
          if (sList.Length > 0) sList += (char)29;
          sList += drv["IEN"].ToString();
        }
        dlg.GenEditControl.FormDataTable.Rows[0]["AMQQCOMM"] = sList;
      }
      DialogResult successful = dlg.ShowDialog(this);

      // Any result other than Cancel is treated as a completed save.
      if (successful != DialogResult.Cancel)
      {
        bool IsNew = true;
        // Non-empty warning text on the control named "dGenEdit1" is taken to mean an existing
        // taxonomy was replaced, so the captions read "updated" instead of "created".
        if (((DGenEdit)dlg.Controls["dGenEdit1"]).WarningText.Length > 0)
          IsNew = false;
        String sName = iCareUtilities.RowToValStr(dlg.GenEditControl.FormDataTable.Rows[0], "AMQQTNAR");
        String sCaption = "Community Taxonomy, " + sName + ", successfully ";
        String sCaption2 = "Community Taxonomy ";
        if (IsNew)
        {
          sCaption += "created.";
          sCaption2 += "Created";
        }
        else
        {
          sCaption += "updated.";
          sCaption2 += "Updated";
        }
        sCaption += "\nThe panel definition will be updated to reflect the use of a taxonomy\nrather than a list of communities.";
        MessageBox.Show(sCaption, sCaption2);
        // The cached taxonomy table is dropped and fetched again, so the saved taxonomy is in it.
        if (m_dsPanelDef.Tables.Contains("CommunityTaxonomies"))
          m_dsPanelDef.Tables.Remove("CommunityTaxonomies");
        m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable("CommunityTaxonomies", true).Copy());
        radCommByTax.Checked = true;
        // A null DataSource makes cboCommTax2_Enter rebuild the combo from the reloaded table.
        cboCommTax2.DataSource = null;
        cboCommTax2_Enter(sender, e);
        // The first taxonomy whose name equals the saved name is selected; if none matches, the
        // selection is left as it is.
        for (int i = 0; i < cboCommTax2.Items.Count; i++)
        {
          DataRowView drv = (DataRowView)cboCommTax2.Items[i];
          if (drv["COMM_TAX_NAME"].ToString() == sName)
          {
            cboCommTax2.SelectedIndex = i;
            break;
          }
        }
      }
    }

    /// <summary>
    /// Asks the user to confirm when the edit control has warning text, and cancels the save unless
    /// they answer OK.
    /// </summary>
    private void GenEditControl_BeforeSaveClick(object sender, CancelEventArgs e)
    {
      if (((DGenEdit)sender).WarningText.Length > 0)
      {
        String str = ((DGenEdit)sender).WarningText;
        if (MessageBox.Show(str, "Confirm Replace Taxonomy", MessageBoxButtons.OKCancel) != DialogResult.OK)
        {
          e.Cancel = true;
        }
      }
    }

    /// <summary>
    /// Builds a "Diagnostic Tags" lookup from DxCats, with IEN as its primary key and one Boolean
    /// column per TagStatuses CODE, and lets the user pick tags. On OK it rebuilds "Selected
    /// Diagnostic Tags", keeping the status flags of tags already in the grid and setting A and P
    /// to true on newly added ones.
    /// </summary>
    private void ubtnDxTagEdit2_Click(object sender, EventArgs e)
    { //Edit the DxTag list

      iCareUtilities.TaxonomyDxTagCheck();

      String sTable = "";
      String sSelected = "";
      String[] sArray;
      DataRow dr;
      DataTable dtDxqi = null;
      sTable = "Diagnostic Tags";
      sSelected = "Selected " + sTable;
      // The lookup is built only once; the IEN primary key is required by the Rows.Find calls
      // below.
      if (m_dsPanelDef.Tables.IndexOf(sTable) == -1)
      {
        dtDxqi = iCareUtilities.RPMSGetGlobalTable("DxCats").Copy();
        DataColumn dc = dtDxqi.Columns["IEN"];
        DataColumn[] dc1 = new DataColumn[1];
        dc1[0] = dc;
        dtDxqi.PrimaryKey = dc1;
        dtDxqi.TableName = sTable;
        DataTable dt2 = iCareUtilities.RPMSGetGlobalTable("TagStatuses");
        foreach (Object o in dt2.Rows)
        {
          DataRow row = (DataRow)o;
          String s = iCareUtilities.RowToValStr(row, "CODE");
          // Each status code becomes a Boolean column defaulting to false, so rows start with
          // every status cleared.
          DataColumn dc2 = new DataColumn(s, typeof(Boolean));
          dc2.DefaultValue = false;
          dtDxqi.Columns.Add(dc2);
        }
        m_dsPanelDef.Tables.Add(dtDxqi);
      }
      else
        dtDxqi = m_dsPanelDef.Tables[sTable];
      // The IENs now in the grid become the dialog's preselection.
      sArray = new String[ugdDxTags.Rows.Count];
      for (int i = 0; i < ugdDxTags.Rows.Count; i++)
      {
        UltraGridRow row = ugdDxTags.Rows[i];
        sArray[i] = iCareUtilities.UGCToStr(row, "IEN");
      }
      DValAddRemove pDVal = new DValAddRemove(dtDxqi, sArray);
      if (pDVal.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
      {
        if (m_dsPanelDef.Tables.IndexOf(sTable) == -1)
        {
          dtDxqi = iCareUtilities.RPMSGetGlobalTable("DxCats").Copy();
          DataColumn dc = dtDxqi.Columns["IEN"];
          DataColumn[] dc1 = new DataColumn[1];
          dc1[0] = dc;
          dtDxqi.PrimaryKey = dc1;
          dtDxqi.TableName = sTable;
          DataTable dt2 = iCareUtilities.RPMSGetGlobalTable("TagStatuses");
          foreach (Object o in dt2.Rows)
          {
            DataRow row = (DataRow)o;
            String s = iCareUtilities.RowToValStr(row, "CODE");
            DataColumn dc2 = dtDxqi.Columns.Add(s, typeof(Boolean));
          }
          m_dsPanelDef.Tables.Add(dtDxqi);
        }
        if (m_dsPanelDef.Tables.IndexOf(sSelected) == -1)
        {
          DataTable dtNew = m_dsPanelDef.Tables[sTable].Clone();
          dtNew.TableName = sSelected;
          m_dsPanelDef.Tables.Add(dtNew);
        }
        DataTable dtX = null;
        // The current grid contents are copied before Rows.Clear, because the grid is bound to the
        // selected table's view; the copy keeps its primary key, so dtX.Rows.Find works.
        if (ugdDxTags.DataSource != null)
        {
          dtX = ((DataView)ugdDxTags.DataSource).Table.Copy();
        }
        m_dsPanelDef.Tables[sSelected].Rows.Clear();
        for (int i = 0; i <= pDVal.SelectedArray.GetUpperBound(0); i++)
        {
          dr = m_dsPanelDef.Tables[sTable].Rows.Find(pDVal.SelectedArray[i].ToString());
          if (dr != null)
          {
            if (dtX != null)
            {
              // A tag already in the grid is imported from the copy, so the status flags the user
              // set on it survive the rebuild.
              DataRow drX = dtX.Rows.Find(pDVal.SelectedArray[i].ToString());
              if (drX != null)
              {
                dr = drX;
              }
              else
              {
                // A newly added tag gets A and P set on the shared lookup row itself, so the
                // lookup table keeps those values for later.
                if (dr.Table.Columns.Contains("A"))
                  dr["A"] = true;
                if (dr.Table.Columns.Contains("P"))
                  dr["P"] = true;
              }
            }
            else
            {
              if (dr.Table.Columns.Contains("A"))
                dr["A"] = true;
              if (dr.Table.Columns.Contains("P"))
                dr["P"] = true;
            }
            m_dsPanelDef.Tables[sSelected].ImportRow(dr);
          }
        }
        // Rebinding the grid shows the rebuilt selection.
        ugdDxTags.DataSource = m_dsPanelDef.Tables[sSelected].DefaultView;

        // The tag operator checkbox is usable only with two or more tags.
        if (ugdDxTags.Rows.Count > 1)
        {
          chkDxCatOperator.Enabled = true;
        }
        else
        {
          chkDxCatOperator.Enabled = false;
        }
        panelIsDefDirty(sender, e, true);
        pDVal.Dispose();
      }
    }

    /// <summary>
    /// When no cell is active on entry, the grid activates the second cell of the first row and
    /// then performs the AboveCell action.
    /// </summary>
    private void ugdDxTags_Enter(object sender, EventArgs e)
    {
      iCareUtilities.ugd_Enter_Common((UltraGrid)sender);

      if (ugdDxTags.Rows.Count > 0)
      {
        if (ugdDxTags.ActiveCell == null)
        {
          ugdDxTags.Rows[0].Cells[1].Activate();
          ugdDxTags.PerformAction(UltraGridAction.AboveCell);
        }
      }
    }

    private void ugdDxTags_Leave(object sender, EventArgs e)
    {
      iCareUtilities.ugd_Leave_Common((UltraGrid)sender);
    }

    /// <summary>
    /// Resizes the filter group boxes when the diagnostic tag box expands or collapses, and puts a
    /// BuildFilterList summary in the caption of each collapsed box.
    /// </summary>
    private void uegbDxTag_ExpandedStateChanged(object sender, EventArgs e)
    {
      // For example, with the tag box's ExpandedSize height at 150, iResizeBy is 126 when
      // expanding and -126 when collapsing, and the patient box becomes its expanded height plus
      // that amount.
      int iSpaceUsed = 24;
      int iResizeBy = uegbDxTag.ExpandedSize.Height - iSpaceUsed;
      if (uegbDxTag.Expanded)
      {
        uegbDxTag.Text = "Diagnostic Tag";
      }
      else
      {
        // The summed height starts at 24 and adds each box's expanded height if it is open or its
        // current height if it is collapsed.
        iResizeBy *= -1;
        uegbDxTag.Text = "Diagnostic Tag (" + BuildFilterList("Diagnostic Tag") + ")";
      }
      if (uegbPatientFilters.Expanded)
      {
        uegbPatientFilters.Height = uegbPatientFilters.ExpandedSize.Height + iResizeBy;
        iSpaceUsed += uegbPatientFilters.ExpandedSize.Height;
        uegbPatientFilters.Text = "Patient";
      }
      else
      {
        iSpaceUsed += uegbPatientFilters.Height;
        uegbPatientFilters.Text = "Patient (" + BuildFilterList("Patient") + ")";
      }
      if (uegbVisitFilters.Expanded)
      {
        iSpaceUsed += uegbVisitFilters.ExpandedSize.Height;
        uegbVisitFilters.Text = "Visit";
      }
      else
      {
        iSpaceUsed += uegbVisitFilters.Height;
        uegbVisitFilters.Text = "Visit (" + BuildFilterList("Visit") + ")";
      }
      if (uegbOtherFilters.Expanded)
      {
        iSpaceUsed += uegbOtherFilters.ExpandedSize.Height;
        uegbOtherFilters.Text = "Other";
      }
      else
      {
        iSpaceUsed += uegbOtherFilters.Height;
        uegbOtherFilters.Text = "Other (" + BuildFilterList("Other") + ")";
      }
      // The outer box is capped at the splitter panel: a total of 504 with a panel height of 450
      // sets it to 450.
      if (splParameters.Panel2.Height < iSpaceUsed)
      {
        uegbFilters.Height = splParameters.Panel2.Height;
      }
      else
      {
        uegbFilters.Height = iSpaceUsed;
      }
      uegbFilters.Refresh();
    }

    private void chkDxCatOperator_CheckedChanged(object sender, EventArgs e)
    {
      panelIsDefDirty(sender, e, true);
    }

    private void ugdDxTags_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
    {
      panelIsDefDirty(sender, e, true);
    }

    /// <summary>
    /// Visit by date enables the date range, disables the timeframe, clinic list and clinic edit
    /// button, and resets the timeframe to its first entry.
    /// </summary>
    private void radVisitByDate2_CheckedChanged(object sender, EventArgs e)
    {
      if (radVisitByDate.Checked)
      {
        udtVisitDtFrom2.Enabled = true;
        lblVisitDtTo2.Enabled = true;
        udtVisitDtTo2.Enabled = true;
        cboVisitTmframe.Enabled = false;
        lstClinicCodes.Enabled = false;
        lstClinicCodes.BackColor = SystemColors.Control;
        ubtnClinicEdit.Enabled = false;
        cboVisitTmframe.SelectedIndex = 0;
      }
      panelIsDefDirty(sender, e, true);
    }

    /// <summary>
    /// Visit by timeframe clears both dates with empty strings and disables the date and clinic
    /// controls.
    /// </summary>
    private void radVisitByTmframe2_CheckedChanged(object sender, EventArgs e)
    {
      if (radVisitByTmframe.Checked)
      {
        cboVisitTmframe.Enabled = true;
        udtVisitDtFrom2.Enabled = false;
        udtVisitDtFrom2.Value = "";
        lblVisitDtTo2.Enabled = false;
        udtVisitDtTo2.Enabled = false;
        udtVisitDtTo2.Value = "";
        lstClinicCodes.Enabled = false;
        lstClinicCodes.BackColor = SystemColors.Control;
        ubtnClinicEdit.Enabled = false;
      }
      panelIsDefDirty(sender, e, true);
    }

    /// <summary>
    /// Clearing the visit start date also clears the end date.
    /// </summary>
    private void udtVisitDtFrom2_ValueChanged(object sender, EventArgs e)
    {
      panelIsDefDirty(sender, e, true);
      if(udtVisitDtFrom2.Value != null)
      {
      }
      else
      {        
        udtVisitDtTo2.Value = null;
      }
    }

    /// <summary>
    /// A future start date is replaced by today. dtFrom keeps the value as entered, so if today is
    /// 5 June, the start is 10 June and the end is 7 June, the start becomes 5 June and, because 10
    /// June is after 7 June, the end is also set to 5 June.
    /// </summary>
    private void udtVisitDtFrom2_Leave(object sender, EventArgs e)
    {
      if (udtVisitDtFrom2.Value != null)
      {
        DateTime dtFrom = Convert.ToDateTime(udtVisitDtFrom2.Value);
        if (dtFrom > DateTime.Today)
        {
          MessageBox.Show(this, "Future dates cannot be entered here", "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          udtVisitDtFrom2.Value = Convert.ToDateTime(DateTime.Today);
        }
        // An end date earlier than the start is raised to the start, and an empty end takes the
        // start value.
        if (udtVisitDtTo2.Value != null)
        {
          DateTime dtTo = Convert.ToDateTime(udtVisitDtTo2.Value);
          if (dtFrom > dtTo)
          {
            udtVisitDtTo2.Value = udtVisitDtFrom2.Value;
          }
        }
        else
        {
          DateTime dtTo = Convert.ToDateTime(udtVisitDtTo2.Value);
            udtVisitDtTo2.Value = udtVisitDtFrom2.Value;
        }
        // With a start date set, the visit count and clinic controls are enabled.
        cboNumVisitsQual.Enabled = true;
        txtNumVisits2.Enabled = true;
        txtNumVisitsTo.Enabled = true;
        lstClinicCodes.Enabled = true;
        lstClinicCodes.BackColor = SystemColors.Window;
        ubtnClinicEdit.Enabled = true;
      }
      else
      {
        // Without a start date, the end date is cleared, the visit count and clinic controls are
        // disabled, and any selected clinic stops are emptied.
        udtVisitDtTo2.Value = null;
        cboNumVisitsQual.Enabled = false;
        txtNumVisits2.Enabled = false;
        txtNumVisitsTo.Enabled = false;
        ubtnClinicEdit.Enabled = false;
        lstClinicCodes.Enabled = false;
        lstClinicCodes.BackColor = SystemColors.Control;
        lstClinicCodes.ClearSelected();
        if (m_dsPanelDef.Tables.IndexOf("SelectedClinicStops") != -1)
          m_dsPanelDef.Tables["SelectedClinicStops"].Rows.Clear();
      }
    }

    private void udtVisitDtTo2_ValueChanged(object sender, EventArgs e)
    {
      panelIsDefDirty(sender, e, true);
    }
    #endregion
  }
}
