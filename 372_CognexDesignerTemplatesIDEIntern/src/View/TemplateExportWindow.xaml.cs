/*
 * Dialog window bound to a NewTemplateViewModel. When the view model is assigned, the window
 * starts a rename on it and closes itself with the DialogResult carried by the view model's
 * RequestClose event. On load, the name box receives focus with its text selected.
 */
namespace Cognex.Designer.Templates.IDE.Internal.View
{
  using System.Windows;
  using Cognex.Designer.Templates.IDE.Internal.ViewModel;
  using Cognex.Designer.Themes.Controls;
  using Cognex.Designer.UI.Utils;

  /// <summary>
  /// Interaction logic for TemplateExportWindow.
  /// </summary>
  public partial class TemplateExportWindow : DesignerDialogWindow
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TemplateExportWindow"/> class.
    /// </summary>
    public TemplateExportWindow()
    {
      // Subscribed before InitializeComponent so that a DataContext set while the XAML loads is
      // also handled.
      this.DataContextChanged += this.HandleDataContextChanged;
      this.InitializeComponent();
      this.Loaded += this.Window_Loaded;
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
      WindowHelper.HideMinimizeMaximizeButtons(this);
      this.TxtName.Focus();
      this.TxtName.SelectAll();
      this.TemplateBrowserView.ManageTemplateFoldersButton.Margin = new Thickness(10, 5, 10, 0);
    }

    private void HandleDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      var oldCtx = e.OldValue as NewTemplateViewModel;
      if (oldCtx != null)
      {
        // Detaching from the previous view model stops it from closing this window after it has
        // been replaced.
        oldCtx.RequestClose -= this.HandleRequestClose;
      }

      var newCtx = e.NewValue as NewTemplateViewModel;
      if (newCtx != null)
      {
        newCtx.StartRename();
        newCtx.RequestClose += this.HandleRequestClose;
      }
    }

    private void HandleRequestClose(object sender, RequestCloseEventArgs e)
    {
      this.DialogResult = e.DialogResult;
      this.Close();
    }
  }
}
