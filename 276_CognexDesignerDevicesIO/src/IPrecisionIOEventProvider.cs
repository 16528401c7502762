using System;
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices.IO.Helpers;

namespace Cognex.Designer.Devices.IO
{
    /// <summary>
    /// This interface is to be implemented by devices that support reading and writing to 
    /// prioritized IO. It is meant for devices other than Local IO or NJ500 that support the Prioritized IO extensions.
    /// </summary>
    public interface IPrecisionIOEventProvider :
                                ISimulatorHandler,
                                IApplicationComponent,
                                IPrecisionIOItemCreatorStategy,
                                IReferencingComponent
    {
        /// <summary>
        /// Occurs when [events changed].
        /// </summary>
        event EventHandler<PrecisionIOEventsChangedEventArgs> EventsChanged;

        /// <summary>
        /// Gets the available usable input banks for prioritized IO on this device.
        /// </summary>
        IEnumerable<EnumWrapper> AvailableInputBanks { get; }

        /// <summary>
        /// Gets the available usable output banks for prioritized IO on this device.
        /// </summary>
        IEnumerable<EnumWrapper> AvailableOutputBanks { get; }

        /// <summary>
        /// Event collection of the prioritized IO
        /// </summary>
        IEventCollection EventCollection { get; set; }

        /// <summary>
        /// Enumeration of valid line transition constants
        /// </summary>
        IEnumerable<EnumWrapper> LineTransitionConstants { get; }

        /// <summary>
        /// Enumeration of valid output value constants
        /// </summary>
        IEnumerable<EnumWrapper> OutputLineValueConstans { get; }

        /// <summary>
        /// Enumeration of valid delay type constants.
        /// </summary>
        IEnumerable<EnumWrapper> DelayTypeConstants { get; }

        /// <summary>
        /// The ndm signal values available on the device.
        /// </summary>
        IEnumerable<EnumWrapper> NdmSignalValues { get; }

        /// <summary>
        /// Find some IPrecisionIOEventProvider that resolves uniquely to a device in the project at design time.
        /// </summary>
        IPrecisionIOEventProvider ResolveSimulation();

        /// <summary>
        /// Get notification mode.
        /// </summary>
        string GetHostNotification(IPrioEvent evt);

        /// <summary>
        /// Set notification mode.
        /// </summary>
        void SetHostNotification(IPrioEvent prioEvent, string scriptId);

        /// <summary>
        /// The reference arguments that this device supports.
        /// </summary>
        ArgumentDescriptor [] HostNotificationArguments { get;}

        /// <summary>
        /// Returns range of allowed line numbers
        /// </summary>
        /// <param name="value"></param>
        IEnumerable<int> GetLineNumbers(EnumWrapper value);

        /// <summary>
        /// Indicates whether the event collection is valid.
        /// </summary>
        bool EventCollectionValid { get; }

        /// <summary>
        /// Error messages
        /// </summary>
        string[] ValidationErrorMsg { get; }

        /// <summary>
        /// Ndm causes on device enabled.
        /// </summary>
        bool NdmCausesEnabled { get; }

        /// <summary>
        /// Schedules the event.
        /// </summary>
        /// <param name="eventID">The event ID.</param>
        /// <param name="scheduleType">Type of the schedule.</param>
        /// <param name="scheduleValue">The schedule value.</param>
        /// <param name="relativeSource">The relative source.</param>
        /// <returns>the event token.</returns>
        object ScheduleEvent(string eventID, PrioEventScheduleType scheduleType,
            double scheduleValue, object relativeSource);

        /// <summary>
        /// Cancels the event.
        /// </summary>
        /// <param name="eventToken">The event token.</param>
        /// <returns>true if the event was successfully cancelled, false otherwise.</returns>
        bool CancelEvent(object eventToken);
    }
}
