using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace GalvoZa.iCare
{
    /// <summary>
    /// Finds patients on the server (a lookup in the PATIENT file, 2) and returns their DFNs.
    /// Opened for a panel view it is modal and the caller reads DFNs; opened on its own it is
    /// modeless and opens the chosen patients (at most iMaxPatients at once) itself.
    /// </summary>
    public class DSelectPatient : DTableLookup
    {
        private const string PatientFile = "2";
        private DPanelView m_PanelView;
        private int m_iMaxPatients;
        private ArrayList m_alDFNs = new ArrayList();

        public DSelectPatient(string strSearch, DPanelView panelView)
            : base(string.Empty, PatientFile, strSearch, true, "Select Patients")
        {
            m_PanelView = panelView;
            EnableClearButton = true;
            this.FormClosed += new FormClosedEventHandler(this.DSelectPatient_FormClosed);
        }

        public DSelectPatient(string strSearch, int iMaxPatients)
            : base(string.Empty, PatientFile, strSearch, true, "Open Patients")
        {
            m_iMaxPatients = iMaxPatients;
            EnableClearButton = true;
            this.FormClosed += new FormClosedEventHandler(this.DSelectPatient_FormClosed);
        }

        /// <summary>
        /// The DFNs (int) of the chosen patients, filled when the dialog closes with OK.
        /// </summary>
        public ArrayList DFNs
        {
            get { return m_alDFNs; }
        }

        private void DSelectPatient_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_alDFNs.Clear();
            if (this.DialogResult != DialogResult.OK) return;

            foreach (UltraGridRow row in LookupResults)
            {
                int iDFN = iCareUtilities.UGCToInt(row, "IEN");
                if (iDFN > 0 && !m_alDFNs.Contains(iDFN)) m_alDFNs.Add(iDFN);
            }

            if (m_PanelView == null)
            {
                if (m_alDFNs.Count > m_iMaxPatients && m_iMaxPatients > 0)
                {
                    MessageBox.Show("Only the first " + m_iMaxPatients.ToString() + " of the selected patients will be opened.",
                        "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                for (int i = 0; i < m_alDFNs.Count && (m_iMaxPatients <= 0 || i < m_iMaxPatients); i++)
                {
                    iCareDocumentManager.DiCareMain.OpenPatient((int)m_alDFNs[i]);
                }
            }
        }
    }
}
