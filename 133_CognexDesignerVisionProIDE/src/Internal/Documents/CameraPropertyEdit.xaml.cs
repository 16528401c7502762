/*
 * Shows the active VisionProCamera in a property grid. Any other subject clears the grid, because
 * the cast then yields null.
 */
using System.Windows;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.ToolWindows;
namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
	internal partial class CameraPropertyEdit : EditorContent
	{
		public CameraPropertyEdit(IDevEnvModeProvider modeProvider) : base(modeProvider)
		{
			this.InitializeComponent();
		}
		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();
			VisionProCamera visionProCamera = base.ActiveSubject as VisionProCamera;
			this.PropertyGrid.SelectedObject = visionProCamera;
		}
	}
}
