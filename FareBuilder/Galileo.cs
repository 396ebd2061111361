using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using HostAccess;
using Serilog;

namespace FareBuilder
{
    /// <summary>
    /// Wraps the host terminal session; every host exchange in this class goes through
    /// issueCommand.
    /// </summary>
    class Galileo
    {
        private TerminalEmulation te = null;
        private bool teUnavailable = false;
        /// <summary>
        /// Returns false when no session can be created, so callers get an empty response instead
        /// of an exception.
        /// </summary>
        private bool EnsureTerminal() // lazily create the session, and only when a Fare Builder transaction needs it
        {
            if (teUnavailable) { return false; }
            if (te != null) { return true; }
            // A failed creation leaves te null, so the next call tries again.
            try { te = new TerminalEmulation(); return true; }
            catch { return false; }
        }
        /// <summary>
        /// Sends command to the host. Only one page of response returned.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public string get(String command)
        {
            // Only the first page is returned; a trailing ")" stays in the text.
            return Send(command, false);
        }

        /// <summary>
        /// Sends command to the host. All pages are returned.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public string getAll(String command)
        {
            // Pages are joined with their ")" markers removed, so callers see one continuous
            // reply.
            return Send(command, true);
        }

        /// <summary>
        /// Shared transmit logic. Displays the exchange in the GUI and, if enabled, logs it.
        /// When multiPage is true, follows pagination: a response ending in ")" is continued with "MR".
        /// </summary>
        private string Send(String command, bool multiPage)
        {
            // The request is shown before it is sent, so it stays on screen even if the host call
            // fails.
            Display.Sent("\n>" + command);
            string response = issueCommand(command);
            if (multiPage)
            {
                try
                {
                    // An empty response makes Substring throw; the catch below then keeps the
                    // response as it is. A failed "MR" also returns empty, which ends the loop.
                    while (response.Substring(response.Length - 1, 1) == ")")
                    {
                        // For example, "ABC)" followed by a page "DEF" gives "ABCDEF".
                        response = response.Substring(0, response.Length - 1) + issueCommand("MR");
                    }
                }
                catch { }
            }
            Display.Received("\n" + response);
            // Logging failures are swallowed so they never stop or change the host response.
            if (Program.GUI.loggingEnabled)
            {
                try
                {
                    CloudWatchLogger.LogAction(Serilog.Events.LogEventLevel.Information, "Host conversation", new Dictionary<string, object>
                    {
                        { "Response", response },
                        { "Request", command }
                    });
                }
                catch { }
            }
            return response;
        }

        /// <summary>
        /// Sends command to the host and returns response without displaying it in the GUI. One page only.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public string SilentSend(String command)
        {
            // Same logging as Send, but nothing is shown on screen and pagination is not followed.
            string response = issueCommand(command);
            if (Program.GUI.loggingEnabled)
            {
                try
                {
                    CloudWatchLogger.LogAction(Serilog.Events.LogEventLevel.Information, "Host conversation", new Dictionary<string, object>
                    {
                        { "Response", response },
                        { "Request", command }
                    });
                }
                catch { }
            }

            return response;
        }

        private string issueCommand(string transaction)
        {
            StringBuilder response = new StringBuilder();
            if (EnsureTerminal())
            {
                try
                {
                    // The entry is wrapped in FORMAT tags; the reply lines carry markup tags that
                    // are turned back into plain text below.
                    te.MakeEntry("<FORMAT>" + transaction + "</FORMAT>");
                    // Lines are joined with "\n", with none after the last line.
                    for (Int16 i = 0; i < te.NumResponseLines; i++)
                    {
                        if (i > 0) { response.Append("\n"); }
                        // Order matters only for tags that contain one another; each tag is
                        // replaced on its own here.
                        string responseLine = te[i]
                            .Replace("<CARRIAGE_RETURN/>", "")
                            .Replace("<SOM/>", "")
                            .Replace("<EOM/>", "")
                            .Replace("<PILLOW/>", "@")
                            .Replace("<TABSTOP/>", " ")
                            .Replace("<NEWLINE/>", Environment.NewLine);
                        response.Append(responseLine);
                    }
                }
                catch
                {
                    // Any terminal error shows this dialog and gives an empty reply, so callers
                    // must handle "".
                    MessageBox.Show("Host transaction failed\n\nPlease wait and try again", "   *** ERROR ***",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning); // report to user
                    response.Clear(); // and return empty response
                }
            }
            return response.ToString();
        }

    }
}
