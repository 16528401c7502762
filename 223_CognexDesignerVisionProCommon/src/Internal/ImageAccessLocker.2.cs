using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Common.Internal
{
    /// <summary>
    /// Class for locking VisionPro objects (derived from ICogImageBase)
    /// handling refcounting for inner coordinate trees etc., the difference is that it implements lock timeout
    /// </summary>
    [System.Composition.Export(typeof(IImageAccessLocker))]
    [System.Composition.Shared]
    internal class ImageAccessLocker : IImageAccessLocker
    {
        private static readonly ILogger s_logger = (ILogger)LogManager.GetLogger(typeof(ImageAccessLocker));

        /// <summary>
        /// Gets lock timeout in milliseconds.
        /// </summary>
        internal const int LockTimeout = 10000;

        internal class SyncInfo
        {
            internal int ReferenceCount { get; set; }

            internal object? SyncObj { get; set; }
        }

        /// <summary>
        /// SyncObj will stand like an key for stored info in dictionary
        /// ReferenceCount will remember how many times was SyncObj Locked with BlockLockTimeout
        /// In the end the SyncObj will be removed from Dictionary if ReferenceCount will be 0
        /// </summary>
        internal readonly Dictionary<object, SyncInfo> SyncInfos;

        public ImageAccessLocker() { SyncInfos = new Dictionary<object, SyncInfo>(); }

        /// <summary>
        /// Pass the object (instance of ICogImage, ICogRecord) and try to lock it.
        /// Use this method for things that MustBePreLocked.
        /// If the method returns false you should do nothing with the object! You're going to crash the app!
        /// If return is true, just call the action.
        /// </summary>
        public bool AcquireLock(object objectToLock, int timeout = LockTimeout)
        {
            // Records are locked as a whole before their image trees. The record lock is taken
            // only for ICogRecord inputs, so ReleaseLock releases it under the same condition.
            if(objectToLock is ICogRecord && !this.tryLockBlockTimeout(objectToLock, timeout))
            {
                return false;
            }

            // An image contributes its own tree. A record contributes the trees of its content and
            // of every nested subrecord, so one call can lock many trees.
            var spaceTrees = GetCoordinateSpaceTreesForLocking(objectToLock);

            var sw = Stopwatch.StartNew();

            // All stops at the first tree that fails to lock. The trees after it are not
            // attempted.
            var lockedTrees = new List<CogCoordinateSpaceTree>();
            var lockAcquired = spaceTrees.All(o =>
                                              {
                                                  if(!this.tryLockBlockTimeout(o, timeout))
                                                      return false;
                                                  lockedTrees.Add(o);
                                                  return true;
                                              });

            sw.Stop();

            var time                 = sw.ElapsedMilliseconds;
            // The threshold is in milliseconds. It only decides whether a trace message is
            // written; it never changes the result.
            var warningTakeTooLongMs = 10;

            if(time > warningTakeTooLongMs)
            {
                var message = lockAcquired
                                  ? $"tryLockBlockTimeout  for  OBJ = {objectToLock}  time:  {time} milisec.  Try to lock the object, sum of time for all locks could cause a problem"
                                  : $"tryLockBlockTimeout  for  OBJ = {objectToLock}  time:  {time} milisec.  Try to lock the object but don't have success for get lock, object probably locked somewhere, sum of time for all locks could cause a problem";

                s_logger.Trace(message);
            }

            if(!lockAcquired)
            {
                lockedTrees.Reverse();
                foreach(var o in lockedTrees)
                {
                    this.releaseLock(o);
                }

                if(objectToLock is ICogRecord)
                {
                    this.releaseLock(objectToLock);
                }
            }

            return lockAcquired;
        }

        /// <summary>
        /// Lock, execute action and release.
        /// </summary>
        public void LockExecuteRelease(object objectToLock
                                     , Action     action
                                     , int        timeout = LockTimeout)
        {
            // The action runs only while every lock is held. The finally block releases the locks
            // even when the action throws.
            if(AcquireLock(objectToLock, timeout))
            {
                try { action(); }
                finally { ReleaseLock(objectToLock); }
            }
            else
            {
                // When the lock is not acquired, the action is never run.
                throw new Exception("Can't acquire lock, modification not allowed");
            }
        }

        /// <summary>
        /// Use this method if you're going to release BEFORE the next acquire lock.
        /// Behaviour depends on the object type (ICogImage, CogRecord...)
        /// There is no guarantie that the state of the object as a whole will be unlocked or locked after the method execution.
        /// Ex: A couple of ICogImage may be locked from a record but unlocked from another.
        /// </summary>
        public void ReleaseLock(object objectToRelease)
        {
            var spaceTrees = GetCoordinateSpaceTreesForLocking(objectToRelease);
            // Releasing the trees in reverse order mirrors AcquireLock, which locks them first to
            // last.
            spaceTrees.Reverse();

            foreach(var o in spaceTrees)
            {
                this.releaseLock(o);
            }

            // The record lock was taken before the trees, so it is released after them.
            if(objectToRelease is ICogRecord)
            {
                this.releaseLock(objectToRelease);
            }
        }

        /// <summary>
        /// Convert the object to array of CogCoordinateSpaceTree involved in lock.
        /// The new instance is returned every time.
        /// </summary>
        private List<CogCoordinateSpaceTree> GetCoordinateSpaceTreesForLocking(object a)
        {
            // A new list is built on every call, so ReleaseLock can reverse it without affecting
            // other callers.
            var res = new List<CogCoordinateSpaceTree>();

            var imageBase = a as ICogImage;
            if(imageBase?.CoordinateSpaceTree != null)
            {
                res.Add(imageBase.CoordinateSpaceTree);
            }

            var record = a as ICogRecord;
            if(record != null)
            {
                // This calls the ICogRecord overload, which walks the subrecords recursively.
                res.AddRange(GetCoordinateSpaceTreesForLocking(record));
            }

            return res;
        }

        /// <summary>
        /// Recursive loop on subrecords - get all the CoordinateSpaceTrees
        /// </summary>
        private List<CogCoordinateSpaceTree> GetCoordinateSpaceTreesForLocking(ICogRecord r)
        {
            var res = new List<CogCoordinateSpaceTree>();

            var contentImage = r.Content as ICogImage;
            if(contentImage?.CoordinateSpaceTree != null)
            {
                res.Add(contentImage.CoordinateSpaceTree);
            }

            // A null SubRecords ends recursion at this record. Entries that are not ICogRecord are
            // skipped by OfType.
            if(r.SubRecords != null)
            {
                foreach(var subRecord in r.SubRecords.OfType<ICogRecord>())
                {
                    res.AddRange(GetCoordinateSpaceTreesForLocking(subRecord));
                }
            }

            return res;
        }

        /// <summary>
        /// Helper method - unlock the lock regardless of the CoordinateSpace type
        /// </summary>
        private void releaseLock(object a)
        {
            object? sync;

            lock(SyncInfos)
            {
                // This throws KeyNotFoundException if the object has no entry, for example when
                // releasing something that was never locked through this instance.
                var tmpInfo = SyncInfos[a];
                sync = tmpInfo.SyncObj;

                tmpInfo.ReferenceCount =   tmpInfo.ReferenceCount - 1;
                // The entry is removed at zero, so the next lock on the same object creates a
                // fresh sync object.
                if(tmpInfo.ReferenceCount == 0)
                    SyncInfos.Remove(a);
            }

            // Monitor.Exit is called outside the dictionary lock, so other threads are not blocked
            // while it runs. It must be called on the thread that entered the monitor.
            Monitor.Exit(sync!);
        }

        /// <summary>
        /// Helper method - if the object already locked by this thread then returns true
        /// otherwise if locking is succeeded returns true and if locking task fails after
        /// waiting BlockLockTimeout (milisec) result is false and someone else locked the object
        /// </summary>
        private bool tryLockBlockTimeout(object a, int timeout)
        {
            object? sync;

            lock(SyncInfos)
            {
                // The dictionary lock is held only for bookkeeping. The possibly long wait in
                // TryEnter happens after it is released, so waiting here does not block unrelated
                // objects.
                if(!SyncInfos.ContainsKey(a))
                {
                    sync = new object();
                    SyncInfos.Add(a, new SyncInfo { SyncObj  = sync, ReferenceCount = 1 });
                }
                else
                {
                    var tmpInfo = SyncInfos[a];
                    sync = tmpInfo.SyncObj;
                    var refCnt = tmpInfo.ReferenceCount;
                    // The count is raised before TryEnter, so every call counts, including
                    // re-entry by the same thread, which Monitor allows.
                    tmpInfo.ReferenceCount = refCnt + 1;
                }
            }

            // Monitor is reentrant. A thread that already owns this sync object gets true
            // immediately; any other thread waits up to the timeout in milliseconds.
            if(Monitor.TryEnter(sync!, timeout))
                return true;

            // A failed wait takes its count back, so the entry is removed once no one holds it.
            lock(SyncInfos)
            {
                var tmpInfo = SyncInfos[a];
                tmpInfo.ReferenceCount = tmpInfo.ReferenceCount - 1;
                if(tmpInfo.ReferenceCount == 0)
                    SyncInfos.Remove(a);
            }

            return false;
        }
    }
}
