namespace iCareControlLibrary1
{
    /// <summary>
    /// The server calls an edit control runs: the field definitions (and the row filter applied
    /// to them), loading the data to edit, saving and deleting a record. FormType names the form.
    /// </summary>
    public class ExternalRPCText
    {
        public string FormType { get; set; }

        public string FieldDefinitionCall { get; set; }

        public string FieldDefinitionFilter { get; set; }

        public string LoadDatatoEditCall { get; set; }

        public string SaveDataCall { get; set; }

        public string DeleteDataCall { get; set; }
    }
}
