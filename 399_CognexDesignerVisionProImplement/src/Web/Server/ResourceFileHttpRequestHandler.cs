using System.ComponentModel;
using System.IO;
using System.Net;
using Cognex.Designer.VisionPro.Implementation;


namespace Cognex.Designer.VisionPro.Implementation.Web.Server
{
   /// <summary>
   /// Serves files from resource component folder.
   /// </summary>
   internal class ResourceFileHttpRequestHandler : FileHttpRequestHandlerBase
   {
      public ResourceFileHttpRequestHandler(HmiWebServerSettings settings) : base(settings.UserRootDirectory)
      {
         this._settings = settings;
         settings.PropertyChanged += this.HmiWebServerSettings_PropertyChanged;
      }

      /// <summary>
      /// Determines whether the server can respond on the http context request.
      /// </summary>
      /// <param name="context">Contains detail about the request.</param>
      /// <returns>Whether the request can be handled.</returns>
      public override bool CanProcess(HttpListenerContext context)
      {
         // Only paths under the resource folder prefix, compared ignoring case, reach the base
         // checks. All other paths are declined here.
         if (context.Request.Url.AbsolutePath.StartsWith(Constants.ResourceFolder, System.StringComparison.OrdinalIgnoreCase))
         {
            return base.CanProcess(context);
         }
         return false;
      }

      /// <summary>
      /// Handle when any of the server settings change, especially UserRootDirectory
      /// </summary>
      private void HmiWebServerSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
      {
         // Only a change to UserRootDirectory rebuilds RootDir, so later requests are served from
         // the newly chosen folder.
         if (e.PropertyName.Equals(nameof(HmiWebServerSettings.UserRootDirectory)))
         {
            this.RootDir = new DirectoryInfo(this._settings.UserRootDirectory);
         }
      }

      private readonly HmiWebServerSettings _settings;
   }

}
