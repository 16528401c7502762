namespace Cognex.Designer.Alarms.IDE.Documents
{
	using Cognex.Designer.Alarms;
	using Cognex.Designer.Core;
	using Cognex.Designer.Core.Expressions;
	using Cognex.Designer.Editor.Modes;
	using Cognex.Designer.IDE.Controls.Internal;
	using Cognex.Designer.IDE.Documents;
	using Cognex.Designer.IDE.Explorer;
	using Cognex.Designer.IDE.Internal.Templating;
	using Cognex.Designer.UI.Utils;
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Linq;
	using System.Reactive.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;

	/// <summary>
	/// Interaction logic for AlarmsEditor.xaml
	/// </summary>
	public partial class AlarmsEditor : DocumentEditor
	{
		#region Constructors

		static AlarmsEditor()
		{
			Log = Cognex.Diagnostics.Logging.LogManager.GetLogger(typeof(AlarmsEditor));
		}

		#endregion

		#region Non-Public Methods

		/// <summary>
		/// Runs on the dispatcher with the events buffered over one window; the lock keeps it from
		/// interleaving with a subject change, and a null container means the subscription was
		/// released, so late batches are dropped.
		/// </summary>
		private void AlarmCollectionMemberChanged(IEnumerable<System.Reactive.EventPattern<NotifyCollectionChangedEventArgs>> events)
		{
			lock (this.AssignmentLock)
			{
				if (this.alarmContainer == null)
				{
					// Abort, this object has been disposed, we don't want to process these events
					return;
				}

				// Iterate all events received within last buffer span
				foreach (System.Reactive.EventPattern<NotifyCollectionChangedEventArgs> ev in events)
				{
					NotifyCollectionChangedEventArgs e = ev.EventArgs;
					if (e.Action == NotifyCollectionChangedAction.Add)
					{
						// Add items
						foreach (var alarm in e.NewItems.OfType<Alarm>())
						{
							// Make sure it wasn't us who create this action
							if (this.GetAlarmVMByName(alarm.Name) == null)
							{
								// Sort the list on the fly
								int position = this.alarmVMCollection.Count;
								// Linear scan for the first row whose model name sorts after the
								// new name (culture-aware), so the row lands in name order; with no such
								// row it is appended at the end.
								for (int i = 0; i < this.alarmVMCollection.Count; i++)
								{
									// The same culture-aware comparison as the default string order
									// a full reload sorts with, so both paths give one order.
									if (string.Compare(this.alarmVMCollection[i].ModelName, alarm.Name, StringComparison.CurrentCulture) > 0)
									{
										position = i;
										break;
									}
								}

								// Rows already known by name are skipped above, so alarms added
								// from this grid are not inserted a second time.
								this.alarmVMCollection.Insert(position, new AlarmViewModel(alarm));
							}
						}
					}
					else if (e.Action == NotifyCollectionChangedAction.Remove)
					{
						// Remove items
						foreach (var alarm in e.OldItems.OfType<Alarm>())
						{
							// Make sure it wasn't us who create this action
							AlarmViewModel avm = this.GetAlarmVMByName(alarm.Name);
							// Null means the row was already removed from the grid, which is how
							// deletes started here reach this point.
							if (avm != null)
							{
								this.alarmVMCollection.Remove(avm);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Starts editing the new item row of the datagrid
		/// </summary>
		/// <param name="sender">object that invoke us</param>
		/// <param name="e">Event args</param>
		private void btnInsert_Click(object sender, RoutedEventArgs e)
		{
			this.Insert();
		}

		/// <summary>
		/// Begins editing the selected row
		/// </summary>
		/// <param name="sender">object that invoke us</param>
		/// <param name="e">Event args</param>
		private void BtnEdit_Click(object sender, RoutedEventArgs e)
		{
			this.BtnEdit_RowEdit();
		}

		/// <summary>
		/// Deletes the selected rows from the grid and the object
		/// </summary>
		/// <param name="sender">object that invoke us</param>
		/// <param name="e">Event args</param>
		private void btnRemove_Click(object sender, RoutedEventArgs e)
		{
			this.Delete();
		}

		/// <summary>
		/// Copies one or more rows to the datagrid and dataobject
		/// </summary>
		/// <param name="sender">object that invoke us</param>
		/// <param name="e">Event args</param>
		private void btnCopy_Click(object sender, RoutedEventArgs e)
		{
			this.Copy();
		}

		/// <summary>
		/// Filters the grid by a specified text
		/// </summary>
		/// <param name="sender">object that invoke us</param>
		/// <param name="e">Event args</param>
		private void TxtFilter_DelayedTextChanged(object sender, EventArgs e)
		{
			// Any pending edit is dropped before the view is refiltered, so a half-edited row
			// cannot be hidden while still in edit.
			this.dataGrid.CancelEdit();
			this.UpdateFilter();

			// When filtering the grid we lost also the focus, we need to recover it
			this.TxtFilter.Focus();
		}

		/// <summary>
		/// The user did right click on the datagrid
		/// </summary>
		/// <param name="sender">object that invoke us</param>
		/// <param name="e">Event args</param>
		private void dataGrid_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
		{
			// The context menu is only available in edit mode
			if (this.DevEnvModeProvider.Mode != DevEnvMode.Edit)
			{
				return;
			}

			// Null when the click was not on a cell; then the selection is left as it is.
			object row = GetRowItemFromDependencyObject(e);
			if (!this.dataGrid.SelectedItems.Contains(row))
			{
				// Multiselection is done by control key
				if ((Keyboard.Modifiers & ModifierKeys.Control) == 0)
				{
					// Right-clicking an unselected row selects only that row, unless Control is
					// held to add to the selection.
					this.dataGrid.SelectedItem = row;
				}
			}

			// Only rows backed by a model get menu entries; the new-item placeholder and unsaved
			// rows are left out.
			ContextMenu m = ContextMenuProvider.CreateMenu(this.dataGrid.SelectedItems.OfType<AlarmViewModel>().Where(vm => vm.HasModel).Select(vm => new SubjectNodeWrapper(vm.Model)).OfType<IBaseNode>().ToArray());

			if (m != null)
			{
				m.PlacementTarget = this.dataGrid;
				m.IsOpen = true;
			}
		}

		/// <summary>
		/// Ends the row edit and reverts a canceled row
		/// </summary>
		/// <param name="sender">object that invoke us</param>
		/// <param name="e">Event args</param>
		private void dataGrid_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
		{
			// Cleared before the early return so commit and cancel both end the editing state and
			// refresh the button states.
			this.isRowEditing = false;
			this.RaiseEditStateChanged();
			if (e.EditAction != DataGridEditAction.Cancel)
			{
				return;
			}

			// The edit was canceled, so the row is rolled back to its model
			AlarmViewModel avm = e.Row.DataContext as AlarmViewModel;
			if (avm != null)
			{
				avm.RevertToModelOrDefault();
			}
		}

		/// <summary>
		/// Backup the edit cell index
		/// </summary>
		/// <param name="sender">object that invoke us</param>
		/// <param name="e">Event args</param>
		private void dataGrid_CurrentCellChanged(object sender, EventArgs e)
		{
			// Set during a programmatic edit start so the column being restored is not itself
			// recorded as the last column.
			if (!this.skipEditValue)
			{
				DataGridCellInfo cell = this.dataGrid.CurrentCell;
				if (cell.Column != null)
				{
					this.dataGridColumnCurrentCell = cell.Column.DisplayIndex;
				}
			}
		}

		/// <summary>
		/// The selection was changed
		/// </summary>
		/// <param name="sender">object that invoke us</param>
		/// <param name="e">Event args</param>
		private void dataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			this.RaiseEditStateChanged();

			if (this.SelectionChanged == null)
			{
				return;
			}

			this.SelectionChanged(this.dataGrid.SelectedItem, new EventArgs());
		}

		private void BtnEdit_RowEdit()
		{
			// The guard spans the cell change below; it is cleared again only after BeginEdit.
			this.skipEditValue = true;

			// We need to call the focus, otherwise we cant control delete etc.
			this.dataGrid.Focus();

			// We need to scroll to the item which will be edited
			this.dataGrid.ScrollIntoView(this.dataGrid.SelectedItem);

			// Reselect previous edit column
			this.dataGrid.CurrentCell = new DataGridCellInfo(this.dataGrid.SelectedItem, this.dataGrid.ColumnFromDisplayIndex(this.dataGridColumnCurrentCell));

			this.dataGrid.BeginEdit();
			this.skipEditValue = false;
		}

		private AlarmViewModel GetAlarmVMByName(string name)
		{
			// Exact, case-sensitive match, unlike the case-insensitive checks used for validation
			// and selection.
			return this.alarmVMCollection.FirstOrDefault(vm => vm.ModelName.Equals(name));
		}

		private static object GetRowItemFromDependencyObject(MouseButtonEventArgs e)
		{
			DependencyObject current = e.OriginalSource as DependencyObject;

			// Find the clicked cell and focus it
			while (current != null && !(current is DataGridCell))
			{
				current = System.Windows.Media.VisualTreeHelper.GetParent(current);
			}

			if (current == null)
			{
				return null;
			}

			((DataGridCell)current).Focus();

			// Find the row of the cell
			while (current != null && !(current is DataGridRow))
			{
				current = System.Windows.Media.VisualTreeHelper.GetParent(current);
			}

			DataGridRow row = current as DataGridRow;
			if (row == null)
			{
				return null;
			}

			return row.DataContext;
		}

		private void Initialize()
		{
			// Handlers are attached once; a second call would subscribe every handler twice.
			if (this.isInitialized)
			{
				return;
			}

			this.isInitialized = true;

			this.dataGrid.BeginningEdit += this.dataGrid_BeginningEdit;

			this.BtnInsert.Click += this.btnInsert_Click;
			this.BtnEdit.Click += this.BtnEdit_Click;
			this.BtnRemove.Click += this.btnRemove_Click;
			this.BtnCopy.Click += this.btnCopy_Click;

			this.TxtFilter.DelayedTextChanged += this.TxtFilter_DelayedTextChanged;

			this.dataGrid.MouseRightButtonUp += this.dataGrid_MouseRightButtonUp;
			this.dataGrid.RowEditEnding += this.dataGrid_RowEditEnding;
			this.dataGrid.CurrentCellChanged += this.dataGrid_CurrentCellChanged;
			this.dataGrid.SelectionChanged += this.dataGrid_SelectionChanged;

			// Drag and drop behaviour
			this.dataGrid.AllowDrop = true;
			this.dataGrid.DragEnter += this.AlarmsEditor_DragEnter;
			this.dataGrid.DragOver += this.AlarmsEditor_DragOver;
			this.dataGrid.Drop += this.AlarmsEditor_Drop;
		}

		private void FilterAlarms(AlarmViewModel a, ref bool valid, ref string reason)
		{
			// Check if there are being any duplicated names being created
			bool nameExists = this.alarmVMCollection.Count(rowItem => rowItem.Name.Equals(a.Name, StringComparison.OrdinalIgnoreCase)) > 1;
			if (nameExists)
			{
				valid = false;
				reason += Properties.Resources.NameIsAlreadyInUse + System.Environment.NewLine;
				return;
			}

			// An existing alarm which was not renamed needs no further checks
			if (a.HasModel && !a.HasNameChanged)
			{
				return;
			}

			if (Cognex.Designer.Core.Internal.Host.Register.Exists(a.Name))
			{
				valid = false;
				reason += Properties.Resources.NameConflictWithAnExistingObjectInTheSystem;
				return;
			}

			// Overwrites the flag, so the final result is whatever the fully qualified name check
			// reports.
			valid = Cognex.Designer.Core.ObjectModel.Internal.ObjectRegister.IsFullyQualifiedNameValid(a.Name, ref reason);
		}

		private System.Windows.Controls.ValidationResult PerformNameValidation(AlarmViewModel alarmViewModel)
		{
			bool isValid = true;
			string reason = string.Empty;

			// Check if the name is empty
			if (string.IsNullOrEmpty(alarmViewModel.Name))
			{
				isValid = false;
				reason += Properties.Resources.YouMustEnterAName + System.Environment.NewLine;
				return new System.Windows.Controls.ValidationResult(isValid, reason.Trim());
			}

			this.FilterAlarms(alarmViewModel, ref isValid, ref reason);

			if (isValid)
			{
				return new System.Windows.Controls.ValidationResult(true, reason.Trim());
			}

			return new System.Windows.Controls.ValidationResult(isValid, reason.Trim());
		}

		private void UpdateFilter()
		{
			try
			{
				System.ComponentModel.ICollectionView view = System.Windows.Data.CollectionViewSource.GetDefaultView(this.dataGrid.ItemsSource);
				if (view != null)
				{
					view.Filter = delegate(object o)
					{
						AlarmViewModel a = o as AlarmViewModel;
						// Rows without a name stay visible so a new row being typed is not
						// filtered away; an empty filter text matches every row.
						return a == null || string.IsNullOrEmpty(a.Name) || a.Name.IndexOf(this.TxtFilter.Text, StringComparison.OrdinalIgnoreCase) >= 0;
					};
				}
			}
			catch (Exception ex)
			{
				Log.TraceException("", ex);
			}
		}

		#endregion

		#region Drag & Drop

		private void AlarmsEditor_DragEnter(object sender, DragEventArgs e)
		{
			// Only the drop data format is accepted; the effect computed here is reused for every
			// DragOver.
			if (!e.Data.GetDataPresent(DropDataFormat.FormatId))
			{
				this.dragEffect = DragDropEffects.None;
			}
			else
			{
				List<IBaseNode> nodes = DropDataFormat.GetBaseNodeList(e.Data);
				this.dragEffect = TemplateUtils.GetDragEffect(nodes, this.alarmContainer);
			}

			e.Effects = this.dragEffect;
			e.Handled = true;
		}

		private void AlarmsEditor_DragOver(object sender, DragEventArgs e)
		{
			e.Effects = this.dragEffect;
			e.Handled = true;
		}

		private void AlarmsEditor_Drop(object sender, DragEventArgs e)
		{
			if (!e.Data.GetDataPresent(DropDataFormat.FormatId))
			{
				return;
			}

			List<IBaseNode> nodes = DropDataFormat.GetBaseNodeList(e.Data);
			// The import goes through the container; grid rows then follow from its collection
			// change events.
			TemplateUtils.DefaultNodeImport(this.alarmContainer, nodes);
		}
		#endregion
	}
}
