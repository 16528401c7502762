/*
 * Event data carrying one flag, RestoreProcSet, fixed at construction and read-only afterwards.
 */
using System;

namespace Cognex.Explorer.InSight
{
    public class EmulatorChangedEventArgs : EventArgs
    {
        public EmulatorChangedEventArgs(bool restoreProcSet)
        {
            RestoreProcSet = restoreProcSet;
        }

        public bool RestoreProcSet { get; }
    }
}
