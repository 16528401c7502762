using System;
using System.Drawing.Design;
using System.Reflection;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.Internal;
using Cognex.VisionPro;
using Cognex.Designer.VisionPro.Interfaces;

namespace Cognex.Designer.VisionPro.Internal
{
    /// <summary>
    /// This class is used to execute camera commands and to get and set
    /// the values of camera features. Every access locks the camera's sync object.
    /// </summary>
    internal sealed class VisionProCommands
    {
        /// <summary>
        /// Constructor to avert instantiation.
        /// </summary>
        private VisionProCommands()
        {
        }

        /// <summary>
        /// Executes a command feature given a camera name.
        /// This method is a simple wrapper that just finds the camera with the specified name
        /// and calls the ExecuteCommand with the camera itself instead of the name.
        /// </summary>
        /// <param name="cameraName"> Name of VisionPro camera used as a command for the camera,
        /// i.e. acquire, save config, and so on. </param>
        /// <param name="featureName"> String containing the feature to execute. </param>
        public static void ExecuteCommand(
            [TypeFilter(typeof(VisionProCamera), true)] string cameraName,
            string featureName)
        {
            // The camera object is retrieved from the host.
            VisionProCamera camera = GetCamera(cameraName);
            // GetCamera returns null both for an unregistered name and for a component that is
            // registered but not a VisionProCamera, so both cases surface as the same wrong-name
            // error.
            if (null == camera)
                throw new ArgumentException(RR.WrongCameraName);

            // The camera overload takes the camera's sync object, so callers of this wrapper never
            // hold the lock while resolving the name.
            VisionProCommands.ExecuteCommand(camera, featureName);
        }

        /// <summary>
        /// Get the current value of a feature as string.
        /// </summary>
        /// <param name="cameraName">
        /// The name of the camera object to get a feature value from
        /// </param>
        /// <param name="featureName">
        /// The name of the camera feature
        /// </param>
        /// <returns>
        /// Value of the camera feature
        /// </returns>
        public static string GetCameraFeature(
            [TypeFilter(typeof(VisionProCamera), true)] string cameraName,
            string featureName)
        {
            // The result is typed as object here, but the cast below cannot fail because GetCamera
            // only ever returns a VisionProCamera or null.
            object objCamera = VisionProCommands.GetCamera(cameraName);
            if (null == objCamera)
                throw new ArgumentException(RR.WrongCameraName);

            // An empty string comes back, not an exception, when the camera exposes neither GigE
            // nor imaging device access.
            return GetCameraFeature((VisionProCamera)objCamera, featureName);
        }

        /// <summary>
        /// Get the current value of a feature as a double.
        /// </summary>
        /// <param name="cameraName">
        /// The name of the camera object to get a feature value from
        /// </param>
        /// <param name="featureName">
        /// The name of the camera feature
        /// </param>
        /// <returns>
        /// value of the feature converted to double
        /// </returns>
        public static double GetCameraFeatureDouble(
            [TypeFilter(typeof(VisionProCamera), true)] string cameraName,
            string featureName)
        {
            VisionProCamera camera = GetCamera(cameraName);
            if (null == camera)
                throw new ArgumentException(RR.WrongCameraName);

            // A camera with neither access interface yields 0, which cannot be told apart from a
            // real feature value of 0.
            return GetCameraFeatureDouble(camera, featureName);
        }

        /// <summary>
        /// Get the current value of a feature as an integer.
        /// </summary>
        /// <param name="cameraName">
        /// The name of the camera object to get a feature value from
        /// </param>
        /// <param name="featureName">
        /// The name of the camera feature
        /// </param>
        /// <returns>
        /// value of the feature converted to int
        /// </returns>
        public static int GetCameraFeatureInt(
            [TypeFilter(typeof(VisionProCamera), true)] string cameraName,
            string featureName)
        {
            object objCamera = VisionProCommands.GetCamera(cameraName);
            if (null == objCamera)
                throw new ArgumentException(RR.WrongCameraName);

            // Like the double getter, a camera with no feature access yields 0 rather than an
            // error.
            return GetCameraFeatureInt((VisionProCamera)objCamera, featureName);
        }

        /// <summary>
        /// Get the feature type of a feature from the camera specified by
        /// its name.
        /// </summary>
        /// <param name="cameraName">
        /// The name of the camera
        /// </param>
        /// <param name="featureName">
        /// The name of the VisionPro feature
        /// </param>
        /// <returns>
        /// Name of the VisionPro feature type
        /// </returns>
        public static string GetCameraFeatureType(
            [TypeFilter(typeof(VisionProCamera), true)] string cameraName,
            string featureName)
        {
            VisionProCamera camera = GetCamera(cameraName);
            if (null == camera)
                throw new ArgumentException(RR.WrongCameraName);

            // The returned text is the name of a CogCustomPropertyTypeConstants member, or empty
            // when the camera has no feature access.
            return GetCameraFeatureType(camera, featureName);
        }

        /// <summary>
        /// Set the current value of a feature as a string
        /// </summary>
        /// <param name="cameraName">
        /// The name of the camera object to get a feature value from
        /// </param>
        /// <param name="featureName">
        /// The name of the camera feature
        /// </param>
        /// <param name="featureValue">
        /// Value to set that feature to
        /// </param>
        public static void SetCameraFeature(
            [TypeFilter(typeof(VisionProCamera), true)] string cameraName,
            string featureName, string featureValue)
        {
            object objCamera = VisionProCommands.GetCamera(cameraName);
            if (null == objCamera)
                throw new ArgumentException(RR.WrongCameraName);

            // If the camera exposes no feature access at all, the write is silently dropped and no
            // error reaches the caller.
            SetCameraFeature((VisionProCamera)objCamera, featureName, featureValue);
        }

        /// <summary>
        /// Set the current value of a feature as a double.
        /// </summary>
        /// <param name="cameraName">
        /// The name of the camera object to get a feature value from
        /// </param>
        /// <param name="featureName">
        /// The name of the camera feature
        /// </param>
        /// <param name="featureValue">
        /// Value to set that feature to
        /// </param>
        public static void SetCameraFeatureDouble(
            [TypeFilter(typeof(VisionProCamera), true)] string cameraName,
            string featureName, double featureValue)
        {
            VisionProCamera camera = GetCamera(cameraName);
            if (null == camera)
                throw new ArgumentException(RR.WrongCameraName);

            // Non-GigE cameras receive this value as text formatted with the invariant culture, not
            // as a double.
            SetCameraFeatureDouble(camera, featureName, featureValue);
        }

        /// <summary>
        /// Set the current value of a feature as an integer.
        /// </summary>
        /// <param name="cameraName">
        /// The name of the camera object to get a feature value from
        /// </param>
        /// <param name="featureName">
        /// The name of the camera feature
        /// </param>
        /// <param name="featureValue">
        /// Value to set that feature to
        /// </param>
        public static void SetCameraFeatureInt(
            [TypeFilter(typeof(VisionProCamera), true)] string cameraName,
            string featureName, int featureValue)
        {
            VisionProCamera camera = GetCamera(cameraName);
            if (null == camera)
                throw new ArgumentException(RR.WrongCameraName);

            // GigE cameras receive this value reinterpreted as unsigned, so a negative int becomes
            // a large unsigned number.
            SetCameraFeatureInt(camera, featureName, featureValue);
        }

        /// <summary>
        /// Executes a command feature given a camera.
        /// </summary>
        /// <param name="cam"> VisionProCamera used as a command for the camera,
        /// i.e. acquire, save config, and so on. </param>
        /// <param name="featureName"> String containing the feature to execute. </param>
        internal static void ExecuteCommand(VisionProCamera cam, string featureName)
        {
            // Like the getters and setters, a command runs on one interface only, with GigE access
            // taking precedence.
            lock (cam.SyncObject)
            {
                // The command is executed through ICogGigEAccess, otherwise through ICogImagingDeviceAccess, where available.
                ICogGigEAccess access = GetGigeAccess(cam);
                if (null != access)
                {
                    access.ExecuteCommand(featureName);
                    return;
                }

                ICogImagingDeviceAccess pylonCam = GetImageFeatureAccess(cam);
                // With no imaging device access the method ends here without running the command.
                if (null == pylonCam)
                    return;

                pylonCam.ExecuteCommand(featureName);
            }
        }

        /// <summary>
        /// Get the current value of a feature as string.
        /// </summary>
        /// <param name="cam">
        /// The camera object to get a feature value from.
        /// Access to cam is normally only possible in the camera async thread
        /// </param>
        /// <param name="featureName">
        /// The name of the camera feature
        /// </param>
        /// <returns>
        /// Value of the camera feature
        /// </returns>
        internal static string GetCameraFeature(VisionProCamera cam, string featureName)
        {
            lock (cam.SyncObject)
            {
                // If the camera is a GigE camera, we use ICogGigEAccess, otherwise, we use ICogImagingDeviceAccess
                ICogImagingDeviceAccess pylonCam;
                // GigE access always wins: the imaging device interface is only queried when the
                // GigE interface is null.
                ICogGigEAccess access = GetGigeAccess(cam);
                if (null == access)
                {   // Not a GigE camera
                    pylonCam = GetImageFeatureAccess(cam);
                    if (null == pylonCam)
                        return string.Empty;

                    // The feature value comes back as raw text exactly as the device reports it.
                    return pylonCam.GetFeature(featureName);
                }
                // A GigE camera
                return access.GetFeature(featureName);
            }
        }

        /// <summary>
        /// Get the current value of a feature as a double.
        /// </summary>
        /// <param name="cam">
        /// The camera object to get a feature value from.
        /// Access to cam is normally only possible in the camera async thread
        /// </param>
        /// <param name="featureName">
        /// The name of the camera feature
        /// </param>
        /// <returns>
        /// Camera's feature value as a double
        /// </returns>
        internal static double GetCameraFeatureDouble(VisionProCamera cam, string featureName)
        {
            lock (cam.SyncObject)
            {
                // If the camera is a GigE camera, we use ICogGigEAccess, otherwise, we use ICogImagingDeviceAccess
                ICogGigEAccess gigAccess = GetGigeAccess(cam);
                if (null != gigAccess)
                {   // A GigE camera
                    // The GigE path reads a native double, while the other path parses text with
                    // the current culture.
                    return gigAccess.GetDoubleFeature(featureName);
                }

                ICogImagingDeviceAccess pylonCam = GetImageFeatureAccess(cam);
                if (null == pylonCam)
                    return 0;

                // Not a GigE camera
                return Convert.ToDouble(pylonCam.GetFeature(featureName));
            }
        }

        /// <summary>
        /// Get the current value of a feature as an integer
        /// </summary>
        /// <param name="cam">
        /// The camera to get a feature value from.
        /// Access to cam is normally only possible in the camera async thread
        /// </param>
        /// <param name="featureName">
        /// The name of the feature
        /// </param>
        /// <returns>
        /// Feature value from camera
        /// </returns>
        internal static int GetCameraFeatureInt(VisionProCamera cam, string featureName)
        {
            lock (cam.SyncObject)
            {
                // If the camera is a GigE camera, we use ICogGigEAccess, otherwise, we use ICogImagingDeviceAccess
                ICogImagingDeviceAccess pylonCam;
                ICogGigEAccess gigAccess = GetGigeAccess(cam);
                if (null == gigAccess)
                {   // Not a GigE camera
                    pylonCam = GetImageFeatureAccess(cam);
                    if (null == pylonCam)
                        return 0;
                    // Convert.ToInt32 throws on non-numeric text or on values outside the int
                    // range.
                    return Convert.ToInt32(pylonCam.GetFeature(featureName));
                }
                // The cast truncates the unsigned GigE value, so a value above int.MaxValue wraps
                // to a negative number.
                return (int)gigAccess.GetIntegerFeature(featureName);
            }
        }

        /// <summary>
        /// Get the feature type of a feature from the camera. The type is used
        /// as designer hint to choose an appropriate control to control this feature
        /// online.
        /// </summary>
        /// <param name="cam">
        /// The camera object
        /// </param>
        /// <param name="featureName">
        /// The name of the feature
        /// </param>
        /// <returns>
        /// Camera's feature type converted to a string
        /// </returns>
        internal static string GetCameraFeatureType(VisionProCamera cam, string featureName)
        {
            lock (cam.SyncObject)
            {
                // If the camera is a GigE camera, we use ICogGigEAccess, otherwise, we use ICogImagingDeviceAccess
                ICogImagingDeviceAccess pylonCam;
                ICogGigEAccess gigAccess = GetGigeAccess(cam);
                CogCustomPropertyTypeConstants type;
                if (null == gigAccess)
                {   // Not a GigE camera
                    pylonCam = GetImageFeatureAccess(cam);
                    if (null == pylonCam)
                        return string.Empty;
                    // The type is meant as a hint for choosing an editor control, which is why it
                    // is converted to its enum name string.
                    type = pylonCam.GetFeatureType(featureName);
                    return type.ToString();
                }
                type = gigAccess.GetFeatureType(featureName);
                return type.ToString();
            }
        }

        /// <summary>
        /// Set the current value of a feature as a string.
        /// </summary>
        /// <param name="cam">
        /// The camera object to get a feature value from.
        /// Access to cam is normally only possible in the camera async thread
        /// </param>
        /// <param name="featureName">
        /// Name of the feature to set
        /// </param>
        /// <param name="featureValue">
        /// value of the feature to set as a string
        /// </param>
        internal static void SetCameraFeature(VisionProCamera cam, string featureName, string featureValue)
        {
            lock (cam.SyncObject)
            {
                // If the camera is a GigE camera, we use ICogGigEAccess, otherwise, we use ICogImagingDeviceAccess.
                ICogGigEAccess access = GetGigeAccess(cam);
                if (null != access)
                {   // Set a GigE camera feature
                    access.SetFeature(featureName, featureValue);
                    // The early return keeps a GigE camera from also being written through the
                    // imaging device interface.
                    return;
                }

                // Not a GigE camera
                ICogImagingDeviceAccess pylonCam = GetImageFeatureAccess(cam);
                if (null == pylonCam)
                    return;
                pylonCam.SetFeature(featureName, featureValue);
            }
        }

        /// <summary>
        /// Set the current value of feature as double.
        /// </summary>
        /// <param name="cam">
        /// The camera object to get a feature value from.
        /// Access to cam is normally only possible in the camera async thread
        /// </param>
        /// <param name="featureName">
        /// Name of the feature to set
        /// </param>
        /// <param name="featureValue">
        /// value of the feature to set as a double
        /// </param>
        internal static void SetCameraFeatureDouble(VisionProCamera cam, string featureName, double featureValue)
        {
            lock (cam.SyncObject)
            {
                // If the camera is a GigE camera, we use ICogGigEAccess, otherwise, we use ICogImagingDeviceAccess
                ICogGigEAccess gigAccess = GetGigeAccess(cam);
                if (null != gigAccess)
                {   // A GigE camera
                    gigAccess.SetDoubleFeature(featureName, featureValue);
                    return;
                }

                ICogImagingDeviceAccess pylonCam = GetImageFeatureAccess(cam);
                if (null == pylonCam)
                    return;

                // Not a GigE camera
                double tmp = featureValue;
                // ToString uses the invariant culture, so the decimal separator is always a point,
                // for example 1.5 becomes "1.5".
                pylonCam.SetFeature(featureName, tmp.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Set the current value of feature as an int.
        /// </summary>
        /// <param name="cam">
        /// The camera object to get a feature value from.
        /// Access to cam is normally only possible in the camera async thread
        /// </param>
        /// <param name="featureName">
        /// Name of the feature to set
        /// </param>
        /// <param name="featureValue">
        /// value of the feature to set as an int
        /// </param>
        internal static void SetCameraFeatureInt(VisionProCamera cam, string featureName, int featureValue)
        {
            lock (cam.SyncObject)
            {
                ICogGigEAccess gigAccess = GetGigeAccess(cam);
                if (null != gigAccess)
                {   // A Gige camera
                    // An unchecked cast: -1 becomes 4294967295.
                    gigAccess.SetIntegerFeature(featureName, (uint)featureValue);
                    return;
                }

                // Not a GigE camera
                ICogImagingDeviceAccess pylonCam = GetImageFeatureAccess(cam);
                if (null == pylonCam)
                    return;
                pylonCam.SetFeature(featureName, featureValue.ToString());
            }
        }

        /// <summary>
        /// Returns the camera interface from VisionPro
        /// </summary>
        /// <param name="cameraName">
        /// Camera name
        /// </param>
        /// <returns>
        /// VisionPro camera
        /// </returns>
        private static VisionProCamera GetCamera(string cameraName)
        {
            // The camera object is retrieved from the host.
            if (Host.Register.Exists(cameraName))
                return Host.Register.GetComponent(cameraName) as VisionProCamera;

            // A name that is not registered maps to null, which the public wrappers turn into an
            // ArgumentException.
            return null;
        }

        /// <summary>
        /// Get the GigE interface of the acquisition object.
        /// </summary>
        /// <param name="camera">
        /// The acquisition object
        /// </param>
        /// <returns>
        /// The acquisition object as a ICogGigEAccess interface
        /// or null if camera is not a GigE camera.
        /// </returns>
        private static ICogGigEAccess GetGigeAccess(VisionProCamera camera)
        {
            // The acquisition FIFO and its frame grabber may each be null, for example when no
            // acquisition is set up, and either case means no GigE access.
            ICogAcqFifo acqFifo = camera.Acq;
            if (null == acqFifo)
                return null;

            // We use the ICogGigEAccess interface so we can discover/set features on a GigE device
            ICogFrameGrabber fg = acqFifo.FrameGrabber;
            if (null == fg)
                return null;

            // If this frame grabber is not a GigE camera then null is expected to be returned.
            return fg.OwnedGigEAccess as ICogGigEAccess;
        }

        /// <summary>
        /// Get the Camera interface of the acquisition object
        /// </summary>
        /// <param name="camera">
        /// The acquisition object
        /// </param>
        /// <returns>
        /// Feature interface
        /// </returns>
        private static ICogImagingDeviceAccess GetImageFeatureAccess(VisionProCamera camera)
        {
            // To prevent NPE due to disposed Acq object, cache the values
            ICogAcqFifo acq = camera.Acq;
            // Reading Acq once into a local means a concurrent change to the property cannot swap
            // it between the null check and use.
            if (null == acq)
                return null;
            ICogFrameGrabber framegrabber = acq.FrameGrabber;
            if (null == framegrabber)
                return null;

            // This may be null, and every caller checks for that and falls back to a default value
            // or a no-op.
            return framegrabber.OwnedImagingDeviceAccess;
        }
    }
}
