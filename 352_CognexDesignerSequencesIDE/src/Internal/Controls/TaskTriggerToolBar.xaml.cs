namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
	/// <summary>
	/// Interaction logic for TaskTriggerToolBar.xaml
	/// </summary>
	public partial class TaskTriggerToolBar
	{
		public TaskTriggerToolBar()
		{
			// Loads the ToolBar markup, which declares no items of its own.
			InitializeComponent();
		}
	}
}
