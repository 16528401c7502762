namespace System.Threading
{
    /// <summary>
    /// Specifies the method that will be called when an operation is dispatched 
    /// to a SynchronizationContext object via the Send or Post methods.
    /// </summary>
    /// <param name="state">
    /// A System.Object containing information to be used 
    /// by the callback method.
    /// </param>
    public delegate void SendOrPostCallback(Object state);
}
