namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    /// <summary>
    /// Connection states of an acquisition FIFO.
    /// </summary>
    public enum CogAcqFifoStatusContants
    {
        NotConnected,
        Initializing,
        Ready,
        Disconnecting,
        // the state the acquisition wizard's view model resets its scale switches on
        Stop
    } 
}
