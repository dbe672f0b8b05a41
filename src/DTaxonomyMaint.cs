/*
 * Shows every taxonomy from the BQI GET TAXONOMY LIST call in a tree, and the items of the chosen
 * taxonomy in a grid where they can be viewed or edited. BuildTaxTreeview files each taxonomy
 * under several branches through CreateTreeNode. Every leaf copy carries the same DataRow as its
 * DataKey, and SelectedTaxDataRow reads that row back for the later calls. Selecting a leaf
 * (AfterSelect) binds a fresh DataView of its items to the grid. Add and Remove show only for
 * site-defined taxonomies when the user has edit rights, and they change that table locally.
 * ApplyChanges turns each Added, Deleted or Modified row into one RPC call and reloads;
 * BeforeSelect offers to run it before the selection moves, and a separate button builds an RTF
 * report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace GalvoZa.iCare
{
    /// <summary>
    /// State that matters after construction lives in the tree nodes' DataKeys, the grid's
    /// DataSource table and m_bEditAccess.
    /// </summary>
    public class DTaxonomyMaint : System.Windows.Forms.Form
    {
        //-- Private properties.
        string m_strCategory = "";               // The current selected taxonomy category.
        /// <summary>
        /// Like m_strCategory above, this and the next four strings are written only inside
        /// BuildTaxTreeview's loop, one row at a time. After construction they hold the last row in
        /// name order, not the current selection; selection-dependent code reads SelectedTaxDataRow
        /// instead.
        /// </summary>
        string m_strTaxName = "";               // The current selected taxonomy name.
        string m_strTaxIEN = "";                // The current selected taxonomy id.
        string m_strTaxSiteDef = "";            // The current selected taxonomy's site defined indicator.
        string m_strTaxSiteDefHasItems = "";    // The current selected taxonomy's has-items indicator.
        string m_strTaxRegister = "";           // The register (body system) being tracked that this item is relevant for.
        /// <summary>
        /// Set once in InitializeForm before the tree is built, and read through UserHasEditRights
        /// each time a leaf is selected.
        /// </summary>
        bool m_bEditAccess = false;             // Whether the current user has edit privs to this taxonomy.

        private IContainer components = null;                                               // The designer properties object.
        /// <summary>
        /// Root keys are the bare branch name, child branch keys are the parent's FullPath plus "/"
        /// plus the segment, and leaf keys are the full branch path plus "-" plus the escaped name
        /// (see CreateTreeNode).
        /// </summary>
        private Infragistics.Win.UltraWinTree.UltraTree utrTaxonomies;                      // The taxonomy tree object.
        /// <summary>
        /// When set, DataSource is always the DefaultView of a DataTable; ApplyChanges,
        /// BeforeSelect and the Add handler cast it to DataView.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGrid ugdTaxItems;                        // The taxonomy items data grid object.
        private System.Windows.Forms.Label lblTaxItemHeader;                                // The current taxonomy name label object.
        /// <summary>
        /// Enabled only after an Add that inserted a row or a confirmed Remove, and disabled again
        /// by ApplyChanges and by every selection change.
        /// </summary>
        private Infragistics.Win.Misc.UltraButton ubtnApply;                                // The apply changes button object.
        private Infragistics.Win.Misc.UltraButton ubtnOK;                                   // The OK changes button object.
        private Infragistics.Win.Misc.UltraButton ubtnCancel;                               // The cancel button object.
        private System.Windows.Forms.Panel pnlTaxItems;                                     // The taxonomy item detail panel.
        private System.Windows.Forms.ImageList imageListTax;                                // The image list used on the taxonomy tree.
        public Infragistics.Win.Misc.UltraButton ubtnCommAdd;                               // The add taxonomy item button object.
        /// <summary>
        /// Its Visible flag also gates deletion: ugdTaxItems_BeforeRowsDeleted cancels any delete,
        /// including one from the Delete key, while this button is hidden.
        /// </summary>
        public Infragistics.Win.Misc.UltraButton ubtnCommDelete;                            // The remove taxonomy item button object.
        public System.Windows.Forms.Label lblTaxNonEdit;                                    // The the message label that alerts to non-site-editable or non-access statuses.
        private System.Windows.Forms.ToolTip ttSiteTaxEmpty;                                // The tool tip for the taxonomy tree showing if the taxonomy is site-editable and has no currently defined items.
        private Infragistics.Win.Misc.UltraButton ubtnTaxonomyReport;                       // The button launching the report generation function.
        /// <summary>
        /// Bound to ugdTaxItems in InitializeComponent; its title, initials and print header are
        /// set in InitializeForm and again on each leaf selection.
        /// </summary>
        private ultraGridToolbar ugtbTaxMaint;                                              // The grid toolbar for the taxonomy item grid.


        //***********************************************************************************
        //-- Constructors.
        //***********************************************************************************
        public DTaxonomyMaint()
        {
            // Controls must exist before InitializeForm fills the tree and configures the toolbar.
            InitializeComponent();
            InitializeForm();

        }
        /// <summary>
        /// Opens with a given taxonomy preselected. Leaf keys under "All" are "All-" plus the
        /// key-escaped taxonomy name built in CreateTreeNode; the plain name given is escaped
        /// the same way to be found.
        /// </summary>
        public DTaxonomyMaint(string strInitialTaxonomy)
        {
            // InitializeForm must finish before any node is selected below, because selection
            // fires AfterSelect, which reads UserHasEditRights and binds the grid.
            InitializeComponent();
            InitializeForm();

            // With a null or empty name the form opens with nothing selected, and the item panel
            // shows its designer prompt.
            if(!String.IsNullOrEmpty(strInitialTaxonomy))
            {
                // Looks the leaf up under the "All" branch, because every taxonomy gets a node
                // there and so that is the one place it can always be found.
                // The leaf keys follow each capital letter with '^' (CreateTreeNode), so the name is looked up in that form.
                Infragistics.Win.UltraWinTree.UltraTreeNode utnTemp = this.utrTaxonomies.GetNodeByKey("All-" + System.Text.RegularExpressions.Regex.Replace(strInitialTaxonomy, "[A-Z]", "$0^"));

                // Worked example: a name "Lab Tax" is looked up as "All-L^ab T^ax". The lookup is
                // case sensitive on the capitals, so a name that differs only in letter case from
                // a taxonomy name gets a different key and is reported as not found.
                if(utnTemp!=null)
                {
                    // Selecting the branch first runs AfterSelect's non-leaf path, which resets
                    // the panel. ExpandAll then makes the leaf visible before it is selected.
                    this.utrTaxonomies.Nodes["All"].Selected=true;
                    this.utrTaxonomies.PerformAction(Infragistics.Win.UltraWinTree.UltraTreeAction.ExpandAll, true, true);
                    // This selection fires BeforeSelect and AfterSelect, which load the items. No
                    // pending-changes prompt can appear, because no grid DataSource has been bound
                    // yet.
                    utnTemp.Selected = true;
                }
                else
                {
                    MessageBox.Show("Sorry, the selected taxonomy (" + strInitialTaxonomy + ") is not available through the taxonomy maintenance screen at this time.",
                        "Unable to find taxonomy", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Fallback: leaves the "All" branch selected and expanded so the user can pick
                    // a taxonomy by hand.
                    this.utrTaxonomies.Nodes["All"].Selected = true;
                    this.utrTaxonomies.PerformAction(Infragistics.Win.UltraWinTree.UltraTreeAction.ExpandAll, true, true);
                }
            }
        }


        //***********************************************************************************
        //-- Public properties.
        //***********************************************************************************
        public bool UserHasEditRights
        {
            // Setting this does not refresh the panel; the buttons and message label follow the
            // new value only on the next leaf selection.
            set
            {
                m_bEditAccess = value;
            }
            get
            {
                return m_bEditAccess;
            }
        }
        //-- Returns the selected taxonomy Infragistics data table row.  Used by many routines.  
        public DataRow SelectedTaxDataRow
        {
            get
            {
                DataRow drCurrentRow = null;

                // Branch (category) nodes have no DataKey, so the result is null when nothing or
                // only a branch is selected. Because every copy of a taxonomy shares one DataRow,
                // the same row comes back whichever branch the leaf was picked under.
                foreach(Infragistics.Win.UltraWinTree.UltraTreeNode utnItem in utrTaxonomies.SelectedNodes)
                {
                    //-- Only return data key for leaf nodes.
                    if(utnItem.DataKey != null)
                    {
                        drCurrentRow = (DataRow)utnItem.DataKey;
                        break;
                    }
                }
                return drCurrentRow;
            }
        }


        //***********************************************************************************
        //-- Public/private methods.
        //***********************************************************************************
        //-- One-time form initialization, performed at form constructor. 
        public void InitializeForm()
        {
            //-- Check user's rights to view/edit taxonomies.
            UserHasEditRights = CheckUserAccessRights();
            //-- Populate the taxonomy tree object.
            BuildTaxTreeview();
            //-- When done, set the tree object to sort nodes on creation.
            utrTaxonomies.Nodes[0].Override.Sort = Infragistics.Win.UltraWinTree.SortType.Ascending;
            // These repeat the sort overrides BuildTaxTreeview already set, and RefreshSort
            // reorders the nodes already present. Indexing by "All" requires at least one taxonomy
            // row, because that root only exists once CreateTreeNode has made it.
            utrTaxonomies.Nodes.Override.Sort = Infragistics.Win.UltraWinTree.SortType.Ascending;
            utrTaxonomies.Nodes["All"].Nodes.Override.Sort = Infragistics.Win.UltraWinTree.SortType.Ascending;
            utrTaxonomies.RefreshSort();

            //-- Set up the taxonomy item grid utilities.
            ugtbTaxMaint.MoveToDefaultPos();
            ugtbTaxMaint.PrintDocument.Header.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            ugtbTaxMaint.PrintDocument.Header.Appearance.FontData.SizeInPoints = 14;
            ugtbTaxMaint.PrintDocument.FitWidthToPages = 0;
            ugtbTaxMaint.PrintDocument.DefaultPageSettings.Landscape = true;

            // The user name must contain a comma with a non-empty part on each side, or the
            // indexing and Substring calls below throw. Worked example: "ABC,DEF" gives strFName
            // "A" and strLName "D".
            string strFullUserName = iCareDocumentManager.Current.ConnectInfo.UserName;
            string[] strNames = strFullUserName.Split(',');

            string strFName = strNames[0].Substring(0, 1);
            string strLName = strNames[1].Substring(0, 1);

            ugtbTaxMaint.PreventHeader = false;
            ugtbTaxMaint.ExcelExportDocumentTitle = this.Text;
            // The initials put the part after the comma first, so "ABC,DEF" becomes "DA";
            // AfterSelect repeats the same derivation.
            ugtbTaxMaint.UserInitials = strLName + strFName;
            ugtbTaxMaint.ExcelExportConfHeader = "TAXONOMY DETAIL";

            // Until a leaf is selected, the print header uses the form title; AfterSelect later
            // replaces it with the taxonomy name.
            ugtbTaxMaint.PrintDocument.Header.TextCenter = "TAXONOMY DETAIL - [" + System.DateTime.Now.ToString(iCareUtilities.DateConfDispFormat()) + "] - [" + strLName + strFName + "]\n" + this.Text + "\n\n";
        }

        //-- Checks the logged-in user to see if they have taxonomy edit permissions.
        public bool CheckUserAccessRights()
        {
            // Evaluated once per form instance, through InitializeForm; later changes to the
            // user's keys are not seen until the form is reopened.
            return iCareUtilities.CurrentUserHasTaxonomyEditorKey();
        }

        //-- Execute the one-time taxonomy treeview population code.
        private void BuildTaxTreeview()
        {
            //-- Build taxonomy array
            string strRPCName;

            // Clearing first lets a second call rebuild the tree from scratch instead of adding
            // duplicate branches.
            this.utrTaxonomies.Nodes.Clear();

            //-- First, get the taxonomy list.
            strRPCName = @"BQI GET TAXONOMY LIST";

            DataTable dtResultTable = iCareDocumentManager.Current.RPMSDataTable(strRPCName, @"tmp_TaxList");

            // Rows are visited in name order, so each branch receives its leaves alphabetically
            // even before the RefreshSort at the end.
            dtResultTable.DefaultView.Sort = "TAXONOMY_NAME";

            foreach (DataRowView drv in dtResultTable.DefaultView)
            {
                DataRow dr = drv.Row;
                m_strCategory = iCareUtilities.RowToValStr(dr, "TAX_CATEGORY");
                // An empty category is filed under a "None" branch so that every taxonomy still
                // gets a category leaf.
                if (m_strCategory == "") m_strCategory = "None";
                m_strTaxName = iCareUtilities.RowToValStr(dr, "TAXONOMY_NAME");
                m_strTaxIEN = iCareUtilities.RowToValStr(dr, "TAXONOMY_IEN");
                m_strTaxSiteDef = iCareUtilities.RowToValStr(dr, "TAX_SITE_DEFINED");
                m_strTaxSiteDefHasItems = iCareUtilities.RowToValStr(dr, "TAX_ITEMS");
                m_strTaxRegister = iCareUtilities.RowToValStr(dr, "REGISTER");

                // Only the exact text "YES" counts; any other value, including an empty one, is
                // treated as not site-defined or as having no items.
                bool bSiteDefined = m_strTaxSiteDef == "YES";
                bool bSiteDefinedHasItems = m_strTaxSiteDefHasItems == "YES";

                //-- Always create the global-encompassing tree node.
                Infragistics.Win.UltraWinTree.UltraTreeNode utnAll = CreateTreeNode("All", m_strTaxName, dr, bSiteDefined, bSiteDefinedHasItems);

                //-- Now create a second tree node under the taxonomy's category.
                CreateTreeNode(m_strCategory, m_strTaxName, dr, bSiteDefined, bSiteDefinedHasItems);

                //-- Now generate a third node based on the register to which the taxonomy is (potentially) metainherited.
                if (m_strTaxRegister != "")
                {
                    // Worked example: register R and category C give the path "Registers/R/C",
                    // which CreateTreeNode turns into the nested branches Registers > R > C with
                    // the leaf under C.
                    CreateTreeNode("Registers/" + m_strTaxRegister + "/" + m_strCategory, m_strTaxName, dr, bSiteDefined, bSiteDefinedHasItems);
                }

                //-- Generate a further node tier, this for custom organization of all site-defined taxes'
                if (bSiteDefined)
                {
                    // Site-defined taxonomies get a fourth copy, grouped by category under "All
                    // Site-Populated", so each taxonomy ends up with two to four leaves.
                    CreateTreeNode("All Site-Populated/" + m_strCategory, m_strTaxName, dr, bSiteDefined, bSiteDefinedHasItems);
                }
                
            }

            //-- Now, set sort indicators at all tiers of the axonomy tree.
            utrTaxonomies.Override.Sort = Infragistics.Win.UltraWinTree.SortType.Ascending;
            // RefreshSort applies the ascending overrides to the nodes already added.
            utrTaxonomies.Nodes.Override.Sort = Infragistics.Win.UltraWinTree.SortType.Ascending;
            utrTaxonomies.Nodes["All"].Nodes.Override.Sort = Infragistics.Win.UltraWinTree.SortType.Ascending;
            utrTaxonomies.RefreshSort();
        }

        //-- This method generates a tree node object with all the properties we want it to have.
        private Infragistics.Win.UltraWinTree.UltraTreeNode CreateTreeNode(string strCategory, string strTaxName, DataRow drNodeItem, bool bSiteDefined, bool bSiteDefinedHasItems)
        {
            // utnParentNode walks down the path one segment at a time, creating any missing
            // branch, and ends at the branch that will hold the leaf.
            Infragistics.Win.UltraWinTree.UltraTreeNode utnNode = null;
            Infragistics.Win.UltraWinTree.UltraTreeNode utnParentNode = null;

            // Worked example: "Registers/R/C" splits into three segments. The first is handled as
            // a root, and the next two as children of the node found or made just before.
            string[] strCatIterator = strCategory.Split('/');
            for (int i = 0; i < strCatIterator.Length; i++)
            {
                string strSplitCat = strCatIterator[i];

                if (utnParentNode == null)
                {
                    // Root nodes are keyed by their own text, so a category that appears as a root
                    // is shared by all taxonomies with that category.
                    if (this.utrTaxonomies.Nodes.Exists(strSplitCat))
                    {
                        utnParentNode = this.utrTaxonomies.Nodes[strSplitCat];
                    }
                    else
                    {
                        // Finds the last existing root whose Text compares less than or equal to
                        // the segment (String.Compare below 1). The index starts at 0, so a new
                        // root is never placed before the current first root. Example: roots "All"
                        // and "None", new "Medications": only "All" qualifies, the index stays 0,
                        // and the new root is inserted at 1.
                        int iInsertIndex = 0;
                        foreach (Infragistics.Win.UltraWinTree.UltraTreeNode utnIterator in this.utrTaxonomies.Nodes)
                        {
                            if(String.Compare(utnIterator.Text, strSplitCat) < 1)
                                iInsertIndex = utnIterator.Index;
                        }

                        // When the match is the last root, there is no position after it to insert
                        // at, so Add appends the node instead.
                        if (iInsertIndex + 1 < this.utrTaxonomies.Nodes.Count)
                        {
                            utnParentNode = this.utrTaxonomies.Nodes.Insert(iInsertIndex + 1, strSplitCat);
                            
                        }
                        else
                        {
                            utnParentNode = this.utrTaxonomies.Nodes.Add(strSplitCat);
                        }
                        // The "All Site-Populated" root gets image 1; every other root and branch
                        // gets image 2.
                        if (strSplitCat == "All Site-Populated")
                        {
                            utnParentNode.LeftImages.Add(this.imageListTax.Images[1]);
                        }
                        else
                        {
                            utnParentNode.LeftImages.Add(this.imageListTax.Images[2]);
                        }
                    }
                }
                else
                {
                    // Child keys include the parent's full path, so the same segment under
                    // different parents, such as category C under "Registers/R" and under "All
                    // Site-Populated", gets distinct keys.
                    if (utnParentNode.Nodes.Exists(utnParentNode.FullPath + "/" + strSplitCat))
                    {
                        utnParentNode = utnParentNode.Nodes[utnParentNode.FullPath + "/" + strSplitCat];
                    }
                    else
                    {
                        // Starts at -1, unlike the root case, so a segment that sorts before every
                        // existing child is inserted at position 0.
                        int iInsertIndex = -1;
                        foreach (Infragistics.Win.UltraWinTree.UltraTreeNode utnIterator in utnParentNode.Nodes)
                        {
                            if (String.Compare(utnIterator.Text, strSplitCat) < 1)
                                iInsertIndex = utnIterator.Index;
                        }

                        if (iInsertIndex == -1)
                        {
                            utnParentNode = utnParentNode.Nodes.Insert(0, utnParentNode.FullPath + "/" + strSplitCat);
                        }
                        else if (iInsertIndex + 1 < utnParentNode.Nodes.Count)
                        {
                            utnParentNode = utnParentNode.Nodes.Insert(iInsertIndex + 1, utnParentNode.FullPath + "/" + strSplitCat);

                        }
                        else
                        {
                            utnParentNode = utnParentNode.Nodes.Add(utnParentNode.FullPath + "/" + strSplitCat);
                        }
                        // The key carries the whole path, so Text is reset to the bare segment for
                        // display.
                        utnParentNode.Text = strSplitCat;
                        utnParentNode.LeftImages.Add(this.imageListTax.Images[2]);
                    }
                }
            }

            //-- Create the node at the parent, adding the data key only if the node does not exist yet.
            string strKeyString = strTaxName;

            // Each capital letter is followed by '^' in the key. Worked example: "Lab Tax" becomes
            // "L^ab T^ax". The constructor's Regex lookup builds the same form, so the two must
            // change together.
            string[] strInvalidChars = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };

            for (int i = 0; i < strInvalidChars.Length; i++)
            {
                string strInvalidChar = strInvalidChars[i];
                strKeyString = strKeyString.Replace(strInvalidChar, strInvalidChar + "^");
            }

            // Worked example: category "None" and name "Lab Tax" give the key "None-L^ab T^ax". If
            // a leaf with that key already exists, it is returned untouched, so the first row with
            // a given name keeps its DataKey and icons.
            if (!utnParentNode.Nodes.Exists(strCategory + "-" + strKeyString))
            {
                utnNode = utnParentNode.Nodes.Add(strCategory + "-" + strKeyString, strTaxName);
                // The DataKey marks a node as a leaf; SelectedTaxDataRow, AfterSelect and
                // IterateNodes all tell leaves from branches by whether it is null.
                utnParentNode.Nodes[strCategory + "-" + strKeyString].DataKey = drNodeItem;

                // Site-defined leaves get image 1, plus image 3 when TAX_ITEMS was not "YES";
                // other leaves get image 2. IterateNodes relies on image 3 sitting at index 1.
                if (bSiteDefined)
                {
                    utnNode.LeftImages.Add(this.imageListTax.Images[1]);
                    if (!bSiteDefinedHasItems)
                    {
                        utnNode.LeftImages.Add(this.imageListTax.Images[3]);
                    }

                }
                else
                {
                    utnNode.LeftImages.Add(this.imageListTax.Images[2]);
                }
            }
            else
            {
                utnNode = utnParentNode.Nodes[strCategory + "-" + strKeyString];
            }

            return utnNode;
        }

        //-- Called when an item is deleted from the taxonomy - resets the site-defined indicator if no items are left in it.
        private void ResetEmptySitePopulatedIndicator()
        {
            // Only site-defined taxonomies show the item-count warning, so other selections need
            // no icon update.
            if (iCareUtilities.RowToValStr(this.SelectedTaxDataRow, "TAX_SITE_DEFINED") == "YES")
            {
                Infragistics.Win.UltraWinTree.UltraTreeNode current = this.utrTaxonomies.SelectedNodes[0];
                // Matching is by displayed name rather than key, so every copy of the leaf across
                // all branches is updated together.
                string strTaxName = current.Text;

                foreach (Infragistics.Win.UltraWinTree.UltraTreeNode utnRootIterator in this.utrTaxonomies.Nodes)
                {
                    // Walks each root recursively; a taxonomy can have copies at several depths,
                    // such as under Registers/R/C.
                    this.IterateNodes(utnRootIterator, strTaxName);
                }
            }
        }
        private void IterateNodes(Infragistics.Win.UltraWinTree.UltraTreeNode utnNode, string strTaxName)
        {
            // A branch whose text equals the name is passed over here, since it has no DataKey,
            // but its children are still visited below.
            if (utnNode.Text == strTaxName)
            {
                //-- We know we have to do stuff with it.
                if (utnNode.DataKey != null) //-- Data key only, non-categoriacl node.
                {
                    //-- Each taxonomy item can have both a "hand" (being site-editable) and exclamation (if it has no children) image.
                    // Get rid of the exclamation (as if there are no children it is always only, by definition, at index 1 of the node's LeftImages collection).
                    if (this.ugdTaxItems.Rows.Count > 0)
                    {
                        // The grid now holds items, so the warning at index 1 is removed; a leaf
                        // with only its site-defined image is left as is.
                        if (utnNode.LeftImages.Count == 2)
                        {
                            utnNode.LeftImages.RemoveAt(1);
                        }
                    }
                    else
                    {
                        // The grid is empty, so the warning is added back only if it is missing,
                        // which keeps repeated calls from stacking it.
                        if (utnNode.LeftImages.Count == 1)
                        {
                            utnNode.LeftImages.Add(this.imageListTax.Images[3]);
                        }
                    }
                }
            }

            // Recurses into children whether or not this node matched.
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode utnIterator in utnNode.Nodes)
            {
                this.IterateNodes(utnIterator, strTaxName);
            }
        }

        //-- Apply any changes made to the displayed taxonomy.
        // Called on OK (if changes are pending) and Apply.
        private void ApplyChanges()
        {
            // No leaf has been loaded yet, so there is nothing to send or reload.
            if(this.ugdTaxItems.DataSource==null) return;

            // GetChanges returns a separate table holding only the Added, Deleted and Modified
            // rows, or null when there are none. Looping over this copy leaves the bound table
            // intact until the reload below.
            DataTable dtTaxItems = ((DataView)this.ugdTaxItems.DataSource).Table.GetChanges();

            string strRPCParams;
            if (dtTaxItems != null)
            {
                foreach (DataRow drTaxItem in dtTaxItems.Rows)
                {
                    strRPCParams = "";
                    switch (drTaxItem.RowState)
                    {
                        case DataRowState.Added:
                            // Worked example: taxonomy IEN T with LOW_IEN and HIGH_IEN both equal
                            // to I (as the Add button builds them) sends "BQI ADD TAXONOMY
                            // ITEM^T^I^I".
                            strRPCParams = @"BQI ADD TAXONOMY ITEM";
                            strRPCParams += @"^" + iCareUtilities.RowToValStr(this.SelectedTaxDataRow, "TAXONOMY_IEN");
                            strRPCParams += @"^" + iCareUtilities.RowToValStr(drTaxItem, "LOW_IEN");
                            strRPCParams += @"^" + iCareUtilities.RowToValStr(drTaxItem, "HIGH_IEN");
                            //-- iCare XLATE EXPECTED
                            DataTable dtReturn = iCareDocumentManager.Current.RPMSDataTable(strRPCParams, "tmp_TaxItems");

                            // Success means exactly one reply row whose RESULT is "1". Any other
                            // reply shows a message, but the loop goes on with the remaining rows,
                            // and the reload still runs.
                            if (!(dtReturn.Rows.Count == 1 && iCareUtilities.RowToValStr(dtReturn.Rows[0], "RESULT") == "1"))
                            {
                                MessageBox.Show("A problem was encountered while attempting to add item '" + iCareUtilities.RowToValStr(drTaxItem, "LOW_VALUE") + "' to the taxonomy.", "Operation Failed", MessageBoxButtons.OK);
                            }
                            break;
                        case DataRowState.Deleted:
                            strRPCParams = @"BQI DELETE TAXONOMY ITEM";
                            strRPCParams += @"^" + iCareUtilities.RowToValStr(this.SelectedTaxDataRow, "TAXONOMY_IEN");
                            // ADO.NET does not allow reading the current version of a Deleted row,
                            // so the Original version of TVAL_IEN is used.
                            strRPCParams += @"^" + drTaxItem["TVAL_IEN", System.Data.DataRowVersion.Original].ToString();
                            //-- iCare XLATE EXPECTED
                            DataTable dtReturn2 = iCareDocumentManager.Current.RPMSDataTable(strRPCParams, "tmp_TaxItems");
                            if (!(dtReturn2.Rows.Count == 1 && iCareUtilities.RowToValStr(dtReturn2.Rows[0], "RESULT") == "1"))
                            {
                                MessageBox.Show("A problem was encountered while attempting to delete item '" + iCareUtilities.RowToValStr(drTaxItem, "LOW_VALUE") + "' from the taxonomy.", "Operation Failed", MessageBoxButtons.OK);
                            }
                            break;
                        //-- Only an IEN update is possible.
                        case DataRowState.Modified:
                            // Modified rows send only the CODE column, and their reply is not
                            // checked.
                            strRPCParams = @"BQI TAXONOMY UPDATE ITEM^" + iCareUtilities.RowToValStr(drTaxItem, "CODE");
                            //-- iCare XLATE EXPECTED
                            DataTable dtReturn3 = iCareDocumentManager.Current.RPMSDataTable(strRPCParams, "tmp_TaxItems");
                            break;
                    }
                }
            }

            //-- Finally, reset the view and repull the DataView list to reflect any changes.
            DataTable dtv = ((DataView)this.ugdTaxItems.DataSource).Table;
            // Clear discards every local row, including any whose call failed, and the table is
            // then refilled with what the server now holds. The same DataTable object is reused,
            // so the grid's DataView stays bound.
            dtv.Clear();
            // SelectedTaxDataRow still names the taxonomy being edited when this runs from
            // BeforeSelect, because the tree selection has not moved yet.
            string strRPCName = @"BQI GET TAXONOMY ITEMS^" + iCareUtilities.RowToValStr(this.SelectedTaxDataRow, "TAXONOMY_IEN");
            DataTable dtResultTable = iCareDocumentManager.Current.RPMSDataTable(strRPCName, @"tmp_TaxItemsReload");

            foreach (DataRow result in dtResultTable.Rows)
            {
                dtv.ImportRow(result);
            }

            this.ugdTaxItems.Selected.Rows.Clear();
            if (this.ugdTaxItems.Rows.Count > 0)
            {
                this.ugdTaxItems.Rows[0].Activate();
                this.ugdTaxItems.Rows[0].Selected = true;
                this.ugdTaxItems.SetPivotItem(this.ugdTaxItems.Rows[0], false);
            }
            ((DataView)this.ugdTaxItems.DataSource).Table.AcceptChanges();

            // The AcceptChanges just above marks the reloaded rows unchanged. GetChanges then
            // returns null, so BeforeSelect will not prompt for this taxonomy again.
            this.ubtnApply.Enabled = false;

            // Runs after the reload, so the warning icons follow the item count the server
            // returned rather than the local edits.
            ResetEmptySitePopulatedIndicator();
        }

        //***********************************************************************************
        //-- User Interface Events
        //***********************************************************************************
        //-- When the taxonomy tree selection changes (or is activated for the first time)...
        private void utrTaxonomies_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
        {
            // The finally block restores the cursor on every exit, including the early return and
            // any exception from the RPC calls.
            try
            {
                // A change that only deselects leaves the panel as it was.
                if (e.NewSelections.Count == 0) return;

                //-- The DataKey is added in the AfterSelect (not BeforeSelect) - we need to know if it's the kind of row we want...
                if (e.NewSelections[0].DataKey != null)
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // Edit mode needs both a TAX_SITE_DEFINED of exactly "YES" and edit rights;
                    // failing either one gives the read-only branch below.
                    if (iCareUtilities.RowToValStr((DataRow)e.NewSelections[0].DataKey, "TAX_SITE_DEFINED") == "YES" && this.UserHasEditRights)
                    {
                        this.lblTaxItemHeader.Text = "Currently Editing: " + e.NewSelections[0].Text;
                        // Same toolbar setup as InitializeForm, except that the export title and
                        // print header use the selected taxonomy's name instead of the form title.
                        ugtbTaxMaint.MoveToDefaultPos();
                        ugtbTaxMaint.PrintDocument.Header.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                        ugtbTaxMaint.PrintDocument.Header.Appearance.FontData.SizeInPoints = 14;
                        ugtbTaxMaint.PrintDocument.FitWidthToPages = 0;
                        ugtbTaxMaint.PrintDocument.DefaultPageSettings.Landscape = true;

                        string strFullUserName = iCareDocumentManager.Current.ConnectInfo.UserName;
                        string[] strNames = strFullUserName.Split(',');

                        string strFName = strNames[0].Substring(0, 1);
                        string strLName = strNames[1].Substring(0, 1);

                        ugtbTaxMaint.PreventHeader = false;
                        ugtbTaxMaint.ExcelExportDocumentTitle = e.NewSelections[0].Text;
                        ugtbTaxMaint.UserInitials = strLName + strFName;
                        ugtbTaxMaint.ExcelExportConfHeader = "TAXONOMY DETAIL";

                        ugtbTaxMaint.PrintDocument.Header.TextCenter = "TAXONOMY DETAIL - [" + System.DateTime.Now.ToString(iCareUtilities.DateConfDispFormat()) + "] - [" + strLName + strFName + "]\n" + e.NewSelections[0].Text + "\n\n";

                        this.lblTaxNonEdit.Visible = false;
                        this.ubtnCommAdd.Visible = true;
                        this.ubtnCommDelete.Visible = true;
                        this.ubtnApply.Visible = true;
                        // A fresh load has nothing pending, so Apply starts disabled until an Add
                        // or Remove.
                        this.ubtnApply.Enabled = false;
                    }
                    else
                    {
                        this.lblTaxItemHeader.Text = "Currently Viewing: " + e.NewSelections[0].Text;
                        ugtbTaxMaint.MoveToDefaultPos();
                        ugtbTaxMaint.PrintDocument.Header.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                        ugtbTaxMaint.PrintDocument.Header.Appearance.FontData.SizeInPoints = 14;
                        ugtbTaxMaint.PrintDocument.FitWidthToPages = 0;
                        ugtbTaxMaint.PrintDocument.DefaultPageSettings.Landscape = true;

                        string strFullUserName = iCareDocumentManager.Current.ConnectInfo.UserName;
                        string[] strNames = strFullUserName.Split(',');

                        string strFName = strNames[0].Substring(0, 1);
                        string strLName = strNames[1].Substring(0, 1);

                        ugtbTaxMaint.PreventHeader = false;
                        ugtbTaxMaint.ExcelExportDocumentTitle = e.NewSelections[0].Text;
                        ugtbTaxMaint.UserInitials = strLName + strFName;
                        ugtbTaxMaint.ExcelExportConfHeader = "TAXONOMY DETAIL";

                        ugtbTaxMaint.PrintDocument.Header.TextCenter = "TAXONOMY DETAIL - [" + System.DateTime.Now.ToString(iCareUtilities.DateConfDispFormat()) + "] - [" + strLName + strFName + "]\n" + e.NewSelections[0].Text + "\n\n";

                        this.ubtnCommAdd.Visible = false;
                        this.ubtnCommDelete.Visible = false;

                        this.ubtnApply.Visible = false;

                        // The message names whichever condition failed: a user with rights sees
                        // the not-site-editable text, and a user without rights always sees the
                        // rights text.
                        if (this.UserHasEditRights)
                        {
                            this.lblTaxNonEdit.Text = "* The selected taxonomy is not site editable";
                        }
                        else
                        {
                            this.lblTaxNonEdit.Text = "* You do not currently have access rights to edit taxonomies.\nIn order to edit taxonomy entries you will need to have the iCare Taxonomy Editor security key (BQIZTXED) added to your RPMS user account.";
                        }
                        this.lblTaxNonEdit.Visible = true;


                    }

                    // Repaints the header and buttons before the blocking RPC below, so the user
                    // sees the new state while waiting.
                    this.Update();

                    Cursor.Current = Cursors.WaitCursor;

                    //-- Even though we turn off the column view of the grid when the taxonomy selection changes,
                    // we use two different datatables since we need full control over what items get delivered.
                    string strRPCParams = @"BQI GET TAXONOMY ITEMS^" + iCareUtilities.RowToValStr((DataRow)e.NewSelections[0].DataKey, "TAXONOMY_IEN");

                    //-- iCare XLATE EXPECTED
                    DataTable dtResultTable = iCareDocumentManager.Current.RPMSDataTable(strRPCParams, "tmp_TaxItems");

                    // Each selection binds a new DataTable, so unapplied changes in the previous
                    // table are dropped here; BeforeSelect has already offered to apply them.
                    this.ugdTaxItems.DataSource = dtResultTable.DefaultView;

                    // Every column is hidden first, so only the columns chosen below for this
                    // category show.
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn ugc in this.ugdTaxItems.Rows.Band.Columns)
                    {
                        ugc.Hidden = true;
                    }

                    string strCategory = iCareUtilities.RowToValStr((DataRow)e.NewSelections[0].DataKey, "TAX_CATEGORY");
                    string strTaxID = iCareUtilities.RowToValStr((DataRow)e.NewSelections[0].DataKey, "TAX_ID");

                    // Lab Tests, Medications and Other show a single column captioned "Value
                    // Description"; every other category shows a Low/High range pair.
                    if(strCategory=="Lab Tests" || strCategory=="Medications" || strCategory=="Other")
                    {
                        this.ugdTaxItems.Rows.Band.Columns["LOW_VALUE"].Header.Caption = "Value Description";
                        this.ugdTaxItems.Rows.Band.Columns["LOW_VALUE"].Hidden = false;
                    }
                    else
                    {
                        this.ugdTaxItems.Rows.Band.Columns["LOW_VALUE"].Header.Caption = "Low Value";
                        this.ugdTaxItems.Rows.Band.Columns["LOW_VALUE"].Hidden = false;
                        this.ugdTaxItems.Rows.Band.Columns["HIGH_VALUE"].Hidden = false;
                    }

                    // The first row is preselected so that Remove has a target right away.
                    this.ugdTaxItems.Selected.Rows.Clear();
                    if (this.ugdTaxItems.Rows.Count > 0)
                    {
                        this.ugdTaxItems.Rows[0].Activate();
                        this.ugdTaxItems.Rows[0].Selected = true;
                        this.ugdTaxItems.SetPivotItem(this.ugdTaxItems.Rows[0], false);
                    }

                }
                else
                {
                    // Branch nodes reset the panel to the same prompt and hidden controls the
                    // designer starts with.
                    this.lblTaxItemHeader.Text = "{Please select a taxonomy on the left to view/edit}            ";
                    this.lblTaxNonEdit.Visible = false;

                    this.ubtnCommAdd.Visible = false;
                    this.ubtnCommDelete.Visible = false;

                    this.ubtnApply.Visible = false;

                    this.ubtnApply.Enabled = false;

                    //-- If the grid was being used, clear it.
                    if (this.ugdTaxItems.DataSource != null)
                    {
                        DataView dv = (DataView)this.ugdTaxItems.DataSource;
                        // Clear empties the previous taxonomy's rows and leaves no pending
                        // changes, so a later BeforeSelect will not prompt for them.
                        dv.Table.Clear();
                        this.Update();

                    }
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        //-- Performs a datacheck before a taxonomy selection change - if changes are pending, prompt the user to save or not.
        private void utrTaxonomies_BeforeSelect(object sender, Infragistics.Win.UltraWinTree.BeforeSelectEventArgs e)
        {
            // This fires while the old node is still selected, which is what lets ApplyChanges
            // send the pending rows to the taxonomy being left.
            if (this.ugdTaxItems.DataSource != null)
            {
                DataTable dtDataSource = ((DataView)this.ugdTaxItems.DataSource).Table.GetChanges();
                if (dtDataSource != null)
                {
                    // Yes applies the changes, and No leaves them to be dropped when AfterSelect
                    // binds the new table. Neither answer cancels the selection change.
                    if (MessageBox.Show("You have not applied your changes to the taxonomy.\n\nApply these changes now?", "Save taxonomy changes?",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        ApplyChanges();
                    }
                }
            }
        }
        /// <summary>
        /// Wired to Load in InitializeComponent; all setup runs in the constructors instead.
        /// </summary>
        private void DTaxonomyMaint_Load(object sender, EventArgs e)
        {

        }
        //-- Consume all cell activation (ie, editing because its site defined and the user has access) - cell content should never be edited.
        private void ugdTaxItems_BeforeCellActivate(object sender, Infragistics.Win.UltraWinGrid.CancelableCellEventArgs e)
        {
            // Cancelling keeps cells out of edit mode even though the designer sets AllowUpdate to
            // True. A click instead selects the whole row and makes it the anchor for range
            // selection.
            e.Cancel = true;
            this.ugdTaxItems.Selected.Rows.Clear();
            e.Cell.Row.Selected = true;
            this.ugdTaxItems.SetPivotItem(e.Cell.Row, false);
        }
        //-- Add one or more taxonomy item.
        private void ubtnCommAdd_Click(object sender, System.EventArgs e)
        {
            //-- Use the term lookup for register or non-register.  A custom term lookup could be created for these tools, but at this level that level of
            // customization doesn't seem that useful.
            DTaxonomyLookup dtLookup = new DTaxonomyLookup(iCareUtilities.RowToValStr(this.SelectedTaxDataRow,"TAXONOMY_IEN"),"","");

            // Cancel adds nothing and leaves Apply as it was.
            if (dtLookup.ShowDialog(this) == DialogResult.Cancel)
            {
            }
            else
            {
                bool bUpdated = false;
                foreach (object o in dtLookup.LookupResults)
                {
                    // Each lookup result must be an UltraGridRow; any other type makes this cast
                    // throw.
                    Infragistics.Win.UltraWinGrid.UltraGridRow ugr = (Infragistics.Win.UltraWinGrid.UltraGridRow)o;

                    string strTaxCat = iCareUtilities.RowToValStr(this.SelectedTaxDataRow, "TAX_CATEGORY");
                    string strTaxIEN = iCareUtilities.RowToValStr(this.SelectedTaxDataRow, "TAXONOMY_IEN");

                    string strName;
                    string strDesc;
                    string strIEN;
                    string sLND;

                    // Taxonomy category and IEN decide which lookup column names the item. Lab
                    // Tests taxonomies whose IEN contains neither "ATXLAB" nor "ATXAX", and every
                    // other category, reach the continue below, so each of their results is
                    // skipped without a message.
                    if (strTaxCat == "Lab Tests" && strTaxIEN.Contains("ATXLAB"))
                    {
                        strName =  iCareUtilities.UGCToStr(ugr, "NAME");
                        strDesc = iCareUtilities.UGCToStr(ugr, "NAME");
                        strIEN = iCareUtilities.UGCToStr(ugr, "IEN");
                        sLND = iCareUtilities.UGCToStr(ugr, "IEN");
                    }
                    else if (strTaxCat == "Lab Tests" && strTaxIEN.Contains("ATXAX"))
                    {
                        strName = iCareUtilities.UGCToStr(ugr, "LOINC CODE");
                        strDesc = iCareUtilities.UGCToStr(ugr, "LOINC CODE");
                        strIEN = iCareUtilities.UGCToStr(ugr, "IEN");
                        sLND = iCareUtilities.UGCToStr(ugr, "IEN");
                    }
                    else if (strTaxCat == "Medications")
                    {
                        strName = iCareUtilities.UGCToStr(ugr, "GENERIC NAME");
                        strDesc = iCareUtilities.UGCToStr(ugr, "GENERIC NAME");
                        strIEN = iCareUtilities.UGCToStr(ugr, "IEN");
                        sLND = iCareUtilities.UGCToStr(ugr, "IEN");
                    }
                    else
                    {
                        //-- Other taxonomies.
                        // Not DP - no extras!
                        continue;
                    }

                    // Rows marked Deleted are skipped, because reading their values throws in
                    // ADO.NET. Removing an item and re-adding it before Apply therefore leaves
                    // both a Deleted and an Added row, and both are sent. Results added earlier in
                    // this same loop are already in the table, so duplicates within one lookup are
                    // caught.
                    bool bAlreadyInList = false;
                    foreach (System.Data.DataRow dr in ((System.Data.DataView)this.ugdTaxItems.DataSource).Table.Rows)
                    {
                        if (dr.RowState != DataRowState.Deleted)
                        {
                            // LOW_IEN and HIGH_IEN are always filled with the same IEN by this
                            // handler, so either test catches a repeat of an item added here.
                            if (
                                iCareUtilities.RowToValStr(dr, "LOW_IEN") == strIEN
                                || iCareUtilities.RowToValStr(dr, "HIGH_IEN") == sLND
                                )
                            {
                                bAlreadyInList = true;
                                break;
                            }
                        }
                    }

                    if (bAlreadyInList)
                    {
                        MessageBox.Show("The item \"" + strName + "\" is already in the taxonomy item list.  This item will not be added.", 
                            "Taxonomy Item Already in List", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        DataTable dtDV = ((System.Data.DataView)ugdTaxItems.DataSource).Table;

                        DataRow drTemp = dtDV.NewRow();

                        // Both value columns get the same name and both IEN columns the same IEN;
                        // the range categories never reach this point.
                        drTemp["LOW_VALUE"] = strName;
                        drTemp["HIGH_VALUE"] = strDesc;
                        drTemp["LOW_IEN"] = strIEN;
                        drTemp["HIGH_IEN"] = sLND;
                        // The new row is in the Added state, so ApplyChanges later sends it
                        // through the add call.
                        dtDV.Rows.Add(drTemp);
                        bUpdated = true;
                    }
                }

                // Apply is enabled only if at least one result was actually inserted.
                if (bUpdated)
                {
                    this.ubtnApply.Enabled = true;
                }
            }
        }
        //-- Remove an item from the taxonomy, after pressing the remove button, or pressing the delete key on one or more selected rows.
        private void ubtnCommDelete_Click(object sender, System.EventArgs e)
        {
            //-- Throw a confirm during the pre-delete event of the taxonomy grid; check for that event handling code.
            int iSelem = this.ugdTaxItems.Selected.Rows.Count;

            // The confirmation prompt comes from ugdTaxItems_BeforeRowsDeleted, which the call
            // below triggers.
            if (iSelem > 0)
            {
                // The false argument keeps the grid's own prompt out, leaving only the custom
                // confirmation.
                this.ugdTaxItems.DeleteSelectedRows(false);
            }
            else
            {
                MessageBox.Show("Please select a taxonomy item to remove before pressing the remove button.", "No item selected to remove", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }
        //-- Applies any and all queued changes to the underlying taxonomy.
        private void ubtnApply_Click(object sender, System.EventArgs e)
        {
            // Sends and reloads without closing, so the user can keep editing.
            ApplyChanges();
        }
        //-- Applies any and all queued changes to the underlying taxonomy, then closes the form.
        private void ubtnOK_Click(object sender, EventArgs e)
        {
            // ApplyChanges runs whether or not anything is pending; with a leaf loaded it always
            // re-fetches the items before the form closes.
            ApplyChanges();
            this.Close();
        }
        //-- Shows the report of all taxonomies.
        private void ubtnTaxonomyReport_Click(object sender, EventArgs e)
        {
            ShowTaxonomyReport();
        }
        //-- Runs the TAXONOMY report routine.
        private void ShowTaxonomyReport()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // The taxonomy argument after '^' is left empty. The rows read below carry
                // category, name, dates, description and item values, and a row with an empty
                // LOW_VALUE is printed as having no members.
                string strRPCName = @"BQI GET TAXONOMY ITEMS^";
                DataTable dtResultTable = iCareDocumentManager.Current.RPMSDataTable(strRPCName, @"tmp_TaxListItems");

                DataView dv = dtResultTable.DefaultView;
                // Headers are printed only when a value differs from the previous row, so this
                // sort is what groups the items under their category and name.
                dv.Sort = "TAX_CATEGORY,TAXONOMY_NAME,LOW_VALUE";

                string strReport = "";
                string strTaxCategoryCheck = "";
                string strTaxNameCheck = "";
                string strTaxName;
                string strTaxDesc;
                
                // RTF control words: \par breaks a paragraph, \qc and \ql set centred and left
                // alignment, and \b and \b0 turn bold on and off.
                strReport += "\\par\\qc*** iCare Taxonomy Report ***\\par\\par ";
                strReport += "Date Report Run: " + System.DateTime.Now.ToString(iCareUtilities.DateTimeDispFormat()) + "\\par\\par ";
                strReport += "Site Where Run: " + iCareDocumentManager.Current.ConnectInfo.DivisionName + "\\par";
                strReport += @"\par Report Generated by: " + iCareDocumentManager.Current.ConnectInfo.UserName + "\\par";
                strReport += @"-------------------------------------------------------------\par\ql";

                foreach (DataRowView drv in dv)
                {
                    DataRow dr = drv.Row;

                    char[] delim = { '\n' };

                    // A new category header is written each time the category differs from the
                    // previous row's.
                    if (strTaxCategoryCheck != iCareUtilities.RowToValStr(dr, "TAX_CATEGORY"))
                    {
                        strTaxCategoryCheck = iCareUtilities.RowToValStr(dr, "TAX_CATEGORY");
                        strReport += "\\par\\b Taxonomy Category: " + strTaxCategoryCheck + "\\b0\\par";
                    }

                    if (strTaxNameCheck != iCareUtilities.RowToValStr(dr, "TAXONOMY_NAME"))
                    {
                        strTaxNameCheck = iCareUtilities.RowToValStr(dr, "TAXONOMY_NAME");
                        strTaxName = "\\par\\b   Name: " + strTaxNameCheck;
                        // PadRight counts the 15 characters of "\par\b   Name: " too, so names up
                        // to 44 characters line "Created:" up at column 59. Longer names push it
                        // right, because PadRight never truncates. An empty date prints only its
                        // label.
                        strReport += strTaxName.PadRight(59) + "Created:  " + (String.IsNullOrEmpty(iCareUtilities.RowToValStr(dr, "DATE_CREATED")) ? String.Empty : iCareUtilities.RowToValDT(dr, "DATE_CREATED").ToString(iCareUtilities.DateDispFormat())) + @"\b0";

                        strTaxDesc = "\\par\\b   Desc: " + iCareUtilities.RowToValStr(dr, "TAX_DESC");
                        strReport += strTaxDesc.PadRight(59) + "Modified: " + (String.IsNullOrEmpty(iCareUtilities.RowToValStr(dr, "DATE_MODIFIED")) ? String.Empty : iCareUtilities.RowToValDT(dr, "DATE_MODIFIED").ToString(iCareUtilities.DateDispFormat())) + @"\b0\par";

                        // Only the range categories get Low/High column headings; the other three
                        // print a single value per line.
                        if (strTaxCategoryCheck != "Lab Tests" && strTaxCategoryCheck != "Medications" && strTaxCategoryCheck != "Other")
                        {
                            strReport += "      " + "Low Value".PadRight(20) + "High Value".PadRight(20) + @"\par";
                        }
                    }
                    // An empty LOW_VALUE means the taxonomy has no items and prints a placeholder
                    // line instead.
                    if (iCareUtilities.RowToValStr(dr, "LOW_VALUE") != "")
                    {
                        if (strTaxCategoryCheck != "Lab Tests" && strTaxCategoryCheck != "Medications" && strTaxCategoryCheck != "Other")
                        {
                            strReport += "      " + iCareUtilities.RowToValStr(dr, "LOW_VALUE").PadRight(20) + iCareUtilities.RowToValStr(dr, "HIGH_VALUE").PadRight(20) + @"\par";
                        }
                        else
                        {
                            strReport += "      " + iCareUtilities.RowToValStr(dr, "LOW_VALUE").PadRight(20) + @"\par";
                        }
                    }
                    else
                    {
                        strReport += "      " + "(No Members Defined)".PadLeft(20) + @"\par";
                    }
                }


                // Wrapping the body in an \rtf1\ansi group makes the string a complete RTF
                // document for DTextView.
                strReport = @"{\rtf1\ansi" + strReport + "}";

                DTextView dt = new DTextView("RPMS iCare - Taxonomy Report", strReport, true);

                dt.ShowDialog();

            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        //-- Called when user attempts to remove one or more taxonomy items via the delete key or panel button.
        private void ugdTaxItems_BeforeRowsDeleted(object sender, Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventArgs e)
        {
            // A hidden Remove button means the taxonomy is read-only, so deletes from the Delete
            // key are blocked here too.
            if (!this.ubtnCommDelete.Visible)
            {
                e.Cancel = true;
            }
            else
            {
                int iSelem = this.ugdTaxItems.Selected.Rows.Count;
                // The else below pairs with the MessageBox test. With zero rows selected neither
                // branch runs, and e is left as the grid set it.
                if (iSelem > 0)
                if (MessageBox.Show("Are you sure you want to remove " + iSelem.ToString() + " selected taxonomy items(s)?", "Confirm taxonomy item remove", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // Confirmed rows become Deleted in the table, except rows added since the last
                    // Apply, which ADO.NET removes outright so they never reach the delete call.
                    this.ubtnApply.Enabled = true;
                    Cursor.Current = Cursors.Default;

                    // The custom question above replaces the grid's built-in delete prompt.
                    e.DisplayPromptMsg = false;
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }
        private void ugdTaxItems_AfterRowsDeleted(object sender, EventArgs e)
        {
            // The first remaining row is selected so that another Remove has a target.
            if(this.ugdTaxItems.Rows.Count>0)
            {
                this.ugdTaxItems.Rows[0].Activate();
                this.ugdTaxItems.Rows[0].Selected = true;
            }
        }


        private void ugd_Enter(object sender, System.EventArgs e)
        {
            if (sender != null)
            {
                Infragistics.Win.UltraWinGrid.UltraGrid ugd = (Infragistics.Win.UltraWinGrid.UltraGrid)sender;
                iCareUtilities.ugd_Enter_Common(ugd);
            }
        }
        private void ugd_Leave(object sender, System.EventArgs e)
        {
            // Once the form has begun disposing, the shared leave handling is skipped.
            if (sender != null && !this.Disposing)
            {
                Infragistics.Win.UltraWinGrid.UltraGrid ugd = (Infragistics.Win.UltraWinGrid.UltraGrid)sender;
                iCareUtilities.ugd_Leave_Common(ugd);
            }
        }
        private void utr_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter toggles expansion of each selected node that shows an expansion indicator;
            // leaves are left alone. The foreach below is the body of the count test.
            if (e.KeyCode == Keys.Enter)
            {
                Infragistics.Win.UltraWinTree.UltraTree utree = (Infragistics.Win.UltraWinTree.UltraTree)sender;
                if (utree.SelectedNodes.Count > 0)
                foreach (Infragistics.Win.UltraWinTree.UltraTreeNode utn in utree.SelectedNodes)
                {
                    if (utn != null)
                    {
                        if (utn.HasExpansionIndicator)
                        {
                            utn.Expanded = !utn.Expanded;
                        }
                    }
                }
            }
        }


        
        /// <summary>
        /// components owns the ImageList and ToolTip created with it in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Sets the tree's PathSeparator to "/", which the FullPath-based keys in CreateTreeNode
        /// depend on, and wires the tree and grid events to the handlers above. The ImageList
        /// images at indexes 1 to 3 are the ones CreateTreeNode and IterateNodes use. Cancel
        /// carries DialogResult.Cancel, so it closes the form when shown as a dialog without
        /// calling ApplyChanges.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinTree.UltraTreeColumnSet m_ColumnSet = new Infragistics.Win.UltraWinTree.UltraTreeColumnSet();
            Infragistics.Win.UltraWinTree.UltraTreeNodeColumn m_ColumnSet_TAX_CATEGORY = new Infragistics.Win.UltraWinTree.UltraTreeNodeColumn();
            Infragistics.Win.UltraWinTree.UltraTreeNodeColumn m_ColumnSet_TAXONOMY_NAME = new Infragistics.Win.UltraWinTree.UltraTreeNodeColumn();
            Infragistics.Win.UltraWinTree.UltraTreeNodeColumn m_ColumnSet_TAX_SITE_DEFINED = new Infragistics.Win.UltraWinTree.UltraTreeNodeColumn();
            Infragistics.Win.UltraWinTree.UltraTreeNodeColumn m_ColumnSet_TAX_ID = new Infragistics.Win.UltraWinTree.UltraTreeNodeColumn();
            Infragistics.Win.UltraWinTree.UltraTreeNodeColumn m_ColumnSet_TAXONOMY_IEN = new Infragistics.Win.UltraWinTree.UltraTreeNodeColumn();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FILE_NAME");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FILE_NBR");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TVAL_IEN");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LOW_VALUE", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HIGH_VALUE");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TAX_DESC");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LOW_VALUE_IEN");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HIGH_VALUE_IEN");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DTaxonomyMaint));
            this.utrTaxonomies = new Infragistics.Win.UltraWinTree.UltraTree();
            this.ugdTaxItems = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.lblTaxItemHeader = new System.Windows.Forms.Label();
            this.ubtnCommAdd = new Infragistics.Win.Misc.UltraButton();
            this.ubtnCommDelete = new Infragistics.Win.Misc.UltraButton();
            this.ubtnApply = new Infragistics.Win.Misc.UltraButton();
            this.ubtnOK = new Infragistics.Win.Misc.UltraButton();
            this.ubtnCancel = new Infragistics.Win.Misc.UltraButton();
            this.pnlTaxItems = new System.Windows.Forms.Panel();
            this.ugtbTaxMaint = new GalvoZa.iCare.ultraGridToolbar();
            this.lblTaxNonEdit = new System.Windows.Forms.Label();
            this.imageListTax = new System.Windows.Forms.ImageList(this.components);
            this.ttSiteTaxEmpty = new System.Windows.Forms.ToolTip(this.components);
            this.ubtnTaxonomyReport = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.utrTaxonomies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdTaxItems)).BeginInit();
            this.pnlTaxItems.SuspendLayout();
            this.SuspendLayout();
            // 
            // utrTaxonomies
            // 
            m_ColumnSet.AllowColMoving = Infragistics.Win.Layout.GridBagLayoutAllowMoving.WithinGroupOnly;
            m_ColumnSet_TAX_CATEGORY.Key = "TAX_CATEGORY";
            m_ColumnSet_TAX_CATEGORY.LayoutInfo.OriginX = 0;
            m_ColumnSet_TAX_CATEGORY.LayoutInfo.OriginY = 0;
            m_ColumnSet_TAX_CATEGORY.LayoutInfo.SpanX = 2;
            m_ColumnSet_TAX_CATEGORY.LayoutInfo.SpanY = 2;
            m_ColumnSet_TAX_CATEGORY.SortType = Infragistics.Win.UltraWinTree.SortType.Ascending;
            m_ColumnSet_TAXONOMY_NAME.Key = "TAXONOMY_NAME";
            m_ColumnSet_TAXONOMY_NAME.LayoutInfo.OriginX = 1;
            m_ColumnSet_TAXONOMY_NAME.LayoutInfo.OriginY = 2;
            m_ColumnSet_TAXONOMY_NAME.LayoutInfo.SpanX = 2;
            m_ColumnSet_TAXONOMY_NAME.LayoutInfo.SpanY = 2;
            m_ColumnSet_TAXONOMY_NAME.SortType = Infragistics.Win.UltraWinTree.SortType.Ascending;
            m_ColumnSet_TAX_SITE_DEFINED.Key = "TAX_SITE_DEFINED";
            m_ColumnSet_TAX_SITE_DEFINED.LayoutInfo.OriginX = 6;
            m_ColumnSet_TAX_SITE_DEFINED.LayoutInfo.OriginY = 0;
            m_ColumnSet_TAX_SITE_DEFINED.LayoutInfo.SpanX = 2;
            m_ColumnSet_TAX_SITE_DEFINED.LayoutInfo.SpanY = 2;
            m_ColumnSet_TAX_ID.Key = "TAX_ID";
            m_ColumnSet_TAX_ID.LayoutInfo.OriginX = 2;
            m_ColumnSet_TAX_ID.LayoutInfo.OriginY = 0;
            m_ColumnSet_TAX_ID.LayoutInfo.SpanX = 2;
            m_ColumnSet_TAX_ID.LayoutInfo.SpanY = 2;
            m_ColumnSet_TAXONOMY_IEN.Key = "TAXONOMY_IEN";
            m_ColumnSet_TAXONOMY_IEN.LayoutInfo.OriginX = 4;
            m_ColumnSet_TAXONOMY_IEN.LayoutInfo.OriginY = 0;
            m_ColumnSet_TAXONOMY_IEN.LayoutInfo.SpanX = 2;
            m_ColumnSet_TAXONOMY_IEN.LayoutInfo.SpanY = 2;
            m_ColumnSet.Columns.Add(m_ColumnSet_TAX_CATEGORY);
            m_ColumnSet.Columns.Add(m_ColumnSet_TAXONOMY_NAME);
            m_ColumnSet.Columns.Add(m_ColumnSet_TAX_SITE_DEFINED);
            m_ColumnSet.Columns.Add(m_ColumnSet_TAX_ID);
            m_ColumnSet.Columns.Add(m_ColumnSet_TAXONOMY_IEN);
            this.utrTaxonomies.ColumnSettings.RootColumnSet = m_ColumnSet;
            this.utrTaxonomies.ExpansionIndicatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.utrTaxonomies.HideSelection = false;
            this.utrTaxonomies.Location = new System.Drawing.Point(12, 12);
            this.utrTaxonomies.Name = "utrTaxonomies";
            this.utrTaxonomies.PathSeparator = "/";
            this.utrTaxonomies.Size = new System.Drawing.Size(327, 490);
            this.utrTaxonomies.TabIndex = 0;
            this.utrTaxonomies.ViewStyle = Infragistics.Win.UltraWinTree.ViewStyle.Standard;
            this.utrTaxonomies.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.utrTaxonomies_AfterSelect);
            this.utrTaxonomies.KeyDown += new System.Windows.Forms.KeyEventHandler(this.utr_KeyDown);
            this.utrTaxonomies.BeforeSelect += new Infragistics.Win.UltraWinTree.BeforeNodeSelectEventHandler(this.utrTaxonomies_BeforeSelect);
            // 
            // ugdTaxItems
            // 
            appearance44.BackColor = System.Drawing.SystemColors.Window;
            appearance44.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdTaxItems.DisplayLayout.Appearance = appearance44;
            this.ugdTaxItems.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn7.Header.Caption = "File Name";
            ultraGridColumn7.Header.VisiblePosition = 0;
            ultraGridColumn7.Hidden = true;
            ultraGridColumn9.Header.Caption = "File Number";
            ultraGridColumn9.Header.VisiblePosition = 1;
            ultraGridColumn9.Hidden = true;
            ultraGridColumn10.Header.VisiblePosition = 2;
            ultraGridColumn10.Hidden = true;
            ultraGridColumn15.Header.Caption = "Low Value";
            ultraGridColumn15.Header.VisiblePosition = 3;
            ultraGridColumn15.Width = 160;
            ultraGridColumn17.Header.Caption = "High Value";
            ultraGridColumn17.Header.VisiblePosition = 4;
            ultraGridColumn17.Width = 174;
            ultraGridColumn8.Header.VisiblePosition = 5;
            ultraGridColumn8.Hidden = true;
            ultraGridColumn8.Width = 76;
            ultraGridColumn11.Header.VisiblePosition = 6;
            ultraGridColumn11.Hidden = true;
            ultraGridColumn11.Width = 166;
            ultraGridColumn3.Header.VisiblePosition = 7;
            ultraGridColumn3.Hidden = true;
            ultraGridColumn3.Width = 334;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn7,
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn15,
            ultraGridColumn17,
            ultraGridColumn8,
            ultraGridColumn11,
            ultraGridColumn3});
            this.ugdTaxItems.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ugdTaxItems.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdTaxItems.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance12.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            appearance12.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdTaxItems.DisplayLayout.GroupByBox.Appearance = appearance12;
            appearance13.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugdTaxItems.DisplayLayout.GroupByBox.BandLabelAppearance = appearance13;
            this.ugdTaxItems.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdTaxItems.DisplayLayout.GroupByBox.Hidden = true;
            appearance14.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance14.BackColor2 = System.Drawing.SystemColors.Control;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.DiagonalDownRight;
            appearance14.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugdTaxItems.DisplayLayout.GroupByBox.PromptAppearance = appearance14;
            this.ugdTaxItems.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdTaxItems.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdTaxItems.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            this.ugdTaxItems.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinBand;
            this.ugdTaxItems.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.WithinBand;
            this.ugdTaxItems.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            this.ugdTaxItems.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.ugdTaxItems.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdTaxItems.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance4.BackColor = System.Drawing.SystemColors.Window;
            this.ugdTaxItems.DisplayLayout.Override.CardAreaAppearance = appearance4;
            appearance15.BorderColor = System.Drawing.Color.Silver;
            appearance15.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdTaxItems.DisplayLayout.Override.CellAppearance = appearance15;
            this.ugdTaxItems.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ugdTaxItems.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.True;
            this.ugdTaxItems.DisplayLayout.Override.CellPadding = 0;
            appearance16.BackColor = System.Drawing.SystemColors.Control;
            appearance16.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance16.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.DiagonalDownRight;
            appearance16.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdTaxItems.DisplayLayout.Override.GroupByRowAppearance = appearance16;
            appearance17.TextHAlignAsString = "Left";
            appearance17.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdTaxItems.DisplayLayout.Override.HeaderAppearance = appearance17;
            this.ugdTaxItems.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.ugdTaxItems.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance18.BackColor = System.Drawing.SystemColors.Window;
            appearance18.BorderColor = System.Drawing.Color.Silver;
            this.ugdTaxItems.DisplayLayout.Override.RowAppearance = appearance18;
            this.ugdTaxItems.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.SeparateElement;
            this.ugdTaxItems.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.ugdTaxItems.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
            appearance19.BackColor = System.Drawing.SystemColors.Highlight;
            appearance19.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdTaxItems.DisplayLayout.Override.SelectedRowAppearance = appearance19;
            this.ugdTaxItems.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ugdTaxItems.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ugdTaxItems.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.ExtendedAutoDrag;
            appearance3.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdTaxItems.DisplayLayout.Override.TemplateAddRowAppearance = appearance3;
            this.ugdTaxItems.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdTaxItems.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdTaxItems.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.Grid;
            this.ugdTaxItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ugdTaxItems.Location = new System.Drawing.Point(17, 46);
            this.ugdTaxItems.Name = "ugdTaxItems";
            this.ugdTaxItems.Size = new System.Drawing.Size(355, 352);
            this.ugdTaxItems.TabIndex = 1;
            this.ugdTaxItems.Text = "ultraGrid1";
            this.ugdTaxItems.AfterRowsDeleted += new System.EventHandler(this.ugdTaxItems_AfterRowsDeleted);
            this.ugdTaxItems.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.ugdTaxItems_BeforeRowsDeleted);
            this.ugdTaxItems.Enter += new System.EventHandler(this.ugd_Enter);
            this.ugdTaxItems.Leave += new System.EventHandler(this.ugd_Leave);
            this.ugdTaxItems.BeforeCellActivate += new Infragistics.Win.UltraWinGrid.CancelableCellEventHandler(this.ugdTaxItems_BeforeCellActivate);
            // 
            // lblTaxItemHeader
            // 
            this.lblTaxItemHeader.AutoSize = true;
            this.lblTaxItemHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTaxItemHeader.Location = new System.Drawing.Point(19, 7);
            this.lblTaxItemHeader.Name = "lblTaxItemHeader";
            this.lblTaxItemHeader.Size = new System.Drawing.Size(367, 17);
            this.lblTaxItemHeader.TabIndex = 0;
            this.lblTaxItemHeader.Text = "{Please select a taxonomy on the left to view/edit}            ";
            // 
            // ubtnCommAdd
            // 
            this.ubtnCommAdd.Location = new System.Drawing.Point(129, 453);
            this.ubtnCommAdd.Name = "ubtnCommAdd";
            this.ubtnCommAdd.Size = new System.Drawing.Size(64, 23);
            this.ubtnCommAdd.TabIndex = 3;
            this.ubtnCommAdd.Text = "Add";
            this.ubtnCommAdd.Visible = false;
            this.ubtnCommAdd.Click += new System.EventHandler(this.ubtnCommAdd_Click);
            // 
            // ubtnCommDelete
            // 
            this.ubtnCommDelete.Location = new System.Drawing.Point(199, 453);
            this.ubtnCommDelete.Name = "ubtnCommDelete";
            this.ubtnCommDelete.Size = new System.Drawing.Size(64, 23);
            this.ubtnCommDelete.TabIndex = 4;
            this.ubtnCommDelete.Text = "Remove";
            this.ubtnCommDelete.Visible = false;
            this.ubtnCommDelete.Click += new System.EventHandler(this.ubtnCommDelete_Click);
            // 
            // ubtnApply
            // 
            this.ubtnApply.Enabled = false;
            this.ubtnApply.Location = new System.Drawing.Point(475, 519);
            this.ubtnApply.Name = "ubtnApply";
            this.ubtnApply.Size = new System.Drawing.Size(78, 28);
            this.ubtnApply.TabIndex = 3;
            this.ubtnApply.Text = "Apply";
            this.ubtnApply.Click += new System.EventHandler(this.ubtnApply_Click);
            // 
            // ubtnOK
            // 
            this.ubtnOK.Location = new System.Drawing.Point(574, 519);
            this.ubtnOK.Name = "ubtnOK";
            this.ubtnOK.Size = new System.Drawing.Size(78, 28);
            this.ubtnOK.TabIndex = 4;
            this.ubtnOK.Text = "OK";
            this.ubtnOK.Click += new System.EventHandler(this.ubtnOK_Click);
            // 
            // ubtnCancel
            // 
            this.ubtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ubtnCancel.Location = new System.Drawing.Point(658, 519);
            this.ubtnCancel.Name = "ubtnCancel";
            this.ubtnCancel.Size = new System.Drawing.Size(78, 28);
            this.ubtnCancel.TabIndex = 5;
            this.ubtnCancel.Text = "Cancel";
            // 
            // pnlTaxItems
            // 
            this.pnlTaxItems.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTaxItems.Controls.Add(this.ugtbTaxMaint);
            this.pnlTaxItems.Controls.Add(this.lblTaxNonEdit);
            this.pnlTaxItems.Controls.Add(this.ubtnCommDelete);
            this.pnlTaxItems.Controls.Add(this.ubtnCommAdd);
            this.pnlTaxItems.Controls.Add(this.lblTaxItemHeader);
            this.pnlTaxItems.Controls.Add(this.ugdTaxItems);
            this.pnlTaxItems.Location = new System.Drawing.Point(345, 12);
            this.pnlTaxItems.Name = "pnlTaxItems";
            this.pnlTaxItems.Size = new System.Drawing.Size(391, 490);
            this.pnlTaxItems.TabIndex = 1;
            // 
            // ugtbTaxMaint
            // 
            this.ugtbTaxMaint.BackColor = System.Drawing.Color.Transparent;
            this.ugtbTaxMaint.ExcelExportConfHeader = "";
            this.ugtbTaxMaint.ExcelExportDocumentTitle = "";
            this.ugtbTaxMaint.IsAutoPositioning = true;
            this.ugtbTaxMaint.Location = new System.Drawing.Point(276, 22);
            this.ugtbTaxMaint.Name = "ugtbTaxMaint";
            this.ugtbTaxMaint.PreventHeader = false;
            this.ugtbTaxMaint.Size = new System.Drawing.Size(96, 21);
            this.ugtbTaxMaint.TabIndex = 30;
            this.ugtbTaxMaint.ultraGridBinding = this.ugdTaxItems;
            this.ugtbTaxMaint.UserInitials = "";
            // 
            // lblTaxNonEdit
            // 
            this.lblTaxNonEdit.Location = new System.Drawing.Point(19, 401);
            this.lblTaxNonEdit.Name = "lblTaxNonEdit";
            this.lblTaxNonEdit.Size = new System.Drawing.Size(353, 49);
            this.lblTaxNonEdit.TabIndex = 29;
            this.lblTaxNonEdit.Text = "* The selected taxonomy is not site editable";
            this.lblTaxNonEdit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTaxNonEdit.Visible = false;
            // 
            // imageListTax
            // 
            this.imageListTax.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTax.ImageStream")));
            this.imageListTax.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageListTax.Images.SetKeyName(0, "Webcontrol_Editorzone.bmp");
            this.imageListTax.Images.SetKeyName(1, "EditTable.bmp");
            this.imageListTax.Images.SetKeyName(2, "BlankSpacer.bmp");
            this.imageListTax.Images.SetKeyName(3, "Warning.bmp");
            // 
            // ttSiteTaxEmpty
            // 
            this.ttSiteTaxEmpty.AutomaticDelay = 100;
            this.ttSiteTaxEmpty.ShowAlways = true;
            // 
            // ubtnTaxonomyReport
            // 
            this.ubtnTaxonomyReport.Location = new System.Drawing.Point(12, 519);
            this.ubtnTaxonomyReport.Name = "ubtnTaxonomyReport";
            this.ubtnTaxonomyReport.Size = new System.Drawing.Size(178, 28);
            this.ubtnTaxonomyReport.TabIndex = 2;
            this.ubtnTaxonomyReport.Text = "View Report of All Taxonomies";
            this.ubtnTaxonomyReport.Click += new System.EventHandler(this.ubtnTaxonomyReport_Click);
            // 
            // DTaxonomyMaint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(750, 558);
            this.Controls.Add(this.ubtnTaxonomyReport);
            this.Controls.Add(this.pnlTaxItems);
            this.Controls.Add(this.ubtnCancel);
            this.Controls.Add(this.ubtnOK);
            this.Controls.Add(this.utrTaxonomies);
            this.Controls.Add(this.ubtnApply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DTaxonomyMaint";
            this.Text = "iCare Taxonomy View/Edit";
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            this.Load += new System.EventHandler(this.DTaxonomyMaint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.utrTaxonomies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdTaxItems)).EndInit();
            this.pnlTaxItems.ResumeLayout(false);
            this.pnlTaxItems.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
