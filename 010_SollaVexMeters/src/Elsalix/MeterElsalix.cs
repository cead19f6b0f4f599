/*
 * Adapts an instrument SDK object to the Meter base class. Detection, data download and upload,
 * and file import all go to one ElsalixSdk created in the constructor. FindMeter asks the SDK for
 * an instrument name and maps it to a MeterType through DecodeMeterType. It then fetches the
 * workspace list and stores the type both here and on the SDK, so it has to run before transfers
 * that depend on that type. Results read from the SDK or from a file get their numbering
 * recomputed through the base UpdateLp.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Business.Dto;
using SollaVex.Meters.Helpers;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;

namespace SollaVex.Meters.Elsalix
{
    /// <summary>
    /// Delegates detection and all transfers to ElsalixSdk; the base serial path is not used for
    /// these.
    /// </summary>
    public class MeterElsalix : Meter
    {
        /// <summary>
        /// Built once from the constructor's port name and baud rate, and reused for every later
        /// call.
        /// </summary>
        private ElsalixSdk _sdk;
        /// <summary>
        /// Set by FindMeter only when an instrument name came back; stays null otherwise.
        /// </summary>
        public IEnumerable<SelectionItem> workspacesNames;

        public MeterElsalix(AppSettings appSettings, string portName = null, MeterType materType = MeterType.None) : base(appSettings)
        {
            _portName = portName;
            _meterType = materType;
            _serialPort = new SerialPort();
            BaudRate = 9600;
            DelayTime = 100;
            Parity = Parity.None;
            DataBits = 8;
            _sdk = new ElsalixSdk(portName, _appSettings, BaudRate);
        }

        public override async Task<MeterType> FindMeter(string portName)
        {
            MeterType meterType = MeterType.None;
            int pauseTime = 0;

            // Detection always uses 9600 baud regardless of the BaudRate property. As in
            // Meter.FindMeter, a port where no meter answers gives None, so the scan goes on.
            string name = null;
            try
            {
                name = await _sdk.FindMeter(portName, 9600);
            }
            catch (Exception)
            {
            }
            if (!string.IsNullOrEmpty(name))
            {
                // Unknown names decode to None, but the workspace query below still runs for them.
                meterType = DecodeMeterType(name);
                // Types the SDK reports as old get a blocking 500 ms Thread.Sleep before and after
                // the workspace query; other types pause for 0 ms.
                if (_sdk.IsOldMeter(meterType.ToString()))
                {
                    pauseTime = 500;
                }
                else
                {
                    BaudRate = _sdk.BaudRate = BaudRate;

                }
                Thread.Sleep(pauseTime);
                workspacesNames = await _sdk.GetWorkspaces();
                Thread.Sleep(pauseTime);
            }

            // Once a type other than None is stored, the base FindType and GetProtList skip
            // detection on later calls.
            _meterType = meterType;
            _sdk.ElsalixMeterType = meterType.ToString();
            return meterType;
        }

        public override async Task<List<prot>> GetData(string parameter)
        {
            return await _sdk.GetData(_appSettings, parameter);
        }

        public override async Task<bool> SendData(List<ProtlistItem> prots)
        {
            return await _sdk.SendData(_appSettings, prots);
        }

        public async Task<List<prot>> GetDataFromFile(AppSettings appSettings, string fileName)
        {
            // Replaces the settings the instance holds, so later base calls use these settings
            // too.
            _appSettings = appSettings;
            var prots = new List<prot>();
            
            prots = await _sdk.GetDataFromFile(appSettings, fileName);

            // Recomputes lp on every prot_struct level, as GetProtList does for serial downloads.
            UpdateLp(prots);
            return prots;
        }

        /// <summary>
        /// A name must match one of the listed strings exactly, with ordinal and case-sensitive
        /// comparison. For example, "MI 3152H" gives only Elsalix_MI3152H, not the MI 3152 type.
        /// Any other name, including null, gives None.
        /// </summary>
        public override MeterType DecodeMeterType(string instrumentName)
        {
            MeterType meterType = MeterType.None;
            if (instrumentName == "MI 3155")
            {
                meterType = MeterType.Elsalix_MI3155;
            }

            if (instrumentName == "MI 3152")
            {
                meterType = MeterType.Elsalix_MI3152;
            }

            if(instrumentName == "MI 3152H")
            {
                meterType = MeterType.Elsalix_MI3152H;
            }

            if(instrumentName == "MI 3102BT")
            {
                meterType = MeterType.Elsalix_MI3102BT;
            }

            if (instrumentName == "MI 3102HBT")
            {
                meterType = MeterType.Elsalix_MI3102HBT;
            }
            
            if (instrumentName == "MI 3100SE")
            {
                meterType = MeterType.Elsalix_MI3100SE;
            }

            return meterType;
        }
    }
}
