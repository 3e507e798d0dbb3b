/*
 * Checks that document settings survive a trip through XML and that a batch file drives document
 * generation. SampleConfiguration declares one property of each serialized kind, and the tests
 * fill it, save it to a string or an XmlDocument, then load it back or inspect the nodes written.
 * The batch test writes a Configuration file whose children each name a document type, registers
 * that type in DocumentTreeHelper.DocumentTree, runs CommandLineBase and reads the text files the
 * documents write. Each batch test instance works in its own temporary folder, set as the
 * application data folder and deleted on Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using Xunit;

namespace Security.Tests.DocumentLibraryTests
{
    /// <summary>
    /// A document type as the configuration parts declare them: its SerializeProperty properties
    /// are what DocumentConfiguration saves and loads. In batch runs it writes one text file.
    /// </summary>
    public class SampleConfiguration : DocumentConfiguration
    {
        /// <summary>
        /// An empty type whose name serves as the section of the crypted Password: Save writes the
        /// password under a LogonSection node, and the same name is the key EncryptDecryptString
        /// takes to read it back.
        /// </summary>
        public class LogonSection { }

        [SerializeProperty]
        public string Server { get; set; }

        /// <summary>
        /// The default applies when a loaded node has no Days child: a batch entry that gives only
        /// Server loads Days as 7.
        /// </summary>
        [SerializeProperty, DefaultValue(7)]
        public int Days { get; set; }

        [SerializeProperty]
        public bool Detailed { get; set; }

        [SerializeProperty]
        public TypeBool<string> UserName { get; set; }

        [SerializeProperty]
        public TypeBoolOp<int> Sessions { get; set; }

        [SerializeProperty]
        public TypeBoolInternalValue Category { get; set; }

        [SerializeCryptedProperty(typeof(LogonSection))]
        public string Password { get; set; }

        [SerializeProperty]
        public string OutputFile { get; set; }

        /// <summary>
        /// Writes Server, SilentMode, InternalName and how many files earlier documents of the same
        /// run added, so the batch test can see each entry's state from its output. Adding
        /// OutputFile afterwards is what raises that count for the next entry.
        /// </summary>
        public override void GenerateDocuments(ref List<string> files)
        {
            File.WriteAllText(OutputFile, string.Join("|", Server, SilentMode, InternalName, files.Count));
            files.Add(OutputFile);
        }
    }

    /// <summary>
    /// DocumentConfiguration keeps a document's settings in XML: the whole file, one node of a
    /// batch file, or a string.
    /// </summary>
    public class DocumentConfigurationTests
    {
        /// <summary>
        /// Sets every kind of property to a value other than its default, so a round trip that
        /// drops any of them fails.
        /// </summary>
        static SampleConfiguration Filled()
        {
            var config = new SampleConfiguration
            {
                Server = "srv01",
                Days = 30,
                Detailed = true,
                UserName = new TypeBool<string> { Enabled = true, Value = "j.doe" },
                Sessions = new TypeBoolOp<int> { Enabled = true, Value = 3, Operator = 5, Unit = 2 },
                Category = new TypeBoolInternalValue(new TypeBool<string> { Enabled = true, Value = "7:Invoice" }),
                Password = "s3cret",
                DisplayName = "Weekly",
            };
            return config;
        }

        [Fact]
        public void SaveThenLoad_GivesTheSameSettings()
        {
            string xml;
            Filled().SaveXml(out xml);

            var loaded = new SampleConfiguration();
            loaded.LoadXml(xml);
            Assert.Equal("srv01", loaded.Server);
            Assert.Equal(30, loaded.Days);
            Assert.True(loaded.Detailed);
            Assert.True(loaded.UserName.Enabled);
            Assert.Equal("j.doe", loaded.UserName.Value);
            Assert.Equal(3, loaded.Sessions.Value);
            Assert.Equal(5, loaded.Sessions.Operator);
            Assert.Equal(2, loaded.Sessions.Unit);
            Assert.True(loaded.Category.Enabled);
            // Category keeps only the part before the colon of its value: "7:Invoice" reads back
            // as InternalValue "7".
            Assert.Equal("7", loaded.Category.InternalValue);
            Assert.Equal("s3cret", loaded.Password);
            Assert.Equal("Weekly", loaded.DisplayName);
        }

        [Fact]
        public void Save_WritesTheTypeAndEncryptsCryptedProperties()
        {
            XmlDocument doc = new XmlDocument();
            Filled().Save(doc);

            XmlNode configuration = doc.SelectSingleNode("Configuration");
            Assert.Equal(typeof(SampleConfiguration).FullName, configuration.SelectSingleNode("SelectedDocument").InnerText);
            Assert.Equal("srv01", configuration.SelectSingleNode("Server").InnerText);
            Assert.Equal("j.doe", configuration.SelectSingleNode("UserName/SelectedText").InnerText);
            // The stored password must differ from the plain text and still decrypt, with the
            // section name as key.
            string stored = configuration.SelectSingleNode("LogonSection/Password").InnerText;
            Assert.NotEqual("s3cret", stored);
            Assert.Equal("s3cret", ConfigurationBase.EncryptDecryptString(false, stored, "LogonSection"));
        }

        [Fact]
        public void Dates_ReadBackExactly_AndDatesWrittenBeforeStillRead()
        {
            XmlNode node = XmlDataHelper.GetCreateConfigurationNode(new XmlDocument());
            var date = new DateTime(2024, 1, 2, 3, 4, 5, 678);
            XmlDataHelper.WriteDateTime(node, "Begin", date);
            Assert.Equal(date, XmlDataHelper.ReadDateTime(node, "Begin", DateTime.MinValue));

            // A date saved as its plain ToString text, which holds no milliseconds, must still
            // parse; it comes back 678 milliseconds short of the original.
            XmlDataHelper.WriteString(node, "Old", date.ToString());
            Assert.Equal(date.AddMilliseconds(-678), XmlDataHelper.ReadDateTime(node, "Old", DateTime.MinValue));
        }

        [Fact]
        public void Load_OfABatchNode_ReadsItsChildren_AndTakesItsNameAsInternalName()
        {
            XmlDocument batch = new XmlDocument();
            batch.LoadXml("<Configuration><Report1><Server>srv02</Server></Report1></Configuration>");

            var config = new SampleConfiguration();
            // Loading a child node makes its element name the InternalName, and ReadString paths
            // then start at a Configuration node that holds the child's settings.
            config.Load(batch.DocumentElement.FirstChild);
            Assert.Equal("srv02", config.Server);
            Assert.Equal(7, config.Days);
            Assert.Equal("Report1", config.InternalName);
            Assert.Equal("srv02", config.ReadString("Configuration/Server", null));
        }
    }

    /// <summary>
    /// CommandLineBase runs a batch file: each child of its Configuration node names a document
    /// type and holds its settings, and each document is generated without UI.
    /// </summary>
    public class CommandLineBaseTests : IDisposable
    {
        /// <summary>
        /// A fresh folder for each test instance, so repeated or parallel runs share no batch or
        /// output files.
        /// </summary>
        readonly string _Folder = Path.Combine(Path.GetTempPath(), "doclib-batch-" + Guid.NewGuid().ToString("N"));

        public CommandLineBaseTests()
        {
            Directory.CreateDirectory(_Folder);
            Global.ApplicationName = "UserLock";
            Global.ApplicationDataFolder = _Folder;
            // CommandLineBase looks up a document type by its full name in this table; the Broken
            // entry names a type that is not in it.
            DocumentTreeHelper.DocumentTree[typeof(SampleConfiguration).FullName] = typeof(SampleConfiguration).Assembly;
        }

        public void Dispose()
        {
            Directory.Delete(_Folder, true);
        }

        string Entry(string name, string type, string server)
        {
            return string.Format("<{0}><SelectedDocument>{1}</SelectedDocument><Server>{2}</Server><OutputFile>{3}</OutputFile></{0}>",
                name, type, server, Path.Combine(_Folder, name + ".txt"));
        }

        [Fact]
        public void Execute_GeneratesEveryEntry_Silently_AndSkipsAFailingOne()
        {
            string type = typeof(SampleConfiguration).FullName;
            string batchFile = Path.Combine(_Folder, "batch.xml");
            File.WriteAllText(batchFile, "<Configuration>" +
                Entry("First", type, "srv01") +
                Entry("Broken", "No.Such.Configuration", "srv02") +
                Entry("Third", type, "srv03") + "</Configuration>");

            new CommandLineBase(new[] { batchFile }).Execute();

            // First sees an empty list (count 0), Broken adds nothing, and Third sees the one file
            // First added (count 1). SilentMode is True for both entries, since batch runs show no
            // UI.
            Assert.Equal("srv01|True|First|0", File.ReadAllText(Path.Combine(_Folder, "First.txt")));
            Assert.False(File.Exists(Path.Combine(_Folder, "Broken.txt")));
            Assert.Equal("srv03|True|Third|1", File.ReadAllText(Path.Combine(_Folder, "Third.txt")));
        }
    }
}
