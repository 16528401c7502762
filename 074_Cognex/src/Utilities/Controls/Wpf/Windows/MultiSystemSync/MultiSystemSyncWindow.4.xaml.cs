using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels.MultiSystemSync;

namespace Cognex.Utilities.Controls.Wpf.Windows.MultiSystemSync
{
    /// <summary>
    /// Interaction logic for the MultiSystemSync window.
    /// </summary>
    public partial class MultiSystemSyncWindow : BaseViewModelWindow, IViewFor<MultiSystemSyncViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MultiSystemSyncWindow"/> class.
        /// </summary>
        public MultiSystemSyncWindow()
        {
            // Builds the controls declared in the XAML. This window has no code-behind logic
            // beyond loading them.
            this.InitializeComponent();
        }
    }
}
