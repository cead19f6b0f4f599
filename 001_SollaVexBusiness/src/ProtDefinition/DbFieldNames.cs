namespace SollaVex.Business.ProtDefinition
{
    /// <summary>
    /// m_values field names that a ProtColumn.FieldName binds to.
    /// </summary>
    public static class DbFieldNames
    {
        public const string DB_FIELD_LPTXT = "lp_txt";
        public const string DB_FIELD_SYMBOL = "symbol";
        public const string DB_FIELD_CIRCUIT = "circuit";
        public const string DB_FIELD_VALUE1 = "value1";
        public const string DB_FIELD_VALUE2 = "value2";
        public const string DB_FIELD_VALUE3 = "value3";
        public const string DB_FIELD_VALUE5 = "value5";
        public const string DB_FIELD_STRING1 = "string1";
        public const string DB_FIELD_STRING2 = "string2";
        public const string DB_FIELD_STRING3 = "string3";
    }

    /// <summary>
    /// Names of the dialogs a column opens as its editor (ProtColumn.EditorName).
    /// </summary>
    public static class ProtColEditorNames
    {
        public const string ColEditorNameCircuitsDialog = "CircuitsDialog";
        public const string ColEditorNameOswlDialog = "OswlDialog";
    }
}
