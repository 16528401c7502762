/*
 * Drives a 3D camera through the VisionPro acquisition FIFO and turns each acquired result into
 * typed outputs that depend on the selected acquisition mode. The mode is stored, published and
 * pushed to the device as the "XferMode" custom property, both when it changes and on every
 * connect. Changing the mode also rebuilds the output list, so the output names registered by
 * SetUpOutputs must match the names each Convert method updates. CompleteAcquire fetches one
 * result under the shared lock, routes it through SetOutputData by mode, and then runs the
 * acquisition-complete script with the raw result.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro3D;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core;
using Cognex.Designer.Scripting;
using Cognex.Designer.Sequences;
using Cognex.Designer.Imaging;

using Cognex.Diagnostics.Logging;
using Cognex.Designer.VisionPro.Properties;
using Cognex.Designer.Core.Functions;

namespace Cognex.Designer.VisionPro
{
    /// <summary>
    /// Represents an A5000 camera class that controls the acquisition mode.
    /// </summary>
    [TypeName("A5000Camera")]
    [Parameter(typeof(Resources), 3.0f, "AcquisitionMode", "AcquisitionMode", typeof(A5000AcquistionMode), A5000AcquistionMode.PointCloud)]

    public class A5000Camera : VisionProCamera
    {
        private static readonly ILogger _logger = LogManager.GetLogger(typeof(A5000Camera));

        /// <summary>
        /// Backing field for AcquisitionMode; only the private setter changes it, so external
        /// callers go through ChangeAcquisitionMode.
        /// </summary>
        private A5000AcquistionMode _AcquisitionMode;

        public A5000Camera(IVisionProHardware hardware) : base(hardware)
        {
        }

        [Saved]
        [Published]
        public A5000AcquistionMode AcquisitionMode
        {
            get => _AcquisitionMode;
            private set
            {
                // The follow-up work runs only when SetBackingField reports a change, so assigning
                // the current mode again neither rebuilds outputs nor touches the device.
                if (SetBackingField(ref _AcquisitionMode, value))
                {
                    // Outputs are rebuilt only once a handle exists; without one, Outputs are
                    // presumably set up later through the normal SetUpOutputs path.
                    if (Handle != null)
                    {
                        SetUpOutputs();
                    }
                    // This is a no-op while disconnected; InternalConnect applies the stored mode
                    // again on connect, so an offline change still reaches the device.
                    ApplyAcquisitionMode(value);
                }
            }
        }

        public void ChangeAcquisitionMode(A5000AcquistionMode mode)
        {
            AcquisitionMode = mode;
        }

        /// <summary>
        /// Each call blocks for one result with the given ticket, where -1 is the default.
        /// Timestamp and trigger outputs are written whether or not the acquire succeeds.
        /// Mode-specific outputs and the script run only after success.
        /// </summary>
        protected override void CompleteAcquire(int requestedTicket = -1)
        {
            if (_logger.IsTraceEnabled)
            {
                _logger.Trace("Retrieving camera data for {0}", Handle.Name);
            }
            // These -1 defaults are what the finally block publishes when the acquire throws
            // before CogAcqInfo is read back.
            long timeStamp = -1;
            int triggerNumber = -1;
            IPellaRioData result = null;

            try
            {
                // The FIFO call and the read-back of CogAcqInfo share the lock, so the timestamp
                // and trigger number belong to the same acquisition as the result.
                lock (Lock)
                {
                    CogAcqInfo ai = new CogAcqInfo();
                    ai.RequestedTicket = requestedTicket;
                    result = Acq.CompleteAcquireVisionDataEx(ai);
                    timeStamp = ai.TimeStamp;
                    triggerNumber = ai.TriggerNumber;
                }
            }

            catch (Exception e)
            {
                // After a timeout the FIFO is flushed, so stale pending acquisitions are not
                // returned by the next call.
                if (e is CogAcqTimeoutException)
                {
                    Acq.Flush();
                }

                _logger.ErrorException($"CompleteAcquire error occurred for {Handle.Name}", e);
                // All outputs are reset before rethrowing. The finally block then writes -1 to
                // Timestamp and TriggerCount. Example: a timeout leaves every image output reset
                // and both internal outputs at -1.
                Outputs.ResetAllValues();

                throw;
            }

            finally
            {
                Outputs.Update(OutputNames.Timestamp, timeStamp);
                Outputs.Update(OutputNames.TriggerCount, triggerNumber);
            }

            // This conversion throws if the result does not match the shape the current mode
            // expects, and in that case the script below is skipped.
            SetOutputData(result);

            // The script receives the unconverted result, matching the single IPellaRioData
            // argument declared in GetScriptPoints.
            RunScript(Strings.AcquisitionCompleteScriptID, result);
            if (_logger.IsTraceEnabled)
            {
                _logger.Trace("RunScript(acquisitionCompleteScript) called for {0}", Handle.Name);
            }
        }

        /// <summary>
        /// Starts from the base script points, adds an acquisition-complete point that takes one
        /// IPellaRioData argument and returns nothing, and removes the base Acquire point.
        /// </summary>
        protected override ScriptablePoint[] GetScriptPoints()
        {
            var res = base.GetScriptPoints().ToList();

            var acquisitionCompleteScriptPoint = new ScriptablePoint(
                Strings.AcquisitionCompleteScriptID,
                Strings.AcquisitionCompleteScriptDisplayName,
                Resources.ScriptThatRunsOnAcquisitionComplete,
                new[] { new ArgumentDescriptor(Strings.Arg1DisplayName, typeof(IPellaRioData)) },
                typeof(void),
                false);

            res.Add(acquisitionCompleteScriptPoint);
            // Single throws unless the base list holds exactly one point with the Acquire ID.
            res.Remove(res.Single(p => p.Id == Strings.AcquireScriptID));

            return res.ToArray();
        }

        /// <summary>
        /// Performs custom behavior on connect.
        /// </summary>
        protected override void InternalConnect()
        {
            base.InternalConnect();
            // Apply the acquisition mode
            ApplyAcquisitionMode(AcquisitionMode);
        }

        /// <summary>
        /// Sets an acquisition mode on an A5000.
        /// </summary>
        /// <param name="mode">The acquisition mode.</param>
        private void ApplyAcquisitionMode(A5000AcquistionMode mode)
        {
            // Returns early while disconnected, because the custom property list is only written
            // on a live FIFO.
            if (!IsConnected) return;

            // The list is edited and then assigned back, so the owned custom-properties parameters
            // receive the updated XferMode.
            List<CogAcqCustomProperty> customProps = Acq.OwnedCustomPropertiesParams.CustomProps;

            CogAcqCustomProperty amProperty = customProps.FirstOrDefault(cp => cp.Name == "XferMode");
            if (amProperty == null)
            {
                // When no XferMode entry exists yet, one is added with the default property type;
                // otherwise the existing entry's value is overwritten, so there is never more than
                // one entry.
                customProps.Add(new CogAcqCustomProperty("XferMode", TypeToCustomPropertyString(AcquisitionMode), default(CogCustomPropertyTypeConstants)));
            }
            else
            {
                amProperty.Value = TypeToCustomPropertyString(AcquisitionMode);
            }

            Acq.OwnedCustomPropertiesParams.CustomProps = customProps;
        }

        /// <summary>
        /// Maps each of the seven known modes to its transfer-mode string. Any other enum value
        /// throws, and this stops ApplyAcquisitionMode before the property list is written.
        /// </summary>
        private string TypeToCustomPropertyString(A5000AcquistionMode b)
        {
            switch (AcquisitionMode)
            {
                case A5000AcquistionMode.PointCloud:
                    return "ZMap";
                case A5000AcquistionMode.PointCloudWithGrey:
                    return "ZMap_IntensityMap";
                case A5000AcquistionMode.PointCloudWithRange:
                    return "ZMap_RangeMap";
                case A5000AcquistionMode.GreyImagePrimary:
                    return "IntensityMap";
                case A5000AcquistionMode.GreyImageSecondary:
                    return "CameraB_Gray";
                case A5000AcquistionMode.RangeImage:
                    return "RangeMap";
                case A5000AcquistionMode.RangeImageWithGrey:
                    return "RangeMap_IntensityMap";
                default:
                    throw new Exception("Failed to find mode" + b.ToString());
            }
        }

        /// <summary>
        /// Clearing first means the output pins always reflect only the current mode. The internal
        /// Timestamp and TriggerCount outputs are appended last for every mode, including unknown
        /// ones.
        /// </summary>
        protected override void SetUpOutputs()
        {
            Outputs.Clear();

            var i = AcquisitionMode;
            switch (i)
            {
                case A5000AcquistionMode.PointCloud:
                    Outputs.Add(OutputNames.Points, OutputNames.Points, typeof(Cog3DPointCloudMesh), OutputType.Image);
                    break;
                case A5000AcquistionMode.PointCloudWithGrey:
                    Outputs.Add(OutputNames.Points, OutputNames.Points, typeof(Cog3DPointCloudMesh), OutputType.Image);
                    Outputs.Add("IntensityMap", "IntensityMap", typeof(ICogImage), OutputType.Image);
                    Outputs.Add("IntensityMask", "IntensityMask", typeof(CogImage8Grey), OutputType.Image);
                    break;
                case A5000AcquistionMode.PointCloudWithRange:
                    Outputs.Add(OutputNames.Points, OutputNames.Points, typeof(Cog3DPointCloudMesh), OutputType.Image);
                    Outputs.Add(OutputNames.RangeImage, OutputNames.RangeImage, typeof(CogImage16Range), OutputType.Image);
                    Outputs.Add(OutputNames.RangeMask, OutputNames.RangeMask, typeof(CogImage8Grey), OutputType.Image);
                    Outputs.Add(OutputNames.IntensityImage, OutputNames.IntensityImage, typeof(CogImage16Grey), OutputType.Image);
                    break;
                case A5000AcquistionMode.GreyImagePrimary:
                    Outputs.Add("IntensityMap", "IntensityMap", typeof(CogImage8Grey), OutputType.Image);
                    break;
                case A5000AcquistionMode.GreyImageSecondary:
                    Outputs.Add("CameraB_Index", "CameraB_Index", typeof(CogImage8Grey), OutputType.Image);
                    break;
                case A5000AcquistionMode.RangeImage:
                    Outputs.Add(OutputNames.RangeImage, OutputNames.RangeImage, typeof(CogImage16Range), OutputType.Image);
                    Outputs.Add(OutputNames.RangeMask, OutputNames.RangeMask, typeof(CogImage8Grey), OutputType.Image);
                    break;
                case A5000AcquistionMode.RangeImageWithGrey:
                    Outputs.Add("RangeMap", "RangeMap", typeof(CogImage16Range), OutputType.Image);
                    break;
                default:
                    break;
            }
            Outputs.Add(OutputNames.Timestamp, OutputNames.Timestamp, typeof(long), OutputType.Internal);
            Outputs.Add(OutputNames.TriggerCount, OutputNames.TriggerCount, typeof(int), OutputType.Internal);
            // Pins are re-notified because the set and order of outputs can differ between modes.
            OutputPins.NotifyPinOrderChanged();
        }

        private void ConvertDualMapMaskData(IPellaRioData data)
        {
            // With an 'as' cast, a result that is not an 8-bit grey image publishes null rather
            // than throwing.
            var iasm = data as CogImage8Grey;
            Outputs.Update("IntensityMap", iasm);
        }

        private void ConvertCameraBIndex(IPellaRioData data)
        {
            var iasm = data as CogImage8Grey;
            Outputs.Update("CameraB_Index", iasm);
        }

        private void ConvertPointCloud(IPellaRioData data)
        {
            // Only the point cloud is used here; the container is discarded.
            var l = GetPointCloudFromCustomDataContainer(data, out var _);

            Outputs.Update(OutputNames.Points, l);
        }

        private void ConvertMultiPointCloud(IPellaRioData data)
        {
            var l = GetPointCloudFromCustomDataContainer(data, out var _);

            Outputs.Update(OutputNames.Points, l);

            // Exactly one root is accepted. Its grey image and mask feed IntensityMap and
            // IntensityMask, and any other root count throws after Points has already been
            // updated.
            if (l.NumRoots == 1)
            {
                var bi = l.GetRoot(0).GetGreyImage();
                // This is a direct cast, so a mask of another image type throws
                // InvalidCastException.
                var iasm = (CogImage8Grey)l.GetRoot(0).GetGreyMask();

                Outputs.Update("IntensityMap", bi);
                Outputs.Update("IntensityMask", iasm);
            }
            else
            {
                throw new Exception($"Expected PioneerCogPointCloudMesh to only contain five roots.");
            }
        }

        private void ConvertDualMaps(IPellaRioData data)
        {
            var points = GetPointCloudFromCustomDataContainer(data, out var container);
            Outputs.Update(OutputNames.Points, points);

            // This mode needs a nested calibrated-results container beside the point cloud. Either
            // check failing throws after Points is already published.
            if (!container.Contains(OutputNames.A5000CalibratedResults))
            {
                throw new Exception($"Custom data does not contain {OutputNames.A5000CalibratedResults}");
            }

            if (!(container[OutputNames.A5000CalibratedResults] is PellaRioDataContainer results))
            {
                throw new Exception($"{OutputNames.A5000CalibratedResults} is not of type {nameof(PellaRioDataContainer)}");
            }

            // Wrong or missing entries become null through 'as' and '?.', so the range, mask and
            // intensity outputs can be published as null without an exception.
            var rangeImage = results[OutputNames.RangeImage] as CogImage16Range;
            var im = rangeImage?.GetMaskData() as CogImage8Grey;
            var iasm = results[OutputNames.IntensityImage] as CogImage16Grey;

            Outputs.Update(OutputNames.RangeImage, rangeImage);
            Outputs.Update(OutputNames.RangeMask, im);
            Outputs.Update(OutputNames.IntensityImage, iasm);
        }

        /// <summary>
        /// The mask comes from the range image itself. A non-range result publishes null for both
        /// outputs.
        /// </summary>
        private void ConvertRangeMap(IPellaRioData data)
        {
            var reifg = data as CogImage16Range;
            var mask = reifg?.GetMaskData();

            Outputs.Update(OutputNames.RangeImage, reifg);
            Outputs.Update(OutputNames.RangeMask, mask);
        }

        /// <summary>
        /// The result is published under the RangeMap output only when it is a 16-bit range image,
        /// and as null otherwise.
        /// </summary>
        private void ConvertToGrayData(IPellaRioData data)
        {
            var data2 = data as CogImage16Range;
            Outputs.Update("RangeMap", data2);
        }

        /// <summary>
        /// Requires the result to be a container holding one or two entries, with one named Points
        /// that is a point-cloud mesh. Example: a container with Points plus the calibrated results
        /// passes (count 2), but a third entry throws. The container is returned through the out
        /// parameter for callers that need the other entries.
        /// </summary>
        private Cog3DPointCloudMesh GetPointCloudFromCustomDataContainer(IPellaRioData data, out PellaRioDataContainer result)
        {
            result = data as PellaRioDataContainer;
            if (result == null)
                throw new NullReferenceException($"{nameof(data)} was cast to null.");

            if (result.Count < 1)
            {
                throw new ArgumentException($"Data is not containing any valid elements");
            }
            if (result.Count > 2)
            {
                throw new ArgumentException($"Data is not containing any valid elements");
            }
            // A missing entry or one of another type both end here as null and throw.
            var pointCloud = result[OutputNames.Points] as Cog3DPointCloudMesh;
            if (pointCloud == null)
            {
                throw new Exception($"PointCloud not found. PointCloud should be of type {nameof(Cog3DPointCloudMesh)}");
            }

            return pointCloud;
        }

        /// <summary>
        /// This switch mirrors the mode cases in SetUpOutputs. There is no default, so an unlisted
        /// mode leaves the mode-specific outputs unchanged.
        /// </summary>
        private void SetOutputData(IPellaRioData data)
        {
            switch (AcquisitionMode)
            {
                case A5000AcquistionMode.PointCloud:
                    ConvertPointCloud(data);
                    break;
                case A5000AcquistionMode.PointCloudWithGrey:
                    ConvertMultiPointCloud(data);
                    break;
                case A5000AcquistionMode.PointCloudWithRange:
                    ConvertDualMaps(data);
                    break;
                case A5000AcquistionMode.GreyImagePrimary:
                    ConvertDualMapMaskData(data);
                    break;
                case A5000AcquistionMode.GreyImageSecondary:
                    ConvertCameraBIndex(data);
                    break;
                case A5000AcquistionMode.RangeImage:
                    ConvertRangeMap(data);
                    break;
                case A5000AcquistionMode.RangeImageWithGrey:
                    ConvertToGrayData(data);
                    break;
            }
        }
    }
}
