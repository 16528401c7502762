using System;
using System.Drawing;
using System.Net;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    using System.ComponentModel;

    using Cognex.Telvaren.Geometry;
    using Cognex.Telvaren.Imaging;
    using Cognex.Telvaren.Imaging.Implementation;
    using Cognex.Telvaren.Serialization;

    /// <summary>
    /// Container class for implementing the ITelvarenSystemTypeInformation interface.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class TelvarenSystemTypeInformation : TelvarenNamedItem, ITelvarenSystemTypeInformation
    {
        private readonly System.Drawing.Bitmap _icon;
        private TelvarenReferenceHandle<ITelvarenImage> _image;
        private readonly string _prefix;

        /// <summary>
        /// Constructs a new instance of TelvarenSystemTypeInformation.
        /// </summary>
        /// <param name="browseName">A name to locate this system type.</param>
        /// <param name="displayName">A name to display to the user for this named item.</param>
        /// <param name="description">A description for this named item.</param>
        /// <param name="image">An image that represents the system.</param>
        /// <param name="prefix">The prefix part of the connection string (sim://)</param>
        public TelvarenSystemTypeInformation(string browseName, string displayName, string description, System.Drawing.Bitmap image, string prefix)
                        : this(browseName, displayName, description, image, prefix, true)
        {
        }

        /// <summary>
        /// Constructs a new instance of TelvarenSystemTypeInformation.
        /// </summary>
        /// <param name="browseName">A name to locate this system type.</param>
        /// <param name="displayName">A name to display to the user for this named item.</param>
        /// <param name="description">A description for this named item.</param>
        /// <param name="image">An image that represents the system.</param>
        /// <param name="prefix">The prefix part of the connection string (sim://)</param>
        public TelvarenSystemTypeInformation(string browseName, string displayName, string description, System.Drawing.Bitmap image, string prefix, bool bAllowManualAdd)
            : base(browseName, displayName, description)
        {
            _prefix = prefix;

            if (image != null)
            {
                _icon = image;
                // _image is a struct field set in place; without an image it stays at its default,
                // and GetSystemIcon returns that default.
                _image.Set(TelvarenImage.CacheBitmap(image));
            }

            _bAllowManualAdd = bAllowManualAdd;
        }

        bool _bAllowManualAdd = true;

        /// <summary>
        /// Creates string that will be shown in the connect dialog and serves as the basis for our subsequent address.
        /// </summary>
        /// <param name="address">Connection string/address.</param>
        /// <returns>Display string.</returns>
        public virtual string AddressToDisplayString(string address)
        {
            // We expect a URL when connecting to named systems.
            try
            {
                TelvarenUrl url = new TelvarenUrl(address);
                // Any address Uri accepts returns its Host, unescaped and with named-system
                // handling, and the fallback below is skipped.
                return url.Host;
            }
            catch (Exception ) { }

            // We don't have a URL (GigE-V)? Derivatives need to know to override this in a way appropriate to the type of system they are managing, if they ever choose to utilize this behavior.
            address = String.IsNullOrEmpty(Prefix) ? address : address.Replace(Prefix, String.Empty);
            // Everything after "name=" is taken as the name. Example: "name=cam1" gives "cam1".
            int nameIx = address.IndexOf("name=");
            if (nameIx != -1)
            {
                // This handles Neuron connection strings in legacy form.
                address = address.Substring((nameIx + 5));
            }
            return address;
        }

        /// <summary>
        /// Converts the display string of the connect dialog to a connection string that can be used to create a system.
        /// </summary>
        /// <param name="name">Display string.</param>
        /// <returns>Connection string.</returns>
        public virtual string DisplayStringToAddress(string name)
        {
            bool success = false;
            try
            {
                int index = name.IndexOf(":");
                success = (((index > 0) && (Uri.CheckSchemeName(name.Substring(0, index)) && Uri.IsWellFormedUriString(name, UriKind.Absolute)) && (String.IsNullOrEmpty(new Uri(name).Host) == false)));
            }
            catch (Exception) { }

            if (success == false)
            {
                try
                {
                    // Attempt to parse as an IP address.
                    if ((name[0] >= '0') && (name[0] <= '9') && (name.IndexOf('.') >= 0))
                    {
                        IPAddress ipAddress = IPAddress.Parse(name);
                        if ((ipAddress == null) || (ipAddress.ToString() == "0.0.0.0"))
                        {
                            throw new ArgumentException("Invalid IP Address");
                        }
                        // We expect the user to have typed in an actual IP address and our prefix isn't in their input. We know they intended a connection string that has host only (no port specifies camera type explicitly).
                        name = Prefix.Replace("://", String.Empty) + "://" + name;
                    }
                    else
                    {
                        // Any other text, including an empty string whose first character access
                        // throws, becomes a named-system URL.
                        name = TelvarenUrl.CreateNamedSystemUrl(Prefix, name);
                    }
                }
                catch (Exception)
                {
                    name = TelvarenUrl.CreateNamedSystemUrl(Prefix, name);
                }
            }
            return name;
        }

        /// <summary>
        /// Gets an image that represents the system type.
        /// </summary>
        /// <param name="desiredSize">The desired size of the image.</param>
        /// <param name="desiredFormat">The desired pixel format of the image.</param>
        /// <returns>The image that represents the system type.</returns>
        public virtual ITelvarenImage GetSystemIcon(TelvarenVector2F desiredSize, TelvarenPixelFormat desiredFormat)
        {
            return _image.Get() ;
        }

        /// <summary>
        /// Gets an image that represents the system type.
        /// </summary>
        /// <param name="desiredSize">The desired size of the image.</param>
        /// <returns>The image that represents the system type.</returns>
        public virtual Bitmap GetSystemBitmap(TelvarenVector2 desiredSize)
        {
            return _icon;
        }

        /// <summary>
        /// Gets a value indicating whether the system type represents an emulator.
        /// </summary>
        public virtual bool IsEmulator
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// determines if we can add via the UI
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
        /// Returns a string displaying useful debugging information about the
        /// system type.
        /// </summary>
        /// <returns>the debugging information.</returns>
        public override string ToString()
        {
            // An empty display name falls back to the base ToString.
            if (DisplayName.Length == 0)
            {
                return base.ToString();
            }

            return DisplayName;
        }

        /// <summary>
        /// Compares this system type info against another object.  Two SystemTypeInfo's are
        /// considered equal if their names are equal (case sensitive).
        /// </summary>
        /// <param name="obj">the object to check.</param>
        /// <returns>true if the objects are equal; false otherwise.</returns>
        public override bool Equals(object obj)
        {
            TelvarenSystemTypeInformation sti = obj as TelvarenSystemTypeInformation;

            if (sti != null)
            {
                // Equality rests on BrowseName alone and is case sensitive; GetHashCode uses the
                // same name, so the two agree.
                if (sti.BrowseName == BrowseName)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns a hash code for the system type info object.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // Throws if BrowseName is null.
            return BrowseName.GetHashCode();
        }

        /// <summary>
        /// The word before :// for this connection string
        /// </summary>
        protected virtual string Prefix
        {
            get
            {
                return _prefix;
            }
        }
    }
}
