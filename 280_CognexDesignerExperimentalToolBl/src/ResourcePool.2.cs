/*
 * Lends out a fixed set of items to one caller each: a semaphore sized to the array counts free
 * items and a locked queue holds them. UseResource blocks until an item is free, runs the action
 * on it, and returns the item even when the action throws.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Cognex.Designer.Experimental.ToolBlockScaler
{
    /// <summary>
    /// Simple thread safe resource pool, useful in async patterns or parallel resource contention
    /// </summary>
    internal class ResourcePool<T> : IDisposable
    {
        private readonly int _poolSize;
        private readonly Queue<T> _resources;
        private readonly SemaphoreSlim _semaphore;

        public ResourcePool(T[] resources)
        {
            if (resources == null) throw new ArgumentNullException(nameof(resources));

            _poolSize = resources.Length;
            _resources = new Queue<T>(resources);
            _semaphore = new SemaphoreSlim(resources.Length);
        }

        public void Dispose()
        {
            // Taking every permit blocks until all lent items are back, and only then is the
            // semaphore disposed.
            for (var i = 0; i < _poolSize; i++) _semaphore.Wait();

            _semaphore.Dispose();
        }

        public int AvailableResourceCount => _semaphore.CurrentCount;

        public void UseResource(Action<T> action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));

            // Waiting first guarantees the queue is not empty when Dequeue runs, because permits
            // never exceed queued items.
            _semaphore.Wait();
            T resource;

            lock (_resources)
            {
                resource = _resources.Dequeue();
            }

            try
            {
                action(resource);
            }
            finally
            {
                lock (_resources) _resources.Enqueue(resource);
                _semaphore.Release();
            }
        }
    }
}
