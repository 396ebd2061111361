/*
 * Registers or unregisters a custom quick-command entry in up to two XML trigger files, one found
 * under Program Files and one in the user's roaming application data folder. Main locates both
 * files, reads the command-line flags, calls Add or Remove on each file it found, and builds one
 * message from their result phrases. The only state shared between the methods is the set of
 * static constants that describe the entry.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Windows.Forms;

namespace FbSpCommands
{
    class QuickCommand
    {

        static string appName = "Fare Builder";

        /// <summary>
        /// The same text is written as the entry's RegExp element and searched for later, so Add's
        /// duplicate check and Remove's lookup both depend on it.
        /// </summary>
        static string RegExp = "#FB";

        /// <summary>
        /// Used both as the Command's Name attribute and as its Keyword element text.
        /// </summary>
        static string Keyword = "FB";
        static string FullPath = @"c:\Program Files (x86)\Northwind Fares\FareBuilder\FareBuilder.exe";
        static string triggersFileName = "QuickCommandsTriggers.xml";

        static string errorReport = "helpdesk@northwind.example";

        
        static void Main(string[] args)
        {
            MessageBoxIcon msgIcon = MessageBoxIcon.Information;

            string userName = Environment.UserName;
            string userFileName = "";       // C:\Users\username\AppData\Roaming\Travelport\Smartpoint\QuickCommandsTriggers.xml
            string programFilesFileName = "";       // C:\Program Files (x86)\travelport\smartpoint xpress\Config\QuickCommandsTriggers.xml
            try
            {
                // The search is recursive and takes the first match. If nothing matches,
                // FirstOrDefault gives null, which File.Exists treats as missing, so the name
                // becomes empty. A missing folder throws and is caught, which also leaves the name
                // empty.
                programFilesFileName = Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\travelport", triggersFileName, SearchOption.AllDirectories).FirstOrDefault();
                if (!File.Exists(programFilesFileName))
                    programFilesFileName = "";
            }
            catch { }
            try
            {
                userFileName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Travelport\\Smartpoint\\" + triggersFileName;
                if (!File.Exists(userFileName))
                    userFileName = "";
            }
            catch { }


            bool uninstall = false;
            bool silent = false;
            // Flags are matched as case-insensitive substrings, so any argument that contains "-u"
            // or "silent" counts, whatever prefix it has.
            foreach (string arg in args)
            {
                if (arg.ToLower().Contains("-u"))
                    uninstall = true;
                if (arg.ToLower().Contains("silent"))
                    silent = true;
            }


            string message = "";
            string result = "";

            if (uninstall)
            {
                // Each helper returns a phrase that is spliced into the sentence. A "failed"
                // result adds nothing, so a file that exists but can't be read or saved reports
                // the same as a missing file.
                if (!(string.IsNullOrEmpty(programFilesFileName)))
                {
                    result = Remove(programFilesFileName);
                    if (result != "failed")
                        message = appName + " " + result + " default Quick Commands";
                }
                if (!string.IsNullOrEmpty(userFileName))
                {
                    result = Remove(userFileName);
                    if (result != "failed")
                    {
                        if (!string.IsNullOrEmpty(message))
                            message += "\n";
                        message += appName + " " + result + " Quick Commands for user " + userName;
                    }
                }
                if (string.IsNullOrEmpty(message))
                    message = "Smartpoint configuration file not found";
                // The silent flag is checked only on this uninstall branch. An install always
                // shows its message.
                if (silent)
                    message = "";
            }
            else
            {
                if (!string.IsNullOrEmpty(programFilesFileName))
                {
                    result = Add(programFilesFileName);
                    if (result != "failed")
                        message = appName + " " + result + " default Quick Commands";
                }
                if (!string.IsNullOrEmpty(userFileName))
                {
                    result = Add(userFileName);
                    if (result != "failed")
                    {
                        if (!string.IsNullOrEmpty(message))
                            message += "\n";
                        message += appName + " " + result + " Quick Commands for user " + userName;
                    }
                }
                if (string.IsNullOrEmpty(message))
                    message = "Smartpoint configuration file not found";
            }

            // A restart prompt follows only when at least one file actually gained the entry, not
            // when it was already installed.
            if (message.Contains("added to"))
                message += "\n\nPlease restart Smartpoint";

            // This matches only the fallback text set when neither file gave a usable result, and
            // it switches the dialog to a warning icon.
            if (message.Contains("file not found"))
            {
                message += "\n\nPlease contact administrator at " + errorReport;
                msgIcon = MessageBoxIcon.Exclamation;
            }


            // The message is empty only after a silent uninstall, so that is the only case with no
            // dialog.
            if (!string.IsNullOrEmpty(message))
                MessageBox.Show(message, "   Smartpoint", MessageBoxButtons.OK, msgIcon);
        }

        /// <summary>
        /// Returns "added to", "already installed in" or "failed". Any exception while loading,
        /// building or saving the document, including a file with no root element, is turned into
        /// "failed".
        /// </summary>
        static string Add(string fileName)
        {
            XmlDocument rootxml = new XmlDocument();
            try
            {
                rootxml.Load(fileName);
                // The duplicate check is a plain substring test on the whole document. The marker
                // appearing anywhere in the file, even inside another command, counts as
                // installed.
                if (!(rootxml.OuterXml.Contains(RegExp)))
                {
                    XmlElement parentNode = rootxml.CreateElement("Command");
                    parentNode.SetAttribute("Name", Keyword);

                    XmlNode Connection = rootxml.CreateElement("Connection");
                    Connection.InnerText = "Both";
                    parentNode.AppendChild(Connection);

                    XmlNode RegNode = rootxml.CreateElement("RegExp");
                    RegNode.InnerText = RegExp;
                    parentNode.AppendChild(RegNode);

                    XmlNode KeywordNode = rootxml.CreateElement("Keyword");
                    KeywordNode.InnerText = Keyword;
                    parentNode.AppendChild(KeywordNode);

                    XmlNode Type = rootxml.CreateElement("Type");
                    Type.InnerText = "EXE";
                    parentNode.AppendChild(Type);
                    
                    XmlNode HasMenuItem = rootxml.CreateElement("HasMenuItem");
                    HasMenuItem.InnerText = "True";
                    parentNode.AppendChild(HasMenuItem);

                    XmlNode FullPathNode = rootxml.CreateElement("FullPath");
                    FullPathNode.InnerText = FullPath;
                    parentNode.AppendChild(FullPathNode);
                    
                    XmlNode FavoriteMenu = rootxml.CreateElement("FavoriteMenu");
                    FavoriteMenu.InnerText = "1";
                    parentNode.AppendChild(FavoriteMenu);

                    XmlNode CategoryNode = rootxml.CreateElement("Category");
                    CategoryNode.InnerText = "Air";
                    parentNode.AppendChild(CategoryNode);

                    XmlNode UseExternalBrowserNode = rootxml.CreateElement("UseExternalBrowser");
                    UseExternalBrowserNode.InnerText = "False";
                    parentNode.AppendChild(UseExternalBrowserNode);

                    // The new Command is appended as the last child of the root element.
                    rootxml.DocumentElement.AppendChild(parentNode);
                    rootxml.Save(fileName);

                    return "added to";
                }
                else
                    return "already installed in";
            }
            catch
            {
                return "failed";
            }
        }
        
        /// <summary>
        /// Returns "removed from", "not found in" or "failed". Each call removes only the first
        /// matching Command entry.
        /// </summary>
        static string Remove(string fileName)
        {
            XmlDocument rootxml = new XmlDocument();
            try
            {
                rootxml.Load(fileName);
                // The "//RegExp" query matches RegExp elements at any depth.
                foreach (XmlNode node in rootxml.SelectNodes("//RegExp"))
                {
                    if (node.OuterXml.Contains(RegExp))
                    {
                        // This removes the RegExp element's parent, which is the whole Command,
                        // from its own parent. The method then saves and returns at once, so the
                        // loop never continues over a list that has just changed.
                        node.ParentNode.ParentNode.RemoveChild(node.ParentNode);
                        rootxml.Save(fileName);
                        return "removed from";
                    }
                }
                return "not found in";
            }
            catch
            {
                return "failed";
            }
        }

        
    }
}
