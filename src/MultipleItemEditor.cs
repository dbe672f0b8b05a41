/*
 * A grid control that edits the rows of a DataTable or DataView. Toolbar clicks all go through
 * utbmMain_ToolClick. Add, Edit and Delete work on the grid unless ReadOnly is set. OK and Cancel
 * first raise a cancellable Before event, then set DialogResult and raise the After event.
 * UpdateList reports the table's pending changes, and AcceptChanges clears them, so a caller
 * should save UpdateList before calling AcceptChanges.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

namespace iCareControlLibrary1
{
    /// <summary>
    /// Edits the rows of a table in a grid with an Add / Edit / Delete toolbar and optional OK
    /// and Cancel buttons: the repeating fields (notes, conditions, races ...) of the edit forms.
    /// UpdateList holds the rows changed since the last AcceptChanges; ExternalRPCText holds the
    /// calls that load and save them and SubDefDataTable their field definitions.
    /// </summary>
    public class MultipleItemEditor : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private UltraToolbarsManager utbmMain;
        private UltraToolbarsDockArea utbdaTop;
        private System.Windows.Forms.Panel pnlGrid;
        private UltraGrid ugdItems;
        private object m_DataSource;
        /// <summary>
        /// Starts as an instance, and the setter below turns null into a new one, so the getter
        /// never returns null.
        /// </summary>
        private ExternalRPCText m_ExternalRPCText = new ExternalRPCText();
        private DataTable m_dtSubDef;
        private bool m_bReadOnly;
        private bool m_bShowOKCancel;
        private DialogResult m_DialogResult = DialogResult.None;

        public event CancelEventHandler BeforeOKClick;
        public event EventHandler AfterOKClick;
        public event CancelEventHandler BeforeCancelClick;
        public event EventHandler AfterCancelClick;

        public MultipleItemEditor()
            : this(false)
        {
        }

        public MultipleItemEditor(bool bShowOKCancel)
        {
            // Must come before ShowOKCancel is set, because that setter looks up the "OK" and
            // "Cancel" tools, which InitializeComponent adds.
            InitializeComponent();
            ShowOKCancel = bShowOKCancel;
        }

        public UltraGrid UltraGrid
        {
            get { return ugdItems; }
        }

        public UltraToolbarsManager UltraToolBarManager
        {
            get { return utbmMain; }
        }

        /// <summary>
        /// The DataTable or DataView the grid edits, as it was assigned.
        /// </summary>
        public object DataSource
        {
            get { return m_DataSource; }
            set
            {
                m_DataSource = value;
                // The raw value is kept so that Table can reach the underlying DataTable when the
                // grid is bound to a DataView.
                ugdItems.DataSource = value;
            }
        }

        public ExternalRPCText ExternalRPCText
        {
            get { return m_ExternalRPCText; }
            set { m_ExternalRPCText = value ?? new ExternalRPCText(); }
        }

        public DataTable SubDefDataTable
        {
            get { return m_dtSubDef; }
            set { m_dtSubDef = value; }
        }

        /// <summary>
        /// The button the last OK or Cancel click stood for.
        /// </summary>
        public DialogResult DialogResult
        {
            get { return m_DialogResult; }
            set { m_DialogResult = value; }
        }

        public object DropDownEditorButton { get; set; }

        public Control UltraTextEditor { get; set; }

        public bool ReadOnly
        {
            get { return m_bReadOnly; }
            set
            {
                m_bReadOnly = value;
                // Hides the editing tools and blocks grid updates and deletes. AllowAddNew is left
                // as set, and utbmMain_ToolClick checks m_bReadOnly again.
                utbmMain.Tools["Add"].SharedProps.Visible = !value;
                utbmMain.Tools["Edit"].SharedProps.Visible = !value;
                utbmMain.Tools["Delete"].SharedProps.Visible = !value;
                ugdItems.DisplayLayout.Override.AllowUpdate = value ? DefaultableBoolean.False : DefaultableBoolean.True;
                ugdItems.DisplayLayout.Override.AllowDelete = value ? DefaultableBoolean.False : DefaultableBoolean.True;
            }
        }

        public bool ShowOKCancel
        {
            get { return m_bShowOKCancel; }
            set
            {
                m_bShowOKCancel = value;
                utbmMain.Tools["OK"].SharedProps.Visible = value;
                utbmMain.Tools["Cancel"].SharedProps.Visible = value;
            }
        }

        private DataTable Table
        {
            get
            {
                // Falls back to the grid's own DataSource when none was given here. A DataView
                // gives its whole table, so rows hidden by its filter count too; any other source
                // gives null.
                object source = m_DataSource ?? ugdItems.DataSource;
                if (source is DataView) return ((DataView)source).Table;
                return source as DataTable;
            }
        }

        /// <summary>
        /// The rows added, changed or deleted since the last AcceptChanges; null when none.
        /// </summary>
        public DataTable UpdateList
        {
            get
            {
                // Pushes a cell edit still in progress into its row, so GetChanges includes the
                // value being typed.
                ugdItems.UpdateData();
                // GetChanges returns null when nothing changed.
                return Table == null ? null : Table.GetChanges();
            }
        }

        public void AcceptChanges()
        {
            // After this, UpdateList returns null until the next edit, so call it only once the
            // changes are saved.
            if (Table != null) Table.AcceptChanges();
        }

        protected virtual void OnBeforeOKClick(CancelEventArgs e)
        {
            if (BeforeOKClick != null) BeforeOKClick(this, e);
        }

        protected virtual void OnAfterOKClick(EventArgs e)
        {
            // DialogResult is set before the handlers run, so AfterOKClick handlers can read OK.
            m_DialogResult = DialogResult.OK;
            if (AfterOKClick != null) AfterOKClick(this, e);
        }

        protected virtual void OnBeforeCancelClick(CancelEventArgs e)
        {
            if (BeforeCancelClick != null) BeforeCancelClick(this, e);
        }

        protected virtual void OnAfterCancelClick(EventArgs e)
        {
            m_DialogResult = DialogResult.Cancel;
            if (AfterCancelClick != null) AfterCancelClick(this, e);
        }

        public virtual void utbmMain_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "Add":
                    // Band 0 is the top-level rows of the bound table.
                    if (!m_bReadOnly && ugdItems.DataSource != null) ugdItems.DisplayLayout.Bands[0].AddNew();
                    break;
                case "Edit":
                    if (!m_bReadOnly && ugdItems.ActiveRow != null)
                    {
                        // With no active cell, the first cell of the row is chosen so
                        // EnterEditMode has a cell to edit.
                        if (ugdItems.ActiveCell == null) ugdItems.ActiveCell = ugdItems.ActiveRow.Cells[0];
                        ugdItems.PerformAction(UltraGridAction.EnterEditMode);
                    }
                    break;
                case "Delete":
                    if (!m_bReadOnly && ugdItems.ActiveRow != null) ugdItems.ActiveRow.Delete();
                    break;
                case "OK":
                    // A BeforeOKClick handler can set Cancel to stop the click. OK leaves the
                    // table's changes pending.
                    CancelEventArgs ceOK = new CancelEventArgs();
                    OnBeforeOKClick(ceOK);
                    if (!ceOK.Cancel) OnAfterOKClick(EventArgs.Empty);
                    break;
                case "Cancel":
                    CancelEventArgs ceCancel = new CancelEventArgs();
                    OnBeforeCancelClick(ceCancel);
                    if (!ceCancel.Cancel)
                    {
                        // Reverts every row to its state at the last AcceptChanges: added rows go,
                        // deleted rows come back. This happens before AfterCancelClick handlers
                        // run.
                        if (Table != null) Table.RejectChanges();
                        OnAfterCancelClick(EventArgs.Empty);
                    }
                    break;
            }
        }

        private static ButtonTool NewTool(string strKey, string strCaption)
        {
            // The key is what utbmMain_ToolClick switches on and what ReadOnly and ShowOKCancel
            // look up in Tools.
            ButtonTool tool = new ButtonTool(strKey);
            tool.SharedPropsInternal.Caption = strCaption;
            return tool;
        }

        /// <summary>
        /// The same tools array goes both on the toolbar and into the manager's Tools, so a key
        /// lookup finds the instance shown. The spring label sits between the edit tools and
        /// OK/Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.utbmMain = new UltraToolbarsManager(this.components);
            this.utbdaTop = new UltraToolbarsDockArea();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.ugdItems = new UltraGrid();
            UltraToolbar tbMain = new UltraToolbar("MultipleItemEditor");
            LabelTool ltSpacer = new LabelTool("Spacer");
            ltSpacer.SharedPropsInternal.Spring = true;
            ToolBase[] tools = new ToolBase[]
            {
                NewTool("Add", "&Add"), NewTool("Edit", "&Edit"), NewTool("Delete", "&Delete"), ltSpacer,
                NewTool("OK", "OK"), NewTool("Cancel", "Cancel")
            };
            ((System.ComponentModel.ISupportInitialize)(this.utbmMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdItems)).BeginInit();
            this.SuspendLayout();
            // 
            // utbmMain
            // 
            this.utbmMain.DockWithinContainer = this;
            this.utbmMain.LockToolbars = true;
            this.utbmMain.ShowQuickCustomizeButton = false;
            tbMain.DockedColumn = 0;
            tbMain.DockedRow = 0;
            tbMain.NonInheritedTools.AddRange(tools);
            tbMain.Text = "MultipleItemEditor";
            this.utbmMain.Toolbars.AddRange(new UltraToolbar[] { tbMain });
            this.utbmMain.Tools.AddRange(tools);
            this.utbmMain.ToolClick += new ToolClickEventHandler(this.utbmMain_ToolClick);
            // 
            // utbdaTop
            // 
            this.utbdaTop.DockedPosition = DockedPosition.Top;
            this.utbdaTop.Name = "utbdaTop";
            this.utbdaTop.ToolbarsManager = this.utbmMain;
            // 
            // ugdItems
            // 
            this.ugdItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugdItems.Name = "ugdItems";
            this.ugdItems.TabIndex = 0;
            this.ugdItems.DisplayLayout.Override.AllowAddNew = AllowAddNew.Yes;
            this.ugdItems.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.True;
            this.ugdItems.DisplayLayout.Override.AllowDelete = DefaultableBoolean.True;
            // 
            // pnlGrid (the grid's handlers reach the editor as grid.Parent.Parent)
            // 
            this.pnlGrid.Controls.Add(this.ugdItems);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Name = "pnlGrid";
            // 
            // MultipleItemEditor
            // 
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.utbdaTop);
            this.MinimumSize = new System.Drawing.Size(200, 100);
            this.Name = "MultipleItemEditor";
            this.Size = new System.Drawing.Size(400, 150);
            ((System.ComponentModel.ISupportInitialize)(this.ugdItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utbmMain)).EndInit();
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
