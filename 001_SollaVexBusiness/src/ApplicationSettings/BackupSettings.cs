/*
 * Holds the autosave and backup options plus the date of the last backup. The constructor turns
 * autosave and backup on with a monthly period, and the Display attributes set the order of the
 * four editable options.
 */
using SollaVex.Language;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SollaVex.Business.ApplicationSettings
{
    [Serializable]
    public class BackupSettings
    {
        public BackupSettings()
        {
            AutoSave = true;
            AutoSaveTime = 60;

            BackupPerforming = true;
            BackupPeriodType = BackupPeriodType.OnceaMonth;
        }

        [System.ComponentModel.DataAnnotations.Display(Order = 1)]
        [LocalizeDisplayName(typeof(Resources), "string_options_autosave_header")]
        public bool AutoSave { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Order = 2)]
        [LocalizeDisplayName(typeof(Resources), "string_options_autosave_time_header")]
        public int AutoSaveTime { get; set; }


        [System.ComponentModel.DataAnnotations.Display(Order = 3)]
        [LocalizeDisplayName(typeof(Resources), "string_options_backup_performing")]
        public bool BackupPerforming { get; set; }


        [System.ComponentModel.DataAnnotations.Display(Order = 4)]
        [LocalizeDisplayName(typeof(Resources), "string_options_backup_frequency")]
        public BackupPeriodType BackupPeriodType { get; set; }


        /// <summary>
        /// Nothing here sets this, so a new instance holds DateTime.MinValue. Browsable(false)
        /// keeps it out of the property grid. XmlElement with DataType "date" writes only the date
        /// part, so any time of day is lost after a save and reload.
        /// </summary>
        [Browsable(false)]
        [XmlElement(DataType = "date")]
        public DateTime LastBackupBackupDate { get; set; }

        public override string ToString()
        {
            return null;
        }
    }
}
