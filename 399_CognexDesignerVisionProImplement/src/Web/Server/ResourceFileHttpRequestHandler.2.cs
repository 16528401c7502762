/*
 * Serves files for request paths that begin with "/Resource" in any letter case and leaves all
 * further checks to the base class. When the settings' UserRootDirectory property changes, the
 * property-change handler replaces RootDir with that new directory.
 */
using Cognex.Designer.Core.Framework;
using System.IO;
using System.Net;
using System.Reactive.Disposables;

namespace Cognex.Designer.VisionPro.Implementation.Web.Server
{
    internal class ResourceFileHttpRequestHandler : FileHttpRequestHandlerBase
    {
        private readonly HmiWebServerSettings serverSettings;

        public override bool CanProcess(HttpListenerContext context)
        {
            // StartsWith also accepts longer prefixes such as "/ResourceFiles".
            if (!context.Request.Url.AbsolutePath.StartsWith(@"/Resource", System.StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return base.CanProcess(context);
        }

        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The property name is compared exactly, with case.
            if (e.PropertyName.Equals(nameof(HmiWebServerSettings.UserRootDirectory)))
            {
                RootDir = new DirectoryInfo(serverSettings.UserRootDirectory);
            }
        }
    }
}
