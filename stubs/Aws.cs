// Stand-in for the PCC rights (subscription licence) service that FB_Form.checkAuthorization
// asks. That server cannot be had here, so this stand-in always refuses: every PCC is reported as
// not subscribed and Fare Builder goes on in DEMO MODE. Compiled into FareBuilder.exe from
// stubs/; see README.md, "Stand-ins".
using System.Threading.Tasks;

namespace FareBuilder
{
    static class Aws
    {
        /// <summary>
        /// The outcome of the last check; "FAILED" would mean the check itself could not be made.
        /// </summary>
        public static string message = "";

        public static Task<bool> CheckPcc(string pcc)
        {
            message = "PCC " + pcc + " not subscribed (rights service stand-in)";
            return Task.FromResult(false);
        }
    }
}
