namespace ObtaTia.DocumentLibrary
{
    /// <summary>
    /// Resources used to wake computers up, released when the console closes. Nothing in this
    /// library opens any, so there is nothing to release.
    /// </summary>
    public static class WakeUpHelper
    {
        public static void Uninit()
        {
        }
    }
}
