using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Defines cell property flags for the Queue
    /// </summary>
    [ComVisible(false)]
    public enum SolmetorResultsQueueCellCondition
    {
        /// <summary>
        /// Any cell with a zero value
        /// </summary>
        Zero = 1,
        /// <summary>
        /// Any error cell
        /// </summary>
        ERR = 2,
        /// <summary>
        /// Any cell that is less than zero
        /// </summary>
        Negative = 4,
        /// <summary>
        /// Any cell greater than zero
        /// </summary>
        Positive = 8,
    };

    /// <summary>
    /// Values for result queue conditions
    /// </summary>
    [ComVisible(false)]
    public enum SolmetorResultsQueueCondition
    {
        /// <summary>
        /// Mark results as "Pass"
        /// </summary>
        Pass = 0,
        /// <summary>
        /// Mark results as "Fail"
        /// </summary>
        Fail = 1,
    };

    /// <summary>
    /// Values for queue settings event conditions
    /// </summary>
    /// <remarks>
    /// Always = Queue for all mode requests regardless the vision sensor state.
    /// Online = Queue only data in Online Mode
    /// OnlineCamera = Queue only data in Online Camera Mode
    /// OnOffCamera = Queue only data in Online Camera and Offline Camera mode
    /// </remarks>
    [ComVisible(false)]
    public enum SolmetorResultsQueueEvent
    {
        /// <summary>
        /// Only allow queueing during online camera
        /// </summary>
        OnlineCamera = 0,
        /// <summary>
        /// Only Allow queueing during online
        /// </summary>
        Online = 1,
        /// <summary>
        /// Only allow queueing during online camera or offline camera
        /// </summary>
        OnOffCamera = 2,
        /// <summary>
        /// Allow during offline camera or online camera
        /// </summary>
        Always = 3
    };

    /// <summary>
    /// Condition to look for when allowing data to be queued
    /// </summary>
    [Guid("7352DAFE-FEBE-4C75-9C5E-F5F255265619")]
    public enum SolmetorResultsQueueEventType
    {
        /// <summary>
        /// Event generated when the queue status has changed
        /// </summary>
        StatusChanged,
        /// <summary>
        /// Event generated when the queue's content has changed
        /// </summary>
        QueuedResultsChanged,
        /// <summary>
        /// Event generated when the queue has completed a request for a specific
        /// slot
        /// </summary>
        SlotRequestComplete,
        /// <summary>
        /// Event generated when the queue has failed at a request for a specific
        /// slot
        /// </summary>
        SlotRequestFailed,
        /// <summary>
        /// Event generated when the queue settings have been changed
        /// </summary>
        SettingsChanged,
        /// <summary>
        /// Event generated when a queue result was deleted
        /// </summary>
        DeleteResultComplete,
        /// <summary>
        /// Event generated when the queue was cleared
        /// </summary>
        ClearQueueComplete
    }
    
    /// <summary>
    /// Modes for queueing based on trigger event failure/success
    /// </summary>
    [ComVisible(false)]
    public enum SolmetorResultsQueueMode
    {
        /// <summary>
        /// Don't save any results
        /// </summary>
        None = 0,
        /// <summary>
        /// Only save fail results
        /// </summary>
        OnlyFail = 1,
        /// <summary>
        /// Save all results
        /// </summary>
        All = 2,
        /// <summary>
        /// Only save pass results
        /// </summary>
        OnlyPass = 3
    };

    /// <summary>
    /// Rejection actions to take when the queue is full of rejects
    /// </summary>
    [ComVisible(false)]
    public enum SolmetorResultsQueueRejectAction
    {
        /// <summary>
        /// No action
        /// </summary>
        None = 0,
        /// <summary>
        /// Reject a vision sensor load if queue is full of rejects
        /// </summary>
        FreezeQueue = 1,
        /// <summary>
        /// Stop the vision sensor from taking images and reject queue load if queue is full
        /// </summary>
        FreezeQueueAndIsp = 2,
        /// <summary>
        /// Reject job loads one time only if the queue is full of rejects
        /// </summary>
        FreezeQueueOnce = 3,
        /// <summary>
        /// Lamp off and reject queue job load one time only if queue is full of rejects
        /// </summary>
        FreezeQueueAndIspOnce = 4
    };

    /// <summary>
    /// Result queue slot status
    /// </summary>
    /// <seealso cref="SolmetorResultsQueueShortStatus"/>
    [ComVisible(false)]
    public enum SolmetorResultsQueueSlotStatus
    {
        /// <summary>
        /// Slot not filled
        /// </summary>
        Empty,
        /// <summary>
        /// Slot data is pass
        /// </summary>
        Pass,
        /// <summary>
        /// Slot data is fail
        /// </summary>
        Fail,
        /// <summary>
        /// Slot data has warning, but isn't a pass or a fail
        /// </summary>
        Warning,
        /// <summary>
        /// Slot data is not available
        /// </summary>
        NotAvailable
    }

    /// <summary>
    /// Type of queue to use
    /// </summary>
    [ComVisible(false)]
    public enum SolmetorResultsQueueType
    {
        /// <summary>
        /// Acts like a "wrap-around" queue - last result save will overwrite oldest saved
        /// result in queue
        /// </summary>
        Last = 0,
        /// <summary>
        /// Acts like a "stop when full" queue - will not save any more reuslts after the
        /// queue is full
        /// </summary>
        First = 1
    };
}
