using System;

namespace Cognex.Designer.VisionPro.Interfaces
{
    /// <summary>
    /// Locks images and records (with their coordinate space trees) against use on other threads
    /// while one thread reads or writes them.
    /// </summary>
    public interface IImageAccessLocker
    {
        /// <summary>
        /// Takes the lock of the object, waiting at most timeout milliseconds; false when that ran out.
        /// </summary>
        bool AcquireLock(object objectToLock, int timeout = 10000);

        /// <summary>
        /// Takes the lock, runs the action and releases the lock again.
        /// </summary>
        void LockExecuteRelease(object objectToLock, Action action, int timeout = 10000);

        /// <summary>
        /// Releases a lock taken with AcquireLock.
        /// </summary>
        void ReleaseLock(object objectToRelease);
    }
}
