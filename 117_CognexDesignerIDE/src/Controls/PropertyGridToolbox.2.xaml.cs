/*
 * Shows the editor's active subject in a property grid and replaces the grid's object whenever the
 * subject changes.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.ToolWindows;

namespace Cognex.Designer.IDE.Controls
{
	/// <summary>
	/// Interaction logic for PropertyGridToolbox.xaml
	/// </summary>
	public partial class PropertyGridToolbox : EditorContent
	{
		public PropertyGridToolbox(IDevEnvModeProvider provider)
			: base(provider)
		{
			this.InitializeComponent();
		}

		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();
			// The grid is reassigned on each subject change, so it keeps following ActiveSubject.
			this.PropertyGrid.SelectedObject = this.ActiveSubject;
		}
	}
}
