namespace Cognex.Designer.IDE.Internal.Views
{
    using Cognex.Designer.UI.Utils;

    /// <summary>
    /// Interaction logic for ExperimentalSettingsView.xaml
    /// </summary>
    public partial class ExperimentalSettingsView : View
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExperimentalSettingsView"/> class.
        /// </summary>
        public ExperimentalSettingsView()
        {
            // Loads the XAML and creates ParallelCheckbox. Nothing may touch that field before
            // this runs.
            this.InitializeComponent();
        }
    }
}
