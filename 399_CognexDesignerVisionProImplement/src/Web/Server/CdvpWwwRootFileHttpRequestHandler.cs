/*
 * Serves static files from a directory and changes some responses on the way out. JavaScript files
 * whose names begin with the data-contracts prefix have every "/vpapi/" path replaced by one that
 * starts with the machine name. Files ending in ".ts" get a TypeScript content type. Everything
 * else keeps the base handler's behaviour.
 */
using System;
using System.IO;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.Implementation.Web.Server
{
    internal class CdvpWwwRootFileHttpRequestHandler : FileHttpRequestHandlerBase
    {
        public CdvpWwwRootFileHttpRequestHandler(string directory, string[] extensionBlackList = null)
            : base(directory, null, extensionBlackList, true)
        {
        }

        protected override byte[] AlterResponseBuffer(string url, byte[] buffer)
        {
            var fileAttributes = new FileInfo(url);
            // Both the name and extension checks are case-sensitive, so a ".JS" file is sent
            // unchanged.
            if (fileAttributes.Name.StartsWith("ViewModels.wwwroot.datacontracts") && fileAttributes.Extension == ".js")
            {
                var customRoute = "/" + Environment.MachineName + "/vpapi/";

                var str = System.Text.Encoding.UTF8.GetString(buffer);
                // Replace changes every occurrence; on a machine named X, "/vpapi/run" becomes
                // "/X/vpapi/run".
                str = str.Replace("/vpapi/", customRoute);

                return System.Text.Encoding.UTF8.GetBytes(str);
            }

            return base.AlterResponseBuffer(url, buffer);
        }

        protected override string AlterResponseContentType(string url)
        {
            FileInfo fileAttributes = new FileInfo(url);
            if (fileAttributes.Extension == ".ts")
            {
                return "text/x-typescript";
            }
            return base.AlterResponseContentType(url);
        }
    }
}
