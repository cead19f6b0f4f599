// Stand-in for Telerik UI's LocalizationManager (Telerik is not served here): the installed
// manager answers control texts by key. The stand-in carries no built-in texts, so the base answer
// is null; a derived manager supplies its own.
namespace Telerik.Windows.Controls
{
    public class LocalizationManager
    {
        /// <summary>The manager the controls ask, installed by the application.</summary>
        public static LocalizationManager Manager { get; set; }

        public virtual string GetStringOverride(string key) => null;
    }
}
