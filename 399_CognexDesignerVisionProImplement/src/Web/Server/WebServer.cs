using System.Web;

namespace Cognex.Designer.VisionPro.Implementation.Web.Server
{
    /// <summary>
    /// The content type the web server's file and resource handlers answer with, from a file extension.
    /// </summary>
    internal partial class WebServer
    {
        public static string GetContentType(string extension)
        {
            return MimeMapping.GetMimeMapping("file" + extension);
        }
    }
}
