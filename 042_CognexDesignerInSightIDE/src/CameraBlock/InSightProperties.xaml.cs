/*
 * Shows the editor's current subject in the control named properties by handing it the active
 * subject again each time the subject changes.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.ToolWindows;
using System.Windows;

namespace Cognex.Designer.InSight.IDE.CameraBlock
{
    public partial class InSightProperties : EditorContent
    {
        public InSightProperties(IDevEnvModeProvider modeProvider) :
            base(modeProvider)
        {
            InitializeComponent();
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            properties.SelectedObject = ActiveSubject;
        }
    }
}
