/*
 * Acts as a scriptable designer device that presents one communication card with precision I/O
 * events, discrete I/O line descriptors and network data map hooks to the host. Its central state
 * is the event collection: assigning it rewires subscriptions to the collection's insert and
 * remove notifications and to each event's Changed notification. Those handlers then keep the
 * host-notification handler list, the per-event host components and EventsChanged listeners in
 * step. Event components are created in OnRegisterComplete for events already present and on
 * insertion afterwards, and each is named "PrioEvent_" plus the event name. The event list, host
 * notification handlers and debounce duration are the saved state, and the tooltip reads the
 * protocol type from the default remote connection.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

using Cognex.Designer.Communications;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.InformationManager;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.InSight.IO.Collections;
using Cognex.Designer.InSight.IO.Collections.Events;
using Cognex.Designer.InSight.IO.Constants;
using Cognex.Designer.InSight.IO.Deserialization;
using Cognex.Designer.InSight.IO.Enumerations;
using Cognex.Designer.InSight.IO.Properties;
using Cognex.Designer.Remote;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.Serialization;
using Cognex.Diagnostics.Logging;

using Newtonsoft.Json;

namespace Cognex.Designer.InSight.IO
{
    using Resources = Cognex.Designer.InSight.IO.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it


  /// <summary>
  /// The representation of the communication device.
  /// </summary>
  [TypeName("CommunicationDevice")] 
  public class CommunicationDevice : ScriptableDevice, IDIOProviderComponent, IDIOProvider, ISimulatorHandler, IApplicationComponent, ICommunicationCardComponent, ICommunicationCard, IPrecisionIOEventProvider, IPrecisionIOItemCreatorStategy, IReferencingComponent, INDMProvider, INotifyProjectComponent, IProjectComponent
  {
    #region Construction

    /// <summary>
    /// The script point list is filled here rather than on demand. Field initializers run before
    /// the base constructor, so scriptPoints already exists when RegisterScriptPoints adds its five
    /// entries, and GetScriptPoints only copies them.
    /// </summary>
    [ImportingConstructor]
    public CommunicationDevice(IDesignerHost host) : base(host)
    {
      RegisterScriptPoints();
    }

    #endregion

    #region Members
    
    /// <summary>
    /// One logger is shared by all instances of the device type.
    /// </summary>
    private static readonly ILogger Logger = LogManager.GetLogger(typeof(CommunicationDevice));
    /// <summary>
    /// Source of the default connection that GetRemoteValue queries. The tooltip's protocol name
    /// depends on it.
    /// </summary>
    private readonly IRemoteConnectionService remoteConnectionService;
    /// <summary>
    /// Creates and deletes the PrioEventComponent that belongs to each event. It is used only on
    /// paths where Handle is set or registration has completed.
    /// </summary>
    private readonly IComponentFactory componentFactory;
    /// <summary>
    /// Filled once during construction. GetScriptPoints hands out array copies of this list.
    /// </summary>
    private readonly List<ScriptablePoint> scriptPoints = new List<ScriptablePoint>();
    /// <summary>
    /// Maps event IDs to user script names. It is not readonly because the saved
    /// HostNotificationHandlers setter replaces the whole list on restore.
    /// </summary>
    private List<PrioHostNotificationHandler> hostNotificationHandlers = new List<PrioHostNotificationHandler>();
    /// <summary>
    /// Stays null until ConfigureIOLineDescriptors runs. Both IDIOProvider line properties return
    /// this same list instance.
    /// </summary>
    private List<Cognex.Designer.Devices.IO.IOLineDescriptor> ioLineDescriptors;
    /// <summary>
    /// Backing field for EventCollection. Always go through the property setter so that
    /// subscriptions follow the current collection.
    /// </summary>
    private IEventCollection eventCollection;
    /// <summary>
    /// Backing delegate for EventsChanged. It is updated only by compare-and-swap in the event
    /// accessors and read once per raise in OnEventsChanged.
    /// </summary>
    private EventHandler<PrecisionIOEventsChangedEventArgs> eventsChanged;
    /// <summary>
    /// Backing field for DebounceDuration, shown in the tooltip with a µs suffix.
    /// </summary>
    private double debounceDuration;
    #endregion

    #region Methods

    protected override string GetUID()
    {
        return "CommDevice@conditioning_lh";
    }
    protected override bool InternalCheck()
    {
        return true;
    }
    protected override bool InternalIsConnected()
    {
        return true;
        }
        #endregion

    
    #region Properties

    /// <summary>
    /// Replaces the event collection and moves all subscriptions from the old collection to the new
    /// one.
    /// </summary>
    public IEventCollection EventCollection
    {
      get
      {
        return eventCollection;
      }
      set
      {
        // The old reference is captured before the field is overwritten. UpdateEventSubscriptions
        // needs it to detach handlers, and the field is set first so that EventsChanged listeners
        // already see the new collection.
        IEventCollection oldCollection = eventCollection;
        eventCollection = value;
        UpdateEventSubscriptions(oldCollection, value);
      }
    }

      /// <summary>
      /// Lock-free subscription: each accessor builds a new combined delegate and publishes it only
      /// if the field still holds the delegate it started from.
      /// </summary>
      public event EventHandler<PrecisionIOEventsChangedEventArgs> EventsChanged
      {
          add
          {
              EventHandler<PrecisionIOEventsChangedEventArgs> current = eventsChanged;
              while (true)
              {
                  EventHandler<PrecisionIOEventsChangedEventArgs> expected =
                      current;
                  EventHandler<PrecisionIOEventsChangedEventArgs> combined =
                      (EventHandler<PrecisionIOEventsChangedEventArgs>)
                      Delegate.Combine(expected, value);
                  // CompareExchange returns the value that was in the field. If another thread
                  // subscribed in the meantime, that value differs from expected and the loop
                  // retries with it, so no concurrent subscription is lost.
                  current = System.Threading.Interlocked.CompareExchange<EventHandler<PrecisionIOEventsChangedEventArgs>>(
                      ref eventsChanged, combined, expected);
                  // Reference comparison matters here because delegate equality operators compare
                  // invocation lists, not identity.
                  if ((object)current == (object)expected)
                  {
                      break;
                  }
              }
          }
          remove
          {
              EventHandler<PrecisionIOEventsChangedEventArgs> current = eventsChanged;
              while (true)
              {
                  EventHandler<PrecisionIOEventsChangedEventArgs> expected =
                      current;
                  EventHandler<PrecisionIOEventsChangedEventArgs> remaining =
                      (EventHandler<PrecisionIOEventsChangedEventArgs>)
                      Delegate.Remove(expected, value);
                  // Same retry scheme as add. Removing a handler that is not in the list leaves
                  // the delegate unchanged, and the exchange then succeeds on the first pass.
                  current = System.Threading.Interlocked.CompareExchange<EventHandler<PrecisionIOEventsChangedEventArgs>>(
                      ref eventsChanged, remaining, expected);
                  if ((object)current == (object)expected)
                  {
                      break;
                  }
              }
          }
      }

      [ComponentZone("Runtime")]
      [Published]
      public PrioScheduledEventToken ScheduleEvent(string eventName, int scheduleType, double scheduleValue, PrioState relativeState)
        {
            // The int is cast straight to PrioEventScheduleType without a range check. The as cast
            // yields null whenever the explicit implementation returns anything other than a
            // PrioScheduledEventToken.
            return (this as IPrecisionIOEventProvider).ScheduleEvent(eventName, (PrioEventScheduleType)scheduleType, scheduleValue, relativeState) as PrioScheduledEventToken;
        }

        [ComponentZone("Runtime")]
        [Published]
        public PrioScheduledEventToken ScheduleEventRelativeToTimeStamp(string eventName, double timeMs, double relativeTimeStampMs)
        {
            return null;
        }

        IEnumerable<EnumWrapper> IPrecisionIOEventProvider.AvailableInputBanks
    {
      get
      {
        // Wraps every bank constant in an EnumWrapper, while AvailableOutputBanks below takes only
        // the output subset through OutputValues.
        return PrecisionIOConstantsExtension.Values<PrioBankConstants>().Select((p) => new EnumWrapper(p));
      }
    }

    IEnumerable<EnumWrapper> IPrecisionIOEventProvider.AvailableOutputBanks
    {
      get
      {
        return PrecisionIOConstantsExtension.OutputValues<PrioBankConstants>().Select((p) => new EnumWrapper(p));
      }
    }

    IEnumerable<EnumWrapper> IPrecisionIOEventProvider.LineTransitionConstants
    {
      get
      {
        // Three transition choices in a fixed order: any edge, falling edge, rising edge.
        yield return new EnumWrapper(LineTransitionConstants.Any);
        yield return new EnumWrapper(LineTransitionConstants.HighToLow);
        yield return new EnumWrapper(LineTransitionConstants.LowToHigh);
      }
    }

    IEnumerable<EnumWrapper> IPrecisionIOEventProvider.OutputLineValueConstans
    {
      get
      {
        yield return new EnumWrapper(OutputLineValueConstants.SetHigh);
        yield return new EnumWrapper(OutputLineValueConstants.SetLow);
        yield return new EnumWrapper(OutputLineValueConstants.Toggle);
      }
    }

    IEnumerable<EnumWrapper> IPrecisionIOEventProvider.DelayTypeConstants
    {
      get
      {
        yield return new EnumWrapper(DelayTypeConstants.None);
        yield return new EnumWrapper(DelayTypeConstants.Time);
      }
    }

    IEnumerable<EnumWrapper> IPrecisionIOEventProvider.NdmSignalValues
    {
      get
      {
        yield return new EnumWrapper(NdmSignalConstants.TriggerAcquisition);
        yield return new EnumWrapper(NdmSignalConstants.TriggerSoftEvent);
      }
    }

    /// <summary>
    /// A new array is built on each read. It describes the two arguments a host notification script
    /// receives: the event ID as a string and the event state.
    /// </summary>
    public ArgumentDescriptor[] HostNotificationArguments
    {
      get
      {
        return new ArgumentDescriptor[] { new ArgumentDescriptor("Event ID", typeof(string)), new ArgumentDescriptor("Event State", typeof(PrioState)) };
      }
    }

    /// <summary>
    /// The device is its own simulation card, so simulation resolution always returns this
    /// instance.
    /// </summary>
    ICommunicationCard IPrecisionIOEventProvider.ResolveSimulation()
    {
      return this;
    }


    /// <summary>
    /// Looks up by event ID, not name, so renaming an event keeps its script link. It returns null
    /// when no handler exists for the ID.
    /// </summary>
    string IPrecisionIOEventProvider.GetHostNotification(IPrioEvent evt)
    {
      // Only the first match is used. SetHostNotification never adds a second handler for an ID,
      // but a restored HostNotificationHandlers array could contain one.
      PrioHostNotificationHandler activeHandler = hostNotificationHandlers.FirstOrDefault((h) => h.PrioEventID == evt.ID);

      if (activeHandler == null)
        return null;

      return activeHandler.UserScriptName;
    }

    /// <summary>
    /// Upserts by event ID: the first call for an event adds a handler, and later calls only
    /// replace its script name. Passing a null scriptId stores null rather than removing the entry.
    /// </summary>
    void IPrecisionIOEventProvider.SetHostNotification(IPrioEvent prioEvent, string scriptId)
    {
      PrioHostNotificationHandler activeHandler = hostNotificationHandlers.FirstOrDefault((h) => h.PrioEventID == prioEvent.ID);

      // New notify handler
      if (activeHandler == null)
      {
        hostNotificationHandlers.Add(new PrioHostNotificationHandler(prioEvent, scriptId));
      }
      // Update existing notification handler
      else
      {
        activeHandler.UserScriptName = scriptId;
      }
    }

    /// <summary>
    /// Bank sizes come from the constants here: for example, InputBank0 yields 0 through 7,
    /// OutputBank0 yields 0 through 15, and any other bank yields an empty sequence.
    /// </summary>
    IEnumerable<int> IPrecisionIOEventProvider.GetLineNumbers(EnumWrapper value)
    {
      // The wrapped value must be a PrioBankConstants, or the unboxing cast throws
      // InvalidCastException when enumeration starts, since iterator bodies run lazily.
      PrioBankConstants bankValue = (PrioBankConstants)value.Value;
      int upper = bankValue == PrioBankConstants.InputBank0 ? 8 : (bankValue == PrioBankConstants.OutputBank0 ? 16 : 0);
        for (int i = 0; i < upper; i++)
        {
            yield return i;
        }
    }

    bool IPrecisionIOEventProvider.EventCollectionValid
    {
      get
      {
        return true;
      }
    }

    string[] IPrecisionIOEventProvider.ValidationErrorMsg
    {
      get
      {
        return new string[] { };
      }
    }
    object IPrecisionIOEventProvider.ScheduleEvent(string eventID, PrioEventScheduleType scheduleType, double scheduleValue, object relativeSource)
    {
      return null;
            }

    bool IPrecisionIOEventProvider.NdmCausesEnabled
    {
      get
      {
                return false;
      }
    }

    [ComponentZone("Runtime")]
    [Published]
    public bool CancelEvent(PrioScheduledEventToken token)
    {
            // Forwards through the explicit interface so that both entry points share one
            // implementation.
            return ((IPrecisionIOEventProvider)this).CancelEvent((object)token);
        }

        bool IPrecisionIOEventProvider.CancelEvent(object eventToken)
    {
      return false;
    }

    /// <summary>
    /// Creation strategy used by the precision I/O model: each factory method returns a fresh
    /// instance of this assembly's concrete collection or event type.
    /// </summary>
    ICauseLineCollection IPrecisionIOItemCreatorStategy.CreateCauseLineCollection()
    {
      return new CauseLineCollection();
    }

    IResponseLineCollection IPrecisionIOItemCreatorStategy.CreateResponseLineCollection()
    {
            return new ResponseLineCollection();
    }


    ICauseNdmCollection IPrecisionIOItemCreatorStategy.CreateCauseNdmCollection()
    {
      return new CauseNdmCollection();
    }

    IResponseLine IPrecisionIOItemCreatorStategy.CreateResponseLine()
    {
            return new PrioEventResponseLine();
    }

    ICauseNdm IPrecisionIOItemCreatorStategy.CreateCauseNdm()
    {
      return new PrioEventCauseNdm();
        }

    ICauseLine IPrecisionIOItemCreatorStategy.CreateCauseLine()
        {
            return new PrioEventCauseLine();
    }

    IPrioEvent IPrecisionIOItemCreatorStategy.CreatePrecisionIOEvent()
    {
      return new PrioEvent();
    }

    [ComponentZone("Runtime")]
    [Published]
    public void SetOutput(int outputBank, int outputLineNumber, int valueToSet)
    {
    }

    [ComponentZone("Runtime")]
    [Published]
    public void SetOutputs(int outputBank, int valuesToSet, int mask)
    {
    }

    [ComponentZone("Runtime")]
    [Published]
    public PrioState ReadState()
    {
      return null;
    }

    [ComponentZone("Runtime")]
    [Published]
    public double ReadTimeStamp()
    {
      return 0.0;
    }

    [ComponentZone("Runtime")]
    [Published]
    public int ReadBank(int bank)
    {
      return 0;
    }

    [ComponentZone("Runtime")]
    [Published]
    public bool ReadLine(int bank, int lineNumber)
    {
      return false;
    }

      void IDIOProvider.WriteLines(List<KeyValuePair<string, object>> valuesToWrite)
      {
          // do nothing
    }

    /// <summary>
    /// Returns one null slot per requested name, so callers can index the result in parallel with
    /// names. A null names array throws NullReferenceException.
    /// </summary>
    object[] IDIOProvider.ReadLines(string[] names)
    {
      return new object[names.Length];
        }

      /// <summary>
      /// Both this and DeviceFamilyIOLines expose the same list built by
      /// ConfigureIOLineDescriptors, so changing one changes the other.
      /// </summary>
      IList<Cognex.Designer.Devices.IO.IOLineDescriptor> IDIOProvider.DeviceIOLines
      {
          get
          {
              return ioLineDescriptors;
          }
    }

    IList<Cognex.Designer.Devices.IO.IOLineDescriptor> IDIOProvider.DeviceFamilyIOLines
    {
      get
      {
              return ioLineDescriptors;
          }
          }

          [Published]
          public bool PlcConnectionUp
    {
      get
      {
        return false;
        }
    }

    [Published]
    public int ProtocolStatus
    {
      get
      {
        return 0;
      }
    }

    EnumWrapper INDMProvider.NdmProtocolStatus
    {
      get
      {
        return null;
      }
    }

    [Published]
    [ComponentZone("Runtime")]
    public void NotifyError(int errorId)
    {
    }

      [Published]
      [ComponentZone("Runtime")]
      public void NotifyInspectionComplete(int inspectionChannel, FfpAcquisitionIdCollection acquisitionIDs, bool inspectionPassed, int resultCode, DataView resultData, int resultDataOffset)
      {
    }

    void INDMProvider.NotifyInspectionComplete(int inspectionIndex, List<UsedAcquisitionID> usedAcquisitionIDs, bool inspectionPassed, int resultCode, byte[] resultData, int resultDataOffset)
    {
    }

    [ComponentZone("Runtime")]
    [Published]
    public DataView ReadPlcUserData(int channelIndex, int offset, int size)
    {
      return null;
    }

    byte[] INDMProvider.ReadPlcUserData(int offset, int size)
    {
      return null;
    }

    /// <summary>
    /// Each of these network data map notifications throws NotSupportedException, so callers must
    /// not route these signals to this device.
    /// </summary>
    void INDMProvider.NotifySystemStatus(bool systemReady, bool systemBusy)
    {
      throw new NotSupportedException();
    }

    void INDMProvider.NotifyRunning()
    {
      throw new NotSupportedException();
    }

    void INDMProvider.NotifyJobState(params int[] jobIDs)
    {
      throw new NotSupportedException();
    }

    void INDMProvider.NotifyAcquisitionMovePart(int cameraIndex, int acquisitionID)
    {
      throw new NotSupportedException();
    }

    void INDMProvider.NotifyAcquisitionComplete(int cameraIndex, int acquisitionID)
    {
      throw new NotSupportedException();
    }

    void INDMProvider.NotifyAcquisitionStarted(int cameraIndex, int acquisitionID)
    {
      throw new NotSupportedException();
    }

    void INDMProvider.NotifyAcquisitionReady(int cameraIndex)
    {
      throw new NotSupportedException();
    }

    void INDMProvider.NotifyAcquisitionError(int cameraIndex)
    {
      throw new NotSupportedException();
    }

    void INDMProvider.NotifyAcquisitionDisabled(int cameraIndex)
    {
      throw new NotSupportedException();
    }

    void INDMProvider.NotifyStopped(EnumWrapper stoppedCode)
    {
      throw new NotSupportedException();
    }

    void INDMProvider.NotifyAsyncSoftEventComplete(long messageID, int softEventNumber)
    {
      throw new NotSupportedException();
    }

    string ICommunicationCard.CardName
    {
          get
          {
              return "Fake Card";
          }
    }

      Version ICommunicationCard.FirmwareVersion
      {
          get
          {
              return new Version(1, 0, 0);
          }
      }

      Version ICommunicationCard.ProductIdentity
      {
          get
          {
              return new Version(1, 0, 0);
          }
      }

      string ICommunicationCard.SerialNumber
      {
          get
          {
              return "<No serial number>";
          }
      }

      void ICommunicationCard.SetPrioOutput(EnumWrapper bankType, int index, EnumWrapper valueToSet)
      {
      }

      object ICommunicationCard.ReadPrioState()
      {
          return null;
      }

    #endregion Inerithed methods

    #region Simulation

    /// <summary>
    /// Forwards the simulator interface to the base device's members, so interface callers and
    /// base-class callers share one subscription list and one set of values.
    /// </summary>
    event EventHandler ISimulatorHandler.SimulationDeviceChanged
    {
      add
      {
        base.SimulationDeviceChanged += value;
      }
      remove
      {
        base.SimulationDeviceChanged -= value;
      }
    }

    bool ISimulatorHandler.SimulationEnabled
    {
      get
      {
        return base.SimulationEnabled;
      }
    }

    string ISimulatorHandler.SimulationDevice
    {
      get
      {
        return base.SimulationDevice;
      }
    }

    #endregion

    #region Script Points

    /// <summary>
    /// Returns a copy, so callers cannot change the registered list.
    /// </summary>
    protected override ScriptablePoint[] GetScriptPoints()
    {
      return scriptPoints.ToArray();
    }

    /// <summary>
    /// OfType drops any collection item that does not implement IEvent. It throws
    /// NullReferenceException if EventCollection has not been assigned.
    /// </summary>
    protected override global::Cognex.Designer.Core.Internal.IEvent[] GetEventTypes()
    {
        return EventCollection.OfType<IEvent>().Select(p => p).ToArray();
    }

    #endregion ScriptCells

    #region Save/restore
    /// <summary>
    /// Saved form of the event list. The getter wraps the live collection, and the setter rebuilds
    /// a PrioEventList from the saved events.
    /// </summary>
    [Saved()]
    public PrioEventCollection PrioEventCollection
    {
      get
      {
          
        return new PrioEventCollection(this.EventCollection);
      }

      set
      {
          // Assigning through EventCollection rather than the field makes restored events get
          // their insert, remove and Changed subscriptions. A null value throws
          // NullReferenceException on GetEvents.
          this.EventCollection = new PrioEventList(value.GetEvents()); 
      }
    }

    [Saved()]
    public PrioHostNotificationHandler[] HostNotificationHandlers
    {
      get
      {
        // Saved as an array snapshot so that serialization does not hold the live list.
        return hostNotificationHandlers.ToArray();
      }

      set
      {
        // ToList copies the restored array into a new list, and a null value throws
        // ArgumentNullException.
        hostNotificationHandlers = value.ToList();
      }
    }

    /// <summary>
    /// The 0 to 1e6 range is passed only to the property editor, and the setter stores any value as
    /// is.
    /// </summary>
    [Saved()]
    [Editable(0)]
    [TypeEditor("double", new object[] { 0, 1e6 })]
    [DisplayName(typeof(Resources), "DebounceDurationµs")]
    public double DebounceDuration
    {
      get
      {
        return debounceDuration;
      }

      set
      {
        debounceDuration = value;
      }
    }

    public string ToolTip
    {
      get
      {
          // Building the tooltip performs a synchronous remote read through GetProtocolTypeName,
          // so each read of this property waits on the default connection.
          return Resources.Name + this.Name + Environment.NewLine + 
                 Resources.ProtocolType + GetProtocolTypeName() + 
                 Environment.NewLine + Resources.DebounceDuration + DebounceDuration + " µs";
      }
    }
    
      #endregion

    #region Events
    /// <summary>
    /// Gives each event that was already in the collection before registration its host component.
    /// Events inserted later get theirs in EventCollection_InsertedItem.
    /// </summary>
    protected override void OnRegisterComplete()
    {
      base.OnRegisterComplete();

      foreach (IPrioEvent evt in EventCollection)
      {
        // The cast requires every item to be a concrete PrioEvent, or it throws
        // InvalidCastException.
        PrioEvent prioEvent = (PrioEvent)evt;
        
        prioEvent.Component = componentFactory.CreateComponent<PrioEventComponent>(GetComponentName(prioEvent), this);
      }
    }
    protected virtual void OnEventsChanged(PrecisionIOEventsChangedEventArgs e)
    {
      // The delegate is copied to a local so that an unsubscribe on another thread between the
      // null check and the call cannot leave a null invocation.
      EventHandler<PrecisionIOEventsChangedEventArgs> handler = this.eventsChanged;
      if (handler != null)
      {
        handler(this, e);
      }
    }

    /// <summary>
    /// Builds one event with a single rising-edge cause on InputBank0. For example, lineNumber 2
    /// gives the name "When Discrete Input 2 is high".
    /// </summary>
    protected PrioEvent GenerateDiscreteInputEvent(int lineNumber)
    {
        PrioEvent eventToAdd =  new PrioEvent()
        {
            Name = string.Format("When Discrete Input {0} is high", lineNumber),
            CausesLine = new CauseLineCollection(new PrioEventCauseLine[] { new PrioEventCauseLine() { LineBank = new EnumWrapper(PrioBankConstants.InputBank0), 
                                                                                                                    LineNumber = lineNumber, 
                                                                                                                    LineTransition = new EnumWrapper(LineTransitionConstants.LowToHigh)} }) 
        };
        return eventToAdd;
    }

    /// <summary>
    /// Rebuilds the descriptor list from scratch, so repeated calls replace rather than append. The
    /// result is 27 entries in order: I0 to I7, then Outputs, Status and OutputModeStatus, then
    /// IND0 to IND15.
    /// </summary>
    protected void ConfigureIOLineDescriptors()
    {
        ioLineDescriptors = new List<Cognex.Designer.Devices.IO.IOLineDescriptor>();

        for (int lineIndex = 0; lineIndex < 8; lineIndex++)
        {
            ioLineDescriptors.Add(new Cognex.Designer.Devices.IO.IOLineDescriptor()
            {
                Name = String.Format("I{0}", lineIndex),
                Characteristic = Cognex.Designer.Devices.IO.Helpers.LineCharacteristicType.Output,
                Type = typeof(bool)
            });
        }

        ioLineDescriptors.Add(new Cognex.Designer.Devices.IO.IOLineDescriptor()
        {
            Name = "Outputs",
            Characteristic = Cognex.Designer.Devices.IO.Helpers.LineCharacteristicType.Output,
            Type = typeof(int)
        });

        ioLineDescriptors.Add(new Cognex.Designer.Devices.IO.IOLineDescriptor()
        {
            Name = Resources.Status,
            Characteristic = Cognex.Designer.Devices.IO.Helpers.LineCharacteristicType.Output,
            Type = typeof(double)
        });

        ioLineDescriptors.Add(new Cognex.Designer.Devices.IO.IOLineDescriptor()
        {
            Name = Resources.OutputModeStatus,
            Characteristic = Cognex.Designer.Devices.IO.Helpers.LineCharacteristicType.Output,
            Type = typeof(PrioState)
        });

        // The sixteen IND lines are the only descriptors marked Input.
        for (int lineIndex = 0; lineIndex < 16; lineIndex++)
        {
            ioLineDescriptors.Add(new Cognex.Designer.Devices.IO.IOLineDescriptor()
            {
                Name = String.Format("IND{0}", lineIndex),
                Characteristic = Cognex.Designer.Devices.IO.Helpers.LineCharacteristicType.Input,
                Type = typeof(bool)
            });
        }
    }
    #endregion
    /// <summary>
    /// Default set of four events for discrete inputs 0 to 3, each created by
    /// GenerateDiscreteInputEvent.
    /// </summary>
    protected PrioEvent[] GetDefaultPrioEvents()
    {
            PrioEvent[] eventsToAdd = new PrioEvent[4];
            for (int i = 0; i < 4; i++)
                eventsToAdd[i] = GenerateDiscreteInputEvent(i);
            return eventsToAdd;
    }

    #region PrecisionIO Helpers

      private object GetRemoteValue(string path)
      {
          // Blocks the calling thread until the remote get finishes. The cast assumes Get returns
          // a Task<object>, and a faulted task surfaces as AggregateException from Result.
          return ((Task<object>)remoteConnectionService.GetDefaultConnection().Get(path)).Result;
      }

    private string GetProtocolTypeName()
    {
      // The remote value must be an FfpSettings instance, or the cast throws InvalidCastException.
      FfpSettings settings = (FfpSettings)GetRemoteValue("FfpSettings");

      // Protocol codes map as 0 to None, 1 to EthernetIP and 2 to PROFINET. Any other code, such
      // as 5, is formatted into the Unknown0 resource string.
      switch (settings.ProtocolType)
      {
        case 0:
          return Resources.None;
        case 1:
          return Resources.EthernetIP;
        case 2:
          return Resources.PROFINET;
        default:
          return string.Format(Resources.Unknown0, settings.ProtocolType);
      }
    }

    /// <summary>
    /// Registers the five script points in a fixed order. The first string of each is its
    /// identifier, and the resources supply the display name and argument labels.
    /// </summary>
    private void RegisterScriptPoints()
    {
        scriptPoints.Add(CreateScriptPoint("Device.Status.OutputLine", Resources.StatusOutputValue, new ArgumentDescriptor(Resources.OutputLine, typeof(int))));

        scriptPoints.Add(CreateScriptPoint("Device.CommSettings.ProtocolType", Resources.ProtocolType, new ArgumentDescriptor("Protocol Status", typeof(Cognex.Designer.InSight.IO.Enumerations.FfpProtocolStatus)), new ArgumentDescriptor("Message", typeof(string))));

        scriptPoints.Add(CreateScriptPoint("Device.Action.SetOutput", Resources.SetOutput, new ArgumentDescriptor(Resources.Value, typeof(int))));

        scriptPoints.Add(CreateScriptPoint("Device.Action.NotifyInspectionComplete", Resources.NotifyInspectionComplete, new ArgumentDescriptor(Resources.Value, typeof(int))));

        scriptPoints.Add(CreateScriptPoint("Device.Action.NotifyError", Resources.NotifyError, new ArgumentDescriptor(Resources.Error, typeof(Cognex.Designer.InSight.IO.Enumerations.FfpError)), new ArgumentDescriptor("Code", typeof(int))));
    }
    #endregion

      private ScriptablePoint CreateScriptPoint(string name, string displayName, params ArgumentDescriptor[] arguments)
    {
        // Each point is created with an empty description and a false flag, and only the argument
        // descriptors vary.
        ScriptablePoint s = new ScriptablePoint(name, displayName, string.Empty, false);
      s.Arguments = arguments;
        return s;
    }
    #region Connection
    public void Added()
    {
    }
    public void Adding()
    {
    }
    public void Removed()
    {
    }
    /// <summary>
    /// Iterates over a snapshot from ToList, because each Remove changes the collection under
    /// enumeration. Each Remove also raises RemovedItem, which clears host notifications and
    /// deletes components event by event.
    /// </summary>
    public void Removing()
    {
      foreach (var e in EventCollection.ToList())
      {
        EventCollection.Remove(e);
      }
    }
    #endregion
    #region Events
    /// <summary>
    /// Detaches from the old collection and its events, attaches to the new one, and then raises
    /// EventsChanged once. Either argument may be null, so setting EventCollection to null cleanly
    /// unhooks everything.
    /// </summary>
    private void UpdateEventSubscriptions(IEventCollection oldCollection, IEventCollection newCollection)
    {
      if (oldCollection != null)
      {
        oldCollection.RemovedItem -= EventCollection_RemovedItem;
        oldCollection.InsertedItem -= EventCollection_InsertedItem;

        // Per-event Changed handlers must be removed too, or events from a discarded collection
        // would keep renaming components and raising EventsChanged.
        foreach (IPrioEvent evt in oldCollection)
        {
          evt.Changed -= evt_Changed;
        }

      }

      if (newCollection != null)
      {
        newCollection.RemovedItem += EventCollection_RemovedItem;
        newCollection.InsertedItem += EventCollection_InsertedItem;

        foreach (IPrioEvent evt in newCollection)
        {
          evt.Changed += evt_Changed;
        }
      }

      // A wholesale replacement has no specific cause, so the enum's default value is sent.
      OnEventsChanged(new PrecisionIOEventsChangedEventArgs() { EventCause = default(PrioEventChangeCause) });
    }
    /// <summary>
    /// Matches on DisplayName. SingleOrDefault returns null for no match and throws
    /// InvalidOperationException if two events share the name.
    /// </summary>
    private IEvent FindEvent(string eventName)
    {
      return EventCollection.OfType<IEvent>().SingleOrDefault((e) => e.DisplayName == eventName);
    }

    private void EventCollection_InsertedItem(object sender, PrecisionIOEventCollectionInsertEventArgs e)
    {
      // Subscribes the new event before notifying anyone, so a rename done by a listener is
      // already tracked.
      PrioEvent evtToAdd = (PrioEvent)e.Value;
      evtToAdd.Changed += evt_Changed;
      /// Notify eventscriptcollection
      if (Handle != null)
      {
        // Created only when Handle is set. Before that, OnRegisterComplete creates components for
        // every event present at registration.
        evtToAdd.Component = componentFactory.CreateComponent<PrioEventComponent>(GetComponentName(evtToAdd), this);
      }

      /// Notify listeners
      OnEventsChanged(new PrecisionIOEventsChangedEventArgs() { EventCause = PrioEventChangeCause.Added });
    }

    private void EventCollection_RemovedItem(object sender, PrecisionIOEventCollectionRemoveEventArgs e)
    {
      // Unsubscribes first so that later changes to the detached event no longer reach this
      // device.
      var removedEvent = (PrioEvent)e.Value;
      removedEvent.Changed -= evt_Changed;

      // The script name is cleared on the first match before the list entry is dropped, so any
      // other holder of that handler object sees null instead of a stale script.
      var hostNotification = hostNotificationHandlers.FirstOrDefault((h) => h.PrioEventID == removedEvent.ID);

      if (hostNotification != null)
        hostNotification.UserScriptName = null;

      // Remove all notification handlers for this event, since it is being deleted anyway.
      hostNotificationHandlers.RemoveAll((h) => h.PrioEventID == removedEvent.ID);

      if (Handle != null)
      {
        // Mirrors the insert path: the component is deleted only when Handle is set, matching when
        // it would have been created.
        componentFactory.DeleteComponent(removedEvent.Component);
      }

      OnEventsChanged(new PrecisionIOEventsChangedEventArgs() { EventCause = PrioEventChangeCause.Removed });
    }

    /// <summary>
    /// Keeps names in step after an event changes: every handler for the event's ID gets the new
    /// event name, and the host component is renamed, so renaming "A" to "B" turns component
    /// "PrioEvent_A" into "PrioEvent_B".
    /// </summary>
    private void evt_Changed(object sender, LineChangedEventArgs e)
    {
      PrioEvent senderEvent = (PrioEvent)sender;

      // ToList materializes the matches so that all handlers sharing the ID are updated, not only
      // the first.
      var hostNotification = hostNotificationHandlers.Where((h) => h.PrioEventID == senderEvent.ID).ToList();

      foreach (var handler in hostNotification)
      {
        handler.PrioEventName = senderEvent.Name;
      }

      // Notify our script collection that a item changed.
      if (Handle != null)
      {
        global::Cognex.Designer.Core.Internal.Host.Register.ChangeComponentName(senderEvent.Component, GetComponentName(senderEvent));
      }

      // Notify listeners
      OnEventsChanged(new PrecisionIOEventsChangedEventArgs() { EventCause = PrioEventChangeCause.Rename });
    }

    /// <summary>
    /// Component names derive only from the event name, so an event renamed to X is always reached
    /// as "PrioEvent_X".
    /// </summary>
    private string GetComponentName(IPrioEvent evt)
    {
      return "PrioEvent_" + evt.Name;
    }

    #endregion

    #region Global Type References
    /// <summary>
    /// Reports one read-only reference per host notification handler, pointing at that handler's
    /// user script item. The sequence is lazy, so it reflects the handler list as it is when
    /// enumerated.
    /// </summary>
    public IEnumerable<ReferencedComponent> References
    {
      get
      {
        foreach (var p in hostNotificationHandlers)
        {
          yield return new ReferencedComponent(p.UserScriptName, typeof(UserScriptItem), AllowedAccess.ReadOnly);
        }
      }
    }
    #endregion
  }
}
