/*
 * Holds one report profile: its name, header text, logo file, and whether the header, customer and
 * object are printed. Unlike the other settings classes here, ToString returns Name, so wherever a
 * profile is turned into text it shows by its name.
 */
using SollaVex.Language;
using System;

namespace SollaVex.Business.ApplicationSettings
{
    [Serializable]
    public class ProfileSettings
    {
        public ProfileSettings()
        {
            // A new profile is named "Profil" and shows the header. HeaderText and LogoFileName
            // stay null and both Pritnt flags stay false until they are set.
            Name = "Profil";
            ReportHeaderShow = true;
        }

        [System.ComponentModel.DataAnnotations.Display(Order = 1)]
        [LocalizeDisplayName(typeof(Resources), "string_options_profile_name")]
        public string Name { get; set; }


        [System.ComponentModel.DataAnnotations.Display(Order = 2)]
        [LocalizeDisplayName(typeof(Resources), "string_options_profile_header")]
        public string HeaderText { get; set; }


        [System.ComponentModel.DataAnnotations.Display(Order = 3)]
        [LocalizeDisplayName(typeof(Resources), "string_options_profile_customer_show")]
        public bool PritntCustomer { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Order = 4)]
        [LocalizeDisplayName(typeof(Resources), "string_options_profile_object_show")]
        public bool PritntObject { get; set; }


        [System.ComponentModel.DataAnnotations.Display(Order = 5)]
        [LocalizeDisplayName(typeof(Resources), "string_options_profile_logo_filename")]
        public string LogoFileName { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Order = 6)]
        [LocalizeDisplayName(typeof(Resources), "string_options_profile_show_header")]
        public bool ReportHeaderShow { get; set; }



        public override string ToString()
        {
            return Name;
        }
    }
}
