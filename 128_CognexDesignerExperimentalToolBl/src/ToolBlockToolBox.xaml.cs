/*
 * A side panel that hosts a VisionPro tool palette inside WPF and points it at the active
 * ToolBlockScaler's primary tool block.
 */
using System.Windows.Forms.Integration;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.VisionPro;

namespace Cognex.Designer.Experimental.ToolBlockScaler.IDE;

/// <summary>
/// Interaction logic for ToolBlockToolBox.xaml
/// </summary>
public partial class ToolBlockToolBox : EditorContent
{
    private readonly CogToolPalette _toolPalette;

    public ToolBlockToolBox(
        IDevEnvModeProvider modeProvider)
        : base(modeProvider)
    {
        InitializeComponent();
        _toolPalette = new CogToolPalette();   
        WfHostToolPalette.Child = _toolPalette;  
    }

    protected override void OnSubjectChanged()
    {
        base.OnSubjectChanged();

        // Any other active subject, or none, clears the palette's subject so it no longer refers
        // to a previous block.
        if (ActiveSubject is ToolBlockScaler toolGroup)
        {
            _toolPalette.Subject = toolGroup.PrimaryToolBlock;
        } else {
            _toolPalette.Subject = null;
        }
    }
}
