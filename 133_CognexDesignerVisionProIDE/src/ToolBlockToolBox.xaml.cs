/*
 * Tool-window content that embeds a VisionPro tool palette through a Windows Forms host and keeps
 * the palette's subject in step with the editor's active subject.
 */
using System.Windows.Controls;
using Cognex.Designer.IDE.ToolWindows;

namespace Cognex.Designer.VisionPro.IDE
{
    /// <summary>
    /// Interaction logic for ToolBlockToolBox.xaml
    /// </summary>
    internal partial class ToolBlockToolBox : EditorContent
    {
        private readonly Cognex.VisionPro.CogToolPalette _toolBlockToolPalette;

        public ToolBlockToolBox()
        {
            this.InitializeComponent();
            _toolBlockToolPalette = new Cognex.VisionPro.CogToolPalette();
            WfHostToolPalette.Child = _toolBlockToolPalette;
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            VisionProToolBlock vpTb = base.ActiveSubject as VisionProToolBlock;
            // Any active subject that is not a VisionProToolBlock, including null, clears the
            // palette's subject instead of leaving the previous tool block shown.
            if (vpTb != null)
                _toolBlockToolPalette.Subject = vpTb.CurrentToolBlock;
            else
                _toolBlockToolPalette.Subject = null;
        }
    }
}
