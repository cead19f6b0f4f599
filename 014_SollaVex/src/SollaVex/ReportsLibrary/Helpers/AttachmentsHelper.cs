using SollaVex.Business.Domain;
using System.IO;
using System.Linq;

namespace SollaVex.ReportsLibrary.Helpers
{
    public class AttachmentsHelper
    {
        public static string ValidateImagePath(string value, string attachmentsFolder)
        {
            string result = null;
            if (string.IsNullOrEmpty(value?.Trim())) return result;
            try
            {
                if (File.Exists(value))
                    result = value;
                else
                    result = GetPathFromAttachmentsFolder(value, attachmentsFolder);
            }
            catch (System.Exception ex)
            {
                result = null;
            }

            return result;
        }

        public static string GetPathFromAttachmentsFolder(string path, string attachmentsFolder)
        {
            string result = null;
            if (Directory.Exists(attachmentsFolder))
            {
                string fileName = Path.GetFileName(path);
                fileName = Path.Combine(attachmentsFolder, fileName);
                if (File.Exists(fileName))
                {
                    result = fileName;
                }
            }

            return result;
        }

        public static string ValidateProtAttachments(prot p, string attachmentsFolder)
        {
            string errors = string.Empty;
            //Konstrukcje
            var pMeters = p.p_meters.Where(e => !string.IsNullOrEmpty(e.p_leg_doc));
            foreach (var meter in pMeters.Where(e => !string.IsNullOrEmpty(e.p_leg_doc)))
            {
                if (!string.IsNullOrEmpty(meter.p_leg_doc))
                {
                    if (meter.p_leg_print == 1)
                        if (ValidateImagePath(meter.p_leg_doc, attachmentsFolder) == null)
                            errors = string.Format("{0}\n{1}", errors, meter.p_leg_doc);
                }
            }

            #region Technolog
            //Technolog
            var pUsers = p.p_users.Where(e => !string.IsNullOrEmpty(e.p_leg_doc));
            foreach (var pUser in pUsers)
            {
                if (!string.IsNullOrEmpty(pUser.p_leg_doc))
                {
                    if (ValidateImagePath(pUser.p_leg_doc, attachmentsFolder) == null)
                        errors = string.Format("{0}\n{1}", errors, pUser.p_leg_doc);
                }
            }

            pUsers = p.p_users.Where(e => !string.IsNullOrEmpty(e.p_leg_stamp));
            foreach (var meter in pUsers)
            {
                if (!string.IsNullOrEmpty(meter.p_leg_stamp))
                {
                    if (meter.p_leg_print == 1)
                        if (ValidateImagePath(meter.p_leg_stamp, attachmentsFolder) == null)
                            errors = string.Format("{0}\n{1}", errors, meter.p_leg_stamp);
                }
            }
            #endregion
            #region Dokumenty
            //Documents
            var documents = p.documents.Where(e => !string.IsNullOrEmpty(e.link));
            foreach (var document in documents)
            {
                if (!string.IsNullOrEmpty(document.link))
                {
                    if (ValidateImagePath(document.link, attachmentsFolder) == null)
                        errors = string.Format("{0}\n{1}", errors, document.link);
                }
            }
            #endregion
            #region Instrukcje
            foreach (var ins in p.prot_struct.Where(e => e.type == 1000).Take(1).SelectMany(e => e.Flatten()).Where(e => !string.IsNullOrEmpty(e.link)))
            {
                if (!string.IsNullOrEmpty(ins.link))
                {
                    {
                        if (ValidateImagePath(ins.link, attachmentsFolder) == null)
                            errors = string.Format("{0}\n{1}", errors, ins.link);
                    }
                }
            }
            #endregion
            return errors;
        }
    }
}
