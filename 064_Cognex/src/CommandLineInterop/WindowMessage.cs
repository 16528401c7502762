namespace CommandLineInterop
{
    /// <summary>
    /// A window message identifier (the WM_ codes of the window procedure) as the window-procedure
    /// handler receives it; its callers name no message, so none is listed here.
    /// </summary>
    internal enum WindowMessage
    {
    }
}
