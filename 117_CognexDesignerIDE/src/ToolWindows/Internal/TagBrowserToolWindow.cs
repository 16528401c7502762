namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    using System.Composition;

    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Controls.ViewModel;
    using Cognex.Designer.UI.Utils;

    using Properties;

    /// <summary>
    /// Interaction logic for TagBrowserToolWindow.xaml
    /// </summary>
    [ExportToolWindow(ToolWindowName = ToolName)]
    public partial class TagBrowserToolWindow
    {
        /// <summary>
        /// The tool name of the tag browser tool window.
        /// </summary>
        public const string ToolName = "TagBrowserToolWindow";

        /// <summary>
        /// Initializes a new instance of the <see cref="TagBrowserToolWindow" /> class.
        /// </summary>
        /// <param name="modeProvider">The development environment mode provider.</param>
        /// <param name="register">The register.</param>
        /// <param name="backgroundWaiter">The background waiter.</param>
        /// <param name="config">The configuration.</param>
        [ImportingConstructor]
        public TagBrowserToolWindow(IDevEnvModeProvider modeProvider,
            IRegister register,
            IBackgroundWaiter backgroundWaiter,
            [Import(AllowDefault = true)] ITagBrowserToolWindowConfig config)
            : base(modeProvider)
        {
            this.InitializeComponent();
            this.Title = Properties.Resources.Tags;
            this.Name = ToolName;
            this.ContentId = ToolName;
            // The node info provider factory method is passed as a delegate, not called here.
            this.TagBrowser.ViewModel = new RegisterBrowserViewModel(register, backgroundWaiter, NodeInfoProviderFactory.Instance.CreateNodeInfoProvider);
            this.TagBrowser.ColumnConfiguration = "";

            // The config import is optional, so it is null when none is exported; then only tags
            // are switched on, and the other options keep the control's defaults.
            if (config is null)
            {
                this.TagBrowser.EnableTags = true;
            }
            else
            {
                // A supplied config sets all four options and may turn tags off.
                this.TagBrowser.EnableTags = config.EnableTags;
                this.TagBrowser.EnableFunctions = config.EnableFunctions;
                this.TagBrowser.EnableScripts = config.EnableScripts;
                this.TagBrowser.IncludeNode = config.IncludeNode;
            }

            // Focus can only be set once the control is in the visual tree, so this waits for
            // Loaded, which WPF may raise more than once.
            this.Loaded += this.TagBrowserToolWindow_Loaded;
        }

        /// <summary>
        /// Processes changes of the development environment mode.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The development environment mode changed event arguments.</param>
        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            // Disabled only in Run mode; any other mode enables it again.
            this.IsEnabled = args.Mode != DevEnvMode.Run;
        }

        private void TagBrowserToolWindow_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            this.TagBrowser.SetTextboxToFocus();
        }
    }
}
