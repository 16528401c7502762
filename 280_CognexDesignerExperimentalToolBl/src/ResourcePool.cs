/*
 * Lends a fixed set of resources to concurrent callers, one resource per caller, and makes callers
 * wait while all are in use. A semaphore counts free resources and a locked queue holds them.
 * Dispose waits until every resource is back before disposing the semaphore.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Cognex.Designer.Experimental.ToolBlockScaler
{
    internal class ResourcePool<T> : IDisposable
    {
        private readonly int _poolSize;
        private readonly Queue<T> _resources;
        private readonly SemaphoreSlim _semaphore;

        public ResourcePool(T[] resources)
        {
            if (resources == null)
                throw new ArgumentNullException(nameof(resources));
            _poolSize = resources.Length;
            _resources = new Queue<T>(resources);
            // The count starts at the array length, so with an empty array every UseResource call
            // waits forever.
            _semaphore = new SemaphoreSlim(resources.Length);
        }
        
        public void Dispose()
        {
            // Taking all permits waits for borrowed resources; with four in use by one action,
            // Dispose blocks until it returns.
            for (int i = 0; i < _poolSize; ++i)
                _semaphore.Wait();
            _semaphore.Dispose();
        }

        /// <summary>
        /// Number of currently available resources in this pool
        /// </summary>
        public int AvailableResourceCount => _semaphore.CurrentCount;

        /// <summary>
        /// Locks a thread until another resource is freed and then executes the action provided
        /// </summary>
        /// <param name="action">Action to perform with the resource</param>
        public void UseResource(Action<T> action)
        {
            if (action == null)
                throw new ArgumentNullException(nameof(action));

            // Holding a permit guarantees the queue is non-empty, so Dequeue cannot throw.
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
                // Runs even when the action throws, so the pool never loses a resource.
                lock (_resources)
                {
                    _resources.Enqueue(resource);
                }
                _semaphore.Release();
            }
        }
    }
}
