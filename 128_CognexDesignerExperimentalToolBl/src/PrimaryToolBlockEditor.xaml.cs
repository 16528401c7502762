/*
 * Hosts a VisionPro tool block edit control inside a WPF document editor and uses it to edit the
 * PrimaryToolBlock of a ToolBlockScaler subject. When the subject changes, the edit control is
 * pointed at that primary tool block. Toolbar buttons run the block, write the edited block back,
 * import or export it as a .vpp file, and open or create its script. Click handlers are attached
 * in the constructor and detached on close. Close also disposes and nulls the hosted control,
 * after which subject changes are ignored. The button handlers use ToolBlock without a null check,
 * so they rely on a subject having been assigned first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro;
using Cognex.VisionPro.ToolBlock;
using Microsoft.Win32;
using WinForms = System.Windows.Forms;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Experimental.ToolBlockScaler.IDE;

/// <summary>
/// Interaction logic for PrimaryToolBlockEditor.xaml
/// </summary>
[DisplayName("ToolBlockEditor")]
public partial class PrimaryToolBlockEditor : DocumentEditor
{
    private static readonly ILogger _logger = LogManager.GetLogger(typeof(PrimaryToolBlockEditor));
    private readonly IWindowManager _windowManager;
    /// <summary>
    /// Set on the first call to SubscribeToEvents so a repeated call cannot attach the handlers
    /// twice, which would make each click run twice.
    /// </summary>
    private bool _eventsSubscribed = false;
    /// <summary>
    /// The hosted WinForms edit control; it is null after OnClose, and later members test for that.
    /// </summary>
    CogToolBlockEditV2? _toolGroupEditor;

    private ToolBlockScaler? toolBlock;

    public PrimaryToolBlockEditor(
        IDevEnvModeProvider modeProvider,
        IWindowManager windowManager)
        : base(modeProvider)
    {
        _windowManager = windowManager;

        InitializeComponent();

        // Instantiate CogToolBlockEditV2 overlay
        _toolGroupEditor = new CogToolBlockEditV2();

        _toolGroupEditor.EnableDelegateQueuing = true;
        _toolGroupEditor.Controls[2].Visible = false;

        // Add overlay window to the XAML UI
        WfHost.Child = _toolGroupEditor;

        SubscribeToEvents();

        IncludeParentPath = true;

        IconSource = AssemblyResourceLoader.GetImage(@"pack://application:,,,/Cognex.Designer.Themes;component/Images/ToolBox/tool_16x16.png");
    }

    private ToolBlockScaler? ToolBlock {get => toolBlock; set => toolBlock = value; }

    /// <summary>
    /// Handlers are detached first so that no click can reach a control that is being disposed. The
    /// control's subject is cleared before the control is disposed.
    /// </summary>
    protected override void OnClose()
    {
        UnsubscribeToEvents();

        // A second close finds the control already null and only runs the base close.
        if (_toolGroupEditor is null)
        {
            base.OnClose();
            return;
        }

        _toolGroupEditor.Subject = null;
        _toolGroupEditor.Dispose();
        _toolGroupEditor = null;

        WfHost.Child?.Dispose();
        WfHost.Child = null;
        WfHost.Dispose();
        WfHost = null!;

        base.OnClose();
    }

    protected override void OnSubjectChanged()
    {
        base.OnSubjectChanged();

        // After close there is no control left to update.
        if (_toolGroupEditor is null)
        {
            return;
        }

       if(Subject is not null)
        {
            // The cast throws if the subject is not a ToolBlockScaler.
            ToolBlock = (ToolBlockScaler)Subject;
            _toolGroupEditor.Subject = ToolBlock.PrimaryToolBlock;
        } else
        {
            _toolGroupEditor.Subject = null;
        }
    }

    private void BtnEditScript_Click(object sender, RoutedEventArgs e)
    {
        // With no script yet, a menu below the button offers the script kinds; its items create
        // the chosen script and open it. Otherwise the menu is hidden and the existing script
        // opens directly.
        if (ToolBlock.PrimaryToolBlock.Script == null)
        {
            ScriptMenu.Visibility = System.Windows.Visibility.Visible;
            ScriptMenu.PlacementTarget = BtnEditScript;
            ScriptMenu.Placement = PlacementMode.Bottom;
            ScriptMenu.IsOpen = true;
        }
        else
        {
            ScriptMenu.Visibility = Visibility.Hidden;
            ToolBlock.PrimaryToolBlock.EditExistingScript();
        }
    }

    private void BtnExport_Click(object sender, RoutedEventArgs e)
    {
        SaveFileDialog dlg = new()
        {
            Filter = "Toolblock Files (.vpp)|*.vpp"
        };

        // A cancelled dialog saves nothing, and any save failure is shown in a message box instead
        // of being thrown.
        try
        {
            if (dlg.ShowDialog() == true)
            {
                CogSerializer.SaveObjectToFile(ToolBlock.PrimaryToolBlock, dlg.FileName);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show($"Error exporting ToolBlock {ex.Message}");
        }
    }

    private void BtnImport_Click(object sender, RoutedEventArgs e)
    {
        OpenFileDialog dlg = new()
        {
            Filter = "Toolblock Files (.vpp)|*.vpp",
            Multiselect = false,
        };

        try
        {
            if (dlg.ShowDialog() != true)
            {
                return;
            }

            // The 'as' cast yields null when the file holds some other object type. That null is
            // turned into an exception so it reaches the same message box.
            var newToolBlock = CogSerializer.LoadObjectFromFile(dlg.FileName) as CogToolBlock;
            if (newToolBlock == null)
            {
                throw new NotSupportedException($"VPP is not a toolblock");
            }

            this.ToolBlock.Import(newToolBlock);
            // Re-points the edit control so it shows the primary tool block as it is after the
            // import.
            _toolGroupEditor!.Subject = this.ToolBlock.PrimaryToolBlock;
        }
        catch (Exception ex)
        {
            MessageBox.Show($"Error importing ToolBlock: {ex.Message}");
        }
    }

    private void BtnRun_Click(object sender, RoutedEventArgs e)
    {
        ToolBlock.PrimaryToolBlock.Run();
    }

    private void BtnSave_Click(object sender, RoutedEventArgs e)
    {
        // Writes whatever block the edit control now holds back as the primary tool block.
        ToolBlock.PrimaryToolBlock = _toolGroupEditor!.Subject;
    }

    private void CSharpAdvancedScript_Click(object sender, RoutedEventArgs e)
    {
        ScriptMenu.Visibility = Visibility.Hidden;
        // Passes only the language, so the script type is left to the library's default. The
        // simple-script handler below passes a type explicitly.
        ToolBlock.PrimaryToolBlock.CreateNewScript(Cognex.VisionPro.Implementation.Internal.CogScriptLanguageConstants.CSharp);
        ToolBlock.PrimaryToolBlock.EditExistingScript();
    }

    private void CSharpSimpleScript_Click(object sender, RoutedEventArgs e)
    {
        ScriptMenu.Visibility = Visibility.Hidden;
        ToolBlock.PrimaryToolBlock.CreateNewScript(
            Cognex.VisionPro.Implementation.Internal.CogScriptLanguageConstants.CSharp,
            CogToolBlockScriptTypeConstants.Simple
        );
        ToolBlock.PrimaryToolBlock.EditExistingScript();
    }

    private void SubscribeToEvents()
    {
        if (_eventsSubscribed == true)
        {
            return;
        }

        _eventsSubscribed = true;

        BtnRun.Click += BtnRun_Click;
        BtnSave.Click += BtnSave_Click;
        BtnImport.Click += BtnImport_Click;
        BtnExport.Click += BtnExport_Click;
        BtnEditScript.Click += BtnEditScript_Click;
    }

    private void UnsubscribeToEvents()
    {
        // Removing a handler that was never added has no effect on these events, so this is
        // harmless even without a prior subscribe.
        BtnRun.Click -= BtnRun_Click;
        BtnSave.Click -= BtnSave_Click;
        BtnImport.Click -= BtnImport_Click;
        BtnExport.Click -= BtnExport_Click;
        BtnEditScript.Click -= BtnEditScript_Click;
    }
}
