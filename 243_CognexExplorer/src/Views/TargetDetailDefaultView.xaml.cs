namespace Cognex.Explorer.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Default view if no target is selected.
    /// </summary>
    public partial class TargetDetailDefaultView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TargetDetailDefaultView"/> class.
        /// </summary>
        public TargetDetailDefaultView()
        {
            // Loads the markup in the paired XAML file; the control has no content of its own and
            // only fills the detail area while no target is selected.
            this.InitializeComponent();
        }
    }
}
