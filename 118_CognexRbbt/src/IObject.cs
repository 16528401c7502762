using System;
using Cognex.Rbbt.Interop;

namespace Cognex.Rbbt
{
    /// <summary>
    /// An interface that all Cognex.ObjectModelInterop.Rbbt classes should implement if they are
    /// to be exported to C++. This means that all objects that inherit Cognex.ObjectModelInterop.Rbbt.Object will
    /// return a valid handle via the Handle property. <see cref="IInteropHandle" />
    /// </summary>
    public interface IObject
    {
        /// <summary>
        /// A handle to the internal state of a Cognex.ObjectModelInterop.Rbbt.Object instance.
        /// </summary>
        IInteropHandle Handle { get; }
    }
}
