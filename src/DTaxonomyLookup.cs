namespace GalvoZa.iCare
{
    /// <summary>
    /// Looks up the terms that may be added to a taxonomy (lab tests, LOINC codes,
    /// medications ...): BQI TAXONOMY LOOKUP^taxonomyIEN^text. Several terms may be chosen.
    /// </summary>
    public class DTaxonomyLookup : DTableLookup
    {
        private string m_strTaxonomyIEN;

        public DTaxonomyLookup(string strTaxonomyIEN, string strTableScreen, string strSearch)
            : base(strTableScreen, string.Empty, strSearch, true, "Taxonomy Item Lookup")
        {
            m_strTaxonomyIEN = strTaxonomyIEN;
            EnableClearButton = true;
        }

        protected override string BuildLookupRPC(string strSearch)
        {
            return "BQI TAXONOMY LOOKUP^" + m_strTaxonomyIEN + "^" + strSearch;
        }
    }
}
