/*
 * Holds the alarm options: how many days ahead to look and whether alarms are grouped. The
 * constructor sets the defaults, and the Display attributes fix the order in the editor.
 */
using SollaVex.Language;
using System;

namespace SollaVex.Business.ApplicationSettings
{
    [Serializable]
    public class AlarmsSettings
    {
        public AlarmsSettings()
        {
            // The default window is 31 days.
            AlarmsPriorDays = 31;
            AlarmsGroup = false;
        }

        [System.ComponentModel.DataAnnotations.Display(Order = 1)]
        [LocalizeDisplayName(typeof(Resources), "string_options_alarms_prior")]
        public int AlarmsPriorDays { get; set; }


        [System.ComponentModel.DataAnnotations.Display(Order = 2)]
        [LocalizeDisplayName(typeof(Resources), "string_options_alarms_group")]
        public bool AlarmsGroup { get; set; }



        public override string ToString()
        {
            return null;
        }
    }
}
