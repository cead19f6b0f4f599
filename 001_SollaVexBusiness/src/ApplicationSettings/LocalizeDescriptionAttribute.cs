/*
 * Two attributes whose text comes from Language.Resources. The description is looked up once, when
 * the attribute is constructed. The display name is resolved on every read and falls back to the
 * key in brackets.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Text;

namespace SollaVex.Business.ApplicationSettings
{
    public class LocalizeDescriptionAttribute : DescriptionAttribute
    {
        private static string Localize(string key)
        {
            // The resourceType argument is not used; the lookup always goes to Language.Resources.
            // ResourceManager.GetString returns null for an unknown key, so the description
            // becomes null.
            return Language.Resources.ResourceManager.GetString(key);
        }

        public LocalizeDescriptionAttribute(Type resourceType, string key)
            : base(Localize(key))
        { }
    }

    public class LocalizeDisplayNameAttribute : DisplayNameAttribute
    {
        DisplayAttribute display;
        string _resource;

        public LocalizeDisplayNameAttribute(Type resourceType, string resourceName)
        {
            this.display = new DisplayAttribute() { ResourceType = resourceType, Name = resourceName };
            _resource = resourceName;
        }

        public override string DisplayName
        {
            get
            {
                try
                {
                    // GetName throws when the resource type has no matching public static
                    // property. The catch then shows the raw key, so a missing key "abc" is
                    // displayed as "[abc]" instead of failing.
                    return display.GetName();
                }
                catch(Exception)
                {
                    return "[" + _resource + "]";
                }
            }
        }
    }
}
