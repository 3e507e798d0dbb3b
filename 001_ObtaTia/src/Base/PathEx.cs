using System;
using System.IO;

namespace ObtaTia.Base
{
    /// <summary>
    /// Extended path functions
    /// </summary>
    public static class PathEx
    {
        /// <summary>
        /// Returns true if a given path is an UNC path
        /// </summary>
        /// <param name="path">Path to be examined</param>
        /// <returns></returns>
        public static bool IsUnc(string path)
        {
            // Only the leading double backslash is checked; "\\" alone or "\\\\x" also counts as
            // UNC, and a null path throws.
            return path.StartsWith(@"\\");
        }

        /// <summary>
        /// Gets server from the UNC path
        /// </summary>
        /// <param name="path">UNC path to get server from</param>
        /// <returns></returns>
        /// <exception cref="Exception">Thrown when the given path is not UNC path</exception>
        public static string GetServerFromUnc(string path)
        {
            // For "\\server\share" the split gives "", "", "server", "share", so the server is
            // element 2.
            string[] split = path.Split('\\');
            if (split.Length > 2 && string.IsNullOrEmpty(split[0]) && string.IsNullOrEmpty(split[1]))
            {
                return split[2];
            }
            else
            {
                // Also reached for a bare "\\" followed by nothing, where element 2 exists but is
                // empty, which is returned instead of thrown.
                throw new Exception("Invalid UNC path");
            }
        }
    }
}
