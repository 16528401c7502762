/*
 * Lets sequences run commands and read or write camera features, addressing each camera by name.
 * Each public method resolves the name to a registered camera, throws ArgumentException when none
 * is found, and hands the camera to its internal overload. Each overload holds the camera's
 * SyncObject lock for the whole exchange. It prefers the frame grabber's GigE access and otherwise
 * falls back to its imaging device access. When neither access exists, commands and writes do
 * nothing, and reads return an empty string or zero.
 */
using Cognex.Designer.Communications.Devices;
using Cognex.Designer.Core.Internal.Attributes;
using static Cognex.Designer.Core.Internal.Host;
using Cognex.Designer.VisionPro.Common;
using Cognex.Designer.VisionPro.Common.Internal;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Internal
{
    /// <summary>
    /// Provides public methods to access VisionPro specific features from sequence.
    /// </summary>
    internal sealed class VisionProCommands
    {
        private VisionProCommands()
        {
            // This class is never instantiated.
        }

        /// <summary>
        /// Throws before any device is touched when the name is unknown or names a component that
        /// is not a VisionProCamera, since GetCamera returns null in both cases.
        /// </summary>
        public static void ExecuteCommand([TypeFilter(typeof(VisionProCamera), true)]string cameraName, string featureName)
        {
            var camera = GetCamera(cameraName);
            if (camera == null)
            {
                throw new System.ArgumentException(Cognex.Designer.Core.StringRes.Local.ObjectNotFound);
            }

            ExecuteCommand(camera, featureName);
        }

        public static string GetCameraFeature([TypeFilter(typeof(VisionProCamera), true)]string cameraName, string featureName)
        {
            VisionProCamera camera = GetCamera(cameraName);
            if (camera == null)
            {
                throw new System.ArgumentException(Cognex.Designer.Core.StringRes.Local.ObjectNotFound);
            }

            return GetCameraFeature(camera, featureName);
        }

        /// <summary>
        /// The double comes from the GigE double getter when that access exists, and otherwise from
        /// converting the imaging device's reply.
        /// </summary>
        public static double GetCameraFeatureDouble([TypeFilter(typeof(VisionProCamera), true)]string cameraName, string featureName)
        {
            VisionProCamera camera = GetCamera(cameraName);
            if (camera == null)
            {
                throw new System.ArgumentException(Cognex.Designer.Core.StringRes.Local.ObjectNotFound);
            }

            return GetCameraFeatureDouble(camera, featureName);
        }

        public static int GetCameraFeatureInt([TypeFilter(typeof(VisionProCamera), true)]string cameraName, string featureName)
        {
            VisionProCamera camera = GetCamera(cameraName);
            if (camera == null)
            {
                throw new System.ArgumentException(Cognex.Designer.Core.StringRes.Local.ObjectNotFound);
            }

            return GetCameraFeatureInt(camera, featureName);
        }

        public static string GetCameraFeatureType([TypeFilter(typeof(VisionProCamera), true)]string cameraName, string featureName)
        {
            VisionProCamera camera = GetCamera(cameraName);
            if (camera == null)
            {
                throw new System.ArgumentException(Cognex.Designer.Core.StringRes.Local.ObjectNotFound);
            }

            return GetCameraFeatureType(camera, featureName);
        }

        public static void SetCameraFeature([TypeFilter(typeof(VisionProCamera), true)]string cameraName, string featureName, string featureValue)
        {
            VisionProCamera camera = GetCamera(cameraName);
            if (camera == null)
            {
                throw new System.ArgumentException(Cognex.Designer.Core.StringRes.Local.ObjectNotFound);
            }

            SetCameraFeature(camera, featureName, featureValue);
        }

        public static void SetCameraFeatureDouble([TypeFilter(typeof(VisionProCamera), true)]string cameraName, string featureName, double featureValue)
        {
            VisionProCamera camera = GetCamera(cameraName);
            if (camera == null)
            {
                throw new System.ArgumentException(Cognex.Designer.Core.StringRes.Local.ObjectNotFound);
            }

            SetCameraFeatureDouble(camera, featureName, featureValue);
        }

        public static void SetCameraFeatureInt([TypeFilter(typeof(VisionProCamera), true)]string cameraName, string featureName, int featureValue)
        {
            VisionProCamera camera = GetCamera(cameraName);
            if (camera == null)
            {
                throw new System.ArgumentException(Cognex.Designer.Core.StringRes.Local.ObjectNotFound);
            }

            SetCameraFeatureInt(camera, featureName, featureValue);
        }

        internal static void ExecuteCommand(VisionProCamera cam, string featureName)
        {
            // Holding SyncObject across both the access lookup and the call keeps these methods
            // from using the same camera's access at the same time.
            lock (cam.SyncObject)
            {
                // first try GigE
                ICogGigEAccess access = GetGigeAccess(cam);
                if (access != null)
                {
                    access.ExecuteCommand(featureName);
                    // Leaving here skips the imaging device path; the lock statement still
                    // releases SyncObject on this early return.
                    return;
                }

                ICogImagingDeviceAccess iaccess = GetImageFeatureAccess(cam);
                iaccess?.ExecuteCommand(featureName);
            }
        }

        /// <summary>
        /// The value is read inside the lock and returned after it, so the lock covers only the
        /// device exchange.
        /// </summary>
        internal static string GetCameraFeature(VisionProCamera cam, string featureName)
        {
            string value;
            lock (cam.SyncObject)
            {
                // first try GigE
                ICogGigEAccess access = GetGigeAccess(cam);
                if (access != null)
                {
                    value = access.GetFeature(featureName);
                }
                else
                {
                    ICogImagingDeviceAccess iaccess = GetImageFeatureAccess(cam);
                    // The reply is cast, not converted, so a boxed non-string reply throws
                    // InvalidCastException, and a null reply comes back as null rather than the
                    // empty string.
                    value = iaccess != null ? (string)iaccess.GetFeature(featureName) : string.Empty;
                }
            }

            return value;
        }

        internal static double GetCameraFeatureDouble(VisionProCamera cam, string featureName)
        {
            double value;
            lock (cam.SyncObject)
            {
                // first try GigE
                ICogGigEAccess access = GetGigeAccess(cam);
                if (access != null)
                {
                    value = access.GetDoubleFeature(featureName);
                }
                else
                {
                    ICogImagingDeviceAccess iaccess = GetImageFeatureAccess(cam);

                    // just calling "GetDoubleFeature" would be easier, but some PNG OMs return value as 'object'
                    value = iaccess != null ? System.Convert.ToDouble(iaccess.GetFeature(featureName)) : 0.0;
                }
            }

            return value;
        }

        /// <summary>
        /// Both paths end in an int: the GigE reading by a cast, the imaging device reading by
        /// conversion, and 0 when there is no access.
        /// </summary>
        internal static int GetCameraFeatureInt(VisionProCamera cam, string featureName)
        {
            int value;
            lock (cam.SyncObject)
            {
                // first try GigE
                ICogGigEAccess access = GetGigeAccess(cam);
                if (access != null)
                {
                    value = (int)access.GetIntegerFeature(featureName);
                }
                else
                {
                    // The Convert.ToInt32 call below maps a null reply to 0 and rounds a double
                    // reply to the nearest even integer (2.5 gives 2, 3.5 gives 4). It throws
                    // FormatException for text such as "2.5".
                    ICogImagingDeviceAccess iaccess = GetImageFeatureAccess(cam);

                    // just calling "GetIntegerFeature" would be easier, but some PNG OMs return value as 'object'
                    value = iaccess != null ? System.Convert.ToInt32(iaccess.GetFeature(featureName)) : 0;
                }
            }

            return value;
        }

        internal static string GetCameraFeatureType(VisionProCamera cam, string featureName)
        {
            string value;
            lock (cam.SyncObject)
            {
                // first try GigE
                ICogGigEAccess access = GetGigeAccess(cam);
                if (access != null)
                {
                    CogCustomPropertyTypeConstants type = access.GetFeatureType(featureName);
                    // ToString yields the enum member's name, and callers receive that name as the
                    // type text.
                    value = type.ToString();
                }
                else
                {
                    ICogImagingDeviceAccess iaccess = GetImageFeatureAccess(cam);

                    // Returning inside the lock gives the empty string for a camera with no
                    // imaging device access; the lock is still released.
                    if (iaccess == null)
                        return string.Empty;

                    CogCustomPropertyTypeConstants type = iaccess.GetFeatureType(featureName);
                    value = type.ToString();
                }
            }

            return value;
        }

        internal static void SetCameraFeature(VisionProCamera cam, string featureName, string featureValue)
        {
            lock (cam.SyncObject)
            {
                // first try to use GigE Feature object
                ICogGigEAccess access = GetGigeAccess(cam);
                if (access != null)
                {
                    access.SetFeature(featureName, featureValue);
                    return;
                }

                // else use Image Feature object
                ICogImagingDeviceAccess iaccess = GetImageFeatureAccess(cam);
                iaccess?.SetFeature(featureName, featureValue);
            }
        }

        /// <summary>
        /// This method uses if/else instead of an early return, but the effect is the same: exactly
        /// one path runs.
        /// </summary>
        internal static void SetCameraFeatureDouble(VisionProCamera cam, string featureName, double featureValue)
        {
            lock (cam.SyncObject)
            {
                // first try to use GigE Feature object
                ICogGigEAccess access = GetGigeAccess(cam);
                if (access != null)
                {
                    // On the GigE path the double is passed through unchanged; only the imaging
                    // device path needs text.
                    access.SetDoubleFeature(featureName, featureValue);
                }
                else
                {
                    // else use Image Feature object
                    ICogImagingDeviceAccess iaccess = GetImageFeatureAccess(cam);

                    // The value is formatted with the invariant culture, so 1.5 is always sent as
                    // "1.5".
                    iaccess?.SetFeature(featureName, featureValue.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
            }
        }

        internal static void SetCameraFeatureInt(VisionProCamera cam, string featureName, int featureValue)
        {
            lock (cam.SyncObject)
            {
                // first try to use GigE Feature object
                ICogGigEAccess access = GetGigeAccess(cam);
                if (access != null)
                {
                    access.SetIntegerFeature(featureName, (uint)featureValue);
                    return;
                }

                // else use Image Feature object
                ICogImagingDeviceAccess iaccess = GetImageFeatureAccess(cam);

                // The fallback sends the int as decimal text, so 42 becomes "42", through the same
                // string SetFeature used by SetCameraFeature.
                iaccess?.SetFeature(featureName, featureValue.ToString());
            }
        }

        private static VisionProCamera GetCamera(string cameraName)
        {
            // Exists is checked first and the result is then cast with as, so both an unknown name
            // and a component of another type give null, which the public methods turn into
            // ArgumentException.
            return Register.Exists(cameraName) ? Register.GetComponent(cameraName) as VisionProCamera : null;
        }

        private static ICogGigEAccess GetGigeAccess(VisionProCamera camera)
        {
            // Each null-conditional step yields null when Acq, its FrameGrabber or the GigE access
            // is missing, and a null result sends every caller to the imaging device path.
            return  camera.Acq?.FrameGrabber?.OwnedGigEAccess;
        }

        private static ICogImagingDeviceAccess GetImageFeatureAccess(VisionProCamera camera)
        {
            // use IImagingFeatureAccess from FrameGrabber
            var fg = camera.Acq as ICogAcqFifo;
            // Acq is used only as an ICogAcqFifo; a null Acq, any other type, or a missing frame
            // grabber yields null, so callers treat the camera as having no feature access.
            if (fg == null)
                return null;

            ICogFrameGrabber frameGrabber = fg.FrameGrabber;
            if (frameGrabber == null)
                return null;

            return frameGrabber.OwnedImagingDeviceAccess;
        }

    }
}
