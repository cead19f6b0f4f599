namespace SollaVex.Languages.Helpers
{
    /// <summary>
    /// Languages the program and its reports can show (LanguageClass's default pair).
    /// </summary>
    public enum LanguageType
    {
        LanguagePolish,

        LanguageEnglish
    }

    public static class LanguageHelper
    {
        /// <summary>
        /// The culture name the resources are looked up under for a language.
        /// </summary>
        public static string LanguageToCulture(LanguageType language)
        {
            return language == LanguageType.LanguageEnglish ? "en-EN" : "pl-PL";
        }
    }
}
