// The session log, on Serilog. The session log was meant for a CloudWatch log group, but no
// CloudWatch sink is served and no CloudWatch service can be reached here, so the events go to a
// JSON file through the served sink Serilog.Sinks.File, one file a session, in the folder named
// by App.config's LogFolder.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using Serilog;
using Serilog.Events;
using Serilog.Formatting.Json;

namespace FareBuilder
{
    public static class CloudWatchLogger
    {
        private static string logFile = "";

        /// <summary>
        /// Starts the session log. The line returned holds "failed" only when it could not start.
        /// </summary>
        public static string EstablishLogger()
        {
            try
            {
                string folder = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), ConfigurationManager.AppSettings["LogFolder"] ?? "logs");
                Directory.CreateDirectory(folder);
                logFile = Path.Combine(folder, "FareBuilder-" + Environment.UserName + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + ".json");
                Log.Logger = new LoggerConfiguration()
                    .MinimumLevel.Verbose()
                    .Enrich.WithProperty("User", Environment.UserName)
                    .Enrich.WithProperty("Machine", Environment.MachineName)
                    .Enrich.WithProperty("Version", Assembly.GetExecutingAssembly().GetName().Version.ToString())
                    .WriteTo.File(new JsonFormatter(renderMessage: true), logFile)
                    .CreateLogger();
                Log.Information("{Action:l}", "Session started");
                return "Session log started in " + logFile;
            }
            catch (Exception ex)
            {
                return "Session log failed to start: " + ex.Message;
            }
        }

        public static void LogAction(LogEventLevel level, string action, Dictionary<string, object> data)
        {
            ILogger logger = Log.Logger;

            foreach (KeyValuePair<string, object> item in data)
            {
                logger = logger.ForContext(item.Key, item.Value);
            }

            logger.Write(level, "{Action:l}", action);
        }

        public static void RightsCheck(string pcc, string country, bool authorized)
        {
            LogAction(LogEventLevel.Information, "PCC rights check", new Dictionary<string, object>
            {
                { "PCC", pcc },
                { "Country", country },
                { "Authorized", authorized }
            });
        }

        /// <summary>
        /// Writes the session transcript, then flushes and closes the log. The line returned holds
        /// "failed" only when it could not be written.
        /// </summary>
        public static string FlushLog(string sessionText)
        {
            try
            {
                LogAction(LogEventLevel.Information, "Session transcript", new Dictionary<string, object> { { "Transcript", sessionText } });
                Log.CloseAndFlush();
                return "Session log saved in " + logFile;
            }
            catch (Exception ex)
            {
                return "Session log failed to save: " + ex.Message;
            }
        }
    }
}
