using System;
using System.Threading.Tasks;
using System.Windows.Forms;

using Cognex.InSight.Graphic;
using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal {
    /// <summary>
    /// Internal interface so that the display's cell reference editing can be awaited as a task
    /// </summary>
    public interface ISolmetorInSightDisplayEditCellReference {
        /// <summary>
        /// Completes when the display reports the edit finished; progress, if given, gets each
        /// intermediate edit.
        /// </summary>
        Task<SolmetorEditEventArgs> SelectCell(SolmetorReferenceRange[] ranges, IProgress<SolmetorEditEventArgs> progress, SolmetorCellRange destination);
    }

    /// <summary>
    /// Implements <see cref="ISolmetorInSightDisplayEditCellReference"/> for a <see cref="SolmetorInSightDisplay"/>
    /// </summary>
    public sealed class SolmetorInSightDisplayEditCellReference : ISolmetorInSightDisplayEditCellReference {
        private SolmetorInSightDisplay mDisplay;

        /// <summary>
        /// Initializes a new instance of the <see cref="SolmetorInSightDisplayEditCellReference"/> class.
        /// </summary>
        /// <param name="display"></param>
        public SolmetorInSightDisplayEditCellReference(SolmetorInSightDisplay display) {
            mDisplay = display;
        }

        Task<SolmetorEditEventArgs> ISolmetorInSightDisplayEditCellReference.SelectCell(SolmetorReferenceRange[] ranges, IProgress<SolmetorEditEventArgs> progress, SolmetorCellRange destination) {
            var tcs = new TaskCompletionSource<SolmetorEditEventArgs>();
            SolmetorEditEventHandler progressHandler = null;
            if (progress != null) {
                progressHandler = (object o, SolmetorEditEventArgs e) => progress.Report(e);
            }
            // TrySetResult makes sure a second finished callback does not throw.
            SolmetorEditEventHandler finishedHandler = (object o, SolmetorEditEventArgs e) => tcs.TrySetResult(e);
            mDisplay.EditCellReferences(ranges, progressHandler, finishedHandler, destination);
            // The task never completes if the display never raises the finished callback, and it
            // has no cancellation path.
            return tcs.Task;
        }
    }
}
