using System;

namespace Cognex.Designer.Sequences.IDE.Internal
{
    /// <summary>
    /// Event data that carries one value, such as the pin that a mouse event happened on.
    /// </summary>
    public class GenericEventArgs<T> : EventArgs
    {
        public GenericEventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; }
    }
}
