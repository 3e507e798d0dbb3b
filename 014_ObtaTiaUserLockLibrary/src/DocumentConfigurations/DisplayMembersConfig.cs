/*
 * Lists the members of one protected account as a one-column table shown in a DataGridForm, with
 * column widths fitted every time. The members are fetched again on each GetDocument call; pages
 * and file generation are not used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
	/// <summary>
	/// Represents a node to display members of a group
	/// </summary>
	internal class DisplayMembersConfig : DocumentConfiguration
	{
		private ProtectedAccount _ProtectedAccount;

		public DisplayMembersConfig(ProtectedAccount protectedAccount)
		{
			_ProtectedAccount = protectedAccount;
			_DisplayName = String.Format("{0} {1}", Resources.MembersOf, _ProtectedAccount.AccountName);
			_BestFitColumns = BestFitColumnsMode.Always;
		}

		protected override void AddPages()
		{
			//Not used at all
		}

		public override object GetDocument()
		{
			DataTable dtResult = new DataTable("QueryResult");
			dtResult.Columns.Add(Resources.Members);

			DataRow dataRow;
			// Each string from GetMembers becomes one row in the single Members column, in the
			// order returned; an empty result gives a table with only the header.
			foreach (string member in _ProtectedAccount.GetMembers())
			{
				dataRow = dtResult.NewRow();
				dataRow[0] = member;
				dtResult.Rows.Add(dataRow);
			}

			return dtResult;
		}

		public override void GenerateDocuments(ref List<string> files)
		{
			/* Do nothing */
		}

		public override Type GetDocumentFormType()
		{
			return typeof (DataGridForm);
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
