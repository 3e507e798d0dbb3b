using System;
using ObtaTia.DocumentLibrary.Controls;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.UserLockLibrary.Controls;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
	/// <summary>
	/// Represents a tree node for ProtectedAccounts node
	/// </summary>
	[SrDisplay("ProtectedAccounts")]
	internal class ProtectedAccountsConfig : ServerItemConfigBase
	{
		public ProtectedAccountsConfig(UserLockServer userLockServer)
			: base(userLockServer)
		{
		}

		public override NodeControl GetControl()
		{
			return new ProtectedAccountsControl(_UserLockServer);
		}

		#region DocumentConfiguration implementation
		protected override void AddPages()
		{
			//No sections
		}

		/// <summary>
		/// Returns no DocumentForm; the node is displayed through its control.
		/// </summary>
		/// <returns>Null</returns>
		public override DocumentForm GetDocumentForm()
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
		#endregion
	}
}
