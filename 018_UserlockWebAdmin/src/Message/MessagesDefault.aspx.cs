/*
 * Sets the page title to the localized Messages resource on load and passes through the selection
 * held by the embedded MessagesDefault1 user control.
 */
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.Properties;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using UserlockWebAdmin.Message.UserControls;

namespace UserlockWebAdmin.Message
{
	public class MessagesDefault : UserLockWebPage
	{
		protected UserControls.MessagesDefault MessagesDefault1;

		protected void Page_Load(object sender, EventArgs e)
		{
			this.Page.Title = Resources.Messages;	
		}

		#region properties and methods

		/// <summary>
		/// Reads the user control's Selection on every access; the page keeps no list of its own.
		/// </summary>
		public List<string> Selection
		{
			get { return this.MessagesDefault1.Selection; }
		}

		#endregion
	}
}
