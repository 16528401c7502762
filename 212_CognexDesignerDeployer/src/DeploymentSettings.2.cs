using System.Diagnostics.CodeAnalysis;
using System.IO;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Designer.Deployer.Properties;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Deployer
{
    /// <summary>
    /// This class holds deployment configuration settings
    /// </summary>
    [TypeName("VProDeploymentSettings")]
    public class DeploymentSettings : IDeploymentSettings, IProjectSetting
    {
        #region members
        /// <summary>
        /// The name of the root deployment folder
        /// </summary>
        private string deploymentFolder;

        /// <summary>
        /// the path to the deployment icon
        /// </summary>
        private string deploymentIcon;

        /// <summary>
        /// whether to share ide resources
        /// </summary>
        private bool isShareIdeResources;

        /// <summary>
        /// whether to use windowed mode or not.
        /// </summary>
        private bool isWindowedMode;

        /// <summary>
        /// If the deployment folder already exists, this setting determines what will happen.
        /// If it's true it will delete the old folder and create a new one, otherwise it will just add
        /// the new files to the existing folder.
        /// </summary>
        private bool overwriteFolders;

        /// <summary>
        /// X position of the UI
        /// </summary>
        private double runtimeScreenLeftAdjust;

        /// <summary>
        /// monitor screen index of the UI
        /// </summary>
        private int runtimeScreenMonitorIndex;

        /// <summary>
        /// Y position of the UI
        /// </summary>
        private double runtimeScreenTopAdjust;

        /// <summary>
        /// the runtime screen scale option
        /// </summary>
        private RuntimeScreenScale scaleOption;

        /// <summary>
        /// whether to run the UI on an alternate monitor
        /// </summary>
        private bool shouldUseAlternateMonitor;

        #endregion

        #region constructor
        /// <summary>
        /// Default constructor of the <see cref="DeploymentSettings"/> class. This constructor ensures that default values
        /// are set.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public DeploymentSettings()
        {
            // The default folder is built from the project name held in the locator, so the
            // settings object can only be created after the project settings have been registered
            // there.
            this.ResetDeploymentFolder();
        }
        #endregion

        #region properties
        /// <summary>
        /// Holds the value of the full path to the deployment folder.
        /// </summary>
        [Saved]
        public string DeploymentFolder
        {
            get { return this.deploymentFolder; }
            set { this.deploymentFolder = value; }
        }

        /// <summary>
        /// Gets or sets the deployment icon.
        /// </summary>
        [Saved]
        public string DeploymentIcon
        {
            get { return this.deploymentIcon; }
            set { this.deploymentIcon = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether shared IDE resources should be deployed or if runtime resources should
        /// be packaged along with the solution
        /// </summary>
        [Saved]
        public bool IsShareIdeResources
        {
            get { return this.isShareIdeResources; }
            set { this.isShareIdeResources = value; }
        }

        /// <summary>
        /// Should we run in windowed mode?
        /// </summary>
        [Saved]
        public bool IsWindowedMode
        {
            get { return this.isWindowedMode; }
            set { this.isWindowedMode = value; }
        }

        /// <summary>
        /// Gets the name of the deployment settings
        /// </summary>
        public string Name
        {
            // The display name comes from the localized resources and has no backing field, so it
            // is never saved with the other settings.
            get { return Properties.Resources.Deployment; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to overwrite folders.
        /// </summary>
        public bool OverwriteFolders
        {
            // This value is not marked as saved, so it is not kept with the project and has to be
            // supplied again for each deployment.
            get { return this.overwriteFolders; }
            set { this.overwriteFolders = value; }
        }

        /// <summary>
        /// Gets the required feature for this project.
        /// </summary>
        /// <remarks>
        /// Not supported for this project type
        /// </remarks>
        public string RequiredFeature
        {
            // Returning null means this settings type imposes no feature requirement on the
            // project.
            get { return null; }
        }

        /// <summary>
        /// Gets or sets the runtime screen left adjust.
        /// </summary>
        [Saved]
        public double RuntimeScreenLeftAdjust
        {
            get { return this.runtimeScreenLeftAdjust; }
            set { this.runtimeScreenLeftAdjust = value; }
        }

        /// <summary>
        /// Gets or sets the index of the monitor in which to run the application.
        /// </summary>
        /// <value>
        /// The index of the monitor.
        /// </value>
        [Saved]
        public int RuntimeScreenMonitorIndex
        {
            // The index is stored as given, with no check against the number of monitors actually
            // attached.
            get { return this.runtimeScreenMonitorIndex; }
            set { this.runtimeScreenMonitorIndex = value; }
        }

        /// <summary>
        /// Gets or sets the runtime screen top adjust.
        /// </summary>
        [Saved]
        public double RuntimeScreenTopAdjust
        {
            get { return this.runtimeScreenTopAdjust; }
            set { this.runtimeScreenTopAdjust = value; }
        }

        /// <summary>
        /// Gets or sets the runtime screen scale option.
        /// </summary>
        [Saved]
        public RuntimeScreenScale ScaleOption
        {
            // An enum value outside the defined members can still be stored here, because the
            // setter does no range check.
            get { return this.scaleOption; }
            set { this.scaleOption = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to run the application on an alternate monitor.
        /// </summary>
        [Saved]
        public bool ShouldUseAlternateMonitor
        {
            get { return this.shouldUseAlternateMonitor; }
            set { this.shouldUseAlternateMonitor = value; }
        }

        #endregion

        #region methods
        /// <summary>
        /// Resets the deployment folder back to the default
        /// </summary>
        public void ResetDeploymentFolder()
        {
            // With a project named "Line1" this yields the relative path debug\bin\Line1, which
            // resolves against the current working directory of the process.
            this.DeploymentFolder = Path.Combine("debug", "bin", Locator.Current.GetInstance<IGeneralProjectSettings>().Settings.ProjectName);
        }
        #endregion
    }
}
