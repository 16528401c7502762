/*
 * Hosts a property grid inside an editor pane and, each time the editor's subject changes, points
 * the grid at the newly active subject after the base handling runs.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.ToolWindows;

namespace Cognex.Designer.InSight.Multicam.IDE.CameraBlock
{
	/// <summary>
	/// Interaction logic for InSightProperties.xaml
	/// </summary>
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
			this.properties.SelectedObject = base.ActiveSubject;
		}
	}
}
