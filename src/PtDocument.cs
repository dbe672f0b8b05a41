using System;
using System.Data;

namespace GalvoZa.iCare
{
    /// <summary>
    /// Holds a patient's demographics plus added/removed audit values. Only DFN is set on
    /// construction; strings start null and dates at DateTime.MinValue until Load or the setters
    /// fill them.
    /// </summary>
    public class PtDocument
    {
        #region Member Variables
        private int m_iDFN;
        private string m_strStatusFlag;

        private int m_iRemovedBy;
        private System.DateTime m_DTRemoved;
        private int m_iAddedBy;
        private System.DateTime m_DTAdded;

        private System.DateTime m_DTInitialLoad;

        private string m_strPatientName;
        private System.DateTime m_DTBirth;
        private System.DateTime m_DTDeath;
        private string m_strHRN;
        private string m_strGender;
        private string m_strAge;
        private string m_strDPCP;
        private string m_strCommunity;
        #endregion

        #region Constructors
        public PtDocument(int iDFN)
        {
            DFN = iDFN;
        }
        #endregion

        #region Method Overloads
        public override string ToString()
        {
            // Produces "HRN-PatientName", e.g. HRN "1234" and name "TEST,PATIENT" give
            // "1234-TEST,PATIENT". Null parts concatenate as empty, so an unloaded object gives
            // "-".
            return HRN + "-" + PatientName;
        }
        #endregion

        #region Property Accessors
        /// <summary>
        /// Property Accessor for the Patient DFN
        /// </summary>
        public int DFN
        {
            get
            {
                return m_iDFN;
            }
            set
            {
                m_iDFN = value;
            }
        }
        /// <summary>
        /// Property Accessor for the Entry Status flag
        /// </summary>
        public string StatusFlag
        {
            get
            {
                return m_strStatusFlag;
            }
            set
            {
                m_strStatusFlag = value;
            }
        }
        /// <summary>
        /// Property Accessor for the Removed By value
        /// </summary>
        public int RemovedBy
        {
            get
            {
                return m_iRemovedBy;
            }
            set
            {
                m_iRemovedBy = value;
            }
        }
        /// <summary>
        /// Property Accessor for the Date/Time the record was removed
        /// </summary>
        public System.DateTime DTRemoved
        {
            get
            {
                return m_DTRemoved;
            }
            set
            {
                m_DTRemoved = value;
            }
        }
        /// <summary>
        /// Property Accessor for the Added By value
        /// </summary>
        public int AddedBy
        {
            get
            {
                return m_iAddedBy;
            }
            set
            {
                m_iAddedBy = value;
            }
        }
        /// <summary>
        /// Property Accessor for the Date/Time the record was added
        /// </summary>
        public System.DateTime DTAdded
        {
            get
            {
                return m_DTAdded;
            }
            set
            {
                m_DTAdded = value;
            }
        }
        /// <summary>
        /// Property Accessor for the Date/Time the record was initially loaded
        /// </summary>
        public System.DateTime DTInitialLoad
        {
            get
            {
                return m_DTInitialLoad;
            }
            set
            {
                m_DTInitialLoad = value;
            }
        }
        /// <summary>
        /// Property Accessor for the Patient Name
        /// </summary>
        public string PatientName
        {
            get
            {
                return m_strPatientName;
            }
            set
            {
                m_strPatientName = value;
            }
        }
        /// <summary>
        /// Property Accessor for the Patient Date of Birth
        /// </summary>
        public System.DateTime DOB
        {
            get
            {
                return m_DTBirth;
            }
            set
            {
                m_DTBirth = value;
            }
        }
        /// <summary>
        /// Property Accessor for the Patient Date of Death
        /// </summary>
        public System.DateTime DOD
        {
            get
            {
                return m_DTDeath;
            }
            set
            {
                m_DTDeath = value;
            }
        }
        /// <summary>
        /// Property Accessor for the Patient HRN
        /// </summary>
        public string HRN
        {
            get
            {
                return m_strHRN;
            }
            set
            {
                m_strHRN = value;
            }
        }
        /// <summary>
        /// Property Accessor for the Patient Gender
        /// </summary>
        public string Gender
        {
            get
            {
                return m_strGender;
            }
            set
            {
                m_strGender = value;
            }
        }
        /// <summary>
        /// Property Accessor for the Patient Age
        /// </summary>
        public string Age
        {
            get
            {
                return m_strAge;
            }
            set
            {
                m_strAge = value;
            }
        }
        /// <summary>
        /// Property Accessor for the Patient DPCP
        /// </summary>
        public string DPCP
        {
            get
            {
                return m_strDPCP;
            }
            set
            {
                m_strDPCP = value;
            }
        }
        /// <summary>
        /// Property Accessor for the Patient Community Name
        /// </summary>
        public string CommunityName
        {
            get
            {
                return m_strCommunity;
            }
            set
            {
                m_strCommunity = value;
            }
        }
        #endregion

        #region Public functions
        /// <summary>
        /// Loads the patient object with basic information
        /// </summary>
        public void Load(int intDFN)
        {
            // The request is the RPC name, a caret, then the DFN; DFN 42 gives "BQI GET PATIENT
            // DEMOGRAPHICS^42".
            string strRPC = "BQI GET PATIENT DEMOGRAPHICS^" + intDFN.ToString();
            System.Data.DataTable dt = iCareDocumentManager.Current.RPMSDataTable(strRPC, "Patient");
            // Only the first row is read. An empty result table makes Rows[0] throw, leaving the
            // properties unchanged.
            System.Data.DataRow dr = dt.Rows[0];
            PatientName = iCareUtilities.RowToValStr(dr, "PATIENT_NAME");
            // DFN is set to the value that was loaded, replacing whatever the constructor set.
            DFN = intDFN;
            Age = iCareUtilities.RowToValStr(dr, "AGE");
            DOB = iCareUtilities.RowToValDT(dr, "DOB");
            DPCP = iCareUtilities.RowToValStr(dr, "DPCP");
            Gender = iCareUtilities.RowToValStr(dr, "SEX");
            HRN = iCareUtilities.RowToValStr(dr, "HRN");
            DOD = iCareUtilities.RowToValDT(dr, "DOD");
            CommunityName = iCareUtilities.RowToValStr(dr, "COMMUNITY");
        }
        /// <summary>
        /// Loads the patient object with basic information
        /// </summary>
        public void Load(string strDFN)
        {
            int intDFN = -1;
            // On failure TryParse writes 0 to the out value, so the -1 never survives; "abc" loads
            // DFN 0.
            int.TryParse(strDFN, out intDFN);
            Load(intDFN);
        }
        #endregion
    }
}
