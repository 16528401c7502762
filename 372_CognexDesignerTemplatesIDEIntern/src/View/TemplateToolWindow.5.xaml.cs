/*
 * Builds a tool window whose constructor creates a template browser view model limited to folders
 * and binds it to the browser view once the XAML has loaded.
 */
using Cognex.Designer.IDE.ToolWindows.Internal;
using TemplateService = Cognex.Designer.Templates.IDE.Internal.Services.TemplateService;

namespace Cognex.Designer.Templates.IDE.Internal.View
{
  using System.Windows;
  using System.Windows.Controls;


  /// <summary>
  /// Interaction logic for TemplateToolWindow.xaml
  /// </summary>
  [ExportToolWindow(ToolWindowName = "TemplateToolWindow")]
  public partial class TemplateToolWindow : ToolViewModelBase
  {
    public TemplateToolWindow()
    {
      Internal.ViewModel.TemplateBrowserViewModel viewModel = new Internal.ViewModel.TemplateBrowserViewModel(TemplateService.GetInstance()) { ShowFoldersOnly = true };
            this.InitializeComponent();
      // BrowserView is assigned only inside InitializeComponent, so setting its DataContext must
      // come after that call.
      this.BrowserView.DataContext = viewModel;
    }
  }
}
