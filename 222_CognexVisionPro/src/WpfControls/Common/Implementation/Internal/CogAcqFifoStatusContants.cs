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
        Disconnecting
    } 
}
