/*
 * Shows the active subject in the property grid on each subject change; a subject that is not a
 * VisionProCamera gives null from the as cast, which clears the grid.
 */
using System.Windows;

using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.Internal.Devices;

namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
	/// <summary>
	/// Interaction logic for CameraPropertyEdit.xaml
	/// </summary>
	internal partial class CameraPropertyEdit : EditorContent
	{
		#region Protected Methods

		/// <summary>
		/// On Subject Changed.
		/// </summary>
		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();

			VisionProCamera subj = this.ActiveSubject as VisionProCamera;

			this.PropertyGrid.SelectedObject = subj;
		}

		#endregion
	}
}
