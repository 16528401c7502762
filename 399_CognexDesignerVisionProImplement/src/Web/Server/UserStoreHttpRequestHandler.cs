/*
 * Serves files over HTTP from the user root directory in the web server settings, and keeps
 * following that directory when the setting changes. The constructor hands the current directory
 * and route to the base handler, then subscribes to the settings' change notifications so that
 * later edits retarget the base handler's root.
 */
using System;
using System.Composition;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Designer.Database;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Implementation.Web.Server
{
    internal class UserStoreHttpRequestHandler : FileHttpRequestHandlerBase
    {
        private readonly HmiWebServerSettings hmiWebServerSettings;

        public UserStoreHttpRequestHandler(HmiWebServerSettings settings, string route) : base(settings.UserRootDirectory, route)
        {
            this.hmiWebServerSettings = settings;
            // After construction, this subscription is the only thing that updates RootDir.
            settings.PropertyChanged += this.OnHmiWebServerSettingsPropertyChanged;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnHmiWebServerSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(HmiWebServerSettings.UserRootDirectory)))
            {
                // The event args carry only the property name, so the new path is read back from
                // the settings object.
                this.RootDir = new DirectoryInfo(hmiWebServerSettings.UserRootDirectory);
            }
        }
    }
}
