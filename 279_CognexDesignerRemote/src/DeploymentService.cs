using System;
using System.Composition;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Project.Internal;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Remote
{
    using GeneralSettings = Cognex.Designer.Core.GeneralSettings; // the project settings' type (Core.Internal has another)
    /// <summary>
    /// Shared export, so one instance and the connection taken in the constructor serve every
    /// deployment.
    /// </summary>
    [Shared]
    [Export(typeof(IDeploymentService))]
    public class DeploymentService : IDeploymentService
    {
        private readonly IRegister register;
        private readonly IGeneralProjectSettings projectSettings;
        private static readonly ILogger Log = LogManager.GetLogger(typeof(DeploymentService));
        private IRemoteConnection remoteConnection;
        private readonly ISerializer serializer;
        private readonly SHA512Managed backupChecksum = new SHA512Managed();

        [ImportingConstructor]
        public DeploymentService(IRegister register, IRemoteConnectionService remoteConnectionService, IGeneralProjectSettings projectSettings, ISerializer serializer)
        {
            this.register = register;
            this.remoteConnection = remoteConnectionService.GetDefaultConnection();
            this.projectSettings = projectSettings;
            this.serializer = serializer;
        }

        /// <summary>
        /// Steps run in a fixed order: prepare, settings, components, then load. The controller is
        /// asked to load only after every component upload has completed.
        /// </summary>
        public Task SendToController(params string[] excludedComponents)
        {
            try
            {
                return Task.Run(async () =>
                {
                    Log.Debug("Starting deployment");
                    PreDeployment?.Invoke(this, EventArgs.Empty);
                    Log.Debug("Preparing remote project");
                    await remoteConnection.Post("project/prepare");
                    Log.Debug("Sending project settings");
                    // With exclusions, a reduced copy of the settings is sent with HintPath
                    // emptied. The cast requires Settings to be a GeneralSettings, or it throws.
                    if (excludedComponents != null && excludedComponents.Any())
                    {
                        var projectName = ((GeneralSettings) projectSettings.Settings).ProjectName;
                        var gSettings = new GeneralSettings
                        {
                            HintPath = "",
                            ProjectName = projectName,
                            ProjectPassword = projectSettings.Settings.ProjectPassword,
                            VersionStr = projectSettings.Settings.VersionStr
                        };
                        await remoteConnection.Put("project/settings", gSettings);
                    }
                    else
                    {
                        await remoteConnection.Put("project/settings", projectSettings.Settings);
                    }
                    Log.Debug("Deploying project components");
                    Deploying?.Invoke(this, EventArgs.Empty);
                    await Deploy(excludedComponents);
                    Log.Debug("Project components deployed");
                    Deployed?.Invoke(this, EventArgs.Empty);
                    Log.Debug("Loading project");
                    Loading?.Invoke(this, EventArgs.Empty);
                    Log.Debug("Requesting project load");
                    await remoteConnection.Post("project/load");
                    Log.Debug("Project loaded");
                    Loaded?.Invoke(this, EventArgs.Empty);
                    Log.Info("Deployed roots, serialized resources, loaded components, triggered compilation, deployed");
                });
            }
            catch
            {
                DeploymentFailed?.Invoke(this, EventArgs.Empty);
                throw;
            }
        }

        public event EventHandler PreDeployment;
        public event EventHandler Deploying;
        public event EventHandler Deployed;
        public event EventHandler Loading;
        public event EventHandler Loaded;
        public event EventHandler DeploymentFailed;

        private async Task Deploy(string[] excludedComponents)
        {
            // One table serves every root in this deployment.
            var largeObjectTable = new RemoteLargeObjectTable();
            Log.Debug("Deploying allocated component roots...");
            var allocatedRoots = register.FindComponents(typeof(IProjectComponentRoot));
            foreach (var root in allocatedRoots.Cast<IProjectComponent>())
            {
                // Exclusion matches the root name ignoring case, so "Cam" skips a root named
                // "cam".
                if (excludedComponents != null && excludedComponents.Any(s => string.Equals(s, root.Name, StringComparison.OrdinalIgnoreCase)))
                    continue;

                string path = string.Format("components/{0}", root.Name);
                Log.Debug("... for " + path);
                try
                {
                    if (root is ICacheableProjectComponentRoot)
                    {
                        object storedObject = null;
                        // Any failure to read the stored checksum leaves it null, which forces a
                        // full upload of the component.
                        try
                        {
                            storedObject = await remoteConnection.Get(path + "/checksum");
                        }
                        catch (Exception)
                        {
                        }
                        // The content is built once, so the hash covers exactly what is uploaded.
                        var oContent = ProjectContentFactories.ToContent(root, largeObjectTable, true);
                        var serialized = serializer.Serialize(oContent);
                        var newChecksum = ComputeBackupChecksum(serialized);
                        // Compared as text against the lowercase hex produced by
                        // ComputeBackupChecksum.
                        if (storedObject != null && newChecksum == storedObject.ToString())
                        {
                            Log.Log(LogLevel.Warn, "Component " + path + " is unchanged and was not sent");
                        }
                        else
                        {
                            // Content goes up before its checksum. If the content upload fails,
                            // the old checksum stays and the next deployment resends the
                            // component.
                            await remoteConnection.Put(path, oContent);
                            await remoteConnection.Put(path + "/checksum", newChecksum);
                        }
                    }
                    else
                    {
                        await remoteConnection.Put(path, ProjectContentFactories.ToContent(root, largeObjectTable, true));
                    }
                }
                catch (Exception exception)
                {
                    // Rethrowing stops the loop, so roots after this one are not sent.
                    Log.ErrorException("Deployment process failed at rootpath: " + path, exception);
                    throw;
                }
            }
        }

        /// <summary>
        /// SHA-512 gives 64 bytes, which become 128 lowercase hex characters; byte 0x0A becomes
        /// "0a".
        /// </summary>
        private string ComputeBackupChecksum(string data)
        {
            var hash = backupChecksum.ComputeHash(Encoding.UTF8.GetBytes(data));
            var sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("x2"));
            }
            return sb.ToString();
        }

        #region AllocatedComponentsTable

        /// <summary>
        /// Wraps the default table. A shared resource that is currently shared is sent as a name
        /// reference instead of its data.
        /// </summary>
        private class RemoteLargeObjectTable : ILargeObjectTable
        {
            private ILargeObjectTable largeObjectTable;

            public RemoteLargeObjectTable()
            {
                this.largeObjectTable = LargeObjectConverters.DefaultLargeObjectTable;
            }

            public object GetStoreObject(IProjectComponent component, string propertyPath, Type dataType)
            {
                var sharedResource = component as ISharedResourceComponent;
                if (sharedResource != null && typeof(ISharedResource).IsAssignableFrom(dataType))
                {
                    // A resource that is not currently shared is stored as its own property value.
                    if (!sharedResource.IsCurrentlyShared)
                    {
                        return ObjectExplorer.GetPropertyValue(component, propertyPath);
                    }
                    var resourcePath = new SharedResourceReference();
                    resourcePath.DataType = dataType;
                    // Component "Cam1" with property path "Image" gives "Cam1.Image".
                    resourcePath.ResourcePath = component.Name + '.' + propertyPath;
                    return resourcePath;
                }
                return largeObjectTable.GetStoreObject(component, propertyPath, dataType);
            }

            public bool ContainsPath(string path)
            {
                return largeObjectTable.ContainsPath(path);
            }

            public bool SupportsType(Type type)
            {
                // Claiming every ISharedResource type routes them to GetStoreObject above, even
                // when the default table does not support them.
                if (typeof(ISharedResource).IsAssignableFrom(type))
                    return true;
                return largeObjectTable.SupportsType(type);
            }

            public object GetValue(LargeObject pObj)
            {
                return largeObjectTable.GetValue(pObj);
            }
        }

        #endregion
    }
}
