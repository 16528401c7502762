namespace Cognex.CogNamerProvider.Common
{
    /// <summary>
    /// Request base class for the network settings dialog.
    /// </summary>
    public class NetworkRequestBase
    {
        /// <summary>
        /// Credentials are optional; UserName and Password may stay null when the device needs no
        /// login.
        /// </summary>
        private string userName;

        /// <summary>
        /// Gets or sets desired hostname.
        /// </summary>
        public string HostName { get; set; }

        /// <summary>
        /// Gets or sets desired IP address.
        /// </summary>
        public string IPAddress { get; set; }
        
        /// <summary>
        /// Gets or sets MAC type address.
        /// </summary>
        public string MacAddress { get; set; }

        /// <summary>
        /// Gets or sets user name.
        /// </summary>
        public string UserName
        {
            get
            {
                return this.userName;
            }

            set
            {
                this.userName = value;
            }
        }

        /// <summary>
        /// Gets or sets password.
        /// </summary>
        public string Password { get; set; }
    }
}
