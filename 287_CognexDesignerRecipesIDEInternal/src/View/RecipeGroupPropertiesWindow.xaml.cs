/*
 * Hosts a modal dialog that its view model can close. When the DataContext changes, the window
 * drops its RequestClose subscription on the old model and subscribes to the new one if it
 * implements IRequestClose. A close request copies the model's result into DialogResult and closes
 * the window.
 */
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Themes.Controls;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
  /// <summary>
  /// Dialog window for editing Recipe Group properties.
  /// </summary>
  public partial class RecipeGroupPropertiesWindow : DesignerDialogWindow, IDialog
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="RecipeGroupPropertiesWindow"/> class.
    /// </summary>
    public RecipeGroupPropertiesWindow()
    {
      InitializeComponent();
      // Once loaded, moves keyboard focus to the first focusable element inside the dialog.
      this.Loaded += (sender, e) => this.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
      this.DataContextChanged += (sender, e) =>
      {
        IRequestClose oldVm = e.OldValue as IRequestClose;
        if (oldVm != null)
        {
          // Detaching here keeps a replaced view model from closing this window later.
          oldVm.RequestClose -= NotifyCloseHandler;
        }

        IRequestClose newVm = e.NewValue as IRequestClose;
        if (newVm != null)
        {
          newVm.RequestClose += NotifyCloseHandler;
        }
      };
    }

    void NotifyCloseHandler(object sender, RequestCloseEventArgs e)
    {
      // DialogResult is set before closing so that the ShowDialog caller receives the view model's
      // result.
      this.DialogResult = e.DialogResult;
      this.Close();
    }

    /// <summary>
    /// Explicit IDialog member that runs the base modal ShowDialog and returns its result.
    /// </summary>
    bool? IDialog.ShowDialog()
    {
      return base.ShowDialog();
    }
  }
}
