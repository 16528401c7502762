using System;
using System.Runtime.InteropServices;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// Implements a smart pointer for ITelvarenReferenceCount derived objects.
    /// </summary>
    /// <typeparam name="T"><see cref="ITelvarenReferenceCount"/> Derived class
    /// or <see cref="IServiceProvider"/> implementer.</typeparam>
    /// <remarks>A call to <see cref="Set"/> will automatically add an internal
    /// reference to the passed object.  If <typeparamref name="T"/> implements
    /// the <see cref="ITelvarenReferenceCount"/> interface, it will be used directly,
    /// while if it implements <see cref="IServiceProvider"/> the container will
    /// be utilized and return upon a call to <b>GetService(typeof(ITelvarenReferenceCount))</b>;
    /// otherwise <see cref="Set"/> behaves in a similar way to the overloaded
    /// assignment operator. <typeparamref name="T"/> does not 
    /// implement <see cref="IDisposable"/> directly, but rather
    /// uses <see cref="ITelvarenReferenceCount"/> to control the lifetime
    /// of the object it manages.</remarks>
    /// <example><code>
    /// TelvarenReferenceHandle&lt;TelvarenFoo&gt; myFoo = new TelvarenReferenceHandle&lt;TelvarenFoo&gt;();
    /// </code></example>
    [ComVisible(false)]
    public struct TelvarenReferenceHandle<T> where T : class
    {
        /// <summary>
        /// Being a struct, copying a handle copies the reference without adding a count, so only
        /// one copy should ever call Set or Attach for a given object.
        /// </summary>
        private T _obj;

        /// <summary>
        /// Assignment of object.
        /// </summary>
        /// <remarks>This method adds a reference to the new object, if not null, 
        /// and releases the old when off stack.</remarks>
        /// <param name="obj">Derived <see cref="ITelvarenReferenceCount"/> implementer.</param>
        public void Set(T obj)
        {
            // Setting the object already held is a no-op; without this, Attach would release the
            // only reference and could dispose the object before the new reference is added.
            if (ReferenceEquals(obj, _obj))
            {
                return;
            }

            // The old object is released before the new one gains its reference; this is safe only
            // because the same-object case returned above.
            Attach(obj);
            
            if (obj is ITelvarenReferenceCount)
            {
                (obj as ITelvarenReferenceCount).AddReference();
            }
            else if (obj is IServiceProvider)
            {
                // An object that is neither counted directly nor provides a counter through
                // GetService is stored without any reference being taken.
                ITelvarenReferenceCount refCount =
                    (obj as IServiceProvider).GetService(typeof(ITelvarenReferenceCount)) as ITelvarenReferenceCount;

                if (refCount != null)
                {
                    refCount.AddReference();
                }
            }
        }

        /// <summary>
        /// Access to the wrapped object.
        /// </summary>
        /// <returns><typeparamref name="T"/> encapsulated by this helper.</returns>
        public T Get()
        {
            return _obj;
        }

        /// <summary>
        /// "Stealth" release of wrapped object for, ie. returning reference.
        /// </summary>
        /// <returns><typeparamref name="T"/> encapsulated by this helper, keeping
        /// the reference held by this helper.</returns>
        /// <remarks>The wrapped object is handed over without releasing its reference,
        /// similar to handing over a COM pointer without calling Release.</remarks>
        public T Detach()
        {
            // Ownership of the reference moves to the caller, who must later Dispose it or Attach
            // it to another handle.
            T obj = _obj;
            _obj = null;

            return obj;
        }

        /// <summary>
        /// Attach to previously owned object without incrementing reference counter.
        /// </summary>
        /// <param name="obj"><typeparamref name="T"/> previously referenced
        /// by another smart pointer and detached.</param>
        /// <remarks>Decrements reference counter on currently owned object (&lt;t&gt;this&lt;/t&gt;)
        /// if non-null. If <typeparamref name="T"/> implements <see cref="ITelvarenReferenceCount"/>
        /// interface, it will be used directly, otherwise the container's implementation will be utilized.
        /// <see cref="IServiceProvider"/> is then queried for an explicit
        /// <see cref="ITelvarenReferenceCount"/> implementer. If we cannot get
        /// at a reference counter, the object will be leaked.</remarks>
        public void Attach(T obj)
        {
            // Releases one reference on the current object; the new object is stored without
            // AddReference, matching a reference detached earlier from another handle.
            if (_obj is ITelvarenReferenceCount)
            {
                (_obj as ITelvarenReferenceCount).Dispose();
            }
            else if (_obj is IServiceProvider)
            {
                ITelvarenReferenceCount refCount =
                    (_obj as IServiceProvider).GetService(typeof(ITelvarenReferenceCount)) as ITelvarenReferenceCount;

                if (refCount != null)
                {
                    refCount.Dispose();
                }                
            }

            // Passing null here releases the current object and leaves the handle empty.
            _obj = obj;
        }
    }
}
