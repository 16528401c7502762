/*
 * Builds the tool window's XAML content, then binds the whole window to the browser view's view
 * model and takes its content identifier from the resource strings.
 */
using Cognex.Designer.IDE.ToolWindows.Internal;

namespace Cognex.Designer.Templates.IDE.Internal.View
{
    [ExportToolWindow(ToolWindowName = "TemplateToolWindow")]
    public partial class TemplateToolWindow
    {
        public TemplateToolWindow()
        {
            InitializeComponent();
            DataContext = BrowserView.ViewModel;
            ContentId = Properties.Resources.Templates;
        }
    }
}
