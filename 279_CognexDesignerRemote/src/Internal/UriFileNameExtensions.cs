using System;
using System.IO;

namespace Cognex.Designer.Remote.Internal
{
    /// <summary>
    /// The file name helper of part 050's file views: the last segment of the URI's path without its extension
    /// ("ftp://host/a/job.cfg" gives "job"); the callers add the extension they want back.
    /// </summary>
    public static class UriFileNameExtensions
    {
        public static string GetFileName(this Uri path)
        {
            string local = Uri.UnescapeDataString(path.IsAbsoluteUri ? path.AbsolutePath : path.OriginalString);
            return Path.GetFileNameWithoutExtension(local.TrimEnd('/', '\\'));
        }
    }
}
