/*
 * Serializes thread access to VisionPro images and records by locking the record itself and every
 * coordinate space tree reachable from it, always in the same order. A shared dictionary maps each
 * locked object to a private sync object and a reference count. TryAcquireLock and
 * ReleaseSingleLock keep that count in step with Monitor enter and exit. AcquireLock takes the
 * record first and then its trees depth-first, and undoes its partial work if any step fails;
 * ReleaseLock walks the same list backwards. Each successful AcquireLock must be matched by one
 * ReleaseLock on the same thread, because Monitor ownership belongs to a thread.
 */
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace Cognex.Designer.VisionPro.Common.Internal
{
    /// <summary>
    /// [Shared] makes the composition container hand out a single instance, so every importer uses
    /// the same SyncInfos table and therefore the same locks.
    /// </summary>
    [Shared]
    [Export(typeof(IImageAccessLocker))]
    class ImageAccessLocker : IImageAccessLocker
    {
        /// <summary>
        /// Milliseconds. This limit applies to each lock attempt separately, so locking a record
        /// with three trees can wait up to four times this long.
        /// </summary>
        internal const int LockTimeout = 10000; //10 seconds
        static readonly ILogger logger = LogManager.GetLogger(typeof(ImageAccessLocker));
        /// <summary>
        /// Keyed by the locked image, tree or record itself and guarded by locking the dictionary.
        /// An entry exists only while its count is above zero.
        /// </summary>
        internal readonly Dictionary<object, SyncInfo> SyncInfos = new Dictionary<object, SyncInfo>();

        internal class SyncInfo
        {
            /// <summary>
            /// Counts threads holding the lock plus threads waiting for it, so the entry and its
            /// SyncObj survive while anyone may still enter.
            /// </summary>
            internal int ReferenceCount { get; set; }
            internal object SyncObj { get; set; }
        }


        public bool AcquireLock(object objectToLock, int timeout = LockTimeout)
        {
            System.Diagnostics.Stopwatch sw;
            string timeoutMessage;
            var success = false;

            // Locking a record before its trees gives every caller the same outer-to-inner order.
            if(objectToLock is ICogRecord)
            {
                var recordAcquired = TryAcquireLock(objectToLock, timeout);
                if (!recordAcquired)
                    return false;
            }

            List<CogCoordinateSpaceTree> trees = GetTreesFromObject(objectToLock);

            sw = new Stopwatch();
            sw.Start();
            int acquiredTrees = 0;
            // All stops at the first tree that times out, so acquiredTrees equals the failing
            // index. For example, with trees [t0,t1,t2] and t1 failing, it is 1, and only t0 is
            // rolled back below.
            success = trees.All(o =>
            {
                var acquired = TryAcquireLock(o, timeout);
                if (acquired)
                    acquiredTrees++;
                return acquired;
            });
            sw.Stop();

            var elapsed = sw.ElapsedMilliseconds;
            // Only acquisitions slower than 10 ms are traced.
            if (elapsed > 10)
            {
                if (success)
                    timeoutMessage = $"Object {objectToLock} acquired lock after {elapsed} ms";
                else
                    timeoutMessage = $"Lock failed to acquire object {objectToLock} after {elapsed} ms";

                logger.Trace(timeoutMessage);
            }

            if (!success)
            {
                // Rolls back in reverse order and releases the record last, so a false return
                // leaves no lock or count held.
                for (int i = acquiredTrees - 1; i >= 0; i--)
                    ReleaseSingleLock(trees[i]);

                if (objectToLock is ICogRecord)
                    ReleaseSingleLock(objectToLock);
            }

            return success;
        }

        public void LockExecuteRelease(object objectToLock, Action action, int timeout = LockTimeout)
        {
            if (AcquireLock(objectToLock, timeout) == false)
            {
                // Throwing here skips the finally block, so a lock that was never taken is never
                // released.
                throw new Exception("CognexImageAccessLocker.LockExecuteRelease: unable to acquire lock");
            }

            try
            {
                action();
            }
            finally
            {
                ReleaseLock(objectToLock);
            }
        }

        public void ReleaseLock(object objectToRelease)
        {
            // The trees are recomputed from the object's current contents, so those contents must
            // match what they were at acquire time.
            List<CogCoordinateSpaceTree> trees = GetTreesFromObject(objectToRelease);

            trees.Reverse(); //to mirror the locking 

            foreach (var coordTree in trees)
            {
                ReleaseSingleLock(coordTree);
            }

            // The record was locked first, so it is released last.
            if (objectToRelease is ICogRecord)
            {
                ReleaseSingleLock(objectToRelease);
            }
        }

        private List<CogCoordinateSpaceTree> GetTreesFromObject(object source)
        {
            List<CogCoordinateSpaceTree> trees = new List<CogCoordinateSpaceTree>();
            // A null tree adds nothing. An object that is neither an image nor a record yields an
            // empty list and locks nothing.
            if ((source as ICogImage)?.CoordinateSpaceTree != null)
                trees.Add((source as ICogImage).CoordinateSpaceTree);

            if (source is ICogRecord record)
            {
                // The same tree can appear more than once. This works because Monitor is reentrant
                // and the count rises on each entry.
                trees.AddRange(this.SearchRecordForCoordSpaceTrees(record));
            }

            return trees;
        }

        private List<CogCoordinateSpaceTree> SearchRecordForCoordSpaceTrees(ICogRecord record)
        {
            var trees = new List<CogCoordinateSpaceTree>();
            if ((record.Content as ICogImage)?.CoordinateSpaceTree != null)
                trees.Add((record.Content as ICogImage).CoordinateSpaceTree);

            if (record.SubRecords != null)
            {
                foreach (var subRecord in record.SubRecords.OfType<ICogRecord>())
                {
                    trees.AddRange(this.SearchRecordForCoordSpaceTrees(subRecord));
                }
            }
            return trees;
        }

        private void ReleaseSingleLock(object lockedObject)
        {
            object lockObject;
            lock (SyncInfos)
            {
                // The indexer throws KeyNotFoundException for an object that was never locked,
                // before any count changes.
                var syncInfo = SyncInfos[lockedObject];
                lockObject = syncInfo.SyncObj;

                syncInfo.ReferenceCount -= 1;
                // At zero, no holder or waiter remains, so the entry is dropped and a later lock
                // gets a fresh sync object.
                if (syncInfo.ReferenceCount == 0)
                {
                    SyncInfos.Remove(lockedObject);
                }
            }

            // Exits outside the dictionary lock, so other threads are not held up. This throws if
            // the calling thread does not own the object.
            Monitor.Exit(lockObject);
        }

        bool TryAcquireLock(object objectToLock, int timeout)
        {
            object lockObject;
            lock (SyncInfos)
            {
                //Add a sync object if it's not there
                if (SyncInfos.ContainsKey(objectToLock) == false)
                {
                    lockObject = new object();
                    var syncInfo = new SyncInfo { SyncObj = lockObject, ReferenceCount = 1 };
                    SyncInfos.Add(objectToLock, syncInfo);
                }
                else
                {
                    var syncInfo = SyncInfos[objectToLock];
                    lockObject = syncInfo.SyncObj;

                    // Counting this thread before it waits keeps a releasing thread from removing
                    // the entry while this thread is about to wait on its SyncObj.
                    syncInfo.ReferenceCount += 1;
                }
            }

            //Now lock the object
            if (Monitor.TryEnter(lockObject, timeout))
                return true;

            // On timeout, undoes this call's count increment so a failed attempt leaves no trace.
            // The wait above runs outside the dictionary lock, so one blocked object does not
            // stall unrelated ones.
            lock (SyncInfos)
            {
                var syncInfo = SyncInfos[objectToLock];
                syncInfo.ReferenceCount -= 1;
                if (syncInfo.ReferenceCount == 0)
                {
                    SyncInfos.Remove(objectToLock);
                }
            }
            return false;
        }
    }
}
