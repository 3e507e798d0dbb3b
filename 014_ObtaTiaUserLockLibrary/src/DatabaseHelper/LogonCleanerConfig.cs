/*
 * Configures the event cleaner for the UserLogonEvents table under the UserLock profile. AddPages
 * fills TableName and EventCleanerName, adds the cleaner page and then the base pages. Load reads
 * ConfigurationPagesList and discards the value, so only the read matters, before handing the XML
 * to base.Load.
 */
using System;
using System.Xml;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentConfigurations.DatabaseManager;
using ObtaTia.UserLockLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.DatabaseHelper
{
	[Icon(5)]
	[SrDisplay("LogonCleaner", "UserLockAdvanced", 4)]
	public class LogonCleanerConfig : EventCleanerConfigBase
	{
		#region Constructor

		public override string Profile { get { return "UserLock"; } }

		protected override void AddPages()
		{
			TableName = "UserLogonEvents";
			EventCleanerName = Resources.LogonCleaner;

			// The page receives TableName as its last argument, so the assignment above has to run
			// first. The cleaner page is added before the pages the base adds.
			AddPage("EventCleaner", EventCleanerName, typeof(EventCleanerSectionBase), TableName);
			base.AddPages();
		}

		#endregion

		#region Public methods

		public override void Load(XmlDocument configuration)
		{
			// Adding the pages names the table (AddPages); a task run in command-line mode adds none itself.
			var pages = ConfigurationPagesList;
			base.Load(configuration);
		}

		#endregion

		#region Data

		public override string Description
		{
			get { throw new Exception("The method or operation is not implemented."); }
		}

		public override string DescriptionReportFooter
		{
			get { throw new Exception("The method or operation is not implemented."); }
		}

		#endregion
	}

}
