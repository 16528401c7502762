namespace Cognex.Explorer.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Editor to configure the target properties.
    /// </summary>
    public partial class TargetConfigurationView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TargetConfigurationView"/> class.
        /// </summary>
        public TargetConfigurationView()
        {
            // Builds the slide-out information panel and utility list from XAML; all data comes
            // from bindings on the DataContext, so no view logic lives here.
            this.InitializeComponent();
        }
    }
}
