namespace UserlockWebAdmin.ProtectedAccount.UserControls
{
    public partial class Properties
    {
        /// <summary>
        /// The account the hosting properties page edits (set by the page's Page_Load, before this
        /// control loads).
        /// </summary>
        private ObtaTia.UserLockLibrary.ProtectedAccount _ProtectedAccount
        {
            get { return ((UserlockWebAdmin.ProtectedAccount.Properties)Page)._ProtectedAccount; }
        }
    }
}
