namespace NativeLibrary
{
    /// <summary>
    /// Sets up the encryption used on pipes to remote servers. Pipes reach this computer only
    /// (see NamedPipe.NegotiateClientEncryption), so there is nothing to set up.
    /// </summary>
    public class InitPipeCrypt
    {
        public InitPipeCrypt()
        {
        }
    }
}
