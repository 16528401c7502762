using System.Composition;
using System.ComponentModel;
using Cognex.Designer.Editor.Modes;

namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    /// <summary>
    /// Interaction logic for PropertyToolWindow.xaml
    /// </summary>
    [ExportToolWindow(ToolWindowName="PropertyToolWindow")]
    public partial class PropertyToolWindow : ToolViewModelBase
    {
        /// <summary>
        /// Must stay equal to the ToolWindowName in the export attribute, the Name and the
        /// ContentId set below.
        /// </summary>
        public const string ToolName = "PropertyToolWindow";

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyToolWindow"/> class.
        /// </summary>
        /// <param name="modeProvider">The development mode provider.</param>
        [ImportingConstructor]
        public PropertyToolWindow(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
            InitializeComponent();
            Title = Cognex.Designer.IDE.Properties.Resources.Properties;
            // Name and ContentId are kept identical to ToolName so layout and lookup by identifier
            // find this window.
            this.Name = "PropertyToolWindow";
            ContentId = "PropertyToolWindow";
            // The property window cannot be hidden by the user.
            CanHide = false;
        }
    }
}
