/*
 * Hosts a Windows Forms VisionPro tool palette inside editor content and points it at the current
 * tool block of the active subject. When the subject is not a VisionProToolBlock, the palette's
 * subject is cleared.
 */
using System.Windows.Controls;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
    internal partial class ToolBlockToolBox : EditorContent
    {
        private readonly CogToolPalette _palette;

        public ToolBlockToolBox(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider)
          : base(modeProvider)
        {
            InitializeComponent();
            _palette = new CogToolPalette();
            // The palette is a Windows Forms control, so it is placed through the
            // WfHostToolPalette host from the markup. InitializeComponent must run first so that
            // host exists.
            WfHostToolPalette.Child = _palette;
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            var toolBlockDocument = this.ActiveSubject as VisionProToolBlock;
            if (toolBlockDocument == null)
            {
                _palette.Subject = null;
                return;
            }
            _palette.Subject = toolBlockDocument.CurrentToolBlock;
        }
    }
}
