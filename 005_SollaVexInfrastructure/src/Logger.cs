/*
 * Static log4net wrapper configured in code instead of a config file. The static constructor gets
 * the logger and calls `Setup` once before the first log call. `Setup` attaches a size-rolling
 * file appender and a memory appender to the root.
 */
using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using System;

public static class Logger
{
    private static ILog Log { get; set; }

    /// <summary>
    /// Each extra call to the public `Setup` adds two more appenders to the root logger.
    /// </summary>
    static Logger()
    {
        Log = LogManager.GetLogger(typeof(Logger));
        Setup();
    }

    public static void Error(object msg)
    {
        Log.Error(msg);
    }

    public static void Error(object msg, Exception ex)
    {
        Log.Error(msg, ex);
    }

    public static void Error(Exception ex)
    {
        Log.Error(ex.Message, ex);
    }

    public static void Info(object msg)
    {
        Log.Info(msg);
    }

    public static void Setup()
    {
        var hierarchy = (Hierarchy)LogManager.GetRepository();

        var patternLayout = new PatternLayout();
        patternLayout.ConversionPattern = "%date [%thread] %-5level %logger - %message%newline";
        patternLayout.ActivateOptions();

        var roller = new RollingFileAppender();
        roller.AppendToFile = true;
        // The log file lives under the user's roaming `ApplicationData` folder.
        roller.File = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PriviRex", "SollaVex", "SollaVex.log");
        roller.Layout = patternLayout;
        // The log rolls over at 10 MB and keeps up to five backups, so about 60 MB at most.
        roller.MaxSizeRollBackups = 5;
        roller.MaximumFileSize = "10MB";
        roller.RollingStyle = RollingFileAppender.RollingMode.Size;
        roller.StaticLogFileName = true;
        roller.ActivateOptions();
        hierarchy.Root.AddAppender(roller);

        var memory = new MemoryAppender();
        memory.ActivateOptions();
        hierarchy.Root.AddAppender(memory);

        // Only Info and higher levels are written, so Debug messages are dropped.
        hierarchy.Root.Level = log4net.Core.Level.Info;
        hierarchy.Configured = true;
    }
}
