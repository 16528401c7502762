namespace Cognex.Designer.Core.Internal.Process
{
    /// <summary>
    /// This provider serves to create a heartbeat timer.
    /// </summary>
    public interface IHeartBeatProvider
    {
        /// <summary>
        /// Creates the heart beat.
        /// </summary>
        /// <param name="interval"> heart beat interval in ms. </param>
        /// <param name="autoStart"> start the Beating upon creation </param>
        ITimer CreateHeartBeat(double interval, bool autoStart);
    }
}
