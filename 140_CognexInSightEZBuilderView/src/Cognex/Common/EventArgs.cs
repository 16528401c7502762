namespace Cognex.Common
{
    /// <summary>Event data holding one value (the links tree's selected tool or property).</summary>
    public class EventArgs<T> : System.EventArgs
    {
        public EventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; }
    }
}
