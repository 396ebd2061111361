/*
 * Loads a fixed set of strings by numeric id from the string table of the already loaded user32
 * module, then strips ampersand markers from each one. Each property reads the resource again on
 * every access, and only the module handle is cached.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace FareBuilder
{
    public static class Buttons
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        static extern int LoadString(IntPtr hInstance, uint uID, StringBuilder lpBuffer, int cchBufferMax);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        static extern IntPtr GetModuleHandle(string lpModuleName);

        /// <summary>
        /// The handle is taken once, when the class is first used, and every Load call reuses it.
        /// </summary>
        static readonly IntPtr user32 = GetModuleHandle("user32.dll");

        public static string OK { get { return Clean(Load(0x320)); } }
        public static string Cancel { get { return Clean(Load(0x321)); } }
        public static string Abort { get { return Clean(Load(0x322)); } }
        public static string Retry { get { return Clean(Load(0x323)); } }
        public static string Ignore { get { return Clean(Load(0x324)); } }
        public static string Yes { get { return Clean(Load(0x325)); } }
        public static string No { get { return Clean(Load(0x326)); } }

        static string Load(uint id)
        {
            var sb = new StringBuilder(0xFF);
            var ret = LoadString(user32, id, sb, sb.Capacity);
            // LoadString returns zero or less when it copies nothing, so the caller gets an empty
            // string instead.
            return ret <= 0 ? "" : sb.ToString();
        }

        static string Clean(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;
            // Doubled ampersands are parked as NUL so the single ones can be removed: "A&&B"
            // becomes "A&B", and "&Retry" becomes "Retry".
            return text.Replace("&&", "\0").Replace("&", "").Replace("\0", "&");
        }
    }
}
