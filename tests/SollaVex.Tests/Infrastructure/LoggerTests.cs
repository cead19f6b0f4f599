/*
 * Checks that Logger writes info and error entries, including the exception type, to the single
 * rolling file appender on log4net's root logger. A fresh GUID marks the lines from this run,
 * because the file may already hold lines from earlier runs.
 */
using log4net;
using log4net.Appender;
using log4net.Repository.Hierarchy;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace SollaVex.Tests.Infrastructure
{
    public class LoggerTests
    {
        private static string ReadShared(string path)
        {
            // FileShare.ReadWrite lets the file be read while the appender still has it open for
            // writing.
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
                return reader.ReadToEnd();
        }

        [Fact]
        public void InfoAndError_AreWrittenToTheRollingLogFile()
        {
            var marker = Guid.NewGuid().ToString("N");

            Logger.Info("start " + marker);
            Logger.Error(new InvalidOperationException("failure " + marker));

            var roller = ((Hierarchy)LogManager.GetRepository()).Root.Appenders.OfType<RollingFileAppender>().Single();
            var text = ReadShared(roller.File);
            // The expected text fixes the layout: the level padded to five characters, a space,
            // then the logger name Logger.
            Assert.Contains("INFO  Logger - start " + marker, text);
            Assert.Contains("ERROR Logger - failure " + marker, text);
            Assert.Contains("System.InvalidOperationException", text);
        }
    }
}
