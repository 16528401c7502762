/*
 * Keeps a bindable list of view models that mirrors the precision I/O events of a device, and lets
 * the user add, remove and rename events and attach user scripts to them as host notifications.
 * Assigning the device through CommCard subscribes to its change events and, through
 * EventCollection, builds one PrioEventViewModel per event. Later insert, remove and count-change
 * notifications from the model add or drop view models, while local adds and removes unhook the
 * matching handler around the model change so the same event is not handled twice. The script
 * service's user-script collection is watched so that deleting a script clears any event pointing
 * at it. Duplicate display names are re-flagged after rebuilds, selection changes and renames, and
 * Dispose clears the script service, card and device to release the subscriptions they carry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Threading;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.IDE.Helpers;
using Cognex.Designer.Devices.IO.IDE.Properties;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Devices.IO.IDE.ViewModels
{
	public class PrioEventCollectionViewModel :
	ThreadAwareNotificationObject, IDisposable
	{
		private RelayCommand addEventCommand;

		private RelayCommand addScriptCommand;

		/// <summary>
		/// Device whose event collection is shown; its property setter owns all wiring to the
		/// card's events.
		/// </summary>
		private IPrecisionIOEventProvider commCard;

		private RelayCommand<ScriptablePointWrapper> openHostNotificationCommand;

		private RelayCommand<PrioEventViewModel> removeEventCommand;

		private PrioEventViewModel selectedItem;

		private ScriptService scriptService;

		/// <summary>
		/// The same provider as commCard, held separately only to listen for simulation device
		/// changes.
		/// </summary>
		private IPrecisionIOEventProvider device;

		private IEventCollection eventCollection;

		public PrioEventCollectionViewModel(IPrecisionIOEventProvider device)
		{
			this.RegisteredEvents = new ObservableCollection<PrioEventViewModel>();

			this.OutputBankValues = new ObservableCollection<EnumWrapper>();

			// With no host register the script service is never looked up and the device is still
			// attached; with a register but no script service the constructor returns first, so no
			// events are loaded.
			if (null != Host.Register)
			{
				this.ScriptService =
				Host.Register.GetComponent(Constants.KScriptService) as ScriptService;

				if (null == this.ScriptService)
				{
					return;
				}
			}

			// CommCard's setter loads the event view models and output banks; Device only adds the
			// simulation listener, so both assignments are needed.
			this.CommCard = device;
			this.Device = device;
		}

		public IPrecisionIOEventProvider CommCard
		{
			get => this.commCard;
			private set
			{
				// The old card is unhooked and its event collection cleared first, which
				// deregisters and disposes every item view model before the new card's events are
				// loaded.
				if (null != this.commCard)
				{
					this.commCard.EventsChanged -=
					this.this_CommCard_eventsChanged;

					this.EventCollection = null;
				}

				this.commCard = value;

				if (null != this.commCard)
				{
					this.commCard.EventsChanged +=
					this.this_CommCard_eventsChanged;

					this.EventCollection = this.commCard.EventCollection;
				}

				this.OnPropertyChanged(() => this.CommCard);

				// Runs after the new card is stored; it does nothing when the card was set to
				// null.
				this.RefreshOutputBanks();
			}
		}

		/// <summary>
		/// These pass-through lists read the attached card on every access, so they assume CommCard
		/// is set.
		/// </summary>
		public System.Collections.Generic.IEnumerable<object> DelayTypes =>
		this.commCard.DelayTypeConstants;

		public System.Collections.ObjectModel.ObservableCollection<PrioEventViewModel> RegisteredEvents { get; }

		public RelayCommand<PrioEventViewModel> RemoveEventCommand => this.removeEventCommand ??
		(this.removeEventCommand = new RelayCommand<PrioEventViewModel>(this.OnRemoveEvent));

		public PrioEventViewModel SelectedItem
		{
			get => this.selectedItem;
			set
			{
				// Selecting an item recomputes duplicate-name flags across all items.
				this.selectedItem = value;

				this.UpdateDuplicateNameErrors();

				this.OnPropertyChanged(() => this.SelectedItem);
			}
		}

		public RelayCommand AddEventCommand =>
		this.addEventCommand ?? (this.addEventCommand = new RelayCommand(this.OnAddEvent));

		public IEnumerable<EnumWrapper> InputBanks =>
		this.commCard.AvailableInputBanks;

		public IEnumerable<EnumWrapper> OutputBanks => this.OutputBankValues;

		public IEnumerable<ScriptablePointWrapper> AppliableScripts
		{
			get
			{
				// A placeholder always comes first so a binding can offer "no script"; the
				// sequence is lazy and rebuilt on each enumeration.
				yield return ScriptablePointWrapper.EmptyScriptPoint;

				if (null == Host.Register)
				{
					yield break;
				}

				var currentScriptService = Host.Register.GetComponent(Constants.KScriptService) as ScriptService;

				if (null == currentScriptService)
				{
					yield break;
				}

				foreach (var script in currentScriptService.UserScripts.ChildComponents.OfType<UserScriptItem>())
				{
					// Removing before adding keeps at most one handler per script, even though
					// bindings enumerate this property repeatedly.
					script.ScriptsModified -= this.OnUserScriptModified;
					script.ScriptsModified += this.OnUserScriptModified;

					if (this.DoesHostSignatureMatch(script))
					{
						yield return new ScriptablePointWrapper(script);
					}
				}
			}
		}

		private void OnUserScriptModified(object sender, ScriptReferenceModifiedEventArgs e)
		{
			// A script edit can change its signature, so the filtered list is re-raised.
			this.OnPropertyChanged(() => this.AppliableScripts);
		}

		public RelayCommand AddScriptCommand =>
		this.addScriptCommand ?? (this.addScriptCommand = new RelayCommand(this.OnAddScript));

		public IEnumerable<EnumWrapper> InputLineValues =>
		this.commCard.LineTransitionConstants;

		public IEnumerable<EnumWrapper> OutputLineValues =>
		this.commCard.OutputLineValueConstans;

		public IEnumerable<EnumWrapper> NdmSignalValues =>
		this.commCard.NdmSignalValues;
		public IEnumerable<EnumWrapper> LineTransitions =>
		this.commCard.LineTransitionConstants;

		public RelayCommand<ScriptablePointWrapper> OpenHostNotificationCommand =>
		this.openHostNotificationCommand ?? (this.openHostNotificationCommand = new RelayCommand<ScriptablePointWrapper>(this.OnOpenHostNotification));

		public bool NdmCausesEnabled =>
		this.commCard.NdmCausesEnabled;

		public void Dispose()
		{
			// Clearing CommCard also nulls EventCollection, which disposes all item view models.
			this.ScriptService = null;
			this.CommCard = null;
			this.Device = null;
		}

		private ObservableCollection<EnumWrapper> OutputBankValues { get; }

		private ScriptService ScriptService
		{
			get => this.scriptService;
			set
			{
				// Unhooks the collection listener and the per-script handlers from the service
				// being replaced.
				if (null != this.scriptService)
				{
					(this.scriptService.UserScripts as INotifyCollectionChanged).CollectionChanged -=
					List_UserScripts_collectionChanged;

					foreach (UserScriptItem item in this.scriptService.UserScripts.ChildComponents.OfType<UserScriptItem>())
					{
						item.ScriptsModified -= this.OnUserScriptModified;
					}
				}

				this.scriptService = value;

				if (null != this.scriptService)
				{
					(this.scriptService.UserScripts as INotifyCollectionChanged).CollectionChanged +=
					List_UserScripts_collectionChanged;
				}
			}
		}

		private IPrecisionIOEventProvider Device
		{
			get => this.device;
			set
			{
				if (null != this.device)
				{
					this.device.SimulationDeviceChanged -= this.this_CommCard_SimulationDeviceChanged;
				}

				this.device = value;

				if (null != this.device)
				{
					this.device.SimulationDeviceChanged += this.this_CommCard_SimulationDeviceChanged;
				}
			}
		}

		private IEventCollection EventCollection
		{
			get => this.eventCollection;
			set
			{
				// Detaching the old collection disposes its view models so no stale handlers
				// remain on them.
				if (null != this.eventCollection)
				{
					this.eventCollection.InsertedItem -=
					this.EventCollection_InsertedItem;
					this.eventCollection.RemovedItem -=
					this.EventCollection_RemovedItem;

					this.DeregisterAndDisposeAllEventItems();
				}

				this.eventCollection = value;

				if (null != this.eventCollection)
				{
					this.eventCollection.InsertedItem +=
					this.EventCollection_InsertedItem;
					this.eventCollection.RemovedItem +=
					this.EventCollection_RemovedItem;

					// Builds from the card's current collection and passes each event's stored
					// host notification so the view shows the existing assignment.
					foreach (var evt in this.commCard.EventCollection)
					{
						var eventModel = new PrioEventViewModel(this.CommCard, evt, this.commCard.GetHostNotification(evt));
						this.RegisterEvent(eventModel);
					}

					this.UpdateDuplicateNameErrors();
				}
			}
		}

		private void OnRemoveEvent(PrioEventViewModel eventModel)
		{
			// Stays -1 for an item not in the list, which makes the whole removal a no-op.
			var selectIndex = -1;
			if (this.RegisteredEvents.Contains(eventModel))
			{
				selectIndex = this.RegisteredEvents.IndexOf(eventModel);
				this.DeregisterEvent(eventModel);
			}

			if (selectIndex < 0)
			{
				return;
			}

			// Keeps the selection at the same position, for example with three items: removing
			// index 2 leaves count 2, which is not greater than 2, so the last item (index 1) is
			// selected; removing index 0 selects the item that moved into index 0.
			if (this.RegisteredEvents.Count > 0)
			{
				if (this.RegisteredEvents.Count() <= selectIndex)
				{
					this.SelectedItem = this.RegisteredEvents.Last();
				}
				else
				{
					this.SelectedItem = this.RegisteredEvents[selectIndex];
				}
			}
			else
			{
				this.SelectedItem = null;
			}

			// The view model is already deregistered, so the remove notification is suppressed
			// while the model changes to avoid a second lookup.
			this.commCard.EventCollection.RemovedItem -= this.EventCollection_RemovedItem;
			this.commCard.EventCollection.Remove(eventModel.Subject);
			this.commCard.EventCollection.RemovedItem += this.EventCollection_RemovedItem;
		}

		private void RegisterEvent(PrioEventViewModel eventModel)
		{
			this.RegisteredEvents.Add(eventModel);

			// Host notification changes are pushed to the card, and renames trigger the duplicate
			// check.
			eventModel.HostNotificationChanged += this.this_ItemViewModel_hostNotificationChanged;

			eventModel.NameChanging += this.this_NameChanging;
		}

		private void DeregisterEvent(PrioEventViewModel item)
		{
			if (this.RegisteredEvents.Contains(item))
			{
				this.RegisteredEvents.Remove(item);
			}

			item.HostNotificationChanged -= this.this_ItemViewModel_hostNotificationChanged;
			item.NameChanging -= this.this_NameChanging;
			// The item is unhooked and disposed even if it was no longer in the list.
			item.Dispose();
		}

		private void DeregisterAndDisposeAllEventItems()
		{
			var eventModels = new List<PrioEventViewModel>();
			// A copy is iterated because DeregisterEvent removes items from RegisteredEvents.
			eventModels.AddRange(this.RegisteredEvents.ToArray());

			foreach (var eventItem in eventModels)
			{
				this.DeregisterEvent(eventItem);
			}

			this.RegisteredEvents.Clear();
		}

		private void OnAddEvent(object obj)
		{
			this.AddNewDefaultEvent();
		}
		/// <summary>
		/// A script qualifies as a host notification only if it returns nothing and either takes no
		/// arguments or takes exactly as many as the device passes, each of a type that can accept the
		/// device's argument type, in the same order.
		/// </summary>
		private  bool DoesHostSignatureMatch(UserScriptItem script)
		{
			if (script.ReturnType != null)
			{
				return false;
			}

			if (script.Arguments.Length == 0)
			{
				return true;
			}

			if (script.Arguments.Length != this.commCard.HostNotificationArguments.Length)
			{
				return false;
			}

			for (var i = 0; i < this.commCard.HostNotificationArguments.Length; ++i)
			{
				// The script's parameter type must accept the device's argument, for example a
				// parameter of type object accepts a string argument.
				if (!script.Arguments[i].Type.IsAssignableFrom(this.commCard.HostNotificationArguments[i].Type))
				{
					return false;
				}
			}

			return true;

		}
		private void OnAddScript(object obj)
		{
			var scriptInputDialog = new SimpleTextInputDialog();

			scriptInputDialog.SubHeading = Cognex.Designer.Devices.IO.IDE.Properties.Resources.PleaseEnterANameForTheNewScript;

			scriptInputDialog.Title = Cognex.Designer.Devices.IO.IDE.Properties.Resources.NewScriptName;
			scriptInputDialog.InputValidator = this.ValidateScriptNameInput;
			// The dialog is prefilled with the selected event's name, or left empty when nothing
			// is selected.
			scriptInputDialog.UserInput = (string)this.SelectedItem?.DisplayName;
			var result = WindowManager.ShowCenteredDialog(scriptInputDialog);
			// Cancelling or closing the dialog (false or null) creates nothing.
			if (result != true)
			{
				return;
			}

			var scriptService = Host.Register.GetComponent(Constants.KScriptService)as ScriptService;

			var arguments = this.commCard.HostNotificationArguments;

			// The typed name is made unique against the names of all registered components.
			var scriptName = ObjectRegister.GenerateUniqueName(
			scriptInputDialog.UserInput,
			 Host.Register.GetAll().Select(c=>(string)c.Handle.Name).ToList() , true);
			if (null == scriptService)
			{
				throw new NullReferenceException("Script subsystem is not properly registered");
			}
			// Giving the script the device's own notification arguments makes it pass
			// DoesHostSignatureMatch, so the lookup below can find it and assign it to the
			// selected event.
			var newScript =new UserScriptItem{ Name = scriptName, Arguments= arguments};
			scriptService.UserScripts.AddChild(newScript);
			this.OnPropertyChanged(() => this.AppliableScripts);
			this.SelectedItem?.SelectScript(this.FindScriptPointByScriptName(newScript.Name));
		}

		private void AssignScriptPointToHostNotification(PrioEventViewModel focusedItem, ScriptablePoint point)
		{
			// With no focused item nothing is assigned; otherwise the point's Id is stored as the
			// event's host notification.
			if (null == focusedItem)
			{
				return;
			}

			this.commCard.SetHostNotification(focusedItem.Subject, point.Id);
		}

		private ScriptablePointWrapper FindScriptPointByScriptName(string scriptName)
		{
			// The placeholder has no UserScript and is skipped; the first exact name match wins,
			// and null is returned when none matches.
			return this.AppliableScripts.FirstOrDefault(p => null != p.UserScript && p.UserScript.Name == scriptName);
		}

		private string ValidateScriptNameInput(string userInput)
		{
			var errorMessage = string.Empty;
			// The format check fills errorMessage, but a name that already exists in the register
			// takes precedence over it.
			ObjectRegister.IsFullyQualifiedNameValid(userInput, ref errorMessage);

			if (Host.Register.Exists(userInput))
			{
				return Cognex.Designer.Devices.IO.IDE.Properties.Resources.NameAlreadyExists;
			}

			return errorMessage;
		}

		private void OnOpenHostNotification(ScriptablePointWrapper script)
		{
			// Neither null nor the placeholder points at a script, so there is nothing to open.
			if (null == script || script == ScriptablePointWrapper.EmptyScriptPoint)
			{
				return;
			}

			if (Host.Register.GetComponent(Constants.KScriptService)is not ScriptService scriptService)
			{ return; }


			// The editor is opened on the named script taken from the script service's children.
			var container = Locator.Current.GetInstance<IDocumentManager>() as IDocumentManager;
			container.OpenEditor(scriptService.UserScripts.GetChild(script.Name), "ScriptMemoEditor");
		}

		private void this_NameChanging(object sender, NameChangedEventArgs e)
		{
			// Runs before the rename is applied, so the check uses the incoming name.
			this.CheckNewNameForDuplicates(sender as PrioEventViewModel, e.CurrentName);
		}

		private void this_ItemViewModel_hostNotificationChanged(object sender, EventArgs e)
		{
			var eventModel = sender as PrioEventViewModel;

			// The placeholder is stored as null, which clears the notification; otherwise the
			// script name is stored.
			this.CommCard.SetHostNotification(
			eventModel.Subject,
			object.Equals(eventModel.HostNotificationEvent, ScriptablePointWrapper.EmptyScriptPoint)
			? null
			: ((ScriptablePointWrapper)eventModel.HostNotificationEvent).UserScript.Name);
		}

		private void this_CommCard_eventsChanged(object sender, PrecisionIOEventsChangedEventArgs e)
		{
			List<IPrioEvent> missingSubjects = null;
			// A replaced collection is rebuilt wholesale through the EventCollection setter.
			if (PrioEventChangeCause.CollectionReplaced == e.EventCause)
			{
				this.EventCollection = this.CommCard.EventCollection;

				this.RefreshOutputBanks();
			}
			else if (PrioEventChangeCause.CollectionCountChanged == e.EventCause)
			{
				// Despite the name, these are view models whose event is no longer in the card's
				// collection.
				var existingSubjects = this.RegisteredEvents.Cast<PrioEventViewModel>()
				.Where(s => !this.commCard.EventCollection.Contains(s.Subject)).ToList();

				// Events with no view model yet; they are added without a host notification
				// argument.
				missingSubjects = this.commCard.EventCollection
				.Where(s => this.RegisteredEvents.Cast<PrioEventViewModel>().All(p => p.Subject != s))
				.ToList();

				foreach (var eventModel in existingSubjects)
				{
					this.DeregisterEvent(eventModel);
				}

				foreach (var missingEvent in missingSubjects)
				{
					var eventModel = new PrioEventViewModel(this.CommCard, missingEvent);
					this.RegisterEvent(eventModel);
				}
			}
			else if (PrioEventChangeCause.Undefined == e.EventCause)
			{
				// For an unspecified cause the list is only cleared when the card has no events
				// left.
				if (!this.commCard.EventCollection.Any())
				{
					this.DeregisterAndDisposeAllEventItems();
				}
			}

			this.UpdateDuplicateNameErrors();
		}

		/// <summary>
		/// Exact, case-sensitive comparison over every pair, so with names A, B, A both items named
		/// A are flagged and B stays clear.
		/// </summary>
		private void UpdateDuplicateNameErrors()
		{
			foreach (var item in this.RegisteredEvents)
			{
				item.ClearDuplicateNameError();
			}

			foreach (var item in this.RegisteredEvents)
			{
				foreach (var other in this.RegisteredEvents)
				{
					if (item == other || item.DisplayName != other.DisplayName)
					{
						continue;
					}

					item.SetDuplicateNameError();
					other.SetDuplicateNameError();
				}
			}
		}

		private void this_CommCard_SimulationDeviceChanged(object sender, System.EventArgs e)
		{
			this.UpdateAvailableOutputBanks();
		}

		private void UpdateAvailableOutputBanks()
		{
			// Refilled in place so bound views keep the same collection instance.
			this.OutputBankValues.Clear();

			// Banks come from the resolved simulation rather than from the card itself.
			foreach (var bank in this.CommCard.ResolveSimulation().AvailableOutputBanks)
			{
				this.OutputBankValues.Add(bank);
			}
		}

		private void EventCollection_RemovedItem(object sender, PrecisionIOEventCollectionRemoveEventArgs e)
		{
			// Model notifications may come from another thread; the handler re-enters itself
			// synchronously on the dispatcher at data-binding priority.
			if (!this.RootingDispatcher.CheckAccess())
			{
				this.RootingDispatcher.Invoke(
				DispatcherPriority.DataBind, new EventHandler<PrecisionIOEventCollectionRemoveEventArgs>(
				 this.EventCollection_RemovedItem), sender, new object[] { e });
			}
			else
			{
				var removedEvent = (IPrioEvent)e.Value;

				// Only a view model whose subject is the removed event is deregistered; an unknown
				// event is ignored.
				var eventModel = this.RegisteredEvents.FirstOrDefault(p => p.Subject == removedEvent);

				if (null != eventModel)
				{
					this.DeregisterEvent(eventModel);
				}
			}
		}

		private void EventCollection_InsertedItem(object sender, PrecisionIOEventCollectionInsertEventArgs e)
		{
			if (!this.RootingDispatcher.CheckAccess())
			{
				this.RootingDispatcher.Invoke(
				DispatcherPriority.DataBind, new EventHandler<PrecisionIOEventCollectionInsertEventArgs>(
				 this.EventCollection_InsertedItem), sender, new object[] { e });
			}
			else
			{
				// Each inserted model event gets a new view model without a host notification
				// argument.
				var prioEvt = (IPrioEvent)e.Value;

				var eventModel = new PrioEventViewModel(this.CommCard,  prioEvt);

				this.RegisterEvent(eventModel);
			}
		}

		private void RefreshOutputBanks()
		{
			if (null == this.commCard)
			{
				return;
			}

			this.UpdateAvailableOutputBanks();
		}

		private void List_UserScripts_collectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			foreach (var item in this.RegisteredEvents)
			{
				// Assumes each item's notification is a ScriptablePointWrapper; the placeholder
				// yields a null name, which matches no removed script.
				var oldName = ((ScriptablePointWrapper)item.HostNotificationEvent).UserScript?.Name;

				// Only removals matter: any event pointing at a deleted script's name is reset to
				// the placeholder.
				if (e.Action == NotifyCollectionChangedAction.Remove
				&& e.OldItems.Cast<IProjectComponent>().Any(oldScript => oldName == oldScript.Name))
				{
					item.HostNotificationEvent = ScriptablePointWrapper.EmptyScriptPoint;
				}
			}

			this.OnPropertyChanged(() => this.AppliableScripts);
		}

		private void AddNewDefaultEvent()
		{
			// The new name takes the next number after the highest existing default name, for
			// example Event1, Event3 and EventX give 3, so the new event is Event4; with no
			// numbered defaults it is Event1.
			var highestDefaultCountParsed = 0;
			var defaultEventModels = this.RegisteredEvents.Where(p => p.DisplayName.StartsWith("Event"))
			.Select(p => p.DisplayName.Replace("Event", string.Empty));

			foreach (var defaultCountObj in defaultEventModels)
			{
				if (int.TryParse(defaultCountObj, out var defaultCount))
				{
					if (highestDefaultCountParsed <= defaultCount)
					{
						highestDefaultCountParsed = defaultCount;
					}
				}
			}

			var eventModel = new PrioEventViewModel(this.CommCard)
			{
				DisplayName = $"Event{++highestDefaultCountParsed}"
			};

			// The model event's name is kept the same as the view model's name.
			eventModel.Subject.Name = eventModel.DisplayName;
			this.RegisterEvent(eventModel);

			// Both notifications are suppressed while adding so the model does not create a second
			// view model for this event.
			this.EventCollection.InsertedItem -= this.EventCollection_InsertedItem;
			this.CommCard.EventsChanged -= this.this_CommCard_eventsChanged;

			this.EventCollection.Add(eventModel.Subject);

			this.CommCard.EventsChanged += this.this_CommCard_eventsChanged;
			this.EventCollection.InsertedItem += this.EventCollection_InsertedItem;

			this.SelectedItem = eventModel;
		}

		private void CheckNewNameForDuplicates(PrioEventViewModel focusedItem, string newName)
		{
			foreach (var item in this.RegisteredEvents)
			{
				item.ClearDuplicateNameError();
			}

			foreach (var item in this.RegisteredEvents)
			{
				if (item == focusedItem)
				{
					continue;
				}

				// Unlike UpdateDuplicateNameErrors this comparison ignores case, so Event1 and
				// event1 flag both items.
				if (item.DisplayName.Equals(newName, StringComparison.InvariantCultureIgnoreCase))
				{
					focusedItem.SetDuplicateNameError();
					item.SetDuplicateNameError();
				}
			}
		}
	}
}
