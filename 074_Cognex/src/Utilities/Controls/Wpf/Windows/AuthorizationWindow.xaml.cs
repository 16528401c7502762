/*
 * Declares the authorization window, bound to AuthorizationViewModel, with public string
 * identifiers for the window and its description text box.
 */
namespace Cognex.Utilities.Controls.Wpf.Windows
{
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;
    using Cognex.Utilities.Controls.ViewModels;

    /// <summary>
    /// Authorization window
    /// </summary>
    public partial class AuthorizationWindow : BaseViewModelWindow, IViewFor<AuthorizationViewModel>

    {
        /// <summary>
        /// These values are fixed strings that callers can read without creating the window.
        /// </summary>
        public static readonly string MainWindowAid = "AuthorizationWindowId";
        public static readonly string DescriptionTextBoxAid = "DescriptionTextId";
    }
}
