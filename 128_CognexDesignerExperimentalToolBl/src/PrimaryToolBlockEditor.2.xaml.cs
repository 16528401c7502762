/*
 * Hosts a VisionPro WinForms tool block editor inside a WPF document editor and points it at the
 * primary tool block of the open ToolBlockScaler. The constructor builds the WinForms editor,
 * places it in WfHost and wires the toolbar buttons. OnSubjectChanged then hands the subject's
 * PrimaryToolBlock to that editor, and the button handlers run, save, import, export or script
 * that same block. OnClose removes the handlers and disposes the hosted controls. After that,
 * _toolGroupEditor is null and the other overrides return early.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.VisionPro;
using Cognex.VisionPro.ToolBlock;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Experimental.ToolBlockScaler.IDE
{
    [DisplayName("ToolBlockEditor")]
    public partial class PrimaryToolBlockEditor : DocumentEditor
    {
        readonly IWindowManager _windowManager;
        private static readonly ILogger _logger = LogManager.GetLogger(typeof(PrimaryToolBlockEditor));
        /// <summary>
        /// Guards SubscribeToEvents so each button handler is attached once even if the method is
        /// called again.
        /// </summary>
        private bool _eventsSubscribed = false;

        /// <summary>
        /// Null only after OnClose; OnClose and OnSubjectChanged test for null to tell whether the
        /// editor has been torn down.
        /// </summary>
        private CogToolBlockEditV2 _toolGroupEditor = null;

        public PrimaryToolBlockEditor(IDevEnvModeProvider modeProvider, IWindowManager windowManager) : base(modeProvider)
        {
            _windowManager = windowManager;

            InitializeComponent();

            _toolGroupEditor = new CogToolBlockEditV2();
            _toolGroupEditor.EnableDelegateQueuing = true;

            // Hide the buttons on the ToolBlock Editor
            _toolGroupEditor.Controls[2].Visible = false;
            
            
            // Assign the editor to the windows forms host in the XAML designer
            WfHost.Child = _toolGroupEditor;

            // Handlers are attached in code rather than markup so UnsubscribeToEvents can detach
            // the same delegates when the document closes.
            SubscribeToEvents();

            IncludeParentPath = true;
            IconSource = Cognex.Designer.IDE.Internal.AssemblyResourceLoader.GetImage("pack://application:,,,/Cognex.Designer.Themes;component/Images/ToolBox/tool_16x16.png");

        }

        #region Properties

        private ToolBlockScaler _toolBlock = null;
        /// <summary>
        /// Holds the subject cast to ToolBlockScaler; every button handler reads PrimaryToolBlock
        /// through it, so clicks assume a subject has been set.
        /// </summary>
        private ToolBlockScaler ToolBlock
        {
            get { return _toolBlock; }
            set { _toolBlock = value; }
        }

        #endregion // Properties

        #region Overrides

        protected override void OnClose()
        {
            // Handlers are removed first, before any check, so they are detached even when the
            // editor was already torn down.
            UnsubscribeToEvents();
            if (_toolGroupEditor == null)
            {
                base.OnClose();

                return;
            }

            // Clearing Subject detaches the WinForms editor from the tool block before the editor
            // is disposed.
            _toolGroupEditor.Subject = null;

            // Dispose of the interactive graphics
            _toolGroupEditor.Dispose();
            _toolGroupEditor = null;

            WfHost.Child?.Dispose();
            WfHost.Child = null;
            WfHost.Dispose();
            WfHost = null;

            base.OnClose();

        }        

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            // Subject can still change after OnClose; returning here keeps a disposed editor from
            // being touched.
            if (_toolGroupEditor == null)
                return;

            if (Subject != null)
            {
                // The cast throws InvalidCastException if the subject is not a ToolBlockScaler.
                ToolBlock = (ToolBlockScaler)Subject;
                _toolGroupEditor.Subject = ToolBlock.PrimaryToolBlock;
            }
            else
            {
                _toolGroupEditor.Subject = null;
            }

        }

        #endregion // Overrides    

        #region Events

        private void BtnEditScript_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // With no script yet, the user must first choose a script kind from ScriptMenu, which
            // opens below the button; with an existing script, the script editor opens directly.
            if (ToolBlock.PrimaryToolBlock.Script == null)
            {
                ScriptMenu.Visibility = System.Windows.Visibility.Visible;
                ScriptMenu.PlacementTarget = BtnEditScript;
                ScriptMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                ScriptMenu.IsOpen = true;
            }
            else
            {
                ScriptMenu.Visibility = System.Windows.Visibility.Hidden;
                ToolBlock.PrimaryToolBlock.EditExistingScript();
            }

        }

        private void BtnExport_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.Filter = "Toolblock Files (.vpp)|*.vpp";
            try
            {
                // ShowDialog returns a nullable bool that is true only when the user confirms a
                // file, so Cancel saves nothing.
                if (dlg.ShowDialog() == true)
                {
                    CogSerializer.SaveObjectToFile(ToolBlock.PrimaryToolBlock, dlg.FileName);
                }
            }
            catch (Exception ex)
            {
                // Any serializer failure is only reported to the user; no file is written by this
                // handler beyond what SaveObjectToFile did before failing.
                System.Windows.MessageBox.Show($"Error exporting ToolBlock {ex.Message}");
            }
        }

        private void BtnImport_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Filter = "Toolblock Files (.vpp)|*.vpp";
            dlg.Multiselect = false;
            try
            {
                if (dlg.ShowDialog() == true)
                {
                    var data = CogSerializer.LoadObjectFromFile(dlg.FileName);
                    // A .vpp can hold other VisionPro objects; anything that is not a CogToolBlock
                    // raises NotSupportedException, which the catch below turns into the same
                    // message box.
                    if (data is CogToolBlock)
                        ToolBlock.Import(data as CogToolBlock);
                    else
                        throw new NotSupportedException("VPP is not a toolblock");

                    // Re-points the editor at PrimaryToolBlock so it shows the block as it stands
                    // after Import.
                    _toolGroupEditor.Subject = ToolBlock.PrimaryToolBlock;
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show($"Error importing ToolBlock: {ex.Message}");
            }
        }

        private void BtnRun_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ToolBlock.PrimaryToolBlock.Run();
        }

        private void BtnSave_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Copies whatever block the WinForms editor currently holds back into the scaler's
            // PrimaryToolBlock.
            ToolBlock.PrimaryToolBlock = _toolGroupEditor.Subject;            
        }

        private void CSharpAdvancedScript_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ScriptMenu.Visibility = System.Windows.Visibility.Hidden;
            // This overload gives no script type, unlike the simple variant below, which passes
            // Simple explicitly.
            ToolBlock.PrimaryToolBlock.CreateNewScript(Cognex.VisionPro.Implementation.Internal.CogScriptLanguageConstants.CSharp);            
            // The script is created and then opened at once, so a later Edit Script click takes
            // the EditExistingScript branch.
            ToolBlock.PrimaryToolBlock.EditExistingScript();
        }

        private void CSharpSimpleScript_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ScriptMenu.Visibility = System.Windows.Visibility.Hidden;
            ToolBlock.PrimaryToolBlock.CreateNewScript(Cognex.VisionPro.Implementation.Internal.CogScriptLanguageConstants.CSharp, CogToolBlockScriptTypeConstants.Simple);
            ToolBlock.PrimaryToolBlock.EditExistingScript();
        }

        #endregion // Events

        #region Subscriptions

        private void SubscribeToEvents()
        {
            if (_eventsSubscribed)
                return;

            _eventsSubscribed = true;
            BtnRun.Click += BtnRun_Click;
            BtnSave.Click += BtnSave_Click;
            BtnImport.Click += BtnImport_Click;
            BtnExport.Click += BtnExport_Click;
            BtnEditScript.Click += BtnEditScript_Click;
        }

        private void UnsubscribeToEvents()
        {
            BtnRun.Click -= BtnRun_Click;
            BtnSave.Click -= BtnSave_Click;
            BtnImport.Click -= BtnImport_Click;
            BtnExport.Click -= BtnExport_Click;
            BtnEditScript.Click -= BtnEditScript_Click;
        }

        #endregion // Subscriptions
    }
}
