/*
 * Collects a popup title, which can be switched on or off, and a required message, and persists
 * both in this form's own XML configuration node. LoadConfig fills the controls from that node and
 * uses resource defaults when values are absent. SaveConfig writes the current control state back
 * through Title. OK stays disabled while the message is empty.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using ObtaTia.DocumentLibrary;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.Forms
{
	/// <summary>
	/// Dialog form that allows the user to enter the title and message for a 
	/// popup
	/// </summary>
	public partial class SendPopupForm : DocumentLibrary.Forms.DialogFormBase
	{
		private TypeBoolString _title;

		public SendPopupForm()
		{
			InitializeComponent();
			_title = new TypeBoolString();
		}

		public TypeBoolString Title
		{
			get
			{
				// Each get refreshes one shared instance from the control, so a caller holding an
				// earlier result sees it change too.
				_title.Enabled = PopupTitle.Checked;
				_title.Value = PopupTitle.TextValue;
				return _title;
			}
		}

		public string Message
		{
			get { return PopupMessage.Text; }
		}

		private void SendPopupForm_Load( object sender, EventArgs e )
		{
			UpdateButton();
		}

		private void PopupMessage_TextChanged( object sender, EventArgs e )
		{
			UpdateButton();
		}

		private void UpdateButton()
		{
			simpleButtonOk.Enabled = ( !string.IsNullOrEmpty( PopupMessage.Text ) );
		}

		protected override bool ValidateData()
		{
			return false;
		}

		private void simpleButtonOk_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		public override void LoadConfig(XmlNode nodeConfiguration)
		{
			base.LoadConfig(nodeConfiguration);

			XmlNode nodeMine = this.GetMyNode(nodeConfiguration);
			// When a value is absent, the title defaults to unchecked with the resource
			// placeholder text, and the message defaults to its own resource text.
			PopupTitle.TextValue = XmlDataHelper.ReadString(nodeMine, "TitleValue", Resources.TitlePopupHere);
			PopupTitle.Checked = XmlDataHelper.ReadBool(nodeMine, "TitleChecked", false);
			PopupMessage.Text = XmlDataHelper.ReadString(nodeMine, "Message", Resources.EnterMessageHere);
		}

		public override void SaveConfig(XmlNode nodeConfiguration)
		{
			base.SaveConfig(nodeConfiguration);

			XmlNode nodeMine = this.GetCreateMyNode(nodeConfiguration);
			// Reading through Title means the saved pair matches what the controls show at save
			// time.
			XmlDataHelper.WriteString(nodeMine, "TitleValue", Title.Value);
			XmlDataHelper.WriteBool(nodeMine, "TitleChecked", Title.Enabled);
			XmlDataHelper.WriteString(nodeMine, "Message", PopupMessage.Text);
		}
	}
}
