namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Controller of the flaw detection display. Written for this project: no part holds it; only
    /// what its callers use is here, the callback through which the flaw detection dialog's
    /// controller asks it to take the argument updates of a re-inspection.
    /// </summary>
    internal class FlawDetectionDisplayController
    {
        /// <summary>
        /// Called after the dialog's controller has re-inspected, so the argument values shown are
        /// brought up to date.
        /// </summary>
        internal delegate void ProcessArgUpdates();
    }
}
