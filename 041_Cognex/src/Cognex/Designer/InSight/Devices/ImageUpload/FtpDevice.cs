/*
 * Abstract base for the FTP and SFTP client devices. It holds the saved remote address, user name,
 * password and port, and declares designer parameters with defaults for all but the port.
 * Subclasses add the port default and the identifier format through GetUID. The setters for the
 * three values used in those identifiers call NotifyUniqueIdentifierChanged. The reconnect, check
 * and connected overrides return true unconditionally.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Devices;
using Cognex.Designer.InSight.Devices.Properties;

namespace Cognex.Designer.InSight.Devices.ImageUpload
{
    using Resources = Cognex.Designer.InSight.Devices.Properties.Resources;
    [Parameter(typeof(Resources), 0.0F, "RemoteAddress", "RemoteAddress", typeof(string), "127.0.0.1")]
    [Parameter(typeof(Resources), 2.0F, "UserName", "UserName", typeof(string), "")]
    [Parameter(typeof(Resources), 3.0F, "Password", "Password", typeof(string), "", "encryptedpassword")]
    public abstract class FtpDevice : Device
    {
        #region Properties

        private string _userName;
        [Saved]
        public string UserName
        {
            get { return this._userName; }
            set
            {
                this._userName = value;
                // Both identifier formats begin with the user name, so a change here must signal
                // that the identifier changed.
                NotifyUniqueIdentifierChanged();
            }
        }

        private string _password;
        [Saved]
        public string Password
        {
            get { return this._password; }
            set
            {
                // There is no identifier notification here, because neither subclass puts the
                // password into its identifier.
                this._password = value;
            }
        }

        private string _remoteAddress;
        [Saved]
        public string RemoteAddress
        {
            get { return this._remoteAddress; }
            set
            {
                this._remoteAddress = value;
                NotifyUniqueIdentifierChanged();
            }
        }

        private int _portNumber;
        [Saved]
        public int PortNumber
        {
            get { return this._portNumber; }
            set
            {
                this._portNumber = value;
                NotifyUniqueIdentifierChanged();
            }
        }

        #endregion Properties

        #region Overrides

        public override bool CanReconnect()
        {
            return true;
        }

        protected override bool InternalCheck()
        {
            return true;
        }

        protected override bool InternalIsConnected()
        {
            return true;
        }

        #endregion Overrides

        #region Public methods

        [PublishedAttribute]
        public void Reconfigure(FtpClientReconnectParams config)
        {        
        }

        [PublishedAttribute]
        public FtpClientReconnectParams GetCurrentConfiguration()
        {
            return null;
        }

        #endregion Public methods
    }
}
