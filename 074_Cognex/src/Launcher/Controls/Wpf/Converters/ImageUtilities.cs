/*
 * Builds a relative resource URI for an image file in this control library's Images folder.
 */
using System;

namespace Cognex.Launcher.Controls.Wpf.Converters
{
    public static class ImageUtilities
    {
        public static Uri GetImageUri(string subPath)
        {
            // The whole path is lowercased, so the file name's case in subPath does not matter.
            return new Uri(string.Format(@"/Cognex.Launcher.Controls.Wpf;Component/Images/{0}",subPath).ToLowerInvariant(), UriKind.Relative);
        }
    }
}
