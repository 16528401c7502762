using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Hidden from COM; the arguments describe the cell error being reported.
    /// </summary>
    [ComVisible(false)]
    public delegate void CellErrorEventHandler(object sender, CellErrorEventArgs e);

    /// <summary>
    /// Takes no arguments; the returned bool decides whether a message is accepted.
    /// </summary>
    public delegate bool SolmetorAcceptMessageHandler();

    /// <summary>
    /// Raised when the server connection is dropped; hidden from COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void SolmetorServerDisconnectedEventHandler(object sender, SolmetorServerDisconnectedEventArgs e);

    /// <summary>
    /// Hidden from COM; the arguments carry expression details.
    /// </summary>
    [ComVisible(false)]
    public delegate void ExpressionEventHandler(object sender, ExpressionEventArgs e);

    /// <summary>
    /// Declared here in Cognex.InSight.Internal, so inside this namespace the name
    /// Func&lt;TResult&gt; refers to this type, not to System.Func when both are in scope.
    /// </summary>
    public delegate TResult Func<TResult>();

    /// <summary>
    /// Describes a clipboard holding spreadsheet cells
    /// </summary>
    [ComVisible(false)]
    public interface ISolmetorCellClipboard
    {
        /// <summary>
        /// Gets whether cell data is on the clipboard
        /// </summary>
        bool IsDataOnClipboard
        {
            // Read-only; querying it leaves the clipboard contents unchanged.
            get;
        }
    }

    /// <summary>
    /// Describes the results queue of a vision sensor
    /// </summary>
    [Guid("F2D13F4E-DD3C-4451-A529-789730C020F5")]
    public interface ISolmetorResultsQueue
    {
        /// <summary>
        /// Occurs when the results queue changes
        /// </summary>
        event ResultsQueueChangedEventHandler ResultsQueueChanged;

        /// <summary>
        /// Whether the sensor provides a results queue; check this before calling the other
        /// members.
        /// </summary>
        bool IsAvailable
        {
            get;
        }
        /// <summary>
        /// Turns queuing of results on or off.
        /// </summary>
        bool EnableQueuing
        {
            // Returns the current queuing setting.
            get;
            // Changes whether results are queued.
            set;
        }
        /// <summary>
        /// Turns ResultsQueueChanged notifications on or off.
        /// </summary>
        bool EnableMessages
        {
            // Returns the current notification setting.
            get;
            // Changes whether notifications are raised.
            set;
        }
        /// <summary>
        /// An untyped ArrayList, so callers must cast each element.
        /// </summary>
        ArrayList QueueResults
        {
            // Read-only.
            get;
        }
        /// <summary>
        /// Holds the result of the most recent slot request.
        /// </summary>
        SolmetorResultSet SlotResult
        {
            // Read-only.
            get;
        }

        /// <summary>
        /// Returns the short status, the per-slot pass/fail summary.
        /// </summary>
        SolmetorResultsQueueShortStatus GetShortStatus();
        /// <summary>
        /// Returns the full queue status.
        /// </summary>
        SolmetorResultsQueueStatus GetStatus();
        /// <summary>
        /// writeToProcSet selects whether the settings are also written to the persistent settings
        /// store.
        /// </summary>
        void SetSettings(SolmetorResultsQueueSettings settings, bool writeToProcSet);
        /// <summary>
        /// Sets what happens when the queue fills with rejects.
        /// </summary>
        void SetRejectAction(SolmetorResultsQueueRejectAction action);
        /// <summary>
        /// Completion is reported as ClearQueueComplete.
        /// </summary>
        void ClearQueue();
        /// <summary>
        /// Completion is reported as DeleteResultComplete.
        /// </summary>
        void DeleteResult(int index);
        /// <summary>
        /// The Request* methods are asynchronous and report back through ResultsQueueChanged.
        /// </summary>
        void RequestShortStatus();
        /// <summary>
        /// The status arrives as StatusChanged.
        /// </summary>
        void RequestStatus();
        /// <summary>
        /// Starts a traversal from the first slot; RequestNextSlot continues it.
        /// </summary>
        void RequestFirstSlot();
        /// <summary>
        /// Only meaningful after RequestFirstSlot.
        /// </summary>
        void RequestNextSlot();
        /// <summary>
        /// Reports SlotRequestComplete or SlotRequestFailed.
        /// </summary>
        void RequestSlot(int slotNum);
        /// <summary>
        /// Same as RequestSlot, but the image is not scaled.
        /// </summary>
        void RequestSlotUnscaled(int slotNum);
        /// <summary>
        /// Same as RequestSlot, but the image is rescaled.
        /// </summary>
        void RequestSlotRescaled(int slotNum);
        /// <summary>
        /// Returns at most maxImages thumbnails starting at startIndex, each sized to desiredSize.
        /// </summary>
        SolmetorImage[] GetThumbnailImages(int startIndex, int maxImages, Size desiredSize);
    }

    /// <summary>
    /// Describes data that can be written as tagged values
    /// </summary>
    [ComVisible(false)]
    public interface ISolmetorTagData
    {
        /// <summary>
        /// Gets whether the data should be written
        /// </summary>
        bool ShouldWrite
        {
            // When false, the caller skips Write.
            get;
        }

        /// <summary>
        /// Writes the data with the given writer
        /// </summary>
        void Write(SolmetorTagWriter writer);
    }

    /// <summary>
    /// Describes an action that can be undone and redone
    /// </summary>
    [ComVisible(false)]
    public interface IUndoAction
    {
        /// <summary>
        /// The relative weight of this action, used to size the undo history.
        /// </summary>
        int Cost
        {
            // Read-only.
            get;
        }
        /// <summary>
        /// A description of the action for display.
        /// </summary>
        string Text
        {
            // Read-only.
            get;
        }

        /// <summary>
        /// Captures the state before Do, so Undo can restore it later.
        /// </summary>
        void SaveState();
        /// <summary>
        /// Performs the action the first time.
        /// </summary>
        void Do();
        /// <summary>
        /// Repeats the action after an Undo.
        /// </summary>
        void Redo();
        /// <summary>
        /// Reverses the action.
        /// </summary>
        void Undo();
    }
}
