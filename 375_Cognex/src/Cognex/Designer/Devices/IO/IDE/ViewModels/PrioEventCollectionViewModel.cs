/*
 * Keeps a bindable list of event view models in step with a precision I/O device's event
 * collection, and exposes commands to add and remove events and to attach host notification
 * scripts to them. Setting CommCard installs the device's EventCollection, and that setter
 * rebuilds one PrioEventViewModel per device event. User actions change the device collection with
 * the matching handlers briefly detached, so the change is not mirrored twice. Device
 * notifications (load, remove, clear, inserted or removed items, simulation changes) update the
 * view models and output banks. Script service changes reset notifications that point at deleted
 * scripts, and duplicate names are flagged again after most changes.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.IDE.Helpers;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Devices.IO.IDE.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

namespace Cognex.Designer.Devices.IO.IDE.ViewModels
{
	public partial class PrioEventCollectionViewModel : ThreadAwareNotificationObject, IDisposable
	{
		/// <summary>
		/// When a host register exists but no script service is found, the constructor returns
		/// before CommCard and Device are assigned, so both stay null.
		/// </summary>
		public PrioEventCollectionViewModel(IPrecisionIOEventProvider device)
		{
			this.m_RegisteredEvents = new ObservableCollection<PrioEventViewModel>();
			this.m_OutputBanks = new ObservableCollection<EnumWrapper>();
			// If we are on the host, we should hook into the script service to ensure that changes to scripts are handled correctly.
			if (Host.Register != null)
			{
				// Register the ScriptService to respond to changes so we are notified when script definitions change.
				this.ScriptService = Host.Register.GetComponent(Constants.ServiceConstants.Script) as ScriptService;
				if (this.ScriptService == null)
				{
					return;
				}
			}
			// CommCard is set first because its setter builds the view models and output banks;
			// the Device setter only subscribes to simulation changes.
			CommCard = device;
			Device = device;
			return;
		}

		/// <summary>
		/// Setting this swaps the EventsChanged subscription and the EventCollection; assigning
		/// null, as Dispose does, removes every view model through the EventCollection setter.
		/// </summary>
		public IPrecisionIOEventProvider CommCard
		{
			get
			{
				return this.m_CommCard;
			}
			private set
			{
				if (this.m_CommCard != null)
				{
					this.m_CommCard.EventsChanged -= this.CommCard_EventsChanged;
					// Setting EventCollection to null unsubscribes its item handlers and disposes
					// all current view models before the new device is wired up.
					this.EventCollection = null;
				}

				this.m_CommCard = value;
				if (this.m_CommCard != null)
				{
					this.m_CommCard.EventsChanged += this.CommCard_EventsChanged;
					this.EventCollection = this.m_CommCard.EventCollection;
				}
				
				this.OnPropertyChanged(() => this.CommCard);
				// RefreshOutputBanks does nothing for a null card, so the existing output bank
				// list is left as it is.
				this.RefreshOutputBanks();
				return;
			}
		}

		/// <summary>
		/// This and the other device-backed lists below read m_CommCard with no null check, so they
		/// need a device to be attached.
		/// </summary>
		public IEnumerable<object> DelayTypes
		{
			get
			{
				return this.m_CommCard.DelayTypeConstants;
			}
		}

		public ObservableCollection<PrioEventViewModel> RegisteredEvents
		{
			get
			{
				return this.m_RegisteredEvents;
			}
		}

		public RelayCommand<PrioEventViewModel> RemoveEventCommand
		{
			get
			{
				// The command is created on first access and cached, so bindings always get the
				// same instance.
				return this.m_RemoveEventCommand ?? (this.m_RemoveEventCommand = new RelayCommand<PrioEventViewModel>(this.RemoveEventAction));
			}
		}

		public PrioEventViewModel SelectedItem
		{
			get
			{
				return this.m_SelectedItem;
			}
			set
			{
				this.m_SelectedItem = value;
				// Duplicate-name markers are refreshed on every selection change, before
				// PropertyChanged is raised for the new selection.
				this.ValidateEventNames();
				this.OnPropertyChanged(() => this.SelectedItem);
				return;
			}
		}

		public RelayCommand AddEventCommand
		{
			get
			{
				return this.m_AddEventCommand ?? (this.m_AddEventCommand = new RelayCommand(a => this.AddEventAction()));
			}
		}

		public IEnumerable<EnumWrapper> InputBanks
		{
			get
			{
				return this.m_CommCard.AvailableInputBanks;
			}
		}

		public IEnumerable<EnumWrapper> OutputBanks
		{
			get
			{
				return this.m_OutputBanks;
			}
		}

		/// <summary>
		/// Get the currently available scripts that can be applied to this command
		/// </summary>
		public IEnumerable<ScriptablePointWrapper> AppliableScripts
		{
			// This is a lazy iterator, so the subscriptions and the signature check only run when
			// a binding enumerates it. The empty point always comes first, so an event can be
			// given no host notification.
			get
			{
				yield return ScriptablePointWrapper.EmptyScriptPoint;
				if (Host.Register == null)
				{
					yield break;
				}
				var scriptService = Host.Register.GetComponent(Constants.ServiceConstants.Script) as ScriptService;
				if (scriptService == null)
				{
					yield break;
				}
				foreach (var item in scriptService.UserScripts.ChildComponents.OfType<UserScriptItem>())
				{
					// Removing before adding keeps one ScriptsModified subscription per script,
					// however often the list is enumerated.
					item.ScriptsModified -= this.ScriptService_ScriptsModified;
					item.ScriptsModified += this.ScriptService_ScriptsModified;
					if (FitFunctionSignature(item))
					{
						yield return new ScriptablePointWrapper(item);
					}
				}
			}
		}

		private void ScriptService_ScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
		{
			// Raising this makes bindings enumerate AppliableScripts again, which runs the
			// signature check again for every script.
			this.OnPropertyChanged(() => this.AppliableScripts);
		}

		public RelayCommand AddScriptCommand
		{
			get
			{
				return this.m_AddScriptCommand ?? (this.m_AddScriptCommand = new RelayCommand(a => this.AddScriptCommandAction(a)));
			}
		}

		public IEnumerable<EnumWrapper> InputLineValues
		{
			get
			{
				// This returns the same constants as LineTransitions.
				return m_CommCard.LineTransitionConstants;
			}
		}

		public IEnumerable<EnumWrapper> OutputLineValues
		{
			get
			{
				return this.m_CommCard.OutputLineValueConstans;
			}
		}

		public IEnumerable<EnumWrapper> NdmSignalValues
		{
			get
			{
				return this.m_CommCard.NdmSignalValues;
			}
		}

		public IEnumerable<EnumWrapper> LineTransitions
		{
			get
			{
				return this.m_CommCard.LineTransitionConstants;
			}
		}

		public RelayCommand<ScriptablePointWrapper> OpenHostNotificationCommand
		{
			get
			{
				return this.m_OpenHostNotificationCommand ?? (this.m_OpenHostNotificationCommand = new RelayCommand<ScriptablePointWrapper>(this.OpenHostNotificationCommand_Action));
			}
		}

		public bool NdmCausesEnabled
		{
			get
			{
				return m_CommCard.NdmCausesEnabled;
			}
		}

		public void Dispose()
		{
			// ScriptService is cleared first to detach the script handlers. Clearing CommCard then
			// disposes every view model, and clearing Device drops the simulation handler.
			this.ScriptService = null;
			this.CommCard = null;
			this.Device = null;

			return;
		}

		private void RemoveEventAction(PrioEventViewModel target)
		{
			if (target == null)
			{
				return;
			}
			// Worked example: removing index 2 of 3 leaves a count of 2, so 2 > 1 and the new last
			// item is selected. Removing index 0 of 3 selects the item that moved into index 0.
			var index = -1;
			if (this.m_RegisteredEvents.Contains(target))
			{
				index = this.m_RegisteredEvents.IndexOf(target);
				this.RemoveViewModel(target);
			}

			// Set the selected item after delete.
			if (index > (this.m_RegisteredEvents.Count - 1))
			{
				// Presuming we are off the bottom of the list so select the new last item.
				if (this.m_RegisteredEvents.Count > 0)
				{
					this.SelectedItem = this.m_RegisteredEvents.Last();
				}
				else
				{
					this.SelectedItem = null;
				}
			}
			else
			{
				// Select the item now in the index position.
				this.SelectedItem = this.m_RegisteredEvents[index];
			}

			// RemovedItem is detached while the device entry is removed because the view model was
			// already removed above. Otherwise OutputEventCollection_RemovedItem would handle the
			// same removal again.
			this.m_CommCard.EventCollection.RemovedItem -= this.OutputEventCollection_RemovedItem;
			this.CommCard.EventCollection.Remove(target.Subject);
			this.m_CommCard.EventCollection.RemovedItem += this.OutputEventCollection_RemovedItem;
		}

		/// <summary>
		/// Every view model must enter through this method and leave through RemoveViewModel, so
		/// its two handler subscriptions are paired and released.
		/// </summary>
		private void AddEviewModel(PrioEventViewModel subject)
		{
			this.m_RegisteredEvents.Add(subject);

			subject.HostNotificationChanged += this.OnHostNotificationChanged;

			subject.NameChanging += this.OnPrioEventViewModelNameChanging;
			return;
		}

		private void RemoveViewModel(PrioEventViewModel subject)
		{
			// The Contains check makes removing an unknown or already removed view model a no-op,
			// which avoids a second unsubscribe and Dispose.
			if (this.m_RegisteredEvents.Contains(subject))
			{
				this.m_RegisteredEvents.Remove(subject);

				subject.HostNotificationChanged -= this.OnHostNotificationChanged;
				subject.NameChanging -= this.OnPrioEventViewModelNameChanging;
				subject.Dispose();
			}
		}

		/// <summary>
		/// Clear out all of the registered events on this event collection.
		/// </summary>
		private void ClearEventCollection()
		{
			// The loop iterates a copy because RemoveViewModel changes m_RegisteredEvents, and a
			// collection can't be changed while a foreach enumerates it.
			List<PrioEventViewModel> l_RegisteredEvents_Clone = new List<PrioEventViewModel>();
			l_RegisteredEvents_Clone.AddRange(this.m_RegisteredEvents.ToArray());
			foreach (PrioEventViewModel item in l_RegisteredEvents_Clone)
			{
				this.RemoveViewModel(item);
			}

			this.m_RegisteredEvents.Clear();
			return;
		}

		private void AddEventAction()
		{
			PrioEventViewModel result;
			{
				// Worked example: if existing names are NewEventName followed by 1 and 3, the
				// counter ends at 3 and the new event gets suffix 4. Gaps are not reused, and a
				// suffix that doesn't parse counts as 0.
				var counter = 0;
				var numberStrings = this.m_RegisteredEvents
					.Where(p => p.DisplayName.StartsWith(Resources.NewEventName))
					.Select(p => p.DisplayName.Replace(Resources.NewEventName, string.Empty));
				foreach (var numberString in numberStrings)
				{
					// Increment counter to max for new items if needed.
					int extractedValue = 0;
					int.TryParse(numberString, out extractedValue);

					if (counter <= extractedValue)
					{
						counter = extractedValue;
					}
				}

				result = new PrioEventViewModel(m_CommCard) { DisplayName = Resources.NewEventName + (++counter) };
			}

			// The device event takes the generated name, so it starts with the same name as its
			// view model.
			result.Subject.Name = result.DisplayName;
			AddEviewModel(result);

			// This prevents the CommCard_EventsChanged method from recording the item twice when it is added to the namespace collection.
			this.EventCollection.InsertedItem -= this.OutputEventCollection_InsertedItem;
			this.CommCard.EventsChanged -= this.CommCard_EventsChanged;
			this.EventCollection.Add(result.Subject);
			this.CommCard.EventsChanged += this.CommCard_EventsChanged;

			this.EventCollection.InsertedItem += this.OutputEventCollection_InsertedItem;

			// Selecting the new event also runs ValidateEventNames through the SelectedItem
			// setter.
			this.SelectedItem = result;
			return;
		}

		private void RefreshOutputBanks()
		{
			if (this.m_CommCard == null)
			{
				return;
			}
			this.UpdateOutputBanks();
		}

		private void OnPrioEventViewModelNameChanging(object sender, NameChangedEventArgs e)
		{
			// The handler passes the proposed name, so conflicts are checked before the rename
			// completes.
			UpdatePrioEventViewModel(sender as PrioEventViewModel, e.CurrentName);
		}

		private bool FitFunctionSignature(UserScriptItem item)
		{
			// A script with a return value never fits. A script with no arguments fits any device.
			// Otherwise the argument count must match the device's, and each position is then
			// checked in the loop.
			if (item.ReturnType != null)
			{
				return false;
			}
			if (item.Arguments.Length == 0)
			{
				return true;
			}
			if (item.Arguments.Length != this.m_CommCard.HostNotificationArguments.Count())
			{
				return false;
			}
			for (var i = 0; i < this.m_CommCard.HostNotificationArguments.Length; i++)
			{
				// This is checked per position. The script's argument type must be the device's
				// declared type or a base of it. For example, a script argument of type object
				// accepts a device argument of type string.
				if (!item.Arguments[i].Type.IsAssignableFrom(this.m_CommCard.HostNotificationArguments[i].Type))
				{
					return false;
				}
			}
			return true;
		}

		private void AddScriptCommandAction(object param)
		{
			// The dialog validates input through ValidateUserName, so a name already in the
			// register is reported while the user types.
			SimpleTextInputDialog inputDialog = new SimpleTextInputDialog { Title = Resources.NewScriptName };
			inputDialog.SubHeading = Resources.PleaseEnterANameForTheNewScript;
			inputDialog.InputValidator = this.ValidateUserName;
			// The dialog is prefilled with the selected event's name, and starts empty with none.
			inputDialog.UserInput = (SelectedItem?.DisplayName);

			var dialogResult = WindowManager.ShowCenteredDialog(inputDialog);

			// A cancelled or closed dialog returns a null or false result, and no script is
			// created.
			if (!dialogResult.GetValueOrDefault())
			{
				return;
			}

			// The entered name goes through GenerateUniqueName against the names of all registered
			// components before it is used.
			var scriptService = Host.Register.GetComponent(Constants.ServiceConstants.Script) as ScriptService;
			var availableArgs = this.m_CommCard.HostNotificationArguments;
			var scriptName = ObjectRegister.GenerateUniqueName(inputDialog.UserInput, Host.Register.GetAll().Select(c => c.Handle.Name).ToList(), true);

			if (scriptService == null)
			{
				throw new NullReferenceException("Script service not found.");
			}

			// The script takes the device's host notification arguments, so it passes
			// FitFunctionSignature's per-position check.
			UserScriptItem userScriptItem = new UserScriptItem() { Name = scriptName, Arguments = availableArgs };

			scriptService.UserScripts.AddChild(userScriptItem);

			// AppliableScripts is raised first, so the lookup below enumerates a list that
			// includes the new script. FirstOrDefault gives null if no wrapper has that name.
			this.OnPropertyChanged(() => this.AppliableScripts);

			this.SelectedItem?.SelectScript(this.FetchHostNotificationScriptPoint(userScriptItem.Name));
			return;
		}

		private void SelectHostNotification(PrioEventViewModel subject, ScriptablePoint path)
		{
			// Stores the path's Id as the device's host notification for the event; a null event
			// is ignored.
			if (subject == null)
			{
				return;
			}
			this.m_CommCard.SetHostNotification(subject.Subject, path.Id);
			return;
		}

		private ScriptablePointWrapper FetchHostNotificationScriptPoint(string name)
		{
			return this.AppliableScripts.FirstOrDefault(p => p.UserScript != null && p.UserScript.Name == name);
		}

		/// <summary>
		/// Validates a file system name entered by the user and returns an empty error message if
		/// the name is acceptable or non empty string explaining the problem if it is not valid.
		/// </summary>
		/// <param name="userNameInput">The name to validate.</param>
		/// <returns>An empty string if valid or an error message if not valid.</returns>
		private string ValidateUserName(string userNameInput)
		{
			string userInputErrorMessage = String.Empty;
			// The validity check's message is kept unless the name already exists, in which case
			// the duplicate message replaces it. An empty result means the name is accepted.
			ObjectRegister.IsFullyQualifiedNameValid(userNameInput, out userInputErrorMessage);

			if (Host.Register.Exists(userNameInput))
			{
				// A component already exists with this name. Return proper error message.
				userInputErrorMessage = Resources.NameAlreadyExists;
			}

			return userInputErrorMessage;
		}

		private void OpenHostNotificationCommand_Action(ScriptablePointWrapper scriptPointWrapper)
		{
			// The empty point has no script behind it, so there is no editor to open.
			if (scriptPointWrapper == null || scriptPointWrapper == ScriptablePointWrapper.EmptyScriptPoint)
			{
				return;
			}
			var scriptService = (Host.Register.GetComponent(Constants.ServiceConstants.Script) as ScriptService);
			if (scriptService == null)
			{
				return;
			}
			// The script item is looked up by the wrapper's name and opened with the
			// KEY_HOST_NOTIFICATION key.
			ServiceLocator.Locator.Current.GetInstance<IDocumentManager>(null).OpenEditor(scriptService.UserScripts.GetChild(scriptPointWrapper.Name), KEY_HOST_NOTIFICATION);
			return;
		}

		private void device_SimulationDeviceChanged(object sender, EventArgs e)
		{
			this.UpdateOutputBanks();
		}

		private void UpdateOutputBanks()
		{
			this.m_OutputBanks.Clear();
			// Banks come from the object ResolveSimulation returns, not from the card itself. This
			// is rebuilt on each SimulationDeviceChanged.
			foreach (var item in this.CommCard.ResolveSimulation().AvailableOutputBanks)
			{
				this.m_OutputBanks.Add(item);
			}
		}

		private void CommCard_EventsChanged(object sender, PrecisionIOEventsChangedEventArgs e)
		{
			// Load reinstalls the collection, which rebuilds every view model. Remove reconciles
			// in both directions: with view models for A, B and C and device events A, C and D, B
			// is removed and D is added.
			if (e.EventCause == PrioEventChangeCause.Load)
			{
				this.EventCollection = this.CommCard.EventCollection;
				this.RefreshOutputBanks();
			}
			else if (e.EventCause == PrioEventChangeCause.Remove)
			{
				var hostItems = this.m_RegisteredEvents.Cast<PrioEventViewModel>().Where(p => !this.m_CommCard.EventCollection.Contains(p.Subject)).ToList();

				var runnerItems = this.m_CommCard.EventCollection.Where(p => !this.m_RegisteredEvents.Cast<PrioEventViewModel>().Any(q => q.Subject == p)).ToList();

				foreach (var item in hostItems)
				{
					RemoveViewModel(item);
				}

				foreach (var item in runnerItems)
				{
					var prioEvent = new PrioEventViewModel(this.CommCard, item);
					AddEviewModel(prioEvent);
				}
			}

			// Clear only acts when the device collection is actually empty.
			if (e.EventCause == PrioEventChangeCause.Clear && !this.m_CommCard.EventCollection.Any())
			{
				this.ClearEventCollection();
			}
			ValidateEventNames();
			return;
		}

		private void ScriptService_UserScripts_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// refresh host notification event if need
			foreach (var eventItem in this.m_RegisteredEvents)
			{
				// Only Remove actions can orphan a notification; other actions just refresh the
				// script list below.
				if (e.Action != NotifyCollectionChangedAction.Remove)
				{
					continue;
				}
				var scriptName = eventItem.HostNotificationEvent.UserScript != null ? (eventItem.HostNotificationEvent.UserScript as ScriptItem).Name : null;

				foreach (var oldScript in e.OldItems.Cast<IProjectComponent>().Where(oldScript => scriptName == oldScript.Name))
				{
					// An event whose host notification names a removed script falls back to the
					// empty point.
					eventItem.HostNotificationEvent = ScriptablePointWrapper.EmptyScriptPoint;
				}
			}

			// Force a refresh of the available scripts for command items.
			this.OnPropertyChanged(() => this.AppliableScripts);
			return;
		}

		private void OnHostNotificationChanged(object sender, EventArgs e)
		{
			var subject = sender as PrioEventViewModel;
			// The empty point maps to a null name, which is passed to the device. Any other choice
			// stores the script's name.
			this.CommCard.SetHostNotification(subject.Subject, object.Equals(subject.HostNotificationEvent, ScriptablePointWrapper.EmptyScriptPoint) ? null : subject.HostNotificationEvent.UserScript.Name);
		}

		private void OutputEventCollection_RemovedItem(object sender, PrecisionIOEventCollectionRemoveEventArgs e)
		{
			// These notifications may arrive on another thread. The handler calls itself again
			// synchronously on the dispatcher at DataBind priority, so m_RegisteredEvents is only
			// changed on the dispatcher's thread.
			if (!RootingDispatcher.CheckAccess())
			{
				RootingDispatcher.Invoke(DispatcherPriority.DataBind, new EventHandler<PrecisionIOEventCollectionRemoveEventArgs>(OutputEventCollection_RemovedItem), sender, e);
				return;
			}

			IPrioEvent removedEvent = (IPrioEvent)e.Value;
			PrioEventViewModel passEvent = this.m_RegisteredEvents.FirstOrDefault(p => p.Subject == removedEvent);
			// Removals with no matching view model are ignored.
			if (passEvent == null)
			{
				return;
			}
			this.RemoveViewModel(passEvent);
			return;
		}

		private void OutputEventCollection_InsertedItem(object sender, PrecisionIOEventCollectionInsertEventArgs e)
		{
			if (!RootingDispatcher.CheckAccess())
			{
				RootingDispatcher.Invoke(DispatcherPriority.DataBind, new EventHandler<PrecisionIOEventCollectionInsertEventArgs>(OutputEventCollection_InsertedItem), sender, e);
				return;
			}
			IPrioEvent subject = (IPrioEvent)e.Value;
			var newEvent = new PrioEventViewModel(this.CommCard, subject);
			AddEviewModel(newEvent);
			return;
		}

		private void UpdatePrioEventViewModel(
			PrioEventViewModel currentPrioEventViewModel,
			string newName)
		{
			// Unlike ValidateEventNames, this compares names case-insensitively, so a rename to
			// "Trigger" conflicts with an existing "trigger".
			foreach (var prioEventViewModel in this.m_RegisteredEvents)
			{
				prioEventViewModel.NotifyIDChanged();
			}
			foreach (var prioEventViewModel in this.m_RegisteredEvents)
			{
				if (prioEventViewModel == currentPrioEventViewModel)
				{
					continue;
				}
				if (prioEventViewModel.DisplayName.Equals(newName, StringComparison.InvariantCultureIgnoreCase))
				{
					// Both sides of a clash are notified, so each view model can update its own
					// duplicate-name state.
					currentPrioEventViewModel.OnNameChanging();
					prioEventViewModel.OnNameChanging();
				}
			}
		}

		private ScriptService ScriptService
		{
			get
			{
				return this.m_ScriptService;
			}
			set
			{
				// Unregister the old component.
				if (m_ScriptService != null)
				{
					// This also detaches the per-script ScriptsModified handlers that
					// AppliableScripts added. A new service only gets the collection handler;
					// per-script handlers return on the next enumeration.
					this.m_ScriptService.UserScripts.CollectionChanged -= this.ScriptService_UserScripts_CollectionChanged;

					foreach (var item in m_ScriptService.UserScripts.ChildComponents.OfType<UserScriptItem>())
					{
						item.ScriptsModified -= this.ScriptService_ScriptsModified;
					}
				}
				this.m_ScriptService = value;

				// Register the new component.
				if (m_ScriptService != null)
				{
					this.m_ScriptService.UserScripts.CollectionChanged += this.ScriptService_UserScripts_CollectionChanged;
				}
				return;
			}
		}

		private IPrecisionIOEventProvider Device
		{
			get
			{
				return this.m_Device;
			}

			set
			{
				if (this.m_Device != null)
				{
					this.m_Device.SimulationDeviceChanged -= this.device_SimulationDeviceChanged;
				}
				this.m_Device = value;
				if (this.m_Device != null)
				{
					this.m_Device.SimulationDeviceChanged += this.device_SimulationDeviceChanged;
				}
				return;
			}
		}

		/// <summary>
		/// The sync loop reads m_CommCard.EventCollection rather than the assigned value; both
		/// callers pass that same collection.
		/// </summary>
		private IEventCollection EventCollection
		{
			get
			{
				return this.m_EventCollection;
			}

			set
			{
				if (this.m_EventCollection != null)
				{
					this.m_EventCollection.InsertedItem -= this.OutputEventCollection_InsertedItem;
					m_EventCollection.RemovedItem -= this.OutputEventCollection_RemovedItem;
					// Swapping collections removes and disposes every current view model before
					// the new collection's items are added.
					ClearEventCollection();
				}
				m_EventCollection = value;

				if (this.m_EventCollection != null)
				{
					this.m_EventCollection.InsertedItem += this.OutputEventCollection_InsertedItem;
					this.m_EventCollection.RemovedItem += this.OutputEventCollection_RemovedItem;
				}

				// Sync up the data
				if (m_EventCollection != null)
				{
					foreach (var item in m_CommCard.EventCollection)
					{
						// Each view model starts with the host notification the device already
						// stores for that event.
						var item2 = new PrioEventViewModel(CommCard, item, m_CommCard.GetHostNotification(item));
						AddEviewModel(item2);
					}
					ValidateEventNames();
				}
			}
		}

		/// <summary>
		/// Every ordered pair is compared with an exact, case-sensitive match. Each duplicate pair
		/// is therefore flagged twice, once from each side, and the cost grows with the square of
		/// the count.
		/// </summary>
		private void ValidateEventNames()
		{
			foreach (var item in this.m_RegisteredEvents)
			{
				item.NotifyIDChanged();
			}
			foreach (var prioEventViewModel in this.m_RegisteredEvents)
			{
				foreach (var otherEventViewModel in this.m_RegisteredEvents)
				{
					if (prioEventViewModel == otherEventViewModel)
					{
						continue;
					}
					if (prioEventViewModel.DisplayName == otherEventViewModel.DisplayName)
					{
						prioEventViewModel.OnNameChanging();
						otherEventViewModel.OnNameChanging();
					}
				}
			}
		}

		/// <summary>
		/// Holds one view model per device event being mirrored. It is readonly, and only
		/// AddEviewModel, RemoveViewModel and ClearEventCollection change it.
		/// </summary>
		private readonly ObservableCollection<PrioEventViewModel> m_RegisteredEvents;
		private RelayCommand<PrioEventViewModel> m_RemoveEventCommand;
		private RelayCommand m_AddEventCommand;
		/// <summary>
		/// The constructor assigns the same provider to this field and to m_Device, but they carry
		/// separate subscriptions: events here and simulation changes there.
		/// </summary>
		private IPrecisionIOEventProvider m_CommCard;
		private RelayCommand<ScriptablePointWrapper> m_OpenHostNotificationCommand;
		private ObservableCollection<EnumWrapper> m_OutputBanks;
		private PrioEventViewModel m_SelectedItem;
		private ScriptService m_ScriptService;
		private RelayCommand m_AddScriptCommand;
		private IPrecisionIOEventProvider m_Device;
		private IEventCollection m_EventCollection;
	}
}
