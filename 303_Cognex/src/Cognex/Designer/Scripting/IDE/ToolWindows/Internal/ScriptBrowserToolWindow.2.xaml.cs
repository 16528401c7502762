namespace Cognex.Designer.Scripting.IDE.ToolWindows.Internal
{
    using System.Composition;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Cognex.Designer.IDE.Controls.ViewModel;
    using Cognex.Designer.IDE.ToolWindows.Internal;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.UI.Utils;

    /// <summary>
    /// Interaction logic for ScriptBrowserToolWindow.xaml
    /// </summary>
    [ExportToolWindowAttribute(ToolWindowName = ToolName)]
    public partial class ScriptBrowserToolWindow : ToolViewModelBase
    {
        /// <summary>
        /// Tool name
        /// </summary>
        [SuppressMessage(
            "Microsoft.Performance",
            "CA1802:UseLiteralsWhereAppropriate",
            Justification = "Used for xaml markup.")]
        public const string ToolName = "ScriptBrowserToolWindow";

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptBrowserToolWindow" /> class.
        /// </summary>
        /// <param name="modeProvider">Instance of <see cref="IDevEnvModeProvider"/>.</param>
        /// <param name="register">Instance of <see cref="IRegister"/>.</param>
        /// <param name="backgroundWaiter">Instance of <see cref="IBackgroundWaiter"/> to wait for background tasks to complete.</param>
        /// <param name="scriptEditors">A IEnumerable of ScriptEditors created using MEF</param>
        [ImportingConstructor]
        public ScriptBrowserToolWindow(
            IDevEnvModeProvider modeProvider,
            IRegister register,
            IBackgroundWaiter backgroundWaiter,
            [ImportMany] IEnumerable<ExportFactory<IDE.Internal.ScriptEditorBase, IDE.Internal.ScriptEditorMetadata>> scriptEditors)
            : base(modeProvider)
        {
            this.InitializeComponent();
            this.Title = Cognex.Designer.IDE.Properties.Resources.Scripts;
            this.Name = ToolName;
            // ContentId uses the same constant as the export name, so the docking layout and the
            // export agree on one identifier.
            this.ContentId = ToolName;
            this.ScriptBrowser.ViewModel = new RegisterBrowserViewModel(register, backgroundWaiter);
            this.ScriptBrowser.InfoProviderFactory = NodeInfoProviderFactory.Instance.CreateNodeInfoProvider;
            // Column names are given as a parenthesised, comma-separated list; this shows only
            // Name and Description.
            this.ScriptBrowser.ColumnConfiguration = "(Name),(Description)";
            this.ScriptBrowser.EnableScripts = true;
            this.ScriptBrowser.ShowEmptyNodeOption();
            // Focus is set on Loaded because the text box cannot take focus before the window is
            // in the visual tree.
            this.Loaded += (a, c) => this.ScriptBrowser.SetTextboxToFocus();

            // The fixed entry is added before any editor language, so it is always first in the
            // list passed to the filter.
            var scriptLanguages = new List<string>();
            scriptLanguages.Add("Planar Vision Client Scripts");
            foreach (var editor in scriptEditors)
            {
                scriptLanguages.Add(editor.Metadata.LanguageID);
            }

            // The list always holds the fixed client-script entry, so a count above two means at
            // least two imported editors; with one or none the filter is not shown.
            if (scriptLanguages.Count > 2)
            {
                this.ScriptBrowser.ShowScriptLanguageFilterOption(scriptLanguages);
            }
        }

        /// <summary>
        /// Called when the development environment mode is changed.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="args">Arguments for the event.</param>
        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            // Any mode other than OfflineEdit re-enables the panel, so it follows every mode
            // change rather than staying disabled.
            this.IsEnabled = (args.Mode != DevEnvMode.OfflineEdit);
        }
    }
}
