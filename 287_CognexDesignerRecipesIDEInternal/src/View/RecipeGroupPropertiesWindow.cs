/*
 * Lets a view model close this dialog. UpdateSubscriptions moves the RequestClose handler from the
 * old value to the new one, and HandleRequestClose turns that request into a DialogResult and
 * closes.
 */
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
    public partial class RecipeGroupPropertiesWindow : DesignerDialogWindow, IDialog
    {
        private void DesignerDialogWindow_Loaded(object sender, RoutedEventArgs e)
        {
            this.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
        }

        /// <summary>
        /// Unsubscribing the old value first means a replaced view model can no longer close this
        /// window. A value that is not IRequestClose is simply not subscribed.
        /// </summary>
        private void UpdateSubscriptions(object sender, DependencyPropertyChangedEventArgs e)
        {
            var oldDialogViewModel = e.OldValue as IRequestClose;
            if (oldDialogViewModel != null)
                oldDialogViewModel.RequestClose -= HandleRequestClose;

            var newDialogViewModel = e.NewValue as IRequestClose;
            if (newDialogViewModel == null)
                return;
            
            newDialogViewModel.RequestClose += HandleRequestClose;
        }

        private void HandleRequestClose(object sender, RequestCloseEventArgs e)
        {
            // The result is set before Close so ShowDialog returns the view model's result.
            DialogResult = e.DialogResult;
            Close();
        }

        /// <summary>
        /// Explicit interface implementation, so callers holding IDialog get Window.ShowDialog.
        /// </summary>
        bool? IDialog.ShowDialog()
        {
            return base.ShowDialog();
        }
    }
}
