/*
 * Talks to Kyoritsu testers over a 9600 baud, 8 data bit, no parity, one stop bit serial line and
 * recognises the model from the reply to its identify command.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Meters.Helpers;

using System;


namespace SollaVex.Meters.Meters.Kyoritsu
{
	public class MeterKyoritsu : Meter
    {
        public MeterKyoritsu(AppSettings? appSettings, string? portName = null, MeterType materType = MeterType.None) : base(appSettings)
        {
            _portName = portName;
            _meterType = materType;
            _serialPort = new System.IO.Ports.SerialPort();
            DelayTime = 100;
            BaudRate = 9600;
            Parity = System.IO.Ports.Parity.None;
            DataBits = 8;
            StopBits = System.IO.Ports.StopBits.One;
        }

        public override string GetCommandId()
        {
            // No carriage return is appended to this command.
            return "QD";
        }

        public override MeterType DecodeMeterType(string answer)
        {
            MeterType result = MeterType.None;
            try
            {
                // The first four characters are skipped and the model is recognised by the prefix
                // of what follows. The match is case-sensitive, so KEW6516bt must appear with
                // lowercase bt, and an answer of four characters or fewer yields None.
                if ((string.IsNullOrEmpty(answer) == false) && (answer?.Length > 4))
                {
                    string? row = answer.Substring(4);

                    if (row?.StartsWith("KEW6016") == true)
                    {
                        result = MeterType.Kyoritsu_KEW6016;
                    }
                    else if (row?.StartsWith("KT65") == true)
                    {
                        result = MeterType.Kyoritsu_KT65;
                    }
                    else if (row?.StartsWith("KEW6516bt") == true)
                    {
                        result = MeterType.Kyoritsu_KEW6516BT;
                    }
                }
            }
            catch (Exception)
            {
                result = MeterType.None;
            }

            return result;
        }
    }
}
