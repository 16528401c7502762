/*
 * Registers a shared MEF document provider for ToolBlockScaler subjects. It opens each subject in
 * a PrimaryToolBlockEditor and supplies a property grid and a ToolBlockToolBox as its side panels.
 */
using System.Composition;
using System.Windows.Markup;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.VisionPro.ToolBlock;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Experimental.ToolBlockScaler.IDE;

[Export(typeof(IDocumentProvider))]
[Shared]
internal class ToolBlockScalerDocumentProvider : DocumentProvider<ToolBlockScaler>
{
    private readonly IWindowManager _windowManager;

    [ImportingConstructor]
    public ToolBlockScalerDocumentProvider(
        IDevEnvModeProvider modeProvider,
        IWindowManager windowManager)
        : base(modeProvider, false)
    {
        _windowManager = windowManager;
    }

    /// <summary>
    /// Accepts a subject only when the base accepts it and no path is given, so requests to open a
    /// file path are declined.
    /// </summary>
    public override bool CanOpen(IApplicationComponent subject, string path)
    {
        return base.CanOpen(subject, path) && string.IsNullOrEmpty(path);
    }

    public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
    {
        // The path is not used. The window manager received at import is handed to each new
        // editor.
        return new PrimaryToolBlockEditor(ModeProvider, _windowManager)
        {
            Subject = subject,
        };
    }

    protected override EditorContent GetPropertyEdit()
    {
        return new PropertyGridToolbox(ModeProvider);
    }

    protected override EditorContent GetToolboxEdit()
    {
        return new ToolBlockToolBox(ModeProvider);
    }
}
