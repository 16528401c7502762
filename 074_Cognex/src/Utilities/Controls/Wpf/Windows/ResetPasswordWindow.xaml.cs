using Cognex.Utilities.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// The interface for the view class.
    /// </summary>
    public partial class ResetPasswordWindow : Cognex.Mvvm.Wpf.BaseViewModelWindow, Cognex.Mvvm.Wpf.Views.IViewFor<ResetPasswordViewModel>
    {
        

        #region Constructors

        /// <summary>
        /// Create a new instance of the ResetPasswordWindow class.
        /// </summary>
        public ResetPasswordWindow() : base()
        {
            // Loads the XAML-defined grid; must run before any named element is used.
            this.InitializeComponent();
        }

        #endregion
    }
}
