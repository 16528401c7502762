using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.VisionPro;

namespace Cognex.Designer.Experimental.ToolBlockScaler.IDE
{
    /// <summary>
    /// Interaction logic for ToolBlockToolBox.xaml
    /// </summary>
    public partial class ToolBlockToolBox : EditorContent
    {
        private readonly CogToolPalette _toolPalette;

        public ToolBlockToolBox(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
            InitializeComponent();

            _toolPalette = new CogToolPalette();
            WfHostToolPalette.Child = _toolPalette;
        }

        /// <summary>
        /// Follows the active document; any subject that is not a scaler clears the palette.
        /// </summary>
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            // When multiple documents are open, this code switches to the most recently active document
            if (ActiveSubject is ToolBlockScaler toolBlock)
            {
                // Binds the palette to the primary tool block so added tools land in the same
                // block the editor shows.
                _toolPalette.Subject = toolBlock.PrimaryToolBlock;
            }
            else
                _toolPalette.Subject = null;
        }
    }
}
