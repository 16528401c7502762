namespace Cognex.Telvaren.ComponentModel.Implementation
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Performs new service provider reference count managment for the class 
    /// it wraps.
    /// </summary>
    /// <typeparam name="T">The type of object the Reference Handle will manage.</typeparam>
    [ComVisible(false)]
    public struct TelvarenReferenceHandle<T>
        where T: class
    {
        /// <summary>
        /// This is a struct, so copying a handle copies the reference without counting it; only one
        /// copy should call Set or Attach.
        /// </summary>
        private T _obj;

        /// <summary>
        /// Set the object
        /// </summary>
        /// <param name="obj">The object</param>
        public void Set(T obj)
        {
            // Setting the object it already holds is a no-op, which avoids releasing and then
            // re-adding the same reference.
            if (Object.ReferenceEquals(obj, _obj))
                return;

            // Attach releases the previous object before the new one gets its added reference.
            Attach(obj);

            // Counting is taken either from the object itself or from its IReferenceCount service;
            // objects that offer neither are held without counting.
            if (obj is ITelvarenReferenceCount)
                ((ITelvarenReferenceCount)(object)obj).AddReference();
            else if (obj is IServiceProvider)
            {
                ITelvarenReferenceCount refcount =
                    (ITelvarenReferenceCount)((IServiceProvider)(object)obj).GetService(
                        typeof(ITelvarenReferenceCount));

                if (refcount != null)
                    refcount.AddReference();
            }
        }

        /// <summary>
        /// Gets the required service.
        /// </summary>
        /// <returns>
        /// The service that this reference handle holds or <see langword="null"/> if the
        /// handle is empty or the service is unavailable.
        /// </returns>
        public T Get()
        {
            return _obj;
        }

        /// <summary>
        /// Detach a service
        /// </summary>
        /// <returns>the detached service</returns>
        public T Detach()
        {
            // Hands ownership to the caller without releasing it, so the caller becomes
            // responsible for the reference.
            T result = _obj;
            _obj = null;

            return result;
        }

        /// <summary>
        /// Attach a service
        /// </summary>
        /// <param name="obj">service</param>
        public void Attach(T obj)
        {
            // Releases the reference held on the current object but does not add one for the new
            // object; use Set when a new reference is needed.
            if (_obj is ITelvarenReferenceCount)
                ((IDisposable)(ITelvarenReferenceCount)(object)_obj).Dispose();
            else if (_obj is IServiceProvider)
            {
                ITelvarenReferenceCount refcount =
                    (ITelvarenReferenceCount)((IServiceProvider)(object)_obj).GetService(
                        typeof(ITelvarenReferenceCount));

                if (refcount != null)
                    ((IDisposable)refcount).Dispose();
            }

            _obj = obj;
        }
    }
}
