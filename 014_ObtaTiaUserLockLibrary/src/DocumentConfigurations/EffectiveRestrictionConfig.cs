/*
 * Gives the node that shows the effective restrictions of one account on a UserLock server. The
 * constructor builds a ProtectedAccountEffective from the account name and server, and
 * GetDocumentForm passes it to a new EffectiveRestrictionForm. GetDocument returns null, and there
 * are no pages or generated files.
 */
using System;
using System.Collections.Generic;
using ObtaTia.DocumentLibrary.Controls;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.UserLockLibrary.Controls;
using ObtaTia.UserLockLibrary.DocumentForms;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
	/// <summary>
	/// Represents a node showing the effective restrictions of an account
	/// </summary>
	internal class EffectiveRestrictionConfig : ServerItemConfigBase
	{
		private ProtectedAccountEffective _ProtectedAccountEffective;

		public EffectiveRestrictionConfig(UserLockServer userLockServer, string accountName)
			: base(userLockServer)
		{
			_ProtectedAccountEffective = new ProtectedAccountEffective(accountName, userLockServer);
			_DisplayName = String.Format("{0} {1}", "Effective restriction for ", _ProtectedAccountEffective.FullName);
		}

		#region DocumentConfiguration implementation
		protected override void AddPages()
		{
			//Not used at all
		}

		public override object GetDocument()
		{
			return null;
		}

		public override DocumentForm GetDocumentForm()
		{
			// A new form is made on each call, but every form opened from this node shares the one
			// ProtectedAccountEffective built in the constructor.
			return new EffectiveRestrictionForm(_ProtectedAccountEffective);
		}

		public override void GenerateDocuments(ref List<string> files)
		{
		}

		public override Type GetDocumentFormType()
		{
			return typeof (TimeQuotasStatusForm);
		}

		public override string Description
		{
			get {
				return string.Empty;
			}
		}

		public override string DescriptionReportFooter
		{
			get {
				return string.Empty;
			}
		}
		#endregion
	}
}
