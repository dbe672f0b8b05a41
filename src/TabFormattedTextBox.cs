/*
 * A multiline, borderless TextBox on the control background colour that can size its own height to
 * fit its text. Changing Text, directly or through Value, raises OnTextChanged, which calls
 * FitHeight. Setting AutoSize also calls FitHeight, so switching it on resizes the box at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace iCareControlLibrary1
{
    /// <summary>
    /// A read-only style text box for the "data current as of" lines above the grids. Text may
    /// hold several lines and tab-separated parts; with AutoSize the box grows to show every
    /// line.
    /// </summary>
    public class TabFormattedTextBox : TextBox
    {
        private Infragistics.Win.Appearance m_Appearance;
        private EmbeddableElementDisplayStyle m_DisplayStyle;
        private bool m_bAutoSize;

        public TabFormattedTextBox()
        {
            Multiline = true;
            AcceptsTab = true;
            WordWrap = true;
            BorderStyle = BorderStyle.None;
            BackColor = SystemColors.Control;
        }

        public Infragistics.Win.Appearance Appearance
        {
            get { return m_Appearance; }
            set
            {
                m_Appearance = value;
                // Only colours the appearance actually sets are copied, and an empty colour keeps
                // the box's current one; DisplayStyle, by contrast, is only stored.
                if (value != null && value.BackColor != Color.Empty) BackColor = value.BackColor;
                if (value != null && value.ForeColor != Color.Empty) ForeColor = value.ForeColor;
            }
        }

        public EmbeddableElementDisplayStyle DisplayStyle
        {
            get { return m_DisplayStyle; }
            set { m_DisplayStyle = value; }
        }

        public override bool AutoSize
        {
            get { return m_bAutoSize; }
            set
            {
                m_bAutoSize = value;
                FitHeight();
            }
        }

        public string Value
        {
            get { return Text; }
            set { Text = value ?? string.Empty; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            FitHeight();
        }

        private void FitHeight()
        {
            if (!m_bAutoSize) return;
            // The line of the last character, plus one, counts wrapped lines too, and empty text
            // counts as one line below. With three lines and a FontHeight of 13, the height is 3 x
            // 13 + 4 = 43.
            int iLines = Text.Length == 0 ? 0 : GetLineFromCharIndex(Math.Max(Text.Length - 1, 0)) + 1;
            Height = Math.Max(iLines, 1) * FontHeight + 4;
        }
    }
}
