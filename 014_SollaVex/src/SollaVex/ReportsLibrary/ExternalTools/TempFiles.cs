/*
 * Collects paths of temporary files and deletes all of them when disposed, attempting each file on
 * its own.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SollaVex.ReportsLibrary.ExternalTools
{
    /// <summary>
    /// Temporary files made for a report (page images of attachments); Dispose deletes them.
    /// </summary>
    public class TempFiles : IDisposable
    {
        /// <summary>
        /// These are the paths added since creation or since the last Dispose.
        /// </summary>
        private readonly List<string> _files = new List<string>();

        public void Add(string fileName)
        {
            _files.Add(fileName);
        }

        public void AddRange(IEnumerable<string> fileNames)
        {
            _files.AddRange(fileNames);
        }

        public void Dispose()
        {
            foreach (var file in _files)
            {
                try
                {
                    // Any exception from the delete is swallowed, so a missing or locked file
                    // doesn't stop the rest from being deleted.
                    File.Delete(file);
                }
                catch (Exception)
                {
                }
            }
            // The list is cleared, so a second Dispose finds nothing left to try.
            _files.Clear();
        }
    }
}
