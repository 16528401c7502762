using Cognex.InSight;
using Cognex.InSight.Sensor;

using IResource = Cognex.InSight.Controls.Display.Resources.InSightDisplay;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Copies FTP settings into the view, validates the local port, and writes the view back on OK.
    /// </summary>
    public class FtpSettingsController
    {
        private readonly IFtpSettingsView mView;
        private SolmetorFtpSettings mFtpSettings;
        /// <summary>
        /// -1 until SetTelnetPort is called, so no real port conflicts before then.
        /// </summary>
        private int mTelnetPort = -1;

        //----------------------------------------------
        public FtpSettingsController(IFtpSettingsView view)
        {
            mView = view;
        }

        public SolmetorFtpSettings Subject
        {
            get { return mFtpSettings; }
            set
            {
                mFtpSettings = value;
                if ( mFtpSettings != null )
                {
                    mView.IdleTimeout = mFtpSettings.IdleTimeout;
                    mView.ReadTimeout = mFtpSettings.ReadTimeout;
                    mView.ConnectionRetries = mFtpSettings.ConnectionRetries;
                    mView.LocalPort = mFtpSettings.LocalPort;
                    mView.RemotePort = mFtpSettings.RemotePort;
                    mView.PassiveTransfersEnabled = mFtpSettings.PassiveTransfersEnabled;
                   
                    // local port might conflict with telnet port
                    VerifyLocalPort();
                }
            }
        }

        public void SetTelnetPort(int port)
        {
            mTelnetPort = port;
            
            // local port might conflict with telnet port
            VerifyLocalPort();
        }


        /// <summary>
        /// Verifies that then local port being set on the sensor does not conflict
        /// with the telnet port being set on the sensor, since they are both normally
        /// listening on the same particular IP address.
        /// </summary>
        void VerifyLocalPort()
        {
            // check for conflict with telnet port
            bool canAccept = mView.LocalPort != mTelnetPort;
    
            mView.LocalPortError = (!canAccept) ? IResource.PortIsReserved : string.Empty;
            mView.CanAccept = canAccept;
        }


        // ----- changed handlers
        public void OnIdleTimeoutChanged( int timeout )
        {
        }

        public void OnReadTimeoutChanged( int timeout )
        {
        }

        public void OnConnectionRetriesChanged( int retries )
        {
            // nothing to change
        }

        public void OnLocalPortChanged( int port )
        {
            VerifyLocalPort();
        }

        public void OnRemotePortChanged( int port )
        {
            // nothing to verify
        }

        public void OnPassiveTransfersEnabledChanged( bool enabled )
        {
            // nothing to change.
        }


        public void OnOK()
        {
            if ( mFtpSettings != null )
            {
                // Only runs with a subject set; without one OK changes nothing.
                mFtpSettings.IdleTimeout = mView.IdleTimeout;
                mFtpSettings.ReadTimeout = mView.ReadTimeout;
                mFtpSettings.ConnectionRetries = mView.ConnectionRetries;
                mFtpSettings.LocalPort = mView.LocalPort;
                mFtpSettings.RemotePort = mView.RemotePort;
                mFtpSettings.PassiveTransfersEnabled = mView.PassiveTransfersEnabled;
            }
        }

    }
}
