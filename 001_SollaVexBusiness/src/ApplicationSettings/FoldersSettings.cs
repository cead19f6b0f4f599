/*
 * Holds the four working folders: backup, attachments, import and export. The constructor gives
 * each one a default path through FoldersHelper.
 */
using SollaVex.Business.Helpers;
using SollaVex.Language;
using System;

namespace SollaVex.Business.ApplicationSettings
{
    [Serializable]
    public class FoldersSettings
    {
        public FoldersSettings()
        {
            // XmlSerializer runs this constructor before it reads any elements. So if an instance
            // is read back that way, a folder missing from the XML keeps the helper's default
            // instead of becoming null.
            BackupFolder = FoldersHelper.GetDefaultArchiwumFolder();
            AttachmentsFolder = FoldersHelper.GetDefaultAttachmentsFolder();

            // Import and export start in different default folders, and each comes from its own
            // helper call.
            ImportFolder = FoldersHelper.GetDefaultDesktopFolder();
            ExportFolder = FoldersHelper.GetDefaultDocumentFolder();
        }
        [System.ComponentModel.DataAnnotations.Display(Order = 1)]
        [LocalizeDisplayName(typeof(Resources), "string_options_folder_backup")]
        public string BackupFolder { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Order = 2)]
        [LocalizeDisplayName(typeof(Resources), "string_options_folder_attachments")]
        public string AttachmentsFolder { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Order = 3)]
        [LocalizeDisplayName(typeof(Resources), "string_options_folder_import")]
        public string ImportFolder { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Order = 4)]
        [LocalizeDisplayName(typeof(Resources), "string_options_folder_export")]
        public string ExportFolder { get; set; }



        public override string ToString()
        {
            return null;
        }
    }
}
