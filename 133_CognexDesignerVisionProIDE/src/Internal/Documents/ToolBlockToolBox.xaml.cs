/*
 * Shows a VisionPro tool palette, a Windows Forms control hosted in WPF, inside an editor pane,
 * and points it at the current tool block of the active subject.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.VisionPro;
using System.Windows.Forms.Integration;

namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
    /// <summary>
    /// Interaction logic for ToolBlockToolBox.xaml
    /// </summary>
    internal partial class ToolBlockToolBox : EditorContent
    {
        private readonly CogToolPalette toolPalette;

        /// <summary>
        /// Creates a new ToolBlockToolBox
        /// </summary>
        /// <param name="modeProvider"></param>
        public ToolBlockToolBox(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
            InitializeComponent();

            toolPalette = new CogToolPalette();
            // The palette is created once and reused; afterwards only its Subject changes.
            WfHostToolPalette.Child = toolPalette;
        }

        /// <inheritdoc/>
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            VisionProToolBlock tb = ActiveSubject as VisionProToolBlock;

            // Any subject that is not a VisionProToolBlock clears the palette instead of keeping
            // the previous tool block.
            if (tb == null)
            {
                toolPalette.Subject = null;
                return;
            }

            toolPalette.Subject = tb.CurrentToolBlock;
        }
    }
}
