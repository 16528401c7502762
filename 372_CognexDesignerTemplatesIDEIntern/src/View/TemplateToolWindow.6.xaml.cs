/*
 * A WPF tool window view, exported as TemplateToolWindow, whose layout is loaded from its XAML
 * markup.
 */
namespace Cognex.Designer.Templates.IDE.Internal.View;

using Cognex.Designer.IDE.ToolWindows.Internal;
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
        // Loads the XAML-defined content, so named elements exist only after this call.
        this.InitializeComponent();
    }
}
