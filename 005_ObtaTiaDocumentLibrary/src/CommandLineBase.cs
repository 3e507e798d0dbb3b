/*
 * Runs a batch of document generations described by an XML file whose path is the first
 * command-line argument. Execute loads an optional default configuration into
 * Global.UserConfigNode, then for each child of the batch file's Configuration element builds a
 * configuration for the type in its SelectedDocument value, loads that node's settings in silent
 * mode and generates documents. A failure in one child is traced and the loop moves on to the
 * next.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using System.Diagnostics;

namespace ObtaTia.DocumentLibrary
{
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Entry point")]
    public class CommandLineBase
    {
        string m_ConfigFile;

        public CommandLineBase(string[] args)
        {
            ClassValidator.Validate();

            // An empty args array throws IndexOutOfRangeException here.
            m_ConfigFile = args[0];

            QueryDataSetBase.Manual = true;
        }

        public void Execute()
        {
            // Load default config
            string configFile = Global.ApplicationDataFolder + @"\Default.xml";
            XmlDocument doc = new XmlDocument();
            // When the default file is missing, doc stays empty, so UserConfigNode below becomes
            // null.
            if (File.Exists(configFile))
            {
                doc.Load(configFile);
            }
            Global.UserConfigNode = doc.SelectSingleNode("Configuration");

            // Document for configuration loading
            XmlDocument configDoc = new XmlDocument();
            // The batch file, unlike the default, must exist and parse; errors here are not
            // caught.
            configDoc.Load(m_ConfigFile);

            // Load batch script configuration
            XmlNode batchConfigNode = configDoc.SelectSingleNode("Configuration");
            // One list collects alerts from every child node, passed by ref to each generation.
            List<String> alerts = new List<String>();
            foreach (XmlNode documentNode in batchConfigNode.ChildNodes)
            {
                try
                {
                    // Create configuration from this document type stored in the configuration
                    string documentType = XmlDataHelper.ReadString(documentNode, "SelectedDocument", null);
                    DocumentConfigurations.DocumentConfiguration documentConfiguration = DocumentTreeHelper.BuildDocumentConfig(documentType);

                    // We're in silent mode
                    documentConfiguration.SilentMode = true;

                    // Load settings from configuration
                    documentConfiguration.Load(documentNode);

                    // Generate the document
                    documentConfiguration.GenerateDocuments(ref alerts);
                }
                catch (Exception ex)
                {
                    Trace.TraceError(ex.ToString());
                    Trace.WriteLine(string.Empty);
                }
            }

            // With zero children the loop does nothing and only this message is written.
            if (batchConfigNode.ChildNodes.Count == 0)
            {
                Trace.WriteLine("No actions defined in the configuration file");
            }
        }
    }
}
