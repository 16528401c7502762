namespace Cognex.Telvaren.ComponentModel.Implementation
{
    using Cognex.Telvaren.Geometry;
    using Cognex.Telvaren.Imaging;
    using Cognex.Telvaren.Serialization;
    using Cognex.Telvaren.View;
    using Cognex.Telvaren.View.Implementation;
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    /// <summary>
    /// Object to represent a single unit of TELVAREN Systems.
    /// </summary>
    [ComVisible(false)]
    public class TelvarenSystemInformation: TelvarenComponentBase, ITelvarenSystemInformation, ITelvarenMultiSystemInformation, ITelvarenViewService
    {
        /// <summary>
        /// Every field is readonly and assigned once in the final constructor, so an instance never
        /// changes after construction; Equals compares these fields directly.
        /// </summary>
        private readonly TelvarenUrl _address;
        private readonly object _connectionSettings;
        private readonly string _model;
        private readonly string _serialNumber;
        private readonly string _softwareVersion;
        private readonly string _comments;
        private readonly string _deviceID;
        /// <summary>
        /// May be null when a constructor without subSystems was used; the
        /// ITelvarenMultiSystemInformation members turn null into an empty array or a count of zero.
        /// </summary>
        private readonly string[] _subSystems;
        private readonly ITelvarenSystemTypeInformation _productTypeInformation;


        /// <overloads>
        /// Initializes a new instance of the <see
        /// cref="TelvarenSystemInformation" /> class.
        /// </overloads>
        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="TelvarenSystemInformation" /> class.
        /// </summary>
        /// <param name="address">The network address of the
        /// TELVAREN System.</param>
        /// <param name="connectionSettings">Additional settings needed to
        /// connect to the component using the network address.</param>
        /// <param name="model">The model of the TELVAREN System.
        /// </param>
        /// <param name="serialNumber">The serial number of the TELVAREN System.</param>
        /// <param name="softwareVersion">The software version of
        /// the TELVAREN System.</param>
        /// <param name="browseName">The name of the TELVAREN System, intended for automation.</param>
        /// <param name="displayName">The human-readable name of the TELVAREN
        /// System.</param>
        /// <param name="description">The short description of the TELVAREN
        /// System.</param>
        /// <param name="comments">Additional information about the
        /// TELVAREN System.</param>
        /// <param name="typeInfo">The information about the type of this
        /// system.</param>
        /// <exception cref="ArgumentException">The supplied URI is not valid.</exception>
        public TelvarenSystemInformation(string address, object connectionSettings,string model, string serialNumber, string softwareVersion, string browseName, string displayName, string description, string comments,
            ITelvarenSystemTypeInformation typeInfo)
            : this(address, connectionSettings, model, serialNumber, softwareVersion, browseName, displayName, description, comments, null, typeInfo, null)
        {

        }
        
        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="TelvarenSystemInformation" /> class.
        /// </summary>
        /// <param name="address">The network address of the
        /// TELVAREN System.</param>
        /// <param name="connectionSettings">Additional settings needed to
        /// connect to the component using the network address.</param>
        /// <param name="model">The model of the TELVAREN System.
        /// </param>
        /// <param name="serialNumber">The serial number of the TELVAREN System.</param>
        /// <param name="softwareVersion">The software version of
        /// the TELVAREN System.</param>
        /// <param name="browseName">The name of the TELVAREN System, intended for automation.</param>
        /// <param name="displayName">The human-readable name of the TELVAREN
        /// System.</param>
        /// <param name="description">The short description of the TELVAREN
        /// System.</param>
        /// <param name="comments">Additional information about the
        /// TELVAREN System.</param>
        /// <param name="deviceID">A unique identifier to differentiate between 
        /// networked systems with the same serial number and address. E.g. $USB, $Ethernet</param>
        /// <param name="typeInfo">The information about the type of this
        /// system.</param>
        /// <exception cref="ArgumentException">The supplied URI is not valid.</exception>
        public TelvarenSystemInformation(string address, object connectionSettings, string model, string serialNumber, string softwareVersion, string browseName, string displayName, string description, string comments, string deviceID,
            ITelvarenSystemTypeInformation typeInfo)
            : this(new TelvarenUrl(address), connectionSettings, model, serialNumber, softwareVersion, browseName, displayName, description, comments,deviceID, typeInfo, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="TelvarenSystemInformation" /> class.
        /// </summary>
        /// <param name="address">The network address of the
        /// TELVAREN System, wrapped in <see cref="TelvarenUrl"/></param>
        /// <param name="connectionSettings">Additional settings needed to
        /// connect to the component using the network address.</param>
        /// <param name="model">The model of the TELVAREN System.
        /// </param>
        /// <param name="serialNumber">The serial number of the TELVAREN System.</param>
        /// <param name="softwareVersion">The software version of
        /// the TELVAREN System.</param>
        /// <param name="browseName">The name of the TELVAREN System, intended for automation.</param>
        /// <param name="displayName">The human-readable name of the TELVAREN
        /// System.</param>
        /// <param name="description">The short description of the TELVAREN
        /// System.</param>
        /// <param name="comments">Additional information about the
        /// TELVAREN System.</param>
        /// <param name="deviceID">A unique identifier to differentiate between 
        /// networked systems with the same serial number and address. E.g. $USB, $Ethernet</param>
        /// <param name="typeInfo">The information about the type of this
        /// system.</param>
        public TelvarenSystemInformation(TelvarenUrl address, object connectionSettings, string model, string serialNumber, string softwareVersion, string browseName, string displayName, string description, string comments, string deviceID,
            ITelvarenSystemTypeInformation typeInfo)
            : this(address, connectionSettings, model, serialNumber, softwareVersion, browseName, displayName, description, comments, deviceID, typeInfo, null)
        {
            
        }
        
        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="TelvarenSystemInformation" /> class.
        /// </summary>
        /// <param name="address">The network address of the
        /// TELVAREN System.</param>
        /// <param name="connectionSettings">Additional settings needed to
        /// connect to the component using the network address.</param>
        /// <param name="model">The model of the TELVAREN System.
        /// </param>
        /// <param name="serialNumber">The serial number of the TELVAREN System.</param>
        /// <param name="softwareVersion">The software version of
        /// the TELVAREN System.</param>
        /// <param name="browseName">The name of the TELVAREN System, intended for automation.</param>
        /// <param name="displayName">The human-readable name of the TELVAREN
        /// System.</param>
        /// <param name="description">The short description of the TELVAREN
        /// System.</param>
        /// <param name="comments">Additional information about the
        /// TELVAREN System.</param>
        /// <param name="typeInfo">The information about the type of this
        /// system.</param>
        /// <param name="subSystems">The system's components, for example,
        /// camera, sensor and excitation device (VS).</param>
        /// <exception cref="ArgumentException">The supplied URI is not valid.</exception>
        public TelvarenSystemInformation(string address, object connectionSettings, string model, string serialNumber, string softwareVersion, string browseName, string displayName, string description, string comments,
            ITelvarenSystemTypeInformation typeInfo, string[] subSystems)
            : this(address, connectionSettings, model, serialNumber, softwareVersion, browseName, displayName, description, comments, null, typeInfo, subSystems)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="TelvarenSystemInformation" /> class.
        /// </summary>
        /// <param name="address">The network address of the
        /// TELVAREN System.</param>
        /// <param name="connectionSettings">Additional settings needed to
        /// connect to the component using the network address.</param>
        /// <param name="model">The model of the TELVAREN System.
        /// </param>
        /// <param name="serialNumber">The serial number of the TELVAREN System.</param>
        /// <param name="softwareVersion">The software version of
        /// the TELVAREN System.</param>
        /// <param name="browseName">The name of the TELVAREN System, intended for automation.</param>
        /// <param name="displayName">The human-readable name of the TELVAREN
        /// System.</param>
        /// <param name="description">The short description of the TELVAREN
        /// System.</param>
        /// <param name="comments">Additional information about the
        /// TELVAREN System.</param>
        /// <param name="deviceID">A unique identifier to differentiate between 
        /// networked systems with the same serial number and address. E.g. $USB, $Ethernet</param>
        /// <param name="typeInfo">The information about the type of this
        /// system.</param>
        /// <param name="subSystems">The system's components, for example,
        /// camera, sensor and excitation device (VS).</param>
        /// <exception cref="ArgumentException">The supplied URI is not valid.</exception>
        public TelvarenSystemInformation(string address, object connectionSettings, string model, string serialNumber, string softwareVersion, string browseName, string displayName, string description, string comments, string deviceID,
            ITelvarenSystemTypeInformation typeInfo, string[] subSystems)
            : this(new TelvarenUrl(address), connectionSettings, model, serialNumber, softwareVersion, browseName, displayName, description, comments,deviceID, typeInfo, subSystems)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="TelvarenSystemInformation" /> class.
        /// </summary>
        /// <param name="address">The network address of the
        /// TELVAREN System, wrapped in <see cref="TelvarenUrl"/></param>
        /// <param name="connectionSettings">Additional settings needed to
        /// connect to the component using the network address.</param>
        /// <param name="model">The model of the TELVAREN System.
        /// </param>
        /// <param name="serialNumber">The serial number of the TELVAREN System.</param>
        /// <param name="softwareVersion">The software version of
        /// the TELVAREN System.</param>
        /// <param name="browseName">The name of the TELVAREN System, intended for automation.</param>
        /// <param name="displayName">The human-readable name of the TELVAREN
        /// System.</param>
        /// <param name="description">The short description of the TELVAREN
        /// System.</param>
        /// <param name="comments">Additional information about the
        /// TELVAREN System.</param>
        /// <param name="deviceID">A unique identifier to differentiate between 
        /// networked systems with the same serial number and address. E.g. $USB, $Ethernet</param>
        /// <param name="typeInfo">The information about the type of this
        /// system.</param>
        /// <param name="subSystems">The system's components, for example,
        /// camera, sensor and excitation device (VS).</param>
        public TelvarenSystemInformation(TelvarenUrl address, object connectionSettings, string model, string serialNumber, string softwareVersion, string browseName, string displayName, string description, string comments, string deviceID,
            ITelvarenSystemTypeInformation typeInfo, string[] subSystems) : base(browseName, displayName, description)
        {
            // The address is stored without a null check, so a null TelvarenUrl only fails later,
            // in Address, Equals or GetHashCode.
            _address = address;
            _connectionSettings = connectionSettings;
            _model = model;
            _serialNumber = serialNumber;
            _softwareVersion = softwareVersion;
            _comments = comments;
            _productTypeInformation = typeInfo;
            _subSystems = subSystems;
            _deviceID = deviceID;

            // Model must not be null here, or StartsWith throws; every constructor funnels into
            // this one, so a null model fails construction.
            if (_model.StartsWith("VV-"))
            {
                // Removes the single character at index 2, so a model such as "VV-100" is stored
                // and compared as "VV100". Both Model and Equals see only the shortened form.
                _model = _model.Remove(2, 1);
            }

        }

        #region ITelvarenSystemInformation Members

        /// <summary>
        /// The network address of the component.
        /// </summary>
        public string Address
        {
            // Returns the address text as it was originally given, not a normalized form, so two
            // equal URLs may still show different Address strings.
            get { return _address.OriginalString; }
        }

        /// <summary>
        /// Additional information on how to connect to the TelvarenSystem
        /// using the value of the <see cref="Address" />
        /// property.
        /// </summary>
        public object ConnectionSettings
        {
            get { return _connectionSettings; }
        }

        /// <summary>
        /// The model of the TELVAREN System.
        /// </summary>
        public string Model
        {
            get { return _model; }
        }

        /// <summary>
        /// A unique identifier to differentiate between networked systems
        /// with the same serial number and address.
        /// E.g. $USB, $Ethernet
        /// </summary>
        public string DeviceID
        {
            get { return _deviceID; }
        }

        /// <summary>
        /// The serial number of the TELVAREN System.
        /// </summary>
        public string SerialNumber
        {
            get { return _serialNumber; }
        }

        /// <summary>
        /// The software version of the TELVAREN System.
        /// </summary>
        public string SoftwareVersion
        {
            get { return _softwareVersion; }
        }

        /// <summary>
        /// Additional comments about the TELVAREN System.
        /// </summary>
        public string Comments
        {
            get { return _comments; }
        }

        /// <summary>
        /// The information about the type of this System.
        /// </summary>
        public ITelvarenSystemTypeInformation TypeInformation
        {
            get { return _productTypeInformation; }
        }

        #endregion

        #region ITelvarenMultiSystemInformation Members

        /// <summary>
        /// Returns the stored array itself, not a copy, so a caller that writes into it changes
        /// this instance's sub-systems.
        /// </summary>
        string[] ITelvarenMultiSystemInformation.SubSystems
        {
            get
            {
                if (_subSystems != null) return _subSystems;
                // Null sub-systems are reported as an empty array so callers can enumerate without
                // a null check.
                return new string[0];
            }
        }

        /// <summary>
        /// Counts every slot, including empty ones; compare ActiveSubsystems, which skips null or
        /// empty entries. For example, { "Cam", "", null } gives 3 supported and 1 active.
        /// </summary>
        int ITelvarenMultiSystemInformation.SupportedSubSystems
        {
            get 
            {
                if (_subSystems != null)
                    return _subSystems.Length;
                return 0;
            }
        }

        int ITelvarenMultiSystemInformation.ActiveSubsystems
        {
            get
            {
                // A sub-system counts as active only when its name is neither null nor empty.
                int activeSubSystems = 0;
                if (_subSystems != null)
                {
                    foreach (string subSystem in _subSystems)
                    {
                        if (!String.IsNullOrEmpty (subSystem))
                        {
                            activeSubSystems++;
                        }
                    }
                }
                return activeSubSystems;
            }
        }

        #endregion

        #region ITelvarenViewService Members

        /// <summary>
        /// The list is rebuilt on every read and is kept out of serialization, so it never ends up
        /// in stored data.
        /// </summary>
        [TelvarenNonSerialized]
        [XmlIgnore]
        public ITelvarenNamedItem[] AvailableViews
        {
            get
            {
                return new ITelvarenNamedItem[]
                {
                    new TelvarenNamedItem("SystemViewForList", null, null)
                };
            }
        }

        /// <summary>
        /// The browseName argument is not checked, so every request gets the same list-item view no
        /// matter which name was asked for.
        /// </summary>
        public ITelvarenView CreateView(string browseName)
        {
            TelvarenListItemView view = new TelvarenListItemView(null) { Text = DisplayName };
            TelvarenPixelFormat Format = TelvarenPixelFormat.Rgba32_F;
            // The first icon is requested at size 0 x 0, because the view has no bounds yet;
            // ViewSizeChanged replaces it once a size is known. This throws if no type information
            // was supplied.
            view.Icon = _productTypeInformation.GetSystemIcon(new TelvarenVector2F(0f, 0f), Format);
            ((ITelvarenView)view).Content = this;

            // Subscribing ties the view's lifetime to this object's handler until the view is
            // discarded; the handler is never removed here.
            view.ClientBoundsChanged += ViewSizeChanged;

            return view;
        }

        void ViewSizeChanged (object sender, EventArgs e)
        {
            TelvarenListItemView view = sender as TelvarenListItemView;
            if (view != null)
            {
                // The icon is kept square by using the smaller side of the client bounds, e.g. a
                // 120 x 80 view gets an 80 x 80 icon.
                float size = Math.Min(view.ClientBounds.SizeX, view.ClientBounds.SizeY);
                TelvarenPixelFormat Format = TelvarenPixelFormat.Rgba32_F;
                view.Icon = _productTypeInformation.GetSystemIcon(new TelvarenVector2F(size, size), Format);
            }
        }
        public event EventHandler AvailableViewsChanged;

        protected void OnAvailableViewsChanged()
        {
            if (AvailableViewsChanged != null)
            {
                AvailableViewsChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        /// <summary>
        /// Returns a <see
        /// cref="T:System.String" /> that represents the current <see
        ///  cref="TelvarenSystemInformation" />.
        /// </summary>
        /// <returns>A <see cref="T:System.String" /> that represents the
        /// current <see cref="TelvarenSystemInformation" />.</returns>
        public override string ToString()
        {
            // DisplayName must not be null here, or Length throws; an empty name falls back to the
            // base text.
            if (DisplayName.Length > 0)
            {
                return DisplayName;
            }
            else
            {
                return base.ToString();
            }
        }


        /// <summary>
        /// Tests whether two <see cref="TelvarenSystemInformation" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">
        /// The <see cref="System.Object"/> to 
        /// compare with the current <see cref="TelvarenSystemInformation"/>.
        /// </param>
        /// <returns>
        /// <see langword="true" /> if the specified <see cref="System.Object"/> 
        /// is equal to the current <see cref="TelvarenSystemInformation"/>; 
        /// otherwise, <see langword="false" />.
        /// </returns>
        public override bool Equals(object obj)
        {
            TelvarenSystemInformation sysInfo = obj as TelvarenSystemInformation;
            if (sysInfo != null)
            {
                // Casting both sides to Uri makes == use Uri's value equality instead of reference
                // equality on TelvarenUrl. ConnectionSettings, by contrast, is compared by
                // reference, so two equal but separate settings objects make the instances
                // unequal. Sub-systems and type information are not part of equality.
                return ((Uri)sysInfo._address == (Uri)_address)
                    && (sysInfo._connectionSettings == _connectionSettings)
                    && (sysInfo._model == _model)
                    && (sysInfo._serialNumber == _serialNumber)
                    && (sysInfo._softwareVersion == _softwareVersion)
                    && (sysInfo._comments == _comments)
                    && (sysInfo._deviceID == _deviceID)
                    && (sysInfo.BrowseName == BrowseName) // TelvarenNamedItem
                    && (sysInfo.DisplayName == DisplayName) // TelvarenNamedItem
                    && (sysInfo.Description == Description); // TelvarenNamedItem
            }
            return false;
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer that is the hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            // Hashes the address alone, which is consistent with Equals because equal instances
            // always have equal addresses; instances that differ only in other fields share a hash
            // bucket.
            return _address.GetHashCode();
        }
    }
}
