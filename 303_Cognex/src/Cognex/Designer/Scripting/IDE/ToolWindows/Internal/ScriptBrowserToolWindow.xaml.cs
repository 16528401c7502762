/*
 * Script browser tool window, exported under its tool-window name and built from injected
 * services. The constructor wires a register browser view model, node info providers and column
 * settings into the ScriptBrowser control. It then builds a language filter from the metadata of
 * the imported script editors. Loading focuses the browser's text box, and the window is disabled
 * while the mode is SIEmulated.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.IDE.ToolWindows.Internal;
using Cognex.Designer.Scripting.IDE.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Scripting.IDE.ToolWindows.Internal
{
    /// <summary>
    /// Interaction logic for ScriptBrowserToolWindow.xaml
    /// </summary>
    [ExportToolWindow(ToolWindowName = "ScriptBrowserToolWindow")]
    public partial class ScriptBrowserToolWindow : ToolViewModelBase
    {
        public const string ToolName = "ScriptBrowserToolWindow";

        [ImportingConstructor]
        public ScriptBrowserToolWindow(
            IDevEnvModeProvider modeProvider,
            IRegister register,
            IBackgroundWaiter backgroundWaiter,
            [ImportMany] IEnumerable<ExportFactory<ScriptEditorBase, ScriptEditorMetadata>> scriptEditors)
            : base(modeProvider)
        {
            this.InitializeComponent();

            this.Title = Resources.Scripts;

            // Name and ContentId both use ToolName, the same string the export attribute gives.
            this.Name = ScriptBrowserToolWindow.ToolName;

            this.ContentId = ScriptBrowserToolWindow.ToolName;

            this.ScriptBrowser.ViewModel = new RegisterBrowserViewModel(register, backgroundWaiter);

            this.ScriptBrowser.InfoProviderFactory = NodeInfoProviderFactory.Instance.CreateNodeInfoProvider;

            this.ScriptBrowser.ColumnConfiguration = "ScriptBrowser";

            this.ScriptBrowser.EnableScripts = true;

            this.ScriptBrowser.ShowEmptyNodeOption();

            // get list of languages
            List<string> scriptLanguages = new List<string>();
            // The first entry is the no-filter choice, so the list holds one more item than there
            // are editors.
            scriptLanguages.Add("<<No filter>>");
            // Only Metadata is read, so no editor instance is created here; each editor adds its
            // LanguageID, duplicates included.
            foreach (var scriptEditor in scriptEditors)
            {
                scriptLanguages.Add(scriptEditor.Metadata.LanguageID);
            }

            // The filter appears only with at least two editors: one editor gives a count of two
            // and no filter, two give three.
            if (scriptLanguages.Count() > 2)
            {
                this.ScriptBrowser.ShowScriptLanguageFilterOption(scriptLanguages);
            }

            // Focus goes to the browser's text box each time the window raises Loaded.
            this.Loaded += new RoutedEventHandler((s, e) => this.ScriptBrowser.SetTextboxToFocus());
        }
        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            this.IsEnabled = args.Mode != DevEnvMode.SIEmulated;
        }
    }
}
