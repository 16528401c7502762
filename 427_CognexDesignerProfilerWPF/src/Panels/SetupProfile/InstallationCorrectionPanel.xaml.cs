namespace Cognex.Designer.Profiler.WPF.Panels.SetupProfile
{
    using System.Composition;
    using Cognex.Designer.EZ.ObjectModel;
    using Cognex.Designer.EZ.WPF.Controls;
    using Cognex.Designer.Profiler.ViewModels.SetupProfile;

    /// <summary>
    /// Provides a view for <see cref="InstallationCorrectionPanel"/> class.
    /// </summary>
    [Export(typeof(IView<InstallationCorrectionPanelViewModel>))]
    public partial class InstallationCorrectionPanel : ScrollableViewBase<InstallationCorrectionPanelViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InstallationCorrectionPanel"/> class.
        /// </summary>
        public InstallationCorrectionPanel()
        {
            // Builds the XAML content first, so the view exists before zoom is locked on it.
            this.InitializeComponent();
            // Passes itself as the target, so this panel keeps its scale and only scrolls.
            this.LockNoZoom(this);
        }
    }
}
