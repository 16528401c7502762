namespace Cognex.Designer.Spreadsheet.ViDi.IDE.PropertySheet
{
    using Cognex.Common;
    using Cognex.Designer.Spreadsheet.ViDi.PropertySheet;
    using Cognex.Designer.UI.Utils;
    using Cognex.InSight.Controls.ViewModels;

    /// <summary>
    /// This class is a wrapper for the dependencies that the ViDi property sheet relies on.
    /// </summary>
    public class ViDiPropertySheetConfiguration
    {
        /// <summary>
        /// The workspace management provider
        /// </summary>
        private readonly IViDiWorkspaceManagementProvider workspaceManagementProvider;

        /// <summary>
        /// The workspace synchronizer.
        /// </summary>
        private readonly IViDiWorkspaceSynchronizer workspaceSynchronizer;

        /// <summary>
        /// The ViDi tool API
        /// </summary>
        private readonly IViDiToolApi vidiService;

        /// <summary>
        /// The core property sheet configuration
        /// </summary>
        private readonly PropertySheetConfiguration propertySheetConfiguration;

        /// <summary>
        /// Initializes a new instance of the <see cref="ViDiPropertySheetConfiguration" /> class.
        /// </summary>
        /// <param name="configuration">The core property sheet configuration.</param>
        /// <param name="vidiService">The ViDi tool API.</param>
        /// <param name="workspaceManagementProvider">The Work Space Management Provider</param>
        /// <param name="workspaceSynchronizer">The Work Space Synchronizer</param>
        public ViDiPropertySheetConfiguration(PropertySheetConfiguration configuration, IViDiToolApi vidiService, IViDiWorkspaceManagementProvider workspaceManagementProvider, IViDiWorkspaceSynchronizer workspaceSynchronizer)
        {
            // The configuration, tool API and management provider are required and throw when
            // null.
            this.propertySheetConfiguration = configuration ?? throw new System.ArgumentNullException(nameof(configuration));
            this.vidiService = vidiService ?? throw new System.ArgumentNullException(nameof(vidiService));
            // The synchronizer is the only optional dependency: it is stored without a null check,
            // so WorkspaceSynchronizer may return null and callers must allow for that.
            this.workspaceSynchronizer = workspaceSynchronizer;
            // Checked after the synchronizer is assigned, so a null provider still throws before
            // the instance is usable.
            this.workspaceManagementProvider = workspaceManagementProvider ?? throw new System.ArgumentNullException(nameof(workspaceManagementProvider));
        }

        /// <summary>
        /// Gets the work space management provider
        /// </summary>
        public IViDiWorkspaceManagementProvider WorkspaceManagementProvider => this.workspaceManagementProvider;

        /// <summary>
        /// Gets the workspace synchronizer
        /// </summary>
        public IViDiWorkspaceSynchronizer WorkspaceSynchronizer => this.workspaceSynchronizer;

        /// <summary>
        /// Gets the ViDi tool API
        /// </summary>
        public IViDiToolApi ViDiService => this.vidiService;

        /// <summary>
        /// Gets the core property sheet configuration
        /// </summary>
        public PropertySheetConfiguration PropertySheetConfiguration => this.propertySheetConfiguration;
    }
}
