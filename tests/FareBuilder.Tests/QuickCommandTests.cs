/*
 * Tests the Add, Remove and Main methods of FbSpCommands.QuickCommand by reflection, since they
 * are non-public. Each test writes its own triggers file in a fresh temporary folder. The tests
 * check the status word each method returns and the XML left in the file. The uninstall test
 * points XDG_CONFIG_HOME at such a folder for one call to Main.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Xunit;

namespace FareBuilder.Tests
{
    /// <summary>
    /// FbSpCommands' install and uninstall of the #FB quick command in a Smartpoint triggers file.
    /// </summary>
    public class QuickCommandTests
    {
        /// <summary>
        /// This assembly-qualified lookup yields null if FbSpCommands cannot be loaded, and every
        /// run then fails.
        /// </summary>
        private static readonly Type quickCommand = Type.GetType("FbSpCommands.QuickCommand, FbSpCommands");

        /// <summary>
        /// Invokes the named private static method and returns its status word, such as "added to",
        /// "already installed in", "not found in" or "failed".
        /// </summary>
        private static string run(string method, params object[] args)
        {
            return (string)quickCommand.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args);
        }

        private static string triggersFile(string folder, string xml)
        {
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "QuickCommandsTriggers.xml");
            File.WriteAllText(file, xml);
            return file;
        }

        private static string tempFolder()
        {
            // Adds a GUID in "N" form, 32 hex digits, so that tests never share a folder.
            return Path.Combine(Path.GetTempPath(), "fbsp-" + Guid.NewGuid().ToString("N"));
        }

        [Fact]
        public void InstallAddsOneFbCommandOnce()
        {
            string file = triggersFile(tempFolder(), "<QuickCommands><Command Name=\"X\"><RegExp>#X</RegExp></Command></QuickCommands>");

            Assert.Equal("added to", run("Add", file));
            string installed = File.ReadAllText(file);
            // A second Add must report the command as present and leave the file unchanged byte
            // for byte.
            Assert.Equal("already installed in", run("Add", file));
            Assert.Equal(installed, File.ReadAllText(file));

            XmlDocument xml = new XmlDocument();
            xml.Load(file);
            XmlNodeList commands = xml.SelectNodes("/QuickCommands/Command[@Name='FB']");
            Assert.Equal(1, commands.Count);
            Assert.Equal("#FB", commands[0]["RegExp"].InnerText);
            Assert.Equal("EXE", commands[0]["Type"].InnerText);
        }

        [Fact]
        public void SilentUninstallRemovesItFromTheUsersFile()
        {
            string config = tempFolder();
            // Main, with XDG_CONFIG_HOME set to config, is expected to find the file under
            // Travelport/Smartpoint there.
            string file = triggersFile(Path.Combine(config, "Travelport", "Smartpoint"), "<QuickCommands><Command Name=\"X\"><RegExp>#X</RegExp></Command></QuickCommands>");
            run("Add", file);
            string before = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);

            try
            {
                // Wraps the string array in an object array so that Invoke passes it as Main's
                // single argument rather than as a list of arguments.
                quickCommand.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new[] { "-u", "silent" } });
            }
            finally
            {
                // Restores the variable even if Main throws, so later tests see the old value.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", before);
            }

            Assert.DoesNotContain("#FB", File.ReadAllText(file));
            Assert.Contains("#X", File.ReadAllText(file));
            Assert.Equal("not found in", run("Remove", file));
        }

        [Fact]
        public void AFileWithoutRootElementFails()
        {
            // The file holds only an XML declaration with no root element. Both methods must then
            // return "failed" rather than throw.
            string file = triggersFile(tempFolder(), "<?xml version=\"1.0\"?>");

            Assert.Equal("failed", run("Add", file));
            Assert.Equal("failed", run("Remove", file));
        }
    }
}
