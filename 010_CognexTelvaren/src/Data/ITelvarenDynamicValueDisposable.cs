using System;

namespace Cognex.Telvaren.Data
{
    /// <summary>
    /// A dynamic value that holds something to release; a binding disposes it when it lets go of it.
    /// </summary>
    public interface ITelvarenDynamicValueDisposable : ITelvarenDynamicValue, IDisposable
    {
    }

    public interface ITelvarenDynamicValueDisposable<T> : ITelvarenDynamicValue<T>, ITelvarenDynamicValueDisposable
    {
    }
}
