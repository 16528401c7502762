/*
 * Registers a tool window under a fixed name; on construction it loads its markup, sets title and
 * content ID, and binds a folders-only template browser view model built on the template service.
 */
using System.Windows.Controls;
using Cognex.Designer.IDE.ToolWindows.Internal;
using Cognex.Designer.Templates.IDE.Internal.ViewModel;

namespace Cognex.Designer.Templates.IDE.Internal.View
{
    [ExportToolWindow(ToolWindowName = "TemplateToolWindow")]
    public partial class TemplateToolWindow : Cognex.Designer.IDE.ToolWindows.Internal.ToolViewModelBase
    {
        public TemplateToolWindow()
        {
            InitializeComponent();
            this.Title = Templates.IDE.Properties.Resources.TemplateBrowser;
            this.Name = "";
            // Matches the ToolWindowName given in the export attribute.
            this.ContentId = "TemplateToolWindow";
            var service = TemplateService.GetInstance();
            var vm = new TemplateBrowserViewModel(service);
            vm.ShowFoldersOnly = true;
            this.DataContext = vm;
        }
    }
}
