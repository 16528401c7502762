/*
 * Builds the list of camera tags available for an acquisition FIFO. ListAvailableData adds fixed
 * tags for each optional parameter group the FIFO owns, such as brightness, contrast, line scan
 * and trigger. When the frame grabber exposes GigE access, it then appends one tag per usable GigE
 * feature, found by walking the feature category tree recursively through GetFeatures. Tag names
 * are internal property paths, while the full paths shown to users come from Resources.
 */
using System.Collections.Generic;
using System.Linq;

using Cognex.VisionPro;
using Cognex.Designer.VisionPro.Internal.Controls;

namespace Cognex.Designer.VisionPro.Internal.Devices
{
    class CameraUtilities
    {
        public static CameraTagDetail[] ListAvailableData(ICogAcqFifo acqFifo)
        {
            List<CameraTagDetail> list = new List<CameraTagDetail>();
            // Stays null when the FIFO has no frame grabber, so the GigE feature walk is skipped.
            object ownedGigEAccess = null;
            if (acqFifo.OwnedBrightnessParams != null)
            {
                list.Add(new CameraTagDetail("AcqFifoModel.BrightnessBrightnessRegionNumFOV", Resources.BrightnessRegionSum, string.Empty, Resources.BrightnessRegionSumComment));
            }
            if (acqFifo.OwnedContrastParams != null)
            {
                list.Add(new CameraTagDetail("AcqFifoModel.ContrastFreezeResult", Resources.ResultDepth, string.Empty, Resources.ResultDepthComment));
            }
            // The line-scan group adds nine tags, all with an empty category and comment.
            if (acqFifo.OwnedLineScanParams != null)
            {
                list.Add(new CameraTagDetail("AcqFifoModel.LineScanTriggerMode", Resources.LineScanTriggerSource, string.Empty, string.Empty));
                list.Add(new CameraTagDetail("AcqFifoModel.LineScanDeviceSpeed", Resources.LineScanSpeed, string.Empty, string.Empty));
                list.Add(new CameraTagDetail("AcqFifoModel.AcquisitionEnabled", Resources.AcquisitionEnabled, string.Empty, string.Empty));
                list.Add(new CameraTagDetail("AcqFifoModel.ExposureTrigger", Resources.ExposureTrigger, string.Empty, string.Empty));
                list.Add(new CameraTagDetail("AcqFifoModel.ErrorMessageMaxLength", Resources.CAEErrorMessageMaxLength, string.Empty, string.Empty));
                list.Add(new CameraTagDetail("AcqFifoModel.ErrorMessageTimeoutSeconds", Resources.CAEErrorMessageTimeout, string.Empty, string.Empty));
                list.Add(new CameraTagDetail("AcqFifoModel.TriggerMode", Resources.TriggerMode, string.Empty, string.Empty));
                list.Add(new CameraTagDetail("AcqFifoModel.ContrastFreezingInputLine", Resources.InputDepth, string.Empty, string.Empty));
                list.Add(new CameraTagDetail("AcqFifoModel.BrightnessChangeLighting", Resources.RemoteOnOff, string.Empty, string.Empty));
            }
            if (acqFifo.OwnedTriggerParams != null)
            {
                list.Add(new CameraTagDetail("AcqFifoModel.TriggerEnable", Resources.TriggerEnable, string.Empty, Resources.TriggerEnableComment));
            }
            if (acqFifo.FrameGrabber != null)
                ownedGigEAccess = acqFifo.FrameGrabber.OwnedGigEAccess;
            // GigE features follow the fixed tags in the returned array.
            if (ownedGigEAccess != null)
                list.AddRange(GetCameraFeatures(ownedGigEAccess as ICogGigEAccess));
            return list.ToArray();
        }

        private static CameraTagDetail CreateTag(string name, string fullPath, string category, string comment)
        {
            return new CameraTagDetail(name, fullPath, category, comment);
        }

        private static CameraTagDetail[] GetCameraFeatures(ICogGigEAccess gigEAccess)
        {
            // An empty category starts the walk at the root of the feature tree.
            return CameraUtilities.GetFeatures(string.Empty, string.Empty, gigEAccess);
        }

        /// <summary>
        /// Walks depth first: the features of the given category come out in order, with each
        /// subcategory's features expanded in place. The result is one flat list in tree order, and
        /// the recursion goes as deep as the categories are nested.
        /// </summary>
        private static CameraTagDetail[] GetFeatures(string category, string parentName, ICogGigEAccess gigEAccess)
        {
            List<CameraTagDetail> list = new List<CameraTagDetail>();
            CogStringCollection availableFeatures = gigEAccess.GetAvailableFeatures(category);
            foreach (string text in availableFeatures)
            {
                CogCustomPropertyTypeConstants featureType = gigEAccess.GetFeatureType(text);
                string comment = gigEAccess.GetComment(text);
                // Reserved entries are dropped, and when a reserved entry is a category, its
                // contents are never visited.
                if (gigEAccess.IsReserved(text))
                    continue;
                if (featureType == CogCustomPropertyTypeConstants.Category)
                {
                    parentName = text;
                    CameraTagDetail[] array = GetFeatures(text, parentName, gigEAccess);
                    if (array != null)
                        list.AddRange(array);
                    continue;
                }
                // Only features that hold a value become tags; commands and untyped entries are
                // left out.
                if (featureType == CogCustomPropertyTypeConstants.None
                    || featureType == CogCustomPropertyTypeConstants.Command
                    || featureType == CogCustomPropertyTypeConstants.Unknown)
                    continue;
                // The feature name serves as both name and full path, and the category stays empty
                // even for nested features, so the tag does not record which category it came
                // from.
                list.Add(CreateTag(text, text, string.Empty, comment));
            }
            return list.ToArray();
        }
    }
}
