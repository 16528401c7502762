using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using System.Resources;


namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// A static description of a system implementation.
    /// </summary>
    /// <remarks>A <see cref="ITelvarenSystemTypeInformation"/> exposes
    /// static characteristics that describe an <see cref="ITelvarenSystem"/>
    /// implementation that can be used to display systems that may or
    /// may not exist to the user.</remarks>
    [ComVisible(false)]
    public class TelvarenSystemTypeInformation : TelvarenNamedItem, ITelvarenSystemTypeInformation
    {
        #region Fields
        /// <summary>
        /// Image for the system
        /// </summary>
        readonly Bitmap _icon;

        /// <summary>
        /// An image to use to create bitmaps of the proper size
        /// </summary>
        TelvarenReferenceHandle<ITelvarenImage> _image;

        /// <summary>
        /// The URL prefix of system.
        /// </summary>
        readonly string _prefix;

        #endregion

        #region public functions

        /// <summary>
        /// Constructor for a <see cref="ITelvarenSystemTypeInformation"/>
        /// </summary>
        /// <param name="browseName">A diagnostic friendly identifier for the system.</param>
        /// <param name="displayName">A displayable name for the system.</param>
        /// <param name="description">A more verbose and descriptive textual description for the system.</param>
        /// <param name="image">The icon for system.</param>
        /// <param name="prefix">The URL prefix of the system type.</param>
        public TelvarenSystemTypeInformation(string browseName, string displayName, string description, Bitmap image, string prefix)
            : this(browseName, displayName, description, image, prefix, true)
        {
        
        }

        /// <summary>
        /// Defaults to true; the five-argument constructor passes true explicitly.
        /// </summary>
        private bool _bAllowManualAdd = true; 
        /// <summary>
        /// Constructor for a <see cref="ITelvarenSystemTypeInformation"/>
        /// </summary>
        /// <param name="browseName">A diagnostic friendly identifier for the system.</param>
        /// <param name="displayName">A displayable name for the system.</param>
        /// <param name="description">A more verbose and descriptive textual description for the system.</param>
        /// <param name="image">The icon for system.</param>
        /// <param name="prefix">The URL prefix of the system type.</param>
        /// <param name="bAllowManualAdd">Whether or not the add method is allowed to be called.</param>
        public TelvarenSystemTypeInformation(string browseName, string displayName, string description, Bitmap image, string prefix, bool bAllowManualAdd)
            : base(browseName, displayName, description)
        {
            // Prefix may be stored as given, with or without "://"; callers below remove that
            // separator before use.
            _prefix = prefix;
            if (image != null)
            {
                _icon = image;
                // The handle takes its own reference to the cached image; with a null bitmap the
                // handle stays empty and GetSystemIcon returns null.
                _image.Set(TelvarenImage.CacheBitmap(image));
            }
            _bAllowManualAdd = bAllowManualAdd;
        }

        /// <summary>
        /// Returns a string in display friendly format of the passed addres.
        /// </summary>
        /// <returns>The string to display to the user</returns>
        /// <remarks><para>For example, a url for a remote panel system like: 
        /// RemotePanel://host?name=System would simply be displayed as host name,
        /// or if the name=xxx portion is included themn just return xxx.</para></remarks>
        public virtual string AddressToDisplayString(string address)
        {
            // Any address the Uri parser accepts is shown by host, or by the name parameter for
            // named systems.
            try
            {
                var url = new TelvarenUrl(address);
                return url.Host;
            }
            catch (Exception)
            {
                address = (String.IsNullOrEmpty(Prefix)) ? address : address.Replace(Prefix, string.Empty);

                int pos = address.IndexOf("name=");
                if (pos != -1)
                {
                    // 5 is the length of "name=", so everything after it, including later
                    // parameters, is kept.
                    address = address.Substring(pos + 5);
                }
            }

            return address;
        }

        /// <summary>
        /// Take a string and turn into a proper system address (uri).
        /// </summary>
        /// <param name="name">String to parse.</param>
        /// <returns>A proper system url based on the passed in string.</returns>
        public virtual string DisplayStringToAddress(string name)
        {
            bool result =false;
            // if they passed in a url, then return it, otherwise 
            // attempt to create a proper url from it.
            try
            {
                // Counts as an address only with a valid scheme before the first ':', a
                // well-formed absolute URI and a non-empty host; anything else is turned into one
                // below.
                int pos = name.IndexOf(":");
                result =  pos > 0 &&
                       Uri.CheckSchemeName(name.Substring(0,pos)) &&
                       Uri.IsWellFormedUriString(name, UriKind.Absolute) &&
                       !string.IsNullOrEmpty((new Uri(name)).Host);
                       
            }
            catch (Exception)
            {
                result = false;
            }
            if(!result)
            { 
                try
                {
                    // Text that starts with a digit and holds a dot is treated as an IP address; a
                    // parse failure falls through to a named-system URL.
                    if (name[0] >= '0' && name[0] <= '9' && name.IndexOf('.') >= 0)
                    {
                        var ip = System.Net.IPAddress.Parse(name);
                        if (ip == null || ip.ToString() == "0.0.0.0")
                        {
                            throw new ArgumentException("Invalid IP Address");
                        }
                        name = Prefix.Replace("://", string.Empty) + "://" + name;
                    }
                    else
                    {
                        name = TelvarenUrl.CreateNamedSystemUrl(Prefix, name);
                    }
                }
                catch (Exception)
                {
                    // Empty input fails on name[0] and also lands here as a named system.
                    name = TelvarenUrl.CreateNamedSystemUrl(Prefix, name);
                }
            }
            return name;
        }

        /// <summary>
        /// Retrieves a <see cref="ITelvarenImage"/> of the desired icon.
        /// </summary>
        /// <param name="desiredSize">Desired size of the icon.</param>
        /// <param name="desiredFormat">Desired format of the icon.</param>
        /// <returns>A ITelvarenImage as close to the desired specification as possible. If the
        /// desired size and format cannot be achieved, this method returns null.</returns>
        /// <remarks>The ITelvarenImage returned by this method can be cached by the caller
        /// for later use.</remarks>
        public virtual ITelvarenImage GetSystemIcon(TelvarenVector2F desiredSize /* not used */, TelvarenPixelFormat desiredFormat /* not used */)
        {
            // Returns the cached image for every requested size and format; callers receive no
            // added reference.
            return _image.Get();
        }

        /// <summary>
        /// Return a Bitmap of the ITelvarenImage at the desired size.
        /// </summary>
        /// <param name="desiredSize">Icon's desired size.</param>
        /// <returns>Bitmap icon in the desired size.</returns>
        public virtual Bitmap GetSystemBitmap(TelvarenVector2 desiredSize /* not used */)
        {
            return _icon;
        }

        /// <summary>
        /// Retrieve whether or not the system is an emulator or not.
        /// </summary>
        public virtual bool IsEmulator
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// Retrieve or set wheher or not this system should be added to the UI.
        /// </summary>
        public virtual bool AllowManualAdd
        {
            get
            {
                return _bAllowManualAdd;
            }
            set
            {
                _bAllowManualAdd = value;
            }
        }

        /// <summary>
        /// Return the display name.
        /// </summary>
        /// <returns>The display name (friendly name).</returns>
        public override string ToString()
        {
            // Assumes DisplayName is non-null; an empty name falls back to the base text.
            return DisplayName.Length <= 0 ? base.ToString() : DisplayName;
        }

        /// <summary>
        /// Compare the passed object to this one.
        /// </summary>
        /// <param name="obj">Object to compare.</param>
        /// <returns>True if this one is equal to the passed one. False otherwise.</returns>
        /// <remarks>True if they are equal. This is determined by simply comparing
        /// the <see cref="ITelvarenNamedItem.BrowseName"/>.</remarks>
        public override bool Equals(object obj)
        {
            var info = obj as TelvarenSystemTypeInformation;
            // Equality and the hash code both use BrowseName only, so two types with the same
            // browse name count as the same entry in collections.
            return (info != null && info.BrowseName == this.BrowseName);   
        }

        /// <summary>
        /// Return the hashcode for this object.
        /// </summary>
        /// <returns>The hashcode for this object.</returns>
        public override int GetHashCode()
        {
            // Throws if BrowseName is null.
            return BrowseName.GetHashCode();
        }
        #endregion

        #region protected members
        /// <summary>
        /// The URL prefix of the system.
        /// </summary>
        /// <value>The URL prefix of the system.</value>
        protected virtual string Prefix
        {
            get
            {
                return _prefix;
            }
        }
        #endregion
    }
}
