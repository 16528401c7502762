/*
 * Configures what happens on a reject: a pause-or-freeze flag, a delay in seconds, and a
 * RequestRejectAction event. The extended interface also reports the configured action and its
 * label. The action enum numbers its states from Unknown at 0 to PauseOrFreeze at 5.
 */
using System;

namespace Cognex.Telvaren.ComponentModel
{
    public interface ITelvarenResultsQueueRejectActionService
    {
        bool PauseOrFreeze { get; set; }
        int DelaySeconds { get; set; }
        event EventHandler RequestRejectAction;
    }

    public enum TelvarenResultQueueActionConfigureState
    {
        Unknown,
        Continue,
        Pause,
        Freeze,
        None,
        // The camera core's names: keep running, or stop on a reject (pause or freeze).
        PauseOrFreeze,
        /// <summary>
        /// An alias with the value of Continue, 1, so the two names compare equal.
        /// </summary>
        ContinueRunning = Continue
    }

    public interface ITelvarenResultsQueueRejectActionServiceEx : ITelvarenResultsQueueRejectActionService
    {
        TelvarenResultQueueActionConfigureState ConfiguredAction { get; }

        string RejectActionLabel { get; }
    }
}
