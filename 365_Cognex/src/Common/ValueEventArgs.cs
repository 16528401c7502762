using System;

namespace Cognex.Common
{
    /// <summary>
    /// <see cref="EventArgs"/> which adds a value.
    /// </summary>
    /// <typeparam name="T">The type of <see cref="Value"/>.</typeparam>
    public class ValueEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Value is fixed at construction; handlers cannot change it.
        /// </summary>
        public ValueEventArgs(T value)
        {
            this.Value = value;
        }

        /// <summary>
        /// The custom value.
        /// </summary>
        public T Value { get; private set; }
    }
}
