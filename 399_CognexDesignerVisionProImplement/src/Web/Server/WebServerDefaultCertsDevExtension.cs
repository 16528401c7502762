using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Designer.WebServer.Certificate;
using Cognex.Diagnostics.Logging;
using System.Composition;
using System.IO;

namespace Cognex.Designer.VisionPro.Implementation.Web.Server
{
    /// <summary>
    /// Exported as both a design-time and a deployed extension and shared, so one instance serves
    /// both hosts and the certificate check runs in either environment.
    /// </summary>
    [Export(typeof(IDevExtension))]
    [Export(typeof(IDeployedExtension))]
    [Shared]
    public class WebServerDefaultCertsDevExtension : IDevExtension, IDeployedExtension
    {
        private static readonly ILogger _logger = LogManager.GetLogger(typeof(WebServerDefaultCertsDevExtension));

        /// <summary>
        /// This function is called after Designer (High Level System Solution) project was loaded.
        /// </summary>
        public void PostDisplayed()
        {
            HandleDefaultCertificates();
        }

        /// <summary>
        /// This function is called after all modules have completed their PostDisplayed call,
        /// but before any calls to define services from GetProjectServices have been made.
        /// </summary>
        public void PostServices()
        {
        }

        /// <summary>
        /// This function is called after Designer (High Level System Solution) project started to load.
        /// </summary>
        public void PreDisplayed()
        {
        }

        /// <summary>
        /// This function is called before the runtime environment has begun to shutdown.
        /// </summary>
        /// <remarks>No guarantees are made as to whether this function will run on the UI thread.</remarks>
        public void PreShuttingDown()
        {
        }

        /// <summary>
        /// This function is called after the runtime environment has loaded. It allows
        /// for the cross-module setting of properties, events, wiring of services,
        /// etc.
        /// </summary>
        /// <remarks>No guarantees are made as to whether this function will run on the UI thread.</remarks>
        public void PostLoaded()
        {
            // Runs the same check as PostDisplayed so the deployed runtime also gets certificates
            // when the project was never opened in the designer.
            HandleDefaultCertificates();
        }

        /// <summary>
        /// Generates default certificates when they are missing.
        /// </summary>
        private static void HandleDefaultCertificates()
        {
            // Both files are looked up in the web server root folder under the project directory,
            // so a project moved without that folder will regenerate them.
            string webServerFolderPath = Path.Combine(WebServerFilePaths.ProjectDirectory, WebServerFilePaths.WebServerRootFolderName);
            // Generation runs when either the key or the pfx file is absent; a lone surviving file
            // does not stop new certificates being written.
            if (!File.Exists(Path.Combine(webServerFolderPath, WebServerFilePaths.CertificateKey)) || !File.Exists(Path.Combine(webServerFolderPath, WebServerFilePaths.CertificatePfx)))
            {
                _logger.Trace("[WebServer] Default certificate for SLS has not been imported. Generating a default certificate.");
                // Nothing here guards against generating twice if both PostDisplayed and
                // PostLoaded run in one session with the files still missing.
                new DefaultCertificateHandler().GenerateDefaultCertificates();
            }
        }
    }
}
