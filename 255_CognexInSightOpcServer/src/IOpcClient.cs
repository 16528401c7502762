/*
 * Defines a sensor client that extends the statistics contract with connect, disconnect and close
 * operations, a settable IInSightConnection, running and connected flags, timeouts, and a
 * StateChanged event.
 */
namespace Cognex.InSight.Opc.Server
{
    public interface IOpcClient : IOpcClientStats
    {
        void Close();

        IInSightConnection Connection
        {
            get;
            set;
        }

        bool IsRunning
        {
            get;
        }

        bool IsConnected
        {
            get;
        }

        event ClientStateChangedEventHandler StateChanged;

        void Connect();

        void Disconnect();

        string Name
        {
            get;
        }

        int RetryTimeout
        {
            get;
        }

        int DisconnectTimeout
        {
            get;
        }

        string Identifier
        {
            get;
        }
        /// <summary>
        /// This is the only bool member here with a setter.
        /// </summary>
        bool RetryAfterFailedConnect { get; set; }
    }
}
