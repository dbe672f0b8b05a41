using System;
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
        public delegate string delTokenParseMethod(string strSource);

        private LabelLookupValueEditedEventHandler d;
        private LabelLookupKeyValueChangedEventHandler f;
        private string m_strKeyValue;
        private string m_ValueMember = "";
        private string m_DisplayMember = "";
    }
}
