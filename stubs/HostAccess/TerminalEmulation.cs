// Stand-in for Smartpoint's terminal object (HostAccess.TerminalEmulation, a COM class of the
// Travelport Smartpoint desktop). Neither Smartpoint nor the Galileo host can be had here, so this
// plain stand-in lets Fare Builder's own code run: each entry is written to a journal and answered
// from a screens file of prepared Galileo replies. See README.md, "Stand-ins".
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace HostAccess
{
    /// <summary>
    /// The terminal interface as Fare Builder imports it; `new TerminalEmulation()` creates the
    /// class named by CoClass.
    /// </summary>
    [ComImport, Guid("5B0E4C3A-6F1D-4E8B-9C2A-7D3F1E6A9B41"), CoClass(typeof(TerminalEmulationClass))]
    public interface TerminalEmulation
    {
        void MakeEntry(string entry);
        short NumResponseLines { get; }
        string this[short line] { get; }
    }

    /// <summary>
    /// Journal: the file named by HOSTACCESS_JOURNAL, one line an entry, where set. Screens: the
    /// file named by HOSTACCESS_SCREENS, else host-screens.txt in the working folder, read at each
    /// entry. A line "&gt;&gt;&gt; ENTRY" starts a block whose following lines are the reply; the
    /// block with the longest ENTRY that the entry starts with answers it, and no block gives an
    /// empty reply.
    /// </summary>
    public class TerminalEmulationClass : TerminalEmulation
    {
        private const string blockStart = ">>> ";
        private List<string> reply = new List<string>();

        public void MakeEntry(string entry)
        {
            entry = entry.Replace("<FORMAT>", "").Replace("</FORMAT>", "");
            string journal = Environment.GetEnvironmentVariable("HOSTACCESS_JOURNAL");

            if (!string.IsNullOrEmpty(journal))
            {
                File.AppendAllText(journal, entry + "\n");
            }

            string screens = Environment.GetEnvironmentVariable("HOSTACCESS_SCREENS");
            reply = findReply(File.ReadAllLines(string.IsNullOrEmpty(screens) ? "host-screens.txt" : screens), entry);
        }

        public short NumResponseLines
        {
            get { return (short)reply.Count; }
        }

        public string this[short line]
        {
            get { return reply[line]; }
        }

        private static List<string> findReply(string[] lines, string entry)
        {
            List<string> best = new List<string>();
            List<string> block = null;
            int bestLength = -1;

            foreach (string line in lines)
            {
                if (line.StartsWith(blockStart, StringComparison.Ordinal))
                {
                    string key = line.Substring(blockStart.Length);
                    block = null;

                    if (entry.StartsWith(key, StringComparison.Ordinal) && key.Length > bestLength)
                    {
                        block = best = new List<string>();
                        bestLength = key.Length;
                    }
                }
                else
                {
                    block?.Add(line);
                }
            }

            return best;
        }
    }
}
