/*
 * Adds a context-menu entry for Task items that opens a modal trigger-selection dialog. The dialog
 * starts from the task's current start generator, and the chosen trigger is written back only when
 * the dialog is confirmed.
 */
using System.Composition;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Explorer.ContextMenu
{
	[Shared]
	[ExportContextMenuEntry(typeof(Resources), nameof(Resources._TaskTrigger), null, CategorySet = "1New", OrderSet = 1d)]
	public class TaskPropertiesMenuItem : SingleSubjectMenuItem
	{
		#region Constructor

		[ImportingConstructor]
		public TaskPropertiesMenuItem(IDevEnvModeProvider modeProvider)
			: base(modeProvider)
		{
		}

		#endregion

		#region Overrides

		protected override void InternalExecuteDefault(object subject)
		{
			// Any subject that isn't a Task is silently ignored.
			var task = subject as Task;
			if (task is null)
			{
				return;
			}

			var window = new TaskPropertiesWindow(task.TaskStartGenerator);
			var result = window.ShowCenteredDialog();
			// Comparing with true treats both a false result and a null result as a cancel, which
			// leaves the task unchanged.
			if (result == true)
			{
				task.TaskStartGenerator = ((TaskTriggerSelectionViewModel)window.ViewModel).SelectedTaskTrigger.TriggerGenerator;
			}
		}

		protected override bool InternalGetIsVisible(object subject)
		{
			// The entry appears only for Task subjects, matching the type check in
			// InternalExecuteDefault.
			return subject is Task;
		}

		#endregion
	}
}
