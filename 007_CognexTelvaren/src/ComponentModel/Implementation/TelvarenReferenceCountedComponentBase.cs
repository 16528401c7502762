/*
 * Counts the references held on a component: each AddReference adds one, and each Dispose removes
 * one and calls Dispose(true) once fewer than one reference remains.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <exclude />
    [ComVisible(false)]
    public class TelvarenReferenceCountedComponentBase : TelvarenComponentBase, ITelvarenReferenceCount, IDisposable
    {
        private int _referenceCount;

        protected TelvarenReferenceCountedComponentBase(string browseName, string displayName, string description) : base(
            browseName, displayName, description)
        {
        }

        public void Dispose()
        {
            _referenceCount--;
            // A component that never had AddReference called starts at zero, so its first Dispose
            // takes the count to minus one and disposes at once.
            if (_referenceCount < 1)
            {
                Dispose(true);
            }
        }

        int ITelvarenReferenceCount.AddReference()
        {
            return _referenceCount = _referenceCount + 1;
        }
    }
}
