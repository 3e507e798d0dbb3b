/*
 * Supplies the UserLock dashboard tree node, shown only through a NewDashboardControl; it has no
 * property pages, no document, no document form type and no generated files, and its descriptions
 * are empty.
 */
using System;
using ObtaTia.DocumentLibrary.Controls;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.Controls;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
	/// <summary>
	/// Represents a tree node for UserLock Dashboard tree node
	/// </summary>
	[SrDisplay("DashBoard_Title", "UserLock", 0)]
	[Icon(0)]
	public class DashBoardConfig : DocumentConfiguration
	{
		public override NodeControl GetControl()
		{
			// A new control is built on every call; none is cached.
			return new NewDashboardControl();
		}

		protected override void AddPages()
		{
			//Not used at all
		}

		public override object GetDocument()
		{
			return null;
		}

		public override void GenerateDocuments(ref System.Collections.Generic.List<string> files)
		{
		}

		public override Type GetDocumentFormType()
		{
			return null;
		}

		public override string Description
		{
			get { return String.Empty; }
		}

		public override string DescriptionReportFooter
		{
			get { return String.Empty; }
		}
	}
}
