/*
 * Pushes progress values and text into a Tako3DWrapper's properties so background work can report
 * to the wrapper. Every public method checks the wrapper's dispatcher and, from another thread,
 * re-invokes itself through that dispatcher so the property is only set on the dispatcher thread.
 */
using Cognex.ThreeD.Controls.Implementation.Tako;
using System.Windows;
using System;
using System.Windows.Threading;

namespace Cognex.InSight3D.Services
{
    public class HighResolutionAndTextureProgress : IProgress<double>
    {
        public HighResolutionAndTextureProgress(Tako3DWrapper takoWrapper)
        {
            this.takoWrapper = takoWrapper;
        }

        public void Report(double value)
        {
            if (takoWrapper.Dispatcher.CheckAccess() == false)
            {
                // Invoke is synchronous, so the caller waits until the recursive call has run on
                // the dispatcher thread and taken the else branch.
                takoWrapper.Dispatcher.Invoke(() => Report(value));
            }
            else
            {
                takoWrapper.HighResolutionProgress = value;
            }
        }

        public void Reset()
        {
            if (takoWrapper.Dispatcher.CheckAccess() == false)
            {
                takoWrapper.Dispatcher.Invoke(() => Reset());
            }
            else
            {
                // Only the progress value is cleared; ProgressTextValue keeps its last text.
                takoWrapper.HighResolutionProgress = 0;
            }
        }


        public void SetText(string value)
        {
            if (takoWrapper.Dispatcher.CheckAccess() == false)
            {
                takoWrapper.Dispatcher.Invoke(() => SetText(value));
            }
            else
            {
                takoWrapper.ProgressTextValue = value;
            }
        }

        Tako3DWrapper takoWrapper;
    }
}
