/*
 * Builds default folder paths without creating them. Application data goes under the machine-wide
 * CommonApplicationData folder; documents, archive and attachments go under the user's Personal
 * folder; the Desktop path is returned as well.
 */
using System;
using System.IO;

namespace SollaVex.Business.Helpers
{
    public static class FoldersHelper
    {
        public static string GetDefaultDataFolder()
        {
            // The relative parts use backslashes, so these paths have the Windows form.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "PriviRex\\Proton");
        }
        public static string GetDefaultDocumentFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Proton");
        }

        public static string GetDefaultArchiwumFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Proton\\Archiwum");
        }
        public static string GetDefaultAttachmentsFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Proton\\Zalaczniki");
        }

        public static string GetDefaultDesktopFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        }
    }
}
