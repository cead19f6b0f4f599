/*
 * Downloads a setup executable over HTTPS to a local file and reports percentage progress to
 * subscribers. DownloadFile resets progress, fills in a default address and a temp-folder target
 * when none is given, sets process-wide TLS and continue settings, then awaits the transfer.
 * WebClient raises progress events into DownloadProgressCallback, which stores the percentage in
 * Progress and re-raises it as PercentageChanged. The call returns the local path that was
 * written.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using SollaVex.Internet.Events;

namespace SollaVex.Internet
{
    public class DownloadSetupFile
    {
        private volatile bool _completed;
        public string State { get; private set; }
        public long Progress { get; private set; }

        /// <summary>
        /// Assigned only when the default temp path is used; a caller-supplied fileName leaves this
        /// property unchanged.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Raised from the WebClient progress callback and carries the same 0–100 value that is
        /// stored in Progress.
        /// </summary>
        public event EventHandler<EventArguments<long>> PercentageChanged;

        public async Task<string> DownloadFile(string address = null, string fileName = null)
        {
            var client = new WebClient();

            _completed = false;

            // Cleared before the new transfer so readers of Progress don't see the previous
            // download's percentage.
            this.Progress = 0;

            if (string.IsNullOrEmpty(address))
            {
                address = "https://updates.vendor.example/pub/proton_setup_cs.exe";
            }

            var uri = new Uri(address);

            if (string.IsNullOrEmpty(fileName))
            {
                fileName = Path.Combine(Path.GetTempPath(), "proton_setup_cs.exe");

                this.FileName = fileName;
            }

            // These ServicePointManager settings are global, so they affect every later request in
            // the process, not only this client.
            ServicePointManager.Expect100Continue = true;

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // The handler is attached before the await; attaching it later would miss progress
            // reported early in the transfer.
            client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(DownloadProgressCallback);

            // Completes once the file is fully written; a failed transfer surfaces as an exception
            // here, and no path is returned.
            await client.DownloadFileTaskAsync(uri, fileName);

            return fileName;
        }

        private void DownloadProgressCallback(object sender, DownloadProgressChangedEventArgs e)
        {
            this.Progress = e.ProgressPercentage;

            this.PercentageChanged?.Invoke(this, new EventArguments<long>(Progress));
        }
    }
}
