/*
 * Holds library-wide constant values; StringAll is its only member.
 */
namespace ObtaTia.DocumentLibrary
{
    public static class Constants
    {
        public const string StringAll = "All";
    }
}
