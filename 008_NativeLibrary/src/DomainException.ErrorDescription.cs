namespace NativeLibrary
{
    public partial class DomainException
    {
        /// <summary>
        /// System text for Error.
        /// </summary>
        public string ErrorDescription
        {
            get { return SystemRoutines.ErrorLookup(Error); }
        }
    }
}
