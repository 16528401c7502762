/*
 * Holds the Web HMI server options as a serializable project setting whose editable properties
 * raise PropertyChanged only when a new value differs from the stored one. A new instance starts
 * with ports 80 and 443, gateway logs off and fixed default strings for the root directory and
 * frame options; HTTPS, Enabled and the password stay at their type defaults. Name and
 * RequiredFeature are read-only and not data members, so they are not written with the rest.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.VisionPro.Implementation.Web
{
    [DataContract(Name = "HmiWebServerSettings")]
    public class HmiWebServerSettings : IProjectSetting, INotifyPropertyChanged
    {
        /// <summary>
        /// 'key' value for the settings location
        /// </summary>
        public const string Key = "Web HMI";

        #region INotifyPropertyChange Implementation
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so each setter raises the event
        /// for itself without passing a string.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            // Copying to a local means a handler removed between the null check and the call
            // cannot turn into a null invocation.
            var handler = PropertyChanged;
            if (handler == null)
                return;

            handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        public HmiWebServerSettings()
        {
            HttpPort = 80;
            HttpsPort = 443;
            UserRootDirectory = "USER_ROOT_DIRECTORY_DEFAULT";
            EnableGatewayLogs = false;
        }

        [DataMember]
        public string CertificatePassword
        {
            get { return _encryptedCertificatePassword; }
            set
            {
                // String equality here is by value, so assigning an equal string, or null over
                // null, raises no event.
                if (value == _encryptedCertificatePassword)
                    return;

                _encryptedCertificatePassword = value;
                OnPropertyChanged();
            }
        }

        [DataMember]
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                    return;

                _enabled = value;
                OnPropertyChanged();
            }
        }


        [DataMember]
        public bool EnableGatewayLogs
        {
            get { return _enableGatewayLogs; }
            set
            {
                if (_enableGatewayLogs == value)
                    return;

                _enableGatewayLogs = value;
                OnPropertyChanged();
            }
        }

        [DataMember]
        public bool EnableHttps
        {
            get { return _enableHttps; }
            set
            {
                if (_enableHttps == value)
                    return;

                _enableHttps = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// No range check is made; any int is stored.
        /// </summary>
        [DataMember]
        public int HttpPort
        {
            get { return _httpPort; }
            set
            {
                if (_httpPort == value)
                    return;

                _httpPort = value;
                OnPropertyChanged();
            }
        }

        [DataMember]
        public int HttpsPort
        {
            get { return _httpsPort; }
            set
            {
                if (_httpsPort == value)
                    return;

                _httpsPort = value;
                OnPropertyChanged();
            }
        }

        [DataMember]
        public string UserRootDirectory
        {
            get { return _userRootDirectory; }
            set
            {
                if (_userRootDirectory == value)
                    return;

                _userRootDirectory = value;
                OnPropertyChanged();
            }
        }

        [DataMember]
        public string XFrameOptions
        {
            get { return _xFrameOptions; }
            set {
                if (_xFrameOptions == value)
                    return;

                _xFrameOptions = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// DataContractSerializer skips constructors and field initializers when it rebuilds an
        /// object, so _Name can be null then; the fallback keeps the name equal to the Key
        /// constant.
        /// </summary>
        public string Name
        {
            get { return _Name ?? "Web HMI"; }
        }

        public string RequiredFeature
        {
            get { return _RequiredFeature; }
        }

        private string _encryptedCertificatePassword;
        private bool _enabled;
        private bool _enableGatewayLogs;
        private bool _enableHttps;
        private int _httpPort;
        private int _httpsPort;
        private string _userRootDirectory;
        /// <summary>
        /// This initializer supplies the frame options default, which the constructor does not
        /// assign.
        /// </summary>
        private string _xFrameOptions = "X_FRAME_OPTIONS_DEFAULT";

        private readonly string _Name = "Web HMI";
        private readonly string _RequiredFeature;
    }
}
