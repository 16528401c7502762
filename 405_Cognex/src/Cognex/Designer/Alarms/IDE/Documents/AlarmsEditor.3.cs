namespace Cognex.Designer.Alarms.IDE.Documents
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.Linq;
	using System.Reactive.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using Cognex.Designer.Alarms;
	using Cognex.Designer.Core;
	using Cognex.Designer.Editor.Modes;
	using Cognex.Designer.IDE.Controls.Internal;
	using Cognex.Designer.IDE.Documents;
	using Cognex.Designer.UI.Utils;

	/// <summary>
	/// Interaction logic for AlarmsEditor.xaml
	/// </summary>
	public partial class AlarmsEditor : DocumentEditor
	{
		#region Fields

		private static readonly Cognex.Diagnostics.Logging.ILogger Log;

		private readonly object AssignmentLock = new object();

		private readonly ObservableCollection<AlarmViewModel> alarmVMCollection = new ObservableCollection<AlarmViewModel>();

		private AlarmEventService alarmContainer;

		private IDisposable collectionSubscription;

		private bool skipEditValue;

		private bool isRowEditing;

		private bool isRefreshing;

		private bool isInitialized;

		private int dataGridColumnCurrentCell;

		private DragDropEffects dragEffect;

		#endregion

		#region Events

		public event EventHandler SelectionChanged;

		#endregion

		#region Properties

		public bool CanAddNew
		{
			get
			{
				// Blocked while a row is being added or edited, so a second new row cannot be
				// started.
				return !this.IsAddingOrEditing();
			}
		}

		public bool CanCopyOrDelete
		{
			get
			{
				if (this.IsAddingOrEditing())
				{
					return false;
				}

				if (this.IsItemSelected)
				{
					AlarmViewModel avm = (AlarmViewModel)this.dataGrid.SelectedItem;
					// Unsaved rows have nothing to copy or delete from the container.
					return avm.HasModel;
				}

				return false;
			}
		}

		public bool CanEdit
		{
			get
			{
				return !this.IsAddingOrEditing() && this.IsItemSelected;
			}
		}

		public int CollectionCount
		{
			get
			{
				if (this.alarmVMCollection != null)
				{
					return this.alarmVMCollection.Count;
				}

				// The collection field is readonly and initialised, so in practice this returns
				// the count.
				return -1;
			}
		}

		public bool IsItemSelected
		{
			get
			{
				if (this.dataGrid.SelectedItem == null)
				{
					return false;
				}

				return this.dataGrid.SelectedItem is AlarmViewModel;
			}
		}

		public RelayCommand OpenExpressionEditorCommand
		{
			get;
		}

		public Alarm SelectedItem
		{
			get
			{
				if (this.dataGrid.SelectedItem == null)
				{
					return null;
				}

				AlarmViewModel avm = this.dataGrid.SelectedItem as AlarmViewModel;
				if (avm == null || !avm.HasModel)
				{
					return null;
				}

				return avm.Model;
			}

			set
			{
				// Case-insensitive name match; an unknown name selects nothing, and a null value
				// throws.
				this.dataGrid.SelectedItem = this.alarmVMCollection.FirstOrDefault(rowItem => rowItem.Name.Equals(value.Name, StringComparison.OrdinalIgnoreCase));
			}
		}

		#endregion

		#region Public Methods

		public void OpenAlarmsExpressionEditor(object sender)
		{
			AlarmViewModel avm = (AlarmViewModel)sender;

			ExpressionEditorWindow ee = new ExpressionEditorWindow();
			ee.ExpectedType = typeof(bool);
			// The expression must evaluate to bool to act as an alarm trigger.
			ee.ExpressionData = avm.Expression;

			// The zone is taken from the handle of the model
			if (avm.Model != null)
			{
				var alarm = avm.Model;
				ee.Zone = alarm.Handle.Zone;
			}

			bool? result = ee.ShowCenteredDialog();

			if (result == true)
			{
				avm.Expression = ee.ExpressionData;
				// Commits the whole row so the changed expression is written to the model at once.
				this.dataGrid.CommitEdit(DataGridEditingUnit.Row, true);
			}
		}

		#endregion

		#region Non-Public Methods

		/// <summary>
		/// Overridden method which will return visibility in test mode.
		/// </summary>
		/// <returns>Returns value if editor is visible in test mode.</returns>
		protected override bool GetIsVisibleInTestMode()
		{
			return true;
		}

		/// <summary>
		/// Mimic editor's behavior when entering/leaving edit mode.
		/// </summary>
		/// <param name="sender">Object that invoke us.</param>
		/// <param name="args">Parameters which will describe mode changed.</param>
		protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
		{
			// Outside of edit mode any pending edit is dropped and the rows are reloaded from the container
			if (args.Mode != DevEnvMode.Edit && this.alarmContainer != null)
			{
				// Cancel before reloading, otherwise the reload would clear rows that are still in
				// edit.
				this.dataGrid.CancelEdit();
				this.RefreshContainer();
			}

			// Only in edit mode the datagrid can be edited
			this.MyGrid.IsEnabled = args.Mode == DevEnvMode.Edit;
		}

		/// <summary>
		/// Takes place when a new alarm container is subjected
		/// </summary>
		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();

			// Restore Title
			this.Title = Cognex.Designer.Alarms.IDE.Properties.Resources.Alarms;

			lock (this.AssignmentLock)
			{
				// Assigned under the lock so the buffered handler never sees a half-switched
				// container.
				this.alarmContainer = this.Subject as AlarmEventService;
				if (this.alarmContainer == null)
				{
					// Reset datagrid
					this.dataGrid.ItemsSource = null;
					return;
				}

				this.RefreshContainer();
				// Reloaded before binding so the grid first appears already filled and sorted.
				this.dataGrid.ItemsSource = this.alarmVMCollection;

				// Create an observable of the alarm container. Subscribe to get any events that are raised by the alarm container.
				this.collectionSubscription = Observable.FromEventPattern<NotifyCollectionChangedEventHandler, NotifyCollectionChangedEventArgs>(
						h => this.alarmContainer.CollectionChanged += h,
						h =>
						{
							// The container may be null after a subject change, so unhooking is
							// skipped then.
							if (this.alarmContainer != null)
							{
								this.alarmContainer.CollectionChanged -= h;
							}
						})
					.Buffer(TimeSpan.FromMilliseconds(100))                     // Collect events for 100ms
					.ObserveOnDispatcher()                                      // Sync with the UI thread
					.Subscribe(events =>                                        // Process the collected events
					{
						// Buffer emits empty lists when nothing happened within the window.
						if (events.Count > 0)
						{
							this.AlarmCollectionMemberChanged(events);
						}
					});
			}
		}

		/// <summary>
		/// Invoked before the subject changes.
		/// Releases the subscription to the current alarm container.
		/// </summary>
		/// <param name="value">The new value of the subject container.</param>
		protected override void OnSubjectChanging(object value)
		{
			lock (this.AssignmentLock)
			{
				// If we have an alarm subject
				if (this.alarmContainer != null)
				{
					// Disposing unhooks the container's event before the field is replaced.
					this.collectionSubscription.Dispose();
				}
			}
		}

		/// <summary>
		/// Creates or updates the model of the given dataobject
		/// </summary>
		/// <param name="avm">Dataobject to create</param>
		private void CommitData(AlarmViewModel avm)
		{
			// Nothing is written while the row is still in edit; partial values would reach the
			// model.
			if (this.isRowEditing)
			{
				return;
			}

			if (!avm.HasModel)
			{
				// Should create new model
				IProjectComponent createdModel = avm.CreateOrUpdateObject();
				// A new model is created and added to the container; the container event is then
				// ignored because the row's name is already present.
				this.alarmContainer.AddChild(createdModel);
			}

			if (avm.HasChanged)
			{
				avm.CreateOrUpdateObject();
			}

			if (avm.HasNameChanged || avm.HasChanged)
			{
				avm.CreateOrUpdateObject();
			}
		}

		/// <summary>
		/// Notifies that the edit state of the grid has changed
		/// </summary>
		private void RaiseEditStateChanged()
		{
			this.RaisePropertyChanged("");
			this.RaisePropertyChanged("");
			this.RaisePropertyChanged("");
		}

		/// <summary>
		/// Marks the start of a row edit.
		/// </summary>
		/// <param name="sender">object that invoke us</param>
		/// <param name="e">Event args</param>
		private void dataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
		{
			this.isRowEditing = true;
			this.RaiseEditStateChanged();
		}

		/// <summary>
		/// Keeps the alarm container in sync with the rows added to or removed from the grid
		/// </summary>
		/// <param name="sender">object that invoke us</param>
		/// <param name="e">Event args</param>
		private void alarmCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// A reload only mirrors the container, so it must not write back to it.
			if (this.isRefreshing)
			{
				return;
			}

			lock (this.AssignmentLock)
			{
				if (e.Action == NotifyCollectionChangedAction.Add)
				{
					foreach (AlarmViewModel avm in e.NewItems.OfType<AlarmViewModel>())
					{
						if (this.nameValidationRule.ValidateObject(avm).IsValid)
						{
							this.CommitData(avm);
						}
					}
				}
				else if (e.Action == NotifyCollectionChangedAction.Remove)
				{
					foreach (AlarmViewModel avm in e.OldItems.OfType<AlarmViewModel>())
					{
						// A model with no parent is already out of the container, so nothing is
						// removed twice.
						if (avm.HasModel && avm.Model.Parent != null)
						{
							this.alarmContainer.RemoveChild(avm.Model.Name);
						}
					}
				}
			}

			this.RaisePropertyChanged("");
		}

		/// <summary>
		/// Reloads all alarms of the container into the grid, sorted by name
		/// </summary>
		private void RefreshContainer()
		{
			// The flag suppresses write-back for the Clear and each Add below; it is reset only if
			// GetAll does not throw.
			this.isRefreshing = true;
			this.alarmVMCollection.Clear();

			Alarm[] all = this.alarmContainer.GetAll<Alarm>();
			foreach (Alarm alarm in all.OrderBy(a => a.Name).ToList())
			{
				this.alarmVMCollection.Add(new AlarmViewModel(alarm));
			}

			this.isRefreshing = false;
			this.RaisePropertyChanged("");
		}

		private bool IsAddingOrEditing()
		{
			IEditableCollectionView view = (IEditableCollectionView)this.dataGrid.Items;
			if (view.IsAddingNew)
			{
				return true;
			}

			return view.IsEditingItem;
		}

		/// <summary>
		/// Selects the new item row and begins editing it
		/// </summary>
		private void Insert()
		{
			this.dataGrid.Focus();
			// The last item is the new-item placeholder row of the grid.
			this.dataGrid.SelectedIndex = this.dataGrid.Items.Count - 1;
			this.dataGrid.CurrentCell = new DataGridCellInfo(this.dataGrid.SelectedItem, this.dataGrid.Columns[0]);
			this.dataGrid.ScrollIntoView(this.dataGrid.SelectedItem);
			this.dataGrid.BeginEdit();
		}

		/// <summary>
		/// Copies the selected rows into new alarms
		/// </summary>
		private void Copy()
		{
			// Copied into an array first because adding rows below changes the selection while
			// iterating.
			object[] alarmArray = new object[this.dataGrid.SelectedItems.Count];
			this.dataGrid.SelectedItems.CopyTo(alarmArray, 0);

			AlarmViewModel lastCopy = null;
			foreach (AlarmViewModel al in alarmArray.OfType<AlarmViewModel>())
			{
				AlarmViewModel vm = al.Clone();

				// Generate a unique name in case the cloned name exists
				string validName = Cognex.Designer.Core.ObjectModel.Internal.ObjectRegister.GenerateUniqueName(
					vm.Name, this.alarmContainer.ChildComponents.Select(t => t.Name).ToList(), true);
				vm.Name = validName;

				IProjectComponent createdObject = vm.CreateOrUpdateObject() as IProjectComponent;
				this.alarmContainer.AddChild(createdObject);

				this.alarmVMCollection.Add(vm);
				lastCopy = vm;
			}

			this.dataGrid.SelectedItem = lastCopy;
			if (lastCopy != null)
			{
				this.dataGrid.ScrollIntoView(lastCopy);
			}
		}

		/// <summary>
		/// Removes the selected rows after confirmation
		/// </summary>
		private void Delete()
		{
			System.Windows.MessageBoxResult result = System.Windows.MessageBoxResult.None;
			// The plural prompt for several rows, the singular one for one; with no row selected
			// the result stays None and nothing is deleted.
			if (this.dataGrid.SelectedItems.Count > 1)
			{
				result = MessageBoxHelper.ShowQuestion(Properties.Resources.AreYouSureYouWishToDeleteTheHighlightedAlarms, Properties.Resources.ConfirmDelete);
			}
			else if (this.dataGrid.SelectedItem is AlarmViewModel)
			{
				result = MessageBoxHelper.ShowQuestion(Properties.Resources.AreYouSureYouWishToDeleteTheHighlightedAlarm, Properties.Resources.ConfirmDelete);
			}

			if (result != System.Windows.MessageBoxResult.Yes)
			{
				return;
			}

			object[] alarmArray = new object[this.dataGrid.SelectedItems.Count];
			this.dataGrid.SelectedItems.CopyTo(alarmArray, 0);

			// The first selected index is kept so the selection stays at the same position after
			// removal; e.g. 5 rows, index 4 deleted, the last row (3) is selected.
			int index = this.dataGrid.SelectedIndex;
			foreach (AlarmViewModel a in alarmArray.OfType<AlarmViewModel>())
			{
				// Removing rows raises the grid collection handler, which removes the alarms from
				// the container.
				this.alarmVMCollection.Remove(a);
			}

			this.dataGrid.Items.Refresh();

			if (this.alarmVMCollection.Count > index)
			{
				this.dataGrid.SelectedIndex = index;
				this.dataGrid.ScrollIntoView(this.dataGrid.SelectedItem);
			}
			else
			{
				this.dataGrid.SelectedIndex = this.alarmVMCollection.Count - 1;
			}
		}

		#endregion
	}
}
