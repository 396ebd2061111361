using System;
using System.Configuration;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace FareBuilder
{
    /// <summary>
    /// Compares the running version with the latest one published at App.config's UpdateUrl (a
    /// text file holding a version number; http, https or file). An empty UpdateUrl skips the
    /// check.
    /// </summary>
    public static class VersionChecker
    {
        public static async Task CheckForUpdateAsync(Form owner)
        {
            string url = ConfigurationManager.AppSettings["UpdateUrl"];

            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            try
            {
                string latestText;

                using (WebClient client = new WebClient())
                {
                    latestText = await client.DownloadStringTaskAsync(new Uri(url));
                }

                Version latest = Version.Parse(latestText.Trim());
                Version current = Assembly.GetExecutingAssembly().GetName().Version;

                if (latest > current)
                {
                    MessageBox.Show(owner, "Fare Builder " + latest + " is available, you are using " + current + "\n\nPlease install the latest version", "   Update available", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Display.Comment("Update check failed: " + ex.Message);
            }
        }
    }
}
