/*
 * Defines the shared options sheet for UserLock nodes. The constructor marks it as a common
 * configuration, and AddPages registers pages for scheduled-report email settings, report logo and
 * computer commands, each with a key, a resource title, a plain English label and a section type.
 * It has no document, no document form and null descriptions; only the form type, PropertyForm, is
 * given.
 */
using System.Collections.Generic;
using ObtaTia.DocumentConfigurations.ConfigurationSections;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.UserLockLibrary.ConfigurationSections;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
	/// <summary>
	/// Represents common section options for UserLock nodes
	/// </summary>
	public class OptionsConfig : DocumentConfiguration
	{
		public OptionsConfig()
		{
			_CommonConfig = true;
		}

		protected override void AddPages()
		{
			AddPage("EmailSettings", Resources.EmailSettingsScheduledReports, "Email settings", typeof(EmailSettingsSection));
			AddPage("CustomizeLogoReports", Resources.LogoConfiguration, "Customize logo reports", typeof(CustomizeLogoReportsSection));
			AddPage("ComputerCommands", Resources.ComputerCommands, "Commands for computers"
				, typeof(CommandSection));
		}

		public override object GetDocument()
		{
			return null;
		}

		public override void GenerateDocuments(ref List<string> files)
		{
		}

		public override DocumentForm GetDocumentForm()
		{
			return null;
		}

		public override System.Type GetDocumentFormType()
		{
			return typeof(PropertyForm);
		}

		public override string Description
		{
			get {
				return null;
			}
		}

		public override string DescriptionReportFooter
		{
			get
			{
				return null;
			}
		}
	}
}
