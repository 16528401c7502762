/*
 * Forces a full GC.Collect on every Nth garbage-collection request raised by any subscribed job,
 * where N is the parent manager's GarbageCollectionInterval and the manager's GarbageCollection
 * flag can turn collection off. AddJob and RemoveJob attach and detach a job's request event, and
 * Shutdown detaches from every job the parent holds at that moment. Start and end events are
 * written to the real-time event log around each collection.
 */
using System;
using Cognex.VisionPro.QuickBuild;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    // see CR 560546
    internal sealed class CogGarbageCollector
    {
        private int _gcIntervalCounter = 0;
        private CogJobManager _parent = null;
        private readonly object _gcIntervalCounterLock = new object();
        internal CogGarbageCollector(CogJobManager parent)
        {
            _parent = parent;
            CogRTEventLogger.SetupEvent("GC Start", "GC_Start", CogRTEventTypeConstants.Simple);
            CogRTEventLogger.SetupEvent("GC End", "GC_End", CogRTEventTypeConstants.Simple);
        }

        private CogGarbageCollector()
        {
        }

        internal void RunGarbageCollector()
        {
            lock (_gcIntervalCounterLock)
            {
                _gcIntervalCounter++;
                // The counter resets whenever the interval is reached, even with collection
                // disabled. With an interval of 3, calls 3, 6 and 9 collect; an interval of 1 or
                // less collects on every call.
                if (_gcIntervalCounter >= _parent.GarbageCollectionInterval)
                {
                    if (_parent.GarbageCollection)
                    {
                        CogRTEventLogger.LogEvent("GC_Start");
                        GC.Collect();
                        CogRTEventLogger.LogEvent("GC_End");
                    }
                    _gcIntervalCounter = 0;
                }
            }
        }

        private void GarbageCollection(object sender, CogJobActionEventArgs e)
        {
            RunGarbageCollector();
        }

        internal void AddJob(CogJob job)
        {
            job.GarbageCollectionRequested += new CogJob.CogGCRequestedEventHandler(GarbageCollection);
        }

        internal void RemoveJob(CogJob job)
        {
            // Removing a freshly created delegate works because delegates compare equal by target
            // and method.
            job.GarbageCollectionRequested -= new CogJob.CogGCRequestedEventHandler(GarbageCollection);
        }

        internal void Shutdown()
        {
            for (int i = 0; i < _parent.JobCount; i++)
            {
                CogJob job = _parent.Job(i);
                job.GarbageCollectionRequested -= new CogJob.CogGCRequestedEventHandler(GarbageCollection);
            }
        }
    }
}
