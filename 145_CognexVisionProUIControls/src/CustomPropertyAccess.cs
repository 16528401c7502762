using System;

using MivaNix;
using MivaNix.Acquisition;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls
{
    /// <summary>
    /// Sends each feature call to one access channel, checked in a fixed order, and sends the saved
    /// custom-property text through _mCustomProperties.
    /// </summary>
    internal class CustomPropertyAccess : ICustomPropertyAccess, IAcqCustomProperties, IObject
    {
        #region CustomPropertyAccess Constructors
        /// <summary>
        /// This constructor always throws, so every instance must be built from a fifo.
        /// </summary>
        public CustomPropertyAccess()
        {
            throw new Exception("No default constructor for type: " + this.GetType().ToString());
        }
        /// <summary>
        /// A null fifo leaves every channel null. In that case IsSupported is false, GetFeatureType
        /// returns -1, GetAvailableFeatures returns an empty collection, and the other feature
        /// calls throw.
        /// </summary>
        public CustomPropertyAccess(IAcqFifo acqFifo)
        {
            // The console image source will not have anything to access, so the pointers will be left null.
            if (acqFifo == null)
            {
                return;
            }

            // The custom-properties params are taken only when a frame grabber exists, so
            // IsSupported is false without a grabber.
            _mCustomProperties = ((acqFifo.FrameGrabber != null) ? acqFifo.OwnedCustomPropertiesParams : null);
            // The null-conditional leaves each channel null when there is no frame grabber.
            _mImgDAccess = acqFifo.FrameGrabber?.OwnedImagingDeviceAccess;
            _mGigEAccess = acqFifo.FrameGrabber?.OwnedGigEAccess;
            _mGenTlAccess = acqFifo.FrameGrabber?.OwnedGenTLAccess;
        }
        #endregion ImageDeviceAccess Constructors

        //
        // IInteropDisposable Implementation hirarchy
        //
        #region IInteropDisposable Implementation

        /// <summary>
        /// Handle property to satisfy the IInteropDisposable interface.  In this case there is no
        /// unmanaged DSInfo object, so this will always return the default of EmptyInteropHandle.
        /// </summary>
        public IInteropHandle Handle
        {
            get
            {
                // A new empty handle is returned on every get, because there is no unmanaged
                // object behind this class.
                return new EmptyInteropHandle();
            }
        }

        #endregion IInteropDisposable Implementation

        //  IImagingDeviceAccess Extension API
        #region IImagingDeviceAccess Extension API

        public bool IsSupported()
        {
            // Support depends only on the custom-properties params, not on any access channel. A
            // true result therefore does not mean the feature calls will find a channel.
            return _mCustomProperties != null;
        }

        #endregion IImagingDeviceAccess Extension API

        //  IImagingDeviceAccess Implementation
        #region IImagingDeviceAccess Implementation

        /// <summary>
        /// Executes a command by node name.
        /// </summary>
        /// <param name="node">The command to be executed.</param>
        /// <exception cref="Exception">
        /// Thrown when an invalid node name is used, or
        /// when the device is currently executing a command and cannot handle
        /// another one.  <see cref="MivaNix.ImagingDevice.IsBusy">
        /// IsBusy</see> and
        /// <see cref="MivaNix.ImagingDevice.ExecuteCommand">
        /// ExecuteCommand</see> for more information on asynchronous features.
        /// </exception>
        public void ExecuteCommand(string node)
        {
            // The priority is GigE, then GenTL, then imaging device access. When several channels
            // are present, only the first one is used.
            if (_mGigEAccess != null)
            {
                _mGigEAccess.ExecuteCommand(node);
            }
            else if (_mGenTlAccess != null)
            {
                _mGenTlAccess.ExecuteCommand(node);
            }
            else if (_mImgDAccess != null)
            {
                _mImgDAccess.ExecuteCommand(node);
            }
            else
            {
                throw new Exception();
            }
        }

        /// <summary>
        /// Gets the collection of Features available for the specified 
        /// Category name.
        /// </summary>
        /// <param name="category">The category name.</param>
        /// <returns>The collection of features.</returns>
        public StringCollection GetAvailableFeatures(string category)
        {
            // Here imaging device access is checked before GenTL. A device that offers both lists
            // its features through imaging device access.
            if (_mGigEAccess != null)
            {
                return _mGigEAccess.GetAvailableFeatures(category);
            }
            else if (_mImgDAccess != null)
            {
                return _mImgDAccess.GetAvailableFeatures(category);
            }
            else if (_mGenTlAccess != null)
            {
                 return _mGenTlAccess.GetAvailableFeatures(category);
            }
            // With no channel, an empty collection is returned instead of an exception, so callers
            // can enumerate it.
            return new StringCollection();
        }

        /// <summary>
        /// Gets any comments for the named feature.
        /// comment will be an empty string if the feature has no comments.
        /// </summary>
        /// <param name="feature">The name feature.</param>
        /// <returns>The comment text.</returns>
        public string GetComment(string feature)
        {
            // Uses the same channel order as GetAvailableFeatures: GigE, imaging device, then
            // GenTL.
            if (_mGigEAccess != null)
            {
                return _mGigEAccess.GetComment(feature);
            }
            else if (_mImgDAccess != null)
            {
                return _mImgDAccess.GetComment(feature);
            }
            else if (_mGenTlAccess != null)
            {
                return _mGenTlAccess.GetComment(feature);
            }
            else
            {
                throw new Exception();
            }
        }

        /// <summary>
        /// Gets the specified custom property node.
        /// </summary>
        /// <param name="node">The Node name.</param>
        /// <returns>The Node value.</returns>
        public string GetFeature(string node)
        {
            if (_mGigEAccess != null)
            {
                return _mGigEAccess.GetFeature(node);
            }
            else if (_mGenTlAccess != null)
            {
                return _mGenTlAccess.GetFeature(node);
            }
            else if (_mImgDAccess != null)
            {
                return _mImgDAccess.GetFeature(node);
            }
            else
            {
                throw new Exception();
            }
        }

        /// <summary>
        /// Gets the type of the Feature.
        /// </summary>
        /// <param name="feature">The Feature.</param>
        /// <returns>The Feature type.</returns>
        public CustomPropertyTypeConstants GetFeatureType(string feature)
        {
            if (_mGigEAccess != null)
            {
                return _mGigEAccess.GetFeatureType(feature);
            }
            else if (_mGenTlAccess != null)
            {
                return _mGenTlAccess.GetFeatureType(feature);
            }
            else if (_mImgDAccess != null)
            {
                return _mImgDAccess.GetFeatureType(feature);
            }
            else
            {
                // -1 matches no named constant, so callers testing for Enumeration or Command
                // treat the feature as a plain value.
                return (CustomPropertyTypeConstants)(-1);
            }
        }

        /// <summary>
        /// Gets the collection of all the valid values available for the
        /// corresponding feature.
        /// This only applies to 
        /// Enumeration type feature.
        /// </summary>
        /// <param name="feature">The Feature.</param>
        /// <returns>The collection of valid Feature values.</returns>
        public StringCollection GetValidEnumValues(string feature)
        {
            if (_mGigEAccess != null)
            {
                return _mGigEAccess.GetValidEnumValues(feature);
            }
            else if (_mGenTlAccess != null)
            {
                return _mGenTlAccess.GetValidEnumValues(feature);
            }
            else if (_mImgDAccess != null)
            {
                return _mImgDAccess.GetValidEnumValues(feature);
            }
            else
            {
                throw new Exception(); ;
            }
        }


        /// <summary>
        /// Checks if the specified feature is readable
        /// </summary>
        /// <param name="feature">The specified feature check.</param>
        /// <returns></returns>
        public bool IsReadable(string feature)
        {
            if (_mGigEAccess != null)
            {
                return _mGigEAccess.IsReadable(feature);
            }
            else if (_mGenTlAccess != null)
            {
                return _mGenTlAccess.IsReadable(feature);
            }
            else if (_mImgDAccess != null)
            {
                return _mImgDAccess.IsReadable(feature);
            }
            else
            {
                throw new Exception();;
            }
        }

        /// <summary>
        /// Checks if the specified feature is reserved
        /// </summary>
        /// <param name="feature">The specified feature to check.</param>
        /// <returns></returns>
        public bool IsReserved(string feature)
        {
            if (_mGigEAccess != null)
            {
                return _mGigEAccess.IsReserved(feature);
            }
            else if (_mGenTlAccess != null)
            {
                return _mGenTlAccess.IsReserved(feature);
            }
            else if (_mImgDAccess != null)
            {
                return _mImgDAccess.IsReserved(feature);
            }
            else
            {
                throw new Exception();;
            }
        }

        /// <summary>
        /// Checks if the specified feature is writeable
        /// </summary>
        /// <param name="feature">The specified feature to check.</param>
        /// <returns></returns>
        public bool IsWritable(string feature)
        {
            if (_mGigEAccess != null)
            {
                return _mGigEAccess.IsWriteable(feature);
            }
            else if (_mGenTlAccess != null)
            {
                return _mGenTlAccess.IsWriteable(feature);
            }
            else if (_mImgDAccess != null)
            {
                return _mImgDAccess.IsWriteable(feature);
            }
            else
            {
                throw new Exception();;
            }
        }

        /// <summary>
        /// Sets the specified custom property node to the specified value.
        /// </summary>
        /// <param name="node">The Node identifiers.</param>
        /// <param name="value">The Node value.</param>
        public void SetFeature(string node, string value)
        {
            // Uses the same GigE, GenTL, imaging device order as GetFeature, so a write goes to
            // the channel that was read.
            if (_mGigEAccess != null)
            {
                _mGigEAccess.SetFeature(node, value);
            }
            else if (_mGenTlAccess != null)
            {
                _mGenTlAccess.SetFeature(node, value);
            }
            else if (_mImgDAccess != null)
            {
                _mImgDAccess.SetFeature(node, value);
            }
            else
            {
                throw new System.Exception(); ;
            }
        }

        #endregion

        // IAcqCustomProperties Implementation
        #region IAcqCustomProperties Implementation
        public AcqCustomPropertyCollection GetCustomProps()
        {
            // Requires IsSupported() to be true. _mCustomProperties is null when there is no fifo
            // or no frame grabber.
            return _mCustomProperties.GetCustomProps();
        }

        public void SetCustomProps(AcqCustomPropertyCollection value)
        {
            _mCustomProperties.SetCustomProps(value);
        }

        /// <summary>
        /// Holds the text built by CustomPropertyCollection.ToString, one line per property.
        /// </summary>
        public string CustomPropsAsString
        {
            get
            {
                return _mCustomProperties.CustomPropsAsString;
            }

            set
            {
                _mCustomProperties.CustomPropsAsString = value;
            }
        }
        #endregion IAcqCustomProperties Implementation

        //---------------------------------------------------------------------
        #region Member Variables
        IAcqCustomProperties _mCustomProperties = null;
        IGenTLAccess _mGenTlAccess = null;
        IGigEAccess _mGigEAccess = null;
        IImagingDeviceAccess _mImgDAccess = null;
        #endregion
    }
}
