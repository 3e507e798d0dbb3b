/*
 * Gives the Messages node of a UserLock server, shown through a MessagesControl built for that
 * server on each GetControl call, with no property pages and empty descriptions.
 */
using ObtaTia.DocumentLibrary.Controls;
using ObtaTia.UserLockLibrary.Controls;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
	/// <summary>
	/// Represents a tree node for Messages node
	/// </summary>
	[SrDisplay("Messages")]
	internal class MessagesConfig : ServerItemConfigBase
	{
		public MessagesConfig(UserLockServer userLockServer)
			: base(userLockServer)
		{
		}

		public override NodeControl GetControl()
		{
			return new MessagesControl(_UserLockServer);
		}

		protected override void AddPages()
		{
			//No sections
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
	}
}
