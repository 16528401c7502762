namespace System.Threading
{
    /// <summary>
    /// Runs a delegate with its arguments on another thread, as ISynchronizeInvoke.Invoke and
    /// BeginInvoke do; MySynchronizationContext sends and posts through two of these.
    /// </summary>
    public delegate object SyncContextCallback(Delegate method, object[] args);
}
