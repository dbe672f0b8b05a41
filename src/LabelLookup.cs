/*
 * A label shows a value chosen by a server lookup. The button beside it runs that lookup against
 * TableName, sending TableScreen with its tokens filled in. When the lookup leaves a different
 * key, the control's error mark is cleared and OnValueEdited is called. AddListItem appends key
 * and display pairs to the DataSource table and skips keys that are already present. The
 * key-change event arguments carry the old and new key, while the value-edited arguments carry
 * nothing.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace GalvoZa.iCare
{
    public delegate void LabelLookupValueEditedEventHandler(object sender, LabelLookupValueEditedEventArgs e);

    public delegate void LabelLookupKeyValueChangedEventHandler(object sender, LabelLookupKeyValueEventArgs e);

    public class LabelLookupValueEditedEventArgs : EventArgs
    {
    }

    public class LabelLookupKeyValueEventArgs : EventArgs
    {
        /// <summary>
        /// Both values are set only here; handlers can read them but not change them.
        /// </summary>
        public LabelLookupKeyValueEventArgs(string oldValue, string newValue)
        {
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        public string OldValue { get; private set; }

        public string NewValue { get; private set; }
    }

    public partial class LabelLookup : UserControl
    {
        /// <summary>
        /// The button handler treats an ArgumentException from this method as a failed parse and
        /// sends the screen unchanged.
        /// </summary>
        public delegate string delTokenParseMethod(string strSource);

        private LabelLookupValueEditedEventHandler d;
        private LabelLookupKeyValueChangedEventHandler f;
        private string m_strKeyValue;
        private string m_ValueMember = "";
        private string m_DisplayMember = "";
        private string m_LookupMember = "";
        private string m_strTableName;
        private string m_strTableScreen;
        private string[] m_LookupColSortOrder;
        private ErrorProvider m_errorProvider;
        private delTokenParseMethod m_delTokenParse;

        /// <summary>
        /// Either argument may be null, since the button handler checks each one before using it.
        /// </summary>
        public LabelLookup(ErrorProvider errorProvider, delTokenParseMethod tokenParse)
        {
            InitializeComponent();
            this.m_errorProvider = errorProvider;
            this.m_delTokenParse = tokenParse;
        }

        /// <summary>
        /// Gets or sets the server file number searched by the lookup button.
        /// </summary>
        public string TableName
        {
            get { return this.m_strTableName; }
            set { this.m_strTableName = value; }
        }

        /// <summary>
        /// Gets or sets the screen sent with the lookup; its {tokens} are replaced when the lookup runs.
        /// </summary>
        public string TableScreen
        {
            get { return this.m_strTableScreen; }
            set { this.m_strTableScreen = value; }
        }

        public string LookupMember
        {
            get { return this.m_LookupMember; }
            set { this.m_LookupMember = value; }
        }

        /// <summary>
        /// Gets or sets the result columns the lookup sorts by, first one first.
        /// </summary>
        public string[] LookupColSortOrder
        {
            get { return this.m_LookupColSortOrder; }
            set { this.m_LookupColSortOrder = value; }
        }

        /// <summary>
        /// Gets the text shown for the current value.
        /// </summary>
        public string DisplayText
        {
            get { return this.lblLabel.Text; }
        }

        /// <summary>
        /// Adds a key and its display text to the DataSource table, unless the key is already there.
        /// </summary>
        public void AddListItem(string strKey, string strDisplay)
        {
            // The DataSource must be a DataTable with ValueMember and DisplayMember columns,
            // because the cast and the column indexers below depend on both.
            DataTable dt = (DataTable)this.DataSource;
            foreach (DataRow row in dt.Rows)
            {
                // Rows marked Deleted are skipped, so a key whose row was deleted but not yet
                // accepted is added again as a new row.
                if (row.RowState != DataRowState.Deleted && iCareUtilities.RowToValStr(row, this.ValueMember) == strKey) return;
            }
            DataRow dr = dt.NewRow();
            dr[this.ValueMember] = strKey;
            dr[this.DisplayMember] = strDisplay;
            dt.Rows.Add(dr);
        }

        private void ubtnButton_Click(object sender, EventArgs e)
        {
            string strScreen = this.m_strTableScreen;
            // A null or empty screen is sent as it is, without parsing.
            if (this.m_delTokenParse != null && !string.IsNullOrEmpty(strScreen))
            {
                try
                {
                    // If this throws ArgumentException, strScreen keeps the unparsed screen and
                    // the lookup still runs.
                    strScreen = this.m_delTokenParse(strScreen);
                }
                catch (ArgumentException)
                {
                }
            }
            // The key is taken before the lookup, so a lookup that leaves it the same raises no
            // event.
            string strOldValue = this.KeyValue;
            this.ExecuteLookup(this.m_strTableName, strScreen, string.Empty);
            if (this.KeyValue != strOldValue)
            {
                // The error is cleared only when the key changes, so a validation mark stays until
                // a different value is picked.
                if (this.m_errorProvider != null) this.m_errorProvider.SetError(this, null);
                this.OnValueEdited(new LabelLookupValueEditedEventArgs());
            }
        }
    }
}
