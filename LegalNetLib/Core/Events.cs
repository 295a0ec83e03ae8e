/*
 * Translates an attachment path recorded under the LegalDocsRoot setting into the matching full
 * path under LocalDocsRoot; any other path is returned as given.
 */
namespace LegalNetLib.Core
{
    using System;
    using System.Configuration;
    using System.IO;

    public static class Events
    {
        /// <summary>Maps a path under LegalDocsRoot to a full path under LocalDocsRoot; others stay.</summary>
        public static string GetFixedPathForLocalComputer(string path)
        {
            // Trimming any trailing backslash and then adding one stops a sibling folder such as
            // L:\LegalDocsOld from matching a root of L:\LegalDocs.
            string legalRoot = ConfigurationManager.AppSettings["LegalDocsRoot"].TrimEnd('\\') + "\\";
            if (!path.StartsWith(legalRoot, StringComparison.OrdinalIgnoreCase))
            {
                return path;
            }

            string relative = path.Substring(legalRoot.Length).Replace('\\', Path.DirectorySeparatorChar);
            return Path.GetFullPath(Path.Combine(ConfigurationManager.AppSettings["LocalDocsRoot"], relative));
        }
    }
}
