namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    using System.Composition;
    using Editor.Modes;
    using Editor.Register;
    using Properties;

    /// <summary>
    /// Interaction logic for PropertyToolWindow.xaml
    /// </summary>
    [ExportToolWindow(ToolWindowName = ToolName)]
    public partial class PropertyToolWindow
    {
        /// <summary>
        /// The tool name of the property toolwindow.
        /// </summary>
        public const string ToolName = "PropertyToolWindow";

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyToolWindow" /> class.
        /// </summary>
        [ImportingConstructor]
        public PropertyToolWindow(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
            InitializeComponent();
            Title = Resources.Properties;
            // Users cannot hide the properties panel.
            CanHide = false;
            // This literal equals ToolName, the name the window is exported under; keep the two in
            // step.
            this.ContentId = "PropertyToolWindow";
            Name = "PropertyToolWindow";
        }
    }
}
