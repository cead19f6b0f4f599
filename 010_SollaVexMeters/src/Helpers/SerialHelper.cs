/*
 * Sends a text command on an open serial port and collects the reply within one overall time
 * budget. SendCommand encodes the command with the port's encoding and runs the blocking
 * SendMessage on the thread pool. It then turns the raw bytes back into a trimmed string, and any
 * failure gives an empty string.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.IO.Ports;

namespace SollaVex.Meters.Helpers
{
    public static class SerialHelper
    {
        public static async Task<string> SendCommand(SerialPort serialPort, string command, int readTimeout)
        {
            string result = string.Empty;
            try
            {
                var request = serialPort.Encoding.GetBytes(command);
                TimeSpan timeout = new TimeSpan(0, 0, 0, 0, readTimeout);
                var sendTask = System.Threading.Tasks.Task.Run(() => SendMessage(serialPort, request, timeout));

                try
                {
                    // Even when the delay finishes first, the next step still waits for sendTask,
                    // whose reads are bounded by the same budget.
                    await await Task.WhenAny(sendTask, Task.Delay(timeout));
                }
                catch (TaskCanceledException)
                {
                    throw new TimeoutException();
                }

                byte[] resp = await sendTask;
                var ret = serialPort.Encoding.GetString(resp);
                // The unused tail of the 64 KiB buffer decodes as NUL characters, which TrimEnd
                // removes after the whitespace trim.
                result = ret?.Trim().TrimEnd('\0');
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// The write and each single-byte read get only the time left in the total budget, so a 200
        /// ms budget covers the whole exchange. Reading stops when a read times out and throws; the
        /// catch keeps the bytes already stored. The port's own timeouts are restored afterwards.
        /// </summary>
        private static byte[] SendMessage(SerialPort serialPort, byte[] message, TimeSpan timeout)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            byte[] result = new byte[65536];

            var savedWriteTimeout = serialPort.WriteTimeout;
            var savedReadTimeout = serialPort.ReadTimeout;
            try
            {
                var tout = Math.Max((timeout - stopwatch.Elapsed).TotalMilliseconds, 0);
                serialPort.WriteTimeout = (int)tout;
                serialPort.Write(message, 0, message.Length);

                int resp = 1;
                int idx = 0;
                while (resp > 0)
                {
                    tout = Math.Max((timeout - stopwatch.Elapsed).TotalMilliseconds, 0);
                    serialPort.ReadTimeout = (int)tout;
                    resp = serialPort.Read(result, idx, 1);
                    idx += resp;
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                serialPort.ReadTimeout = savedReadTimeout;
                serialPort.WriteTimeout = savedWriteTimeout;
            }
            return result;
        }
    }
}
