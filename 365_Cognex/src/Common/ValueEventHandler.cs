namespace Cognex.Common
{
    /// <summary>
    /// A generic delegate defining an event handler delegate that is particuarly useful for 
    /// value-returning events. 
    /// </summary>
    /// <typeparam name="T">The type of the value to be returned from the event.</typeparam>
    /// <param name="sender">The event's sender.</param>
    /// <param name="args">The data associated with the event.</param>
    /// <seealso cref="ValueEventArgs{T}"/>
    public delegate void ValueEventHandler<T>(object sender, ValueEventArgs<T> args);
}
