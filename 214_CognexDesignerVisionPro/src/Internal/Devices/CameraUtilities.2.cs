/*
 * Builds the list of camera tag details offered for an acquisition FIFO. ListAvailableData adds
 * fixed entries for each parameter group the FIFO owns. When the FIFO's frame grabber has GigE
 * access, it then appends the features found by walking that access's feature tree. FilterFeatures
 * does the walk recursively and expands each category into its children, so the result is one flat
 * array in discovery order.
 */
using System.Collections.Generic;
using System.Linq;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Internal.Devices
{
    internal class CameraUtilities
    {
        /// <summary>
        /// The result follows the order of the checks below: brightness, contrast, the nine
        /// line-scan entries, trigger, then the GigE features. Each group appears only when its
        /// params object is non-null, and acqFifo itself must not be null.
        /// </summary>
        public static CameraTagDetail[] ListAvailableData(ICogAcqFifo acqFifo)
        {
            var cameraTagDetail = new List<CameraTagDetail>();
            if (acqFifo.OwnedBrightnessParams != null)
                cameraTagDetail.Add(new CameraTagDetail("BrightnessParams", "Brightness Params", "", "BrightnessParams"));
            if (acqFifo.OwnedContrastParams != null)
                cameraTagDetail.Add(new CameraTagDetail("ContrastParams", "Contrast Params", "", "ContrastParams"));
            if (acqFifo.OwnedLineScanParams != null)
            {
                // All nine entries hang on the single line-scan check and carry an empty fourth
                // argument, unlike the other fixed entries.
                cameraTagDetail.Add(new CameraTagDetail("LineScanParams", "LineScan Params", "", ""));
                cameraTagDetail.Add(new CameraTagDetail("ManualFocusParams", "Manual Focus Params", "", ""));
                cameraTagDetail.Add(new CameraTagDetail("DigitalIOParams", "Digital IO Params", "", ""));
                cameraTagDetail.Add(new CameraTagDetail("SerialParams", "Serial Params", "", ""));
                cameraTagDetail.Add(new CameraTagDetail("LineScanTag5", "Line Scan Tag 5", "", ""));
                cameraTagDetail.Add(new CameraTagDetail("LineScanTag6", "Line Scan Tag 6", "", ""));
                cameraTagDetail.Add(new CameraTagDetail("LineScanTag7", "Line Scan Tag 7", "", ""));
                cameraTagDetail.Add(new CameraTagDetail("LineScanTag8", "Line Scan Tag 8", "", ""));
                cameraTagDetail.Add(new CameraTagDetail("LineScanTag9", "Line Scan Tag 9", "", ""));
            }
            if (acqFifo.OwnedTriggerParams != null)
                cameraTagDetail.Add(new CameraTagDetail("TriggerParams", "Trigger Params", "", "TriggerParams"));
            // The null-conditional makes a missing frame grabber skip this step instead of
            // throwing, so the second dereference below runs only after both checks pass.
            if (acqFifo.FrameGrabber?.OwnedGigEAccess != null)
                cameraTagDetail.AddRange(CameraUtilities.EnumerateFrameGrabberGigEParams(acqFifo.FrameGrabber.OwnedGigEAccess));
            return cameraTagDetail.ToArray();
        }

        private static CameraTagDetail CT(string caption, string id, string icon, string resId)
        {
            return new CameraTagDetail(caption, id, icon, resId);
        }

        private static CameraTagDetail[] EnumerateFrameGrabberGigEParams(ICogGigEAccess access)
        {
            // An empty base feature asks the access for its top-level features.
            return CameraUtilities.FilterFeatures("", "", access);
        }

        private static CameraTagDetail[] FilterFeatures(string baseFeature, string indent, ICogGigEAccess access)
        {
            List<CameraTagDetail> tags = new List<CameraTagDetail>();
            var availableFeatures = access.GetAvailableFeatures(baseFeature);
            foreach (string feature in availableFeatures)
            {
                CogCustomPropertyTypeConstants featureType = access.GetFeatureType(feature);
                string comment = access.GetComment(feature);
                // Type and comment are fetched before the reserved check, so those calls run even
                // for features that are then skipped.
                if (access.IsReserved(feature))
                    continue;
                // A category is not listed itself. It is replaced by the flattened results of
                // recursing with the category as the new base, so nested tags land in depth-first
                // order among their siblings.
                if (featureType == CogCustomPropertyTypeConstants.Category)
                {
                    indent = feature;
                    CameraTagDetail[] nestedTags = CameraUtilities.FilterFeatures(feature, indent, access);
                    if (nestedTags != null)
                        tags.AddRange((IEnumerable<CameraTagDetail>)nestedTags);
                }
                else if (featureType != CogCustomPropertyTypeConstants.None && featureType != CogCustomPropertyTypeConstants.Command)
                {
                    if ((int)featureType != -1)
                    {
                        // Each leaf feature uses its name for both of the first two arguments and
                        // its comment as the fourth; the test above drops the None and Command
                        // types.
                        tags.Add(new CameraTagDetail(feature, feature, "", comment));
                    }
                }
            }
            return tags.ToArray();
        }
    }
}
