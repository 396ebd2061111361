/*
 * Runs one session through CloudWatchLogger: start, a host request, a refused PCC rights check and
 * the flush with its transcript. It then reads the saved log file and checks each event's JSON
 * properties, including the machine.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Serilog.Events;
using Xunit;

namespace FareBuilder.Tests
{
    public class SessionLogTests
    {
        [Fact]
        public void SessionEventsEndInTheLogFile()
        {
            string started = CloudWatchLogger.EstablishLogger();
            CloudWatchLogger.LogAction(LogEventLevel.Information, "Host conversation", new Dictionary<string, object> { { "Request", "*FF" } });
            CloudWatchLogger.RightsCheck("7XY2", "CZECH REPUBLIC", false);
            string saved = CloudWatchLogger.FlushLog("session transcript text");

            // Neither status message may report "failed".
            Assert.DoesNotContain("failed", started + saved);
            // The log path is whatever follows the first " in " of the flush message.
            string log = File.ReadAllText(saved.Substring(saved.IndexOf(" in ") + 4));
            Assert.Contains("\"Action\":\"Session started\"", log);
            Assert.Contains("\"Request\":\"*FF\"", log);
            // Single also proves the rights check was logged once.
            string rights = log.Split('\n').Single(line => line.Contains("PCC rights check"));
            Assert.Contains("\"PCC\":\"7XY2\"", rights);
            Assert.Contains("\"Country\":\"CZECH REPUBLIC\"", rights);
            Assert.Contains("\"Authorized\":false", rights);
            Assert.Contains("\"Transcript\":\"session transcript text\"", log);
            Assert.Contains("\"Machine\":", log);
        }
    }
}
