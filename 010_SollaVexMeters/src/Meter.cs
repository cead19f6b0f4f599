/*
 * Base class for serial meters. It owns the port settings and the find-port, find-type, download
 * and upload sequence, while subclasses supply the command, the answer decoding and the data
 * transfer. Each public operation first makes sure there is a port name, scanning every system
 * port with FindMeter when none was given, and throws when no port is found. It then makes sure
 * there is a MeterType. Once _meterType is not None, later calls reuse it without probing again.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Meters.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.IO.Ports;
using SollaVex.Business.Dto;

namespace SollaVex.Meters
{
    public class Meter : IDisposable
    {
        /// <summary>
        /// None means not yet detected; FindType, GetProtList and SendProtList run detection while
        /// it is None.
        /// </summary>
        protected MeterType _meterType;
        protected SerialPort _serialPort;
        protected string _portName;
        protected AppSettings _appSettings;

        /// <summary>
        /// The defaults are 9600 baud, 8 data bits, no parity, one stop bit and 500 ms timeouts.
        /// ConfigurePort copies them to the port on each open.
        /// </summary>
        public Meter(AppSettings appSettings)
        {
            DelayTime = 100;
            BaudRate = 9600;
            Parity = Parity.None;
            DataBits = 8;
            StopBits = StopBits.One;
            Handshake = Handshake.None;
            ReadTimeout = 500;
            WriteTimeout = 500;
            _appSettings = appSettings;
        }

        public int DelayTime { get; set; }
        public int BaudRate { get; set; }
        public Parity Parity { get; set; }
        public int DataBits { get; set; }
        public StopBits StopBits { get; set; }
        public Handshake Handshake { get; set; }
        public int ReadTimeout { get; set; }
        public int WriteTimeout { get; set; }

        /// <summary>
        /// A port scan that finds a meter also sets the type, so the second probe is skipped in
        /// that case.
        /// </summary>
        public async Task<MeterType> FindType()
        {
            if (string.IsNullOrEmpty(_portName))
            {
                await FindPort();
            }

            if (string.IsNullOrEmpty(_portName))
            {
                throw new Exception("Brak komunikacji z miernikiem");
            }

            if (_meterType == MeterType.None)
            {

                _meterType = await FindMeter(_portName);
            }
            return _meterType;
        }

        /// <summary>
        /// The given settings replace the instance's settings before any detection runs. Returns
        /// null when detection leaves the type as None.
        /// </summary>
        public async Task<List<prot>> GetProtList(AppSettings appSettings, string parameter = null)
        {
            List<prot> prots = null;
            _appSettings = appSettings;

            if (string.IsNullOrEmpty(_portName))
            {
                await FindPort();
            }

            if (string.IsNullOrEmpty(_portName))
            {
                throw new Exception("Brak komunikacji z miernikiem");
            }

            if (_meterType == MeterType.None)
            {
                _meterType = await FindMeter(_portName);
            }

            if (_meterType != MeterType.None)
            {
                prots = await GetData(parameter);
            }
            // Skipped when the type stays None, in which case prots is null.
            if (prots != null)
            {
                UpdateLp(prots);
            }
            return prots;
        }

        /// <summary>
        /// Returns false without sending when no meter type is detected.
        /// </summary>
        public async Task<bool> SendProtList(AppSettings appSettings, List<ProtlistItem> prots)
        {
            bool ret = false;
            _appSettings = appSettings;

            if (string.IsNullOrEmpty(_portName))
            {
                await FindPort();
            }

            if (string.IsNullOrEmpty(_portName))
            {
                throw new Exception("Brak komunikacji z miernikiem");
            }

            if (_meterType == MeterType.None)
            {
                _meterType = await FindMeter(_portName);
            }

            if (_meterType != MeterType.None)
            {
                ret = await SendData(prots);
            }

            return ret;
        }

        /// <summary>
        /// Walks every prot_struct depth-first, calling CalculateLp on each node before its
        /// children.
        /// </summary>
        public void UpdateLp(List<prot> prots)
        {
            foreach (var prot in prots)
            {
                lp(prot.prot_struct);
            }
        }

        private void lp(ObservableCollection<prot_struct> protStruct)
        {
            foreach (var ps in protStruct)
            {
                ps.CalculateLp();
                lp(ps.prot_struct_childs);
            }
        }

        /// <summary>
        /// Stops at the first port whose probe gives a type other than None and stores both that
        /// port and the type. When no port answers, it returns false and leaves both unchanged.
        /// </summary>
        protected async Task<bool> FindPort()
        {
            bool ret = false;

            foreach (var port in SerialPort.GetPortNames())
            {
                var type = await FindMeter(port);
                if (type != MeterType.None)
                {
                    _meterType = type;
                    _portName = port;
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Opens the port, sends the subclass's identification command with a 200 ms budget and
        /// decodes the reply; any exception gives None. The port is closed and disposed after every
        /// probe, whether a meter was found or not.
        /// </summary>
        public virtual async Task<MeterType> FindMeter(string portName)
        {
            MeterType meterType = MeterType.None;
            try
            {
                OpenPort(portName, true);
                var cmd = GetCommandId();
                meterType = DecodeMeterType(await SerialHelper.SendCommand(_serialPort, cmd, 200));
            }
            catch (Exception)
            {
            }
            finally
            {
                if (_serialPort.IsOpen)
                {
                    _serialPort.Close();
                }

                _serialPort.Dispose();
            }
            return meterType;
        }

        public virtual string GetCommandId()
        {
            return string.Empty;
        }

        public MeterType GetMeterType() =>  _meterType;
        
        public virtual string GetCommandData()
        {
            return string.Empty;
        }

        /// <summary>
        /// OpenPort calls this before every open, so property changes take effect on the next open.
        /// </summary>
        public virtual void ConfigurePort(string portName, MeterType meterType = MeterType.None)
        {
            _serialPort.PortName = portName;
            _serialPort.BaudRate = BaudRate;
            _serialPort.Parity = Parity;
            _serialPort.DataBits = DataBits;
            _serialPort.StopBits = StopBits;
            _serialPort.Handshake = Handshake;
            _serialPort.ReadTimeout = ReadTimeout;
            _serialPort.WriteTimeout = WriteTimeout;
        }

        public virtual MeterType DecodeMeterType(string answer)
        {
            return MeterType.None;
        }

        /// <summary>
        /// These base versions return a null task; subclasses that transfer data override them.
        /// </summary>
        public virtual Task<List<prot>> GetData(string parameter) => null;
        public virtual Task<bool> SendData(List<ProtlistItem> prots) => null;

        /// <summary>
        /// With reopen false, a port that is already open is left as it is. Otherwise an open port
        /// is closed first and then reconfigured. Returns false instead of throwing when opening
        /// fails.
        /// </summary>
        public bool OpenPort(string portName, bool reopen = true)
        {
            bool ret = false;

            try
            {
                if (!reopen && _serialPort.IsOpen)
                {
                    return _serialPort.IsOpen;
                }

                if (_serialPort.IsOpen)
                {
                    _serialPort.Close();
                    _serialPort.Dispose();
                }

                ConfigurePort(portName);
                _serialPort.Open();
                ret = _serialPort.IsOpen;
            }
            catch (Exception)
            {
                ret = false;
            }

            return ret;
        }

        public void Dispose()
        {
        }
    }
}
