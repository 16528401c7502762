/*
 * Wraps VisionPro ICogAcqFifo objects for range-sensor acquisition. Most public methods look up
 * the sensor family by passing the frame-grabber name from GetAcqFifoName to SensorHandler and
 * SensorList. They then take one path for SensorFamily.DS900, which keeps most settings as string
 * custom properties or frame-grabber features, and another for SensorFamily.DS1000, which uses
 * typed parameter objects such as OwnedLineScanParams. Setters build on values already stored:
 * SetROIParameters reads the steps per line written by SetLineScanParameters and the x-scale
 * written by SetXScale. Check validates a list of fifos as the same model on distinct hardware,
 * and AcquireScan configures each fifo, optionally drives a motion controller, starts every
 * acquisition in parallel and collects the images in list order. The class keeps no state of its
 * own; everything lives in the fifo objects passed in.
 */
using Cognex.FieldCalibration.Core;
using Cognex.FieldCalibrationApplication.Plugin;
using Cognex.VisionPro;
using System;
using System.Threading;
using System.Threading.Tasks;
using Cognex.VisionPro.Exceptions;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;

namespace Cognex.FieldCalibrationApplication.Core
{
    /// <summary>
    /// A static class that helps handle ICogAcqFifo vpp files.
    /// </summary>
    public static class AcqFifoHandler
    {
        /// <summary>
        /// Returns true only when the fifo's profile-camera family is L4k or L38. For such cameras
        /// AcquireScan skips the $COGNEX_CkptRotate feature write and CopyParameters skips copying
        /// the two binarization settings.
        /// </summary>
        private static bool dsFamilyIsL4kOrEquivalent(ICogAcqFifo acqFifo)
        {
            CogProfileCameraFamilyConstants cameraFamily = acqFifo.OwnedProfileCameraParams.CameraFamily;
            if (cameraFamily == CogProfileCameraFamilyConstants.L4k || cameraFamily == CogProfileCameraFamilyConstants.L38)
            {
                return true;
            }

            return false;
        }

        #region Methods

        #region Public

        /// <summary>
        /// Acquires a dummy linescan to try place the FrameGrabber into a better state.
        /// Workaround for a race condition in FrameGrabber software for a single device
        /// </summary>
        /// <param name="acqFifos"></param>
        /// <param name="ignoreEnelbeVexrun"></param>
        public static void AcquireDummyLine(List<ICogAcqFifo> acqFifos, bool ignoreEnelbeVexrun)
        {
            Trace.WriteLine("Acquiring dummy line scan");

            if (acqFifos == null)
            {
                throw new ArgumentNullException("acqFifos");
            }

            if (acqFifos.Count == 0)
            {
                throw new ArgumentException("acqFifos");
            }

            // Five lists with one slot per fifo, each preloaded with -1. Because every slot exists
            // before Parallel.For runs, the writes made from its threads only replace entries by
            // index and never resize a list.
            List<int> cachedWidths = new List<int>();
            List<int> cachedHeights = new List<int>();
            List<int> cachedY = new List<int>();
            List<int> cachedX = new List<int>();
            List<int> acqTicket = new List<int>();

            for (int i = 0; i < acqFifos.Count; ++i)
            {
                cachedWidths.Add(-1);
                cachedHeights.Add(-1);
                cachedY.Add(-1);
                cachedX.Add(-1);
                acqTicket.Add(-1);

                int x, y, width, height;
                // The four ROI values are stored in the order x, y, width, height and are passed
                // back in that same order by the restore loop, so each fifo gets its original ROI
                // back whatever the list names suggest.
                acqFifos[i].OwnedROIParams.GetROIXYWidthHeight(out x, out y, out width, out height);
                cachedWidths[i] = x;
                cachedHeights[i] = y;
                cachedY[i] = width;
                cachedX[i] = height;

                // Only the height is changed, to 1, so the dummy acquisition yields a single line
                // while the sensor keeps its x position and width.
                acqFifos[i].OwnedROIParams.SetROIXYWidthHeight(x, y, width, 1);

                // Prepare and Flush run after each ROI change so that the fifo starts the dummy
                // acquisition from the one-line geometry.
                acqFifos[i].Prepare();
                acqFifos[i].Flush();
            }

            // Run in parallel over the number of cores on the machine
            var po = new ParallelOptions();
            po.MaxDegreeOfParallelism = Environment.ProcessorCount;
            // Every fifo is started before any is completed, and each iteration writes only its
            // own acqTicket slot. An exception from StartAcquire surfaces from Parallel.For as an
            // AggregateException, and then no completion is attempted.
            Parallel.For(0, acqFifos.Count, po, (i) =>
            {
                acqTicket[i] = acqFifos[i].StartAcquire();
            });

            // Completion runs one fifo at a time in list order. The catch wraps the whole loop, so
            // the first CogAcqEnelbeVexrunException ends it; without ignoreEnelbeVexrun that
            // exception is rethrown to the caller.
            try
            {
                for (int i = 0; i < acqFifos.Count; ++i)
                {
                    int ticket, index;
                    acqFifos[i].CompleteAcquire(acqTicket[i], out ticket, out index);
                }
            }
            catch (CogAcqEnelbeVexrunException)
            {
                if (ignoreEnelbeVexrun)
                {
                    // With ignoreEnelbeVexrun set, the exception is only traced and control moves
                    // on to the ROI restore loop.
                    Trace.WriteLine(@"	ignoring encoder overrun exception");
                }
                else
                {
                    throw;
                }
            }

            Trace.WriteLine(@"	completed dummy acquisition");

            // Restoring the cached ROI and preparing again returns every fifo to its full scan
            // geometry before the real acquisition in AcquireScan starts.
            for (int i = 0; i < acqFifos.Count; ++i)
            {
                acqFifos[i].OwnedROIParams.SetROIXYWidthHeight(cachedWidths[i], cachedHeights[i], cachedY[i], cachedX[i]);

                acqFifos[i].Prepare();
                acqFifos[i].Flush();
            }
        }

        /// <summary>
        /// Acquire a scan from each ICogAcqFifo object.
        /// </summary>
        /// <param name="acqFifos">List of ICogAcqFifo objects to acquire from.</param>
        /// <param name="sensorList">SensorList object that knows about different sensor models.</param>
        /// <param name="acquisitionType">Range, RangeWithGrey, Peak, or PeakWithGrey acquisition type.</param>
        /// <param name="useMotionController">If true, uses a motion controller to move the sensor.</param>
        /// <param name="motionControllerPlugin">If using motion controller, the MotionControllerPluginHandler object to use.</param>
        /// <param name="addDummyAcquire">If true, acquires a dummy linescan to prime the FrameGrabbers.</param>
        public static List<ICogImage> AcquireScan(List<ICogAcqFifo> acqFifos, SensorList sensorList, AcquisitionType acquisitionType, bool useMotionController, MotionControllerPluginHandler motionControllerPlugin, bool addDummyAcquire = false)
        {
            Trace.WriteLine("Acquiring scan");

            if (acqFifos == null)
            {
                throw new ArgumentNullException("acqFifos");
            }

            if (acqFifos.Count == 0)
            {
                throw new ArgumentException("acqFifos");
            }

            // The motion controller is optional. When it is requested, it must be non-null and its
            // plugin must be loaded, and both checks run before any fifo is touched.
            if (useMotionController && motionControllerPlugin == null)
            {
                throw new ArgumentNullException("motionControllerPlugin");
            }

            if (useMotionController && !motionControllerPlugin.IsPluginLoaded)
            {
                throw new MotionControllerPluginHandlerNotLoadedException();
            }

            // The family is taken from the first fifo only and is then used for all of them. Check
            // rejects lists whose sensor models differ, which is what lets a single family apply
            // to the whole list.
            SensorFamily family = SensorHandler.GetSensorFamilyFromString(sensorList, AcqFifoHandler.GetAcqFifoName(acqFifos[0]));

            // Force garbage collect before acquire, since garbage collector tries to run during acquire...
            System.GC.Collect();

            List<ICogImage> imageList = new List<ICogImage>();

            // Tickets are preloaded per fifo in this loop so that the parallel start below can
            // write each one by index.
            List<int> acqTicket = new List<int>();
            // acquiring images in parallel
            for (int i = 0; i < acqFifos.Count; ++i)
            {
                acqTicket.Add(-1);

                // The DS900 path only supports Range and RangeWithGrey, written as the CameraMode
                // custom property; Peak and PeakWithGrey throw
                // AcqFifoHandlerAcquisitionTypeException. A throw here leaves the fifos earlier in
                // the list already configured.
                if (family == SensorFamily.DS900)
                {
                    switch (acquisitionType)
                    {
                        case AcquisitionType.Range:
                            SetCustomProperty(acqFifos[i], "CameraMode", "Range");
                            break;
                        case AcquisitionType.RangeWithGrey:
                            SetCustomProperty(acqFifos[i], "CameraMode", "RangeWithGrey");
                            break;
                        default:
                            throw new AcqFifoHandlerAcquisitionTypeException(acquisitionType.ToString());
                    }
                }
                else if (family == SensorFamily.DS1000)
                {
                    // DS1000 runs two switches. The first sets frame-grabber checkpoint features
                    // and the second sets the typed CameraMode. Range and Peak both map to
                    // CogAcqCameraModeConstants.Peak and both grey variants map to PeakWithGrey,
                    // so the only difference between a range request and a peak request is
                    // $COGNEX_CkptPeak being 0 or 1.
                    switch (acquisitionType)
                    {
                        case AcquisitionType.Range:
                        case AcquisitionType.RangeWithGrey:
                            // $COGNEX_CkptRaw is set to 0 for all four accepted acquisition types.
                            FrameGrabberHandler.SetFeature(acqFifos[i].FrameGrabber, "$COGNEX_CkptPeak", "0");
                            FrameGrabberHandler.SetFeature(acqFifos[i].FrameGrabber, "$COGNEX_CkptRaw", "0");
                            // L4k and L38 cameras are left without the $COGNEX_CkptRotate write,
                            // as decided by dsFamilyIsL4kOrEquivalent.
                            if (!dsFamilyIsL4kOrEquivalent(acqFifos[i]))
                            {
                                FrameGrabberHandler.SetFeature(acqFifos[i].FrameGrabber, "$COGNEX_CkptRotate", "1");
                            }
                            break;
                        case AcquisitionType.Peak:
                        case AcquisitionType.PeakWithGrey:
                            FrameGrabberHandler.SetFeature(acqFifos[i].FrameGrabber, "$COGNEX_CkptPeak", "1");
                            FrameGrabberHandler.SetFeature(acqFifos[i].FrameGrabber, "$COGNEX_CkptRaw", "0");
                            if (!dsFamilyIsL4kOrEquivalent(acqFifos[i]))
                            {
                                FrameGrabberHandler.SetFeature(acqFifos[i].FrameGrabber, "$COGNEX_CkptRotate", "1");
                            }
                            break;
                        default:
                            throw new AcqFifoHandlerAcquisitionTypeException(acquisitionType.ToString());
                    }

                    switch (acquisitionType)
                    {
                        case AcquisitionType.Range:
                        case AcquisitionType.Peak:
                            acqFifos[i].OwnedProfileCameraParams.CameraMode = CogAcqCameraModeConstants.Peak;
                            break;
                        case AcquisitionType.RangeWithGrey:
                        case AcquisitionType.PeakWithGrey:
                            acqFifos[i].OwnedProfileCameraParams.CameraMode = CogAcqCameraModeConstants.PeakWithGrey;
                            break;
                        default:
                            throw new AcqFifoHandlerAcquisitionTypeException(acquisitionType.ToString());
                    }
                }
                else
                {
                    throw new AcqFifoHandlerInvalidSensorModelException();
                }

                // PrepareAndFlush runs after all settings for this fifo are written so that they
                // take effect before the acquisition, and ToString then logs the resulting
                // configuration to the trace.
                PrepareAndFlush(acqFifos[i]);
                Trace.WriteLine(AcqFifoHandler.ToString(acqFifos[i], sensorList));
            }

            // Move to the off position then start acquisitions
            if (useMotionController)
            {
                // Return to the reversal position
                if (motionControllerPlugin.IsReversible)
                {
                    // With a reversible controller, the sensor is first sent to the start position
                    // and polled every 500 ms. The counter is checked before it is decremented, so
                    // a start of 8 allows up to nine sleeps, about 4.5 s. The loop then ends and
                    // acquisition goes ahead even if the controller still reports movement.
                    int time = 8; // Wait 4s for move
                    motionControllerPlugin.MoveToStartPosition(true);
                    while (motionControllerPlugin.IsMoving())
                    {
                        Thread.Sleep(500);
                        if (time-- <= 0) // Moving takes too long
                            break;
                    }
                }

                // The move to the stop position is chained onto the task returned by
                // TaskHandler.CreateTask(300) and is not awaited, so the acquisitions below are
                // started while that move may still be pending or running.
                TaskHandler.CreateTask(300).ContinueWith(_ => motionControllerPlugin.MoveToStopPosition(false));
            }

            // The dummy line runs only for DS900 and only on request. It is passed true, so a
            // CogAcqEnelbeVexrunException during the dummy completion is traced rather than
            // thrown.
            if (family == SensorFamily.DS900 && addDummyAcquire)
            {
                // Workaround for race condition with FrameGrabber software for the DS900
                AcquireDummyLine(acqFifos, true);
            }

            // Run in parallel over the number of cores on the machine
            var po = new ParallelOptions();
            po.MaxDegreeOfParallelism = Environment.ProcessorCount;
            // Same pattern as in AcquireDummyLine: all fifos are started in parallel, and each
            // iteration writes only its own ticket slot.
            ParallelLoopResult results = Parallel.For(0, acqFifos.Count, po, (i) =>
            {
                acqTicket[i] = acqFifos[i].StartAcquire();
            });

            Trace.WriteLine(@"	started acquisitions " + (results.IsCompleted ? "normally" : "to " + results.LowestBreakIteration));

            // IsCompleted is false only when the loop was broken or stopped; an exception from
            // StartAcquire propagates out of Parallel.For before this check is reached.
            if (!results.IsCompleted)
            {
                throw new Exception("Could not start all acquisitions");
            }

            // Completion is sequential in list order, so imageList[i] comes from acqFifos[i] and
            // callers can pair images with fifos by index.
            for (int i = 0; i < acqFifos.Count; ++i)
            {
                // wait for each acquisition to complete
                // FrameGrabber software is single threaded...
                Trace.WriteLine(@"	waiting for sensor " + i + @" to complete acquisition");
                int ticket, index;
                imageList.Add(acqFifos[i].CompleteAcquire(acqTicket[i], out ticket, out index));
            }

            Trace.WriteLine(@"	completed all acquisitions");

            for (int i = 0; i < imageList.Count; ++i)
            {
                // Only plain Range images whose selected space name is "@" are passed to
                // RecoverVpro2DSpace. The cast to CogImage16Range throws InvalidCastException if
                // the acquisition produced another image type.
                if ((acquisitionType == AcquisitionType.Range) && (imageList[i].SelectedSpaceName.Equals("@")))
                {
                    CogFieldCalibrateUtilities.RecoverVpro2DSpace((CogImage16Range)imageList[i]);
                }
            }

            return imageList;
        }

        /// <summary>
        /// Calculate how many steps are needed per output linescan image.
        /// </summary>
        /// <param name="sensor">The DynamicSensor of the sensor to use.</param>
        /// <param name="encoderCount">Total number of encoder counts to acquire image.</param>
        /// <param name="encoderRate">The encoder rate in counts/s.</param>
        /// <param name="encoderRateTolerance">Tolerance of the encoder rate.</param>
        /// <param name="encoderResolution">Reslution multiplier of the encoder.</param>
        /// <param name="maxLineFrequency">Maximum line frequency of the sensor.</param>
        /// <param name="specifyYScale">If set, distancePerCycle is the actual value to optimize around.</param>
        /// <param name="yScale">Scale per line in y axis.</param>
        /// <param name="distancePerCycle">If specifyYScale, distancePerCycle is the actual value to optimize around.</param>
        public static int CalculateStepsPerLine(DynamicSensor sensor, int encoderCount, double encoderRate, double encoderRateTolerance, int encoderResolution, double maxLineFrequency, bool specifyYScale, double yScale, double distancePerCycle)
        {
            Trace.WriteLine(@"Calculating stepsPerLine w/ " +
                @"sensorModel " + SensorHandler.GetSensorModel(sensor) + @", " +
                @"encoderRate " + encoderRate + @", " +
                @"encoderRateTolerance " + encoderRateTolerance + @", " +
                @"encoderResolution " + encoderResolution);

            // The yScale and distancePerCycle checks apply only when specifyYScale is set;
            // otherwise both values are ignored by the calculation.
            if (specifyYScale && yScale <= 0.0)
            {
                throw new ArgumentOutOfRangeException("yScale");
            }

            if (specifyYScale && distancePerCycle <= 0.0)
            {
                throw new ArgumentOutOfRangeException("distancePerCycle");
            }

            // encoderRateTolerance is applied as a fraction, not a percentage: 0.1 raises the rate
            // by 10%.
            double encoderRateWithTolerance = encoderRate * (1 + encoderRateTolerance);

            // The minimum steps per line keeps the line rate under maxLineFrequency. Example: a
            // rate of 1000 counts/s, tolerance 0.1, resolution 4 and a maximum of 1000 lines/s
            // give ceiling(1100 × 4 / 1000) = ceiling(4.4) = 5.
            int minStepsPerLine = (int)Math.Ceiling(encoderRateWithTolerance * encoderResolution / maxLineFrequency);

            Trace.WriteLine(@"	encoderRateWithTolerance " + encoderRateWithTolerance + @", " +
                @"maxLineFrequency " + maxLineFrequency + @" -> " +
                @"minStepsPerLine " + minStepsPerLine);

            int optimalStepsPerLine = minStepsPerLine;

            if (specifyYScale)
            {
                // When a y-scale is requested, the steps needed to reach it are computed the same
                // way. Example: yScale 0.05 mm, resolution 4 and distancePerCycle 0.01 mm give
                // ceiling(0.05 × 4 / 0.01) = 20, and the larger of 20 and the line-rate minimum is
                // kept.
                int yScaleStepsPerLine = (int)Math.Ceiling(yScale * encoderResolution / distancePerCycle);
                optimalStepsPerLine = (yScaleStepsPerLine > optimalStepsPerLine) ? yScaleStepsPerLine : optimalStepsPerLine;

                Trace.WriteLine(@"	yScale " + yScale + @" -> " +
                    @"yScaleStepsPerLine " + yScaleStepsPerLine);
            }

            // The maximum image height and the maximum steps per line both come from the sensor
            // entry through SensorHandler.
            int maxImageHeight = SensorHandler.GetImageLengthMax(sensor);

            // A third lower bound keeps the whole encoderCount within the sensor's maximum image
            // height. Example: 50000 counts with a maximum of 16000 lines need ceiling(3.125) = 4
            // steps per line. The cast to double makes this a real division, where integer
            // division would truncate 3.125 to 3.
            int encoderStepsPerLine = (int)Math.Ceiling((double)encoderCount / maxImageHeight);

            Trace.WriteLine(@"	encoderCount " + encoderCount + @", " +
                @"maxImageHeight " + maxImageHeight + @" -> " +
                @"minStepsPerLine " + encoderStepsPerLine);

            if (optimalStepsPerLine < encoderStepsPerLine)
            {
                optimalStepsPerLine = encoderStepsPerLine;
            }

            int maxStepsPerLine = SensorHandler.GetStepsPerLineMax(sensor);

            Trace.WriteLine(@"	maxStepsPerLine " + maxStepsPerLine);

            // The sensor maximum is applied last, so it overrides all three lower bounds, and the
            // result can then be below the value needed for the line rate or the image height.
            if (optimalStepsPerLine > maxStepsPerLine)
            {
                optimalStepsPerLine = maxStepsPerLine;
            }

            Trace.WriteLine(@"	stepsPerLine " + optimalStepsPerLine);

            // The returned value is written as SetStepsPerLine on DS1000 or as the StepsPerLine
            // custom property on DS900 by SetLineScanParameters.
            return optimalStepsPerLine;
        }

        /// <summary>
        /// Check the ICogAcqFifo objects to make sure they're valid, and optionally compare the configuration parameters.
        /// </summary>
        /// <param name="acqFifos">List of ICogAcqFifo objects to check.</param>
        /// <param name="sensorList">SensorList object that knows about different sensor models.</param>
        /// <param name="compareParams">If set, check configuration parameters to make sure all objects are valid.</param>
        public static void Check(List<ICogAcqFifo> acqFifos, SensorList sensorList, bool compareParams)
        {
            Trace.WriteLine("Checking ICogAcqFifos w/ compareParams " + compareParams);

            if (acqFifos == null)
            {
                throw new ArgumentNullException("acqFifos");
            }            

            if (acqFifos.Count == 0)
            {
                throw new ArgumentException("acqFifos");
            }

            // Each fifo is checked on its own in the outer loop and against every later fifo in
            // the inner loop, so every pair is compared once. The first failing rule throws. The
            // only change made to the fifos is what GetCustomPropertyValue caches when a property
            // is missing.
            for (int i = 0; i < acqFifos.Count; ++i)
            {
                if (acqFifos[i] == null)
                {
                    throw new ArgumentNullException("acqFifos[" + i + "]");
                }

                if (acqFifos[i].FrameGrabber == null)
                {
                    throw new AcqFifoHandlerNoFrameGrabberException(i.ToString());
                }

                // The sensor, and from it the family, is looked up by the frame-grabber name.
                DynamicSensor sensor_i = sensorList.GetSensorFromString(AcqFifoHandler.GetAcqFifoName(acqFifos[i]));
                SensorFamily family_i = SensorHandler.GetSensorFamily(sensor_i);

                // Verify format
                switch (family_i)
                {
                    // For DS900 the motion input is read as a string through
                    // GetCustomPropertyValue and must be exactly "Encoder" or "SimulatedEncoder".
                    // For DS1000 the typed MotionInput must be Encoder, ConstantRate or Simulated.
                    case SensorFamily.DS900:
                        string motionInput_i = GetCustomPropertyValue(acqFifos[i], "MotionInput");
                        if (motionInput_i != "Encoder" && motionInput_i != "SimulatedEncoder")
                        {
                            throw new AcqFifoHandlerInvalidEncoderTypeException(i.ToString());
                        }
                        break;
                    case SensorFamily.DS1000:
                        ICogAcqLineScan linescan_i = acqFifos[i].OwnedLineScanParams;
                        if (linescan_i.MotionInput != CogMotionInputConstants.Encoder
                            && linescan_i.MotionInput != CogMotionInputConstants.ConstantRate
                            && linescan_i.MotionInput != CogMotionInputConstants.Simulated)
                        {
                            throw new AcqFifoHandlerInvalidEncoderTypeException(i.ToString());
                        }
                        break;
                    default:
                        throw new AutoConfigurationToolInvalidSensorModelException();
                }

                // AutoCorrectPixelRowOrder must be on for every fifo; SetRangeImageParameters is
                // the method here that turns it on.
                if (!acqFifos[i].OwnedRangeImageParams.AutoCorrectPixelRowOrder)
                {
                    throw new AcqFifoHandlerDisabledAutoCorrectPixelRowOrderException(i.ToString());
                }

                // The inner loop repeats the null and frame-grabber checks for j because fifo j
                // has not yet been visited by the outer loop.
                for (int j = i + 1; j < acqFifos.Count; ++j)
                {
                    if (acqFifos[j] == null)
                    {
                        throw new ArgumentNullException("acqFifos[" + j + "]");
                    }

                    if (acqFifos[j].FrameGrabber == null)
                    {
                        throw new AcqFifoHandlerNoFrameGrabberException(j.ToString());
                    }

                    DynamicSensor sensor_j = sensorList.GetSensorFromString(AcqFifoHandler.GetAcqFifoName(acqFifos[j]));

                    // All fifos must share one sensor model, which is what lets AcquireScan use
                    // the first fifo's family for the whole list.
                    if (SensorHandler.GetSensorModel(sensor_i) != SensorHandler.GetSensorModel(sensor_j))
                    {
                        throw new AcqFifoHandlerMismatchedModelException(i + @" and " + j);
                    }

                    // SameHardware rejects two fifos that drive the same device, so each entry in
                    // the list acquires from separate hardware.
                    if (acqFifos[i].FrameGrabber.SameHardware(acqFifos[j].FrameGrabber))
                    {
                        throw new AcqFifoHandlerSameHardwareException(i + @" and " + j);
                    }

                    // Check encoder parameters
                    if (compareParams)
                    {
                        // Parameter comparison uses the family of fifo i; the model check above
                        // has already made both families equal.
                        if (family_i == SensorFamily.DS1000)
                        {
                            ICogAcqLineScan linescan_i = acqFifos[i].OwnedLineScanParams;
                            ICogAcqLineScan linescan_j = acqFifos[j].OwnedLineScanParams;

                            // MotionInput and UseSingleChannel must match. The remaining checks
                            // depend on the motion input of fifo i, which by now equals that of
                            // fifo j.
                            if (linescan_i.MotionInput != linescan_j.MotionInput)
                            {
                                throw new AcqFifoHandlerMismatchedParameterException(@"MotionInput");
                            }

                            if (linescan_i.UseSingleChannel != linescan_j.UseSingleChannel)
                            {
                                throw new AcqFifoHandlerMismatchedParameterException(@"UseSingleChannel");
                            }
                            
                            // Simulated input is covered by both the DistancePerCycle and the
                            // ExpectedMotionSpeed comparisons, Encoder only by the first and
                            // ConstantRate only by the second.
                            if (linescan_i.MotionInput == CogMotionInputConstants.Encoder 
                                || linescan_i.MotionInput == CogMotionInputConstants.Simulated)
                            {
                                if (linescan_i.DistancePerCycle != linescan_j.DistancePerCycle)
                                {
                                    throw new AcqFifoHandlerMismatchedParameterException(@"DistancePerCycle");
                                }
                            }

                            if (linescan_i.MotionInput == CogMotionInputConstants.ConstantRate 
                                || linescan_i.MotionInput == CogMotionInputConstants.Simulated)
                            {
                                if (linescan_i.ExpectedMotionSpeed != linescan_j.ExpectedMotionSpeed)
                                {
                                    throw new AcqFifoHandlerMismatchedParameterException(@"ExpectedMotionSpeed");
                                }
                            }
                            
                            // For dual-channel encoder or simulated input, the absolute directions
                            // may differ between fifos; only whether the positive encoder
                            // direction equals the acquire direction must agree. Example:
                            // Positive/Positive on one fifo and Negative/Negative on another both
                            // give true and pass.
                            if ((linescan_i.MotionInput == CogMotionInputConstants.Encoder || linescan_i.MotionInput == CogMotionInputConstants.Simulated)
                                && !linescan_i.UseSingleChannel)
                            {
                                bool oppositeDirection_i = linescan_i.ProfileCameraPositiveEncoderDirection == linescan_i.ProfileCameraAcquireDirection;
                                bool oppositeDirection_j = linescan_j.ProfileCameraPositiveEncoderDirection == linescan_j.ProfileCameraAcquireDirection;

                                if (oppositeDirection_i != oppositeDirection_j)
                                {
                                    throw new AcqFifoHandlerMismatchedParameterException(@"EncoderAcquireDirection");
                                }
                            }
                        }
                        else
                        {
                            // DS900 values are compared as raw strings, so "1.0" and "1" count as
                            // different distance-per-cycle values.
                            string motionInput_i = GetCustomPropertyValue(acqFifos[i], "MotionInput");
                            string motionInput_j = GetCustomPropertyValue(acqFifos[j], "MotionInput");
                            string distancePerCycle_i = GetCustomPropertyValue(acqFifos[i], "DistancePerCycle");
                            string distancePerCycle_j = GetCustomPropertyValue(acqFifos[j], "DistancePerCycle");
                            string expectedMotionSpeed_i = GetCustomPropertyValue(acqFifos[i], "ExpectedMotionSpeed");
                            string expectedMotionSpeed_j = GetCustomPropertyValue(acqFifos[j], "ExpectedMotionSpeed");

                            if (motionInput_i != motionInput_j)
                            {
                                throw new AcqFifoHandlerMismatchedParameterException(@"MotionInput");
                            }

                            if (distancePerCycle_i != distancePerCycle_j)
                            {
                                throw new AcqFifoHandlerMismatchedParameterException(@"DistancePerCycle");
                            }

                            // ExpectedMotionSpeed only has to match when both fifos use
                            // SimulatedEncoder; for any other motion input this comparison is
                            // skipped.
                            if (motionInput_i == "SimulatedEncoder" && expectedMotionSpeed_i != expectedMotionSpeed_j)
                            {
                                throw new AcqFifoHandlerMismatchedParameterException(@"ExpectedMotionSpeed");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Configures an ICogAcqFifo object so it can be used for encoder count reading.
        /// </summary>
        /// <param name="acqFifo">The ICogAcqFifo object to use.</param>
        /// <param name="sensorList">The SensorList object that knows about different sensor models.</param>
        /// <param name="isEncoderless">If set, uses a constant rate motion input instead of the encoder (for encoderless)</param>
        public static void ConfigureForEncoderCountRead(ICogAcqFifo acqFifo, SensorList sensorList, bool isEncoderless = false)
        {
            Trace.WriteLine(@"Configuring for encoder count reading");

            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            if (acqFifo.FrameGrabber == null)
            {
                throw new AcqFifoHandlerNoFrameGrabberException();
            }

            // Sets a single fifo up to report an encoder position rather than a normal scan.
            // GetEncoderCount reads the result, and on DS900 it relies on the one-line ROI set
            // here.
            SensorFamily family = SensorHandler.GetSensorFamilyFromString(sensorList, AcqFifoHandler.GetAcqFifoName(acqFifo));

            switch (family)
            {
                // The DS900 setup acquires one 1280-pixel line in Range mode with a
                // SimulatedEncoder motion input, an exposure of 0.01 and the laser off.
                // GetEncoderCount reads pixel 1276 of that line, so the width set here must stay
                // above 1276.
                case SensorFamily.DS900:
                    // Calculate width and height
                    acqFifo.OwnedROIParams.SetROIXYWidthHeight(0, 0, 1280, 1);

                    // Set registers
                    SetCustomProperty(acqFifo, @"CameraMode", @"Range");
                    // Resampling is off for the count read; SetLineScanParameters turns it back
                    // on.
                    SetCustomProperty(acqFifo, @"EnableResampling", @"False");
                    SetCustomProperty(acqFifo, @"MotionInput", @"SimulatedEncoder");
                    // The Encoder and ContainerTS custom-property entries are removed, and the
                    // same names are written straight to the frame grabber as features instead:
                    // Encoder On and ContainerTS 1. SetLineScanParameters later removes the same
                    // entries and sets ContainerTS back to 0.
                    RemoveCustomProperty(acqFifo, @"Encoder");
                    RemoveCustomProperty(acqFifo, @"ContainerTS");
                    FrameGrabberHandler.SetFeature(acqFifo.FrameGrabber, "Encoder", "On");
                    FrameGrabberHandler.SetFeature(acqFifo.FrameGrabber, "ContainerTS", "1");
                    acqFifo.OwnedExposureParams.Exposure = 0.01;
                    SetCustomProperty(acqFifo, @"MeasuringField", @"5");
                    // These fixed values replace any scan settings for XScale, DistancePerCycle,
                    // StepsPerLine and ExpectedMotionSpeed, and they remain on the fifo until
                    // SetXScale and SetLineScanParameters overwrite them.
                    SetCustomProperty(acqFifo, @"XScale", @"0.031250");
                    SetCustomProperty(acqFifo, @"DistancePerCycle", @"1.0");
                    SetCustomProperty(acqFifo, @"StepsPerLine", @"4");
                    SetCustomProperty(acqFifo, @"ExpectedMotionSpeed", @"150");
                    // For DS900, SetLaserMode with Off writes a LaserMode of Manual and a
                    // CPLaserPower of Off.
                    SetLaserMode(acqFifo, sensorList, CogAcqLaserModeConstants.Off);
                    break;
                case SensorFamily.DS1000:
                    // DS1000 only selects ConstantRate for encoderless use, or Encoder otherwise,
                    // and then writes 0 to the CPEncoderCount feature. GetEncoderCount later reads
                    // OwnedLineScanParams.CurrentEncoderCount for this family.
                    if (isEncoderless)
                    {
                        acqFifo.OwnedLineScanParams.MotionInput = CogMotionInputConstants.ConstantRate;
                    }
                    else
                    {
                        acqFifo.OwnedLineScanParams.MotionInput = CogMotionInputConstants.Encoder;
                    }

                    FrameGrabberHandler.SetFeature(acqFifo.FrameGrabber, "CPEncoderCount", "0");
                    break;
                default:
                    throw new AcqFifoHandlerInvalidSensorModelException();
            }
        }

        /// <summary>
        /// Copies all fields of a left-hand-side object to a right-hand-side object, including custom properties.
        /// </summary>
        /// <remarks>This is considered handling plugin objects, since this ignores non-common settings.</remarks>
        /// <param name="acqFifo">The ICogAcqFifo object that needs custom properties.</param>
        /// <param name="sensorList">The SensorList object that knows about different sensor models.</param>
        /// <param name="rhs">The right-side ICogAcqFifo object to copy all fields from.</param>
        public static void CopyParameters(ICogAcqFifo acqFifo, SensorList sensorList, ICogAcqFifo rhs)
        {
            Trace.WriteLine(@"Copying parameters");

            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            if (rhs == null)
            {
                throw new ArgumentNullException("rhs");
            }

            // The family comes from the destination fifo only, and rhs is read as if it had the
            // same family. Values flow from rhs into acqFifo, not the other way.
            SensorFamily family = SensorHandler.GetSensorFamilyFromString(sensorList, AcqFifoHandler.GetAcqFifoName(acqFifo));

            // DS900 copies the common fifo settings plus a fixed list of custom properties. Each
            // is read through GetCustomPropertyValue, so a name missing on rhs is fetched from
            // rhs's frame grabber and cached on rhs before being written here. The ROI is not part
            // of this copy.
            if (family == SensorFamily.DS900)
            {
                // Copy all properties
                acqFifo.AutoPrepareEnabled = rhs.AutoPrepareEnabled;
                acqFifo.CoordinateSpaceTree = rhs.CoordinateSpaceTree;
                acqFifo.OutputPixelFormat = rhs.OutputPixelFormat;
                acqFifo.SelectedSpaceName = rhs.SelectedSpaceName;
                acqFifo.Timeout = rhs.Timeout;
                acqFifo.TimeoutEnabled = rhs.TimeoutEnabled;
                // InterPacketTimeout is the same custom property that SetTimeoutParameters writes.
                SetCustomProperty(acqFifo, @"InterPacketTimeout", GetCustomPropertyValue(rhs, @"InterPacketTimeout"));
                acqFifo.OwnedExposureParams.Exposure = rhs.OwnedExposureParams.Exposure;
                SetCustomProperty(acqFifo, @"ProfileCameraAcquireDirection", GetCustomPropertyValue(rhs, @"ProfileCameraAcquireDirection"));
                SetCustomProperty(acqFifo, @"DistancePerCycle", GetCustomPropertyValue(rhs, @"DistancePerCycle"));
                SetCustomProperty(acqFifo, @"IgnoreTooFastEncoder", GetCustomPropertyValue(rhs, @"IgnoreTooFastEncoder"));
                SetCustomProperty(acqFifo, @"MotionInput", GetCustomPropertyValue(rhs, @"MotionInput"));
                SetCustomProperty(acqFifo, @"StepsPerLine", GetCustomPropertyValue(rhs, @"StepsPerLine"));
                SetCustomProperty(acqFifo, @"EnableResampling", GetCustomPropertyValue(rhs, @"EnableResampling"));
                SetCustomProperty(acqFifo, @"CameraMode", GetCustomPropertyValue(rhs, @"CameraMode"));
                SetCustomProperty(acqFifo, @"LaserMode", GetCustomPropertyValue(rhs, @"LaserMode"));
                SetCustomProperty(acqFifo, @"Threshold", GetCustomPropertyValue(rhs, @"Threshold"));
                SetCustomProperty(acqFifo, @"MeasuringField", GetCustomPropertyValue(rhs, @"MeasuringField"));
                SetCustomProperty(acqFifo, @"AutoCorrectPixelRowOrder", GetCustomPropertyValue(rhs, @"AutoCorrectPixelRowOrder"));
                SetCustomProperty(acqFifo, @"XScale", GetCustomPropertyValue(rhs, @"XScale"));
            }
            else if (family == SensorFamily.DS1000)
            {
                // Copy all properties
                acqFifo.AutoPrepareEnabled = rhs.AutoPrepareEnabled;
                // DS1000 copies the typed parameter groups in turn: fifo-level settings, line
                // scan, profile camera, range image, ROI and trigger.
                acqFifo.CoordinateSpaceTree = rhs.CoordinateSpaceTree;
                acqFifo.OutputPixelFormat = rhs.OutputPixelFormat;
                acqFifo.SelectedSpaceName = rhs.SelectedSpaceName;
                acqFifo.Timeout = rhs.Timeout;
                acqFifo.TimeoutEnabled = rhs.TimeoutEnabled;
                acqFifo.OwnedExposureParams.Exposure = rhs.OwnedExposureParams.Exposure;

                // Line Scan
                acqFifo.OwnedLineScanParams.AcquireDirectionPositive = rhs.OwnedLineScanParams.AcquireDirectionPositive;
                acqFifo.OwnedLineScanParams.DistancePerCycle = rhs.OwnedLineScanParams.DistancePerCycle;
                acqFifo.OwnedLineScanParams.EncoderOffset = rhs.OwnedLineScanParams.EncoderOffset;
                acqFifo.OwnedLineScanParams.EncoderResolution = rhs.OwnedLineScanParams.EncoderResolution;
                acqFifo.OwnedLineScanParams.ExpectedDistancePerLine = rhs.OwnedLineScanParams.ExpectedDistancePerLine;
                acqFifo.OwnedLineScanParams.ExpectedMotionSpeed = rhs.OwnedLineScanParams.ExpectedMotionSpeed;
                acqFifo.OwnedLineScanParams.IgnoreBackwardsMotionBetweenAcquires = rhs.OwnedLineScanParams.IgnoreBackwardsMotionBetweenAcquires;
                acqFifo.OwnedLineScanParams.IgnoreTooFastEncoder = rhs.OwnedLineScanParams.IgnoreTooFastEncoder;
                acqFifo.OwnedLineScanParams.MotionInput = rhs.OwnedLineScanParams.MotionInput;
                acqFifo.OwnedLineScanParams.ProfileCameraAcquireDirection = rhs.OwnedLineScanParams.ProfileCameraAcquireDirection;
                acqFifo.OwnedLineScanParams.ProfileCameraPositiveEncoderDirection = rhs.OwnedLineScanParams.ProfileCameraPositiveEncoderDirection;
                acqFifo.OwnedLineScanParams.ResetCounterOnHardwareTrigger = rhs.OwnedLineScanParams.ResetCounterOnHardwareTrigger;
                acqFifo.OwnedLineScanParams.StartAcqOnEncoderCount = rhs.OwnedLineScanParams.StartAcqOnEncoderCount;
                acqFifo.OwnedLineScanParams.TestEncoderDirectionPositive = rhs.OwnedLineScanParams.TestEncoderDirectionPositive;
                acqFifo.OwnedLineScanParams.TestEncoderEnabled = rhs.OwnedLineScanParams.TestEncoderEnabled;
                acqFifo.OwnedLineScanParams.UseSingleChannel = rhs.OwnedLineScanParams.UseSingleChannel;
                // Steps per line is a major/minor pair, so it is copied through the getter/setter
                // methods rather than a property.
                int major, minor;
                rhs.OwnedLineScanParams.GetStepsPerLine(out major, out minor);
                acqFifo.OwnedLineScanParams.SetStepsPerLine(major, minor);

                // Profile Camera
                if (!dsFamilyIsL4kOrEquivalent(acqFifo))
                {
                    // The binarization threshold and minimum line width are copied only when the
                    // destination camera is not L4k or L38.
                    acqFifo.OwnedProfileCameraParams.BinarizationThreshold = rhs.OwnedProfileCameraParams.BinarizationThreshold;
                    acqFifo.OwnedProfileCameraParams.MinimumBinarizationLineWidth = rhs.OwnedProfileCameraParams.MinimumBinarizationLineWidth;
                }
                acqFifo.OwnedProfileCameraParams.BridgeDetectionZones = rhs.OwnedProfileCameraParams.BridgeDetectionZones;
                acqFifo.OwnedProfileCameraParams.CameraMode = rhs.OwnedProfileCameraParams.CameraMode;
                acqFifo.OwnedProfileCameraParams.DetectionSensitivity = rhs.OwnedProfileCameraParams.DetectionSensitivity;
                acqFifo.OwnedProfileCameraParams.HighDynamicRange = rhs.OwnedProfileCameraParams.HighDynamicRange;
                acqFifo.OwnedProfileCameraParams.LaserDetectionMode = rhs.OwnedProfileCameraParams.LaserDetectionMode;
                acqFifo.OwnedProfileCameraParams.LaserMode = rhs.OwnedProfileCameraParams.LaserMode;
                acqFifo.OwnedProfileCameraParams.LinkDetectionZones = rhs.OwnedProfileCameraParams.LinkDetectionZones;
                acqFifo.OwnedProfileCameraParams.PeakDetectionMode = rhs.OwnedProfileCameraParams.PeakDetectionMode;
                acqFifo.OwnedProfileCameraParams.TriggerSignal = rhs.OwnedProfileCameraParams.TriggerSignal;
                acqFifo.OwnedProfileCameraParams.TriggerType = rhs.OwnedProfileCameraParams.TriggerType;
                acqFifo.OwnedProfileCameraParams.ZDetectionEnable = rhs.OwnedProfileCameraParams.ZDetectionEnable;
                acqFifo.OwnedProfileCameraParams.ZDetectionEnable2 = rhs.OwnedProfileCameraParams.ZDetectionEnable2;
                // Both detection zones are set in one Set2ZDetectionZones call, with a base and a
                // height for each, all four taken from rhs.
                acqFifo.OwnedProfileCameraParams.Set2ZDetectionZones(rhs.OwnedProfileCameraParams.ZDetectionBase, rhs.OwnedProfileCameraParams.ZDetectionHeight,
                    rhs.OwnedProfileCameraParams.ZDetectionBase2, rhs.OwnedProfileCameraParams.ZDetectionHeight2);
                acqFifo.OwnedProfileCameraParams.ZDetectionSampling = rhs.OwnedProfileCameraParams.ZDetectionSampling;
                acqFifo.OwnedProfileCameraParams.ZDetectionSampling2 = rhs.OwnedProfileCameraParams.ZDetectionSampling2;

                // Range Image
                acqFifo.OwnedRangeImageParams.AutoCorrectPixelRowOrder = rhs.OwnedRangeImageParams.AutoCorrectPixelRowOrder;
                acqFifo.OwnedRangeImageParams.CalibratedSpaceName2D = rhs.OwnedRangeImageParams.CalibratedSpaceName2D;
                acqFifo.OwnedRangeImageParams.CalibratedSpaceName3D = rhs.OwnedRangeImageParams.CalibratedSpaceName3D;
                acqFifo.OwnedRangeImageParams.FirstPixelLocation = rhs.OwnedRangeImageParams.FirstPixelLocation;
                acqFifo.OwnedRangeImageParams.SelectCalibratedSpace2D = rhs.OwnedRangeImageParams.SelectCalibratedSpace2D;
                acqFifo.OwnedRangeImageParams.XScale = rhs.OwnedRangeImageParams.XScale;
                acqFifo.OwnedRangeImageParams.ZContinuityThreshold = rhs.OwnedRangeImageParams.ZContinuityThreshold;
                acqFifo.OwnedRangeImageParams.ZContinuityThresholdEnable = rhs.OwnedRangeImageParams.ZContinuityThresholdEnable;
                acqFifo.OwnedRangeImageParams.ZOffset = rhs.OwnedRangeImageParams.ZOffset;
                acqFifo.OwnedRangeImageParams.ZScale = rhs.OwnedRangeImageParams.ZScale;

                // ROI
                int roiX, roiY, roiWidth, roiHeight;
                // The ROI is copied as one x, y, width and height call.
                rhs.OwnedROIParams.GetROIXYWidthHeight(out roiX, out roiY, out roiWidth, out roiHeight);
                acqFifo.OwnedROIParams.SetROIXYWidthHeight(roiX, roiY, roiWidth, roiHeight);

                // Trigger
                acqFifo.OwnedTriggerParams.TriggerEnabled = rhs.OwnedTriggerParams.TriggerEnabled;
                acqFifo.OwnedTriggerParams.TriggerLowToHigh = rhs.OwnedTriggerParams.TriggerLowToHigh;
                acqFifo.OwnedTriggerParams.TriggerModel = rhs.OwnedTriggerParams.TriggerModel;
            }
            else
            {
                throw new AcqFifoHandlerInvalidSensorModelException();
            }
        }

        /// <summary>
        /// Gets the ICogAcqFifo object's camera acquire direction.
        /// </summary>
        /// <param name="acqFifo">The ICogAcqFifo object to use.</param>
        /// <param name="sensorList">The SensorList object that knows about different sensor models.</param>
        /// <returns>Which side the object moves relative to: either Lens or Laser.</returns>
        public static CogFieldCalibrateCameraDirection GetCameraAcquireDirection(ICogAcqFifo acqFifo, SensorList sensorList)
        {
            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            // Both families map the sensor setting onto a CogFieldCalibrateCameraDirection, and
            // every branch that returns replaces the initial LensToLaser value.
            SensorFamily family = SensorHandler.GetSensorFamilyFromString(sensorList, AcqFifoHandler.GetAcqFifoName(acqFifo));
            CogFieldCalibrateCameraDirection cameraDirection = CogFieldCalibrateCameraDirection.LensToLaser;

            if (family == SensorFamily.DS900)
            {
                // DS900 reads the ProfileCameraAcquireDirection custom property as a string. Only
                // an exact match on "LensToLaser" takes the first branch; any other string,
                // including one fetched from the frame grabber, falls to the second.
                string cameraAcquireDirection = GetCustomPropertyValue(acqFifo, @"ProfileCameraAcquireDirection");

                if (cameraAcquireDirection == @"LensToLaser")
                {
                    cameraDirection = CogFieldCalibrateCameraDirection.LaserToLens;
                }
                else
                {
                    cameraDirection = CogFieldCalibrateCameraDirection.LensToLaser;
                }
            }
            else if (family == SensorFamily.DS1000)
            {
                // DS1000: a Negative acquire direction maps to LensToLaser, and Positive or any
                // other value maps to LaserToLens.
                if (acqFifo.OwnedLineScanParams.ProfileCameraAcquireDirection == CogProfileCameraDirectionConstants.Negative)
                {
                    cameraDirection = CogFieldCalibrateCameraDirection.LensToLaser;
                }
                else
                {
                    cameraDirection = CogFieldCalibrateCameraDirection.LaserToLens;
                }
            }
            else
            {
                throw new AcqFifoHandlerInvalidSensorModelException();
            }

            return cameraDirection;
        }

        /// <summary>
        /// Gets a ICogAcqFifo object's custom properties by name.
        /// </summary>
        /// <param name="acqFifo">The ICogAcqFifo object to use.</param>
        /// <param name="name">The name of the custom property.</param>
        public static string GetCustomPropertyValue(ICogAcqFifo acqFifo, string name)
        {
            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            if (acqFifo.FrameGrabber == null)
            {
                throw new AcqFifoHandlerNoFrameGrabberException();
            }

            // The lookup takes the first custom property whose Name matches exactly, using
            // ordinal, case-sensitive string equality.
            int index = acqFifo.OwnedCustomPropertiesParams.CustomProps.FindIndex(n => n.Name == name);

            if (index < 0)
            {
                // If property not connected to database, try querying FrameGrabber software directly
                string value = FrameGrabberHandler.GetFeature(acqFifo.FrameGrabber, name);
                // A property missing from the list is read from the frame grabber and stored with
                // SetCustomProperty, so this getter can add an entry to the fifo. Later reads
                // return the stored string without querying the frame grabber again.
                SetCustomProperty(acqFifo, name, value);
                return value;
            }

            // An existing entry is returned as stored, with no frame-grabber query.
            return acqFifo.OwnedCustomPropertiesParams.CustomProps[index].Value;
        }

        /// <summary>
        /// Gets the distancePerCycle of a ICogAcqFifo object.
        /// </summary>
        /// <param name="acqFifo">The ICogAcqFifo object to use.</param>
        /// <param name="sensorList">The SensorList object that knows about different sensor models.</param>
        /// <returns>The distancePerCycle (mm) of a ICogAcqFifo object.</returns>
        public static double GetDistancePerCycle(ICogAcqFifo acqFifo, SensorList sensorList)
        {
            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            SensorFamily family = SensorHandler.GetSensorFamilyFromString(sensorList, AcqFifoHandler.GetAcqFifoName(acqFifo));

            if (family == SensorFamily.DS900)
            {
                return Convert.ToDouble(GetCustomPropertyValue(acqFifo, @"DistancePerCycle"));
            }
            else if (family == SensorFamily.DS1000)
            {
                return acqFifo.OwnedLineScanParams.DistancePerCycle;
            }
            else
            {
                throw new AcqFifoHandlerInvalidSensorModelException();
            }
        }

        /// <summary>
        /// Gets the cumulative encoder count of a ICogAcqFifo object.
        /// </summary>
        /// <param name="acqFifo">The ICogAcqFifo object to use.</param>
        /// <param name="sensorList">The SensorList object that knows about different sensor models.</param>
        /// <returns>The encoder count of a ICogAcqFifo object.</returns>
        public static int GetEncoderCount(ICogAcqFifo acqFifo, SensorList sensorList)
        {
            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            // The two families read the count differently: DS900 by acquiring an image, DS1000
            // from a live line-scan property.
            SensorFamily family = SensorHandler.GetSensorFamilyFromString(sensorList, AcqFifoHandler.GetAcqFifoName(acqFifo));

            if (family == SensorFamily.DS900)
            {
                // ROI is causing 1 pixel error for encoderCount reading. use 1276 to work around.
                int ticket = acqFifo.StartAcquire();
                int completedTicket, triggerNumber;
                // For DS900 the count comes from a real acquisition, so this call blocks until
                // CompleteAcquire returns. It depends on ConfigureForEncoderCountRead having set
                // up a range image at least 1277 pixels wide.
                CogImage16Range image = (CogImage16Range)acqFifo.CompleteAcquire(ticket, out completedTicket, out triggerNumber);
                CogImage16Grey pixelMemory = image.GetPixelData();
                // Column 1276 of row 0 holds the count in the opposite byte order. Casting to
                // short, swapping with NetworkToHostOrder and casting back to ushort turns a raw
                // 0x3412 into 0x1234 = 4660 on a little-endian host, and the result stays within 0
                // to 65535.
                return (ushort)IPAddress.NetworkToHostOrder((short)pixelMemory.GetPixel(1276, 0));
            }
            else if (family == SensorFamily.DS1000)
            {
                // DS1000 reads the counter directly from the line-scan parameters, without
                // acquiring.
                return acqFifo.OwnedLineScanParams.CurrentEncoderCount;
            }
            else
            {
                throw new AcqFifoHandlerInvalidSensorModelException();
            }
        }

        /// <summary>
        /// Gets the encoder resolution multiplier of a CogEncoderResolutionConstants.
        /// </summary>
        /// <param name="cogEncoderResolutionConstants">The CogEncoderResolutionConstants to use.</param>
        /// <returns>The encoder resolution multiplier of a CogEncoderResolutionsConstants.</returns>
        public static int GetEncoderResolutionMultiplier(CogEncoderResolutionConstants cogEncoderResolutionConstants)
        {
            // Maps to 1, 2 or 4, the multiplier that SetLineScanParameters passes to
            // CalculateStepsPerLine as encoderResolution; any other constant throws.
            switch (cogEncoderResolutionConstants)
            {
                case CogEncoderResolutionConstants.SingleResolution:
                    return 1;
                case CogEncoderResolutionConstants.DoubleResolution:
                    return 2;
                case CogEncoderResolutionConstants.QuadrupleResolution:
                    return 4;
                default:
                    throw new AcqFifoHandlerInvalidEncoderResolutionConstantException();
            }
        }

        /// <summary>
        /// Gets the field-of-view of a ICogAcqFifo object.
        /// </summary>
        /// <param name="acqFifo">The ICogAcqFifo object to use.</param>
        /// <param name="sensorList">The SensorList object that knows about different sensor models.</param>
        /// <param name="nearFoV">The near field of view (mm).</param>
        /// <param name="farFoV">The far field of view (mm).</param>
        public static void GetFoV(ICogAcqFifo acqFifo, SensorList sensorList, out double nearFoV, out double farFoV)
        {
            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            if (acqFifo.FrameGrabber == null)
            {
                throw new AcqFifoHandlerNoFrameGrabberException();
            }

            if (SensorHandler.GetSensorFamilyFromString(sensorList, AcqFifoHandler.GetAcqFifoName(acqFifo)) != SensorFamily.DS1000)
            {
                throw new AcqFifoHandlerInvalidSensorModelException();
            }

            nearFoV = Convert.ToDouble(FrameGrabberHandler.GetFeature(acqFifo.FrameGrabber, @"CPWorkingSectionNearWidth"));
            farFoV = Convert.ToDouble(FrameGrabberHandler.GetFeature(acqFifo.FrameGrabber, @"CPWorkingSectionFarWidth"));
        }

        /// <summary>
        /// Gets the image scales (mm) of a ICogAcqFifo object.
        /// </summary>
        /// <param name="acqFifo">The ICogAcqFifo object to use.</param>
        /// <param name="sensorList">The SensorList object that knows about different sensor models.</param>
        /// <param name="xScale">The x-scale (mm) of the returned image.</param>
        /// <param name="yScale">The y-scale (mm) of the returned image.</param>
        /// <param name="zScale">The z-scale (mm) of the returned image.</param>
        public static void GetImageScales(ICogAcqFifo acqFifo, SensorList sensorList, out double xScale, out double yScale, out double zScale)
        {
            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            SensorFamily family = SensorHandler.GetSensorFamilyFromString(sensorList, AcqFifoHandler.GetAcqFifoName(acqFifo));

            if (family == SensorFamily.DS900)
            {
                // XScale, StepsPerLine and DistancePerCycle are read as strings and parsed, so
                // each may be fetched from the frame grabber and cached the first time it is read.
                xScale = Convert.ToDouble(GetCustomPropertyValue(acqFifo, @"XScale"));

                // Calculate yScale from encoder multiplier and distancePerCycle
                int stepsPerLine = Convert.ToInt32(GetCustomPropertyValue(acqFifo, @"StepsPerLine"));
                double distancePerCycle = Convert.ToDouble(GetCustomPropertyValue(acqFifo, @"DistancePerCycle"));
                // DS900 derives yScale as distancePerCycle / 4 × stepsPerLine, where 4 matches the
                // fixed multiplier SetLineScanParameters passes to CalculateStepsPerLine. Example:
                // 0.01 mm and 20 steps give 0.05 mm, the same y-scale that produced 20 steps in
                // that calculation.
                yScale = distancePerCycle / 4 * stepsPerLine;

                // zScale is read from the typed range-image parameters even on DS900.
                zScale = acqFifo.OwnedRangeImageParams.ZScale;
            }
            else if (family == SensorFamily.DS1000)
            {
                // DS1000 reports all three scales from OwnedRangeImageParams.
                xScale = acqFifo.OwnedRangeImageParams.XScale;
                yScale = acqFifo.OwnedRangeImageParams.YScale;
                zScale = acqFifo.OwnedRangeImageParams.ZScale;
            }
            else
            {
                throw new AcqFifoHandlerInvalidSensorModelException();
            }
        }

        /// <summary>
        /// Gets the maximumLineFrequency of a ICogAcqFifo object.
        /// </summary>
        /// <param name="acqFifo">The ICogAcqFifo object to use.</param>
        /// <param name="sensorList">The SensorList object that knows about different sensor models.</param>
        /// <returns>The maximumLineFrequency (doube) of a ICogAcqFifo.</returns>
        public static double GetMaximumLineFrequency(ICogAcqFifo acqFifo, SensorList sensorList)
        {
            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            if (acqFifo.FrameGrabber == null)
            {
                throw new AcqFifoHandlerNoFrameGrabberException();
            }

            SensorFamily family = SensorHandler.GetSensorFamilyFromString(sensorList, AcqFifoHandler.GetAcqFifoName(acqFifo));
            
            if (family == SensorFamily.DS900)
            {
                // DS900 uses the frame grabber's MaximumAcquisitionFrameRate feature as its line
                // frequency, the same value SetLineScanParameters feeds to CalculateStepsPerLine.
                return Convert.ToDouble(FrameGrabberHandler.GetFeature(acqFifo.FrameGrabber, @"MaximumAcquisitionFrameRate"));
            }
            else if (family == SensorFamily.DS1000)
            {
                return acqFifo.OwnedLineScanParams.MaximumLineFrequency;

            }
            else
            {
                throw new AcqFifoHandlerInvalidSensorModelException();
            }
        }

        /// <summary>
        /// Gets the positive encoder direction of a ICogAcqFifo object.
        /// </summary>
        /// <param name="acqFifo">The ICogAcqFifo object to use.</param>
        /// <param name="sensorList">The SensorList object that knows about different sensor models.</param>
        /// <returns>Which side is positive in the encoder's movement direction: either Lens or Laser.</returns>
        public static CogFieldCalibrateCameraDirection GetPositiveEncoderDirection(ICogAcqFifo acqFifo, SensorList sensorList)
        {
            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            SensorFamily family = SensorHandler.GetSensorFamilyFromString(sensorList, AcqFifoHandler.GetAcqFifoName(acqFifo));

            // Only DS900 is rejected here, so any other family, including one that is neither
            // DS900 nor DS1000, reads the line-scan parameters. Negative maps to LensToLaser and
            // anything else to LaserToLens, matching the DS1000 branch of
            // GetCameraAcquireDirection.
            if (family == SensorFamily.DS900)
            {
                throw new AcqFifoHandlerInvalidSensorModelException();
            }

            if (acqFifo.OwnedLineScanParams.ProfileCameraPositiveEncoderDirection == CogProfileCameraDirectionConstants.Negative)
            {
                return CogFieldCalibrateCameraDirection.LensToLaser;
            }
            else
            {
                return CogFieldCalibrateCameraDirection.LaserToLens;
            }
        }

        /// <summary>
        /// Gets the sensor model of a ICogAcqFifo object.
        /// </summary>
        /// <param name="acqFifo">The ICogAcqFifo object to use.</param>
        /// <param name="sensorList">The SensorList object that knows about different sensor models.</param>
        public static string GetSensorModel(ICogAcqFifo acqFifo, SensorList sensorList)
        {
            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            if (acqFifo.FrameGrabber == null)
            {
                throw new AcqFifoHandlerNoFrameGrabberException();
            }

            // Returns the SensorModel of the sensor entry found for the frame-grabber name; no
            // family check is made.
            return sensorList.GetSensorFromString(AcqFifoHandler.GetAcqFifoName(acqFifo)).SensorModel;
        }

        /// <summary>
        /// Gets the frame grabber name of a ICogAcqFifo object.
        /// </summary>
        /// <param name="acqFifo">The ICogAcqFifo object to use.</param>
        public static string GetAcqFifoName(ICogAcqFifo acqFifo)
        {
            if (acqFifo == null) { throw new ArgumentNullException("acqFifo"); }

            if (acqFifo.FrameGrabber == null) { throw new AcqFifoHandlerNoFrameGrabberException(); }

            // The frame-grabber name is the key that every sensor lookup in this class uses.
            return acqFifo.FrameGrabber.Name;
        }

        /// <summary>
        /// Gets the trigger type of a ICogAcqFifo object.
        /// </summary>
        public static TriggerType GetTriggerType(ICogAcqFifo acqFifo, SensorList sensorList)
        {
            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            if (SensorHandler.GetSensorFamilyFromString(sensorList, AcqFifoHandler.GetAcqFifoName(acqFifo)) != SensorFamily.DS1000)
            {
                throw new AcqFifoHandlerInvalidSensorModelException();
            }

            // FreeRun maps to Continuous and Semi to Hardware. Manual and any other model read as
            // Software, mirroring SetTriggerType.
            switch (acqFifo.OwnedTriggerParams.TriggerModel)
            {
                case CogAcqTriggerModelConstants.FreeRun:
                    return TriggerType.Continuous;
                case CogAcqTriggerModelConstants.Semi:
                    return TriggerType.Hardware;
                case CogAcqTriggerModelConstants.Manual:
                default:
                    return TriggerType.Software;
            }
        }

        /// <summary>
        /// Gets the minimum z detection base of a ICogAcqFifo object.
        /// </summary>
        public static double GetZDetectionBaseMin(ICogAcqFifo acqFifo, SensorList sensorList)
        {
            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            if (acqFifo.FrameGrabber == null)
            {
                throw new AcqFifoHandlerNoFrameGrabberException();
            }

            if (SensorHandler.GetSensorFamilyFromString(sensorList, AcqFifoHandler.GetAcqFifoName(acqFifo)) != SensorFamily.DS1000)
            {
                throw new AcqFifoHandlerInvalidSensorModelException();
            }

            // The result is the origin distance minus the far working-section distance, each
            // parsed from a frame-grabber feature string; for example, 100 and 140 give -40.
            double zOrigin = Convert.ToDouble(FrameGrabberHandler.GetFeature(acqFifo.FrameGrabber, @"CPZOriginDist"));
            double zFar = Convert.ToDouble(FrameGrabberHandler.GetFeature(acqFifo.FrameGrabber, @"CPWorkingSectionFarDist"));
            return zOrigin - zFar;
        }

        /// <summary>
        /// Loads a ICogAcqFifo object from a vpp file.
        /// </summary>
        /// <param name="filename">The vpp file to load.</param>
        /// <returns>The loaded ICogAcqFifo object, or null when the file holds another kind of object.</returns>
        public static ICogAcqFifo Load(string filename)
        {
            return CogSerializer.LoadObjectFromFile(filename) as ICogAcqFifo;
        }

        /// <summary>
        /// Prepare and flush a ICogAcqFifo object.
        /// </summary>
        /// <param name="acqFifo">The ICogAcqFifo object to prepare and flush.</param>
        public static void PrepareAndFlush(ICogAcqFifo acqFifo)
        {
            Trace.WriteLine(@"Preparing and flushing acqFifo");

            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            // Prepare runs before Flush. AcquireScan calls this after all settings for a fifo have
            // been written.
            acqFifo.Prepare();
            acqFifo.Flush();
        }

        /// <summary>
        /// Removes a custom property from a ICogAcqFifo object by name.
        /// </summary>
        /// <param name="acqFifo">The ICogAcqFifo object to use.</param>
        /// <param name="name">The name of the custom property.</param>
        public static void RemoveCustomProperty(ICogAcqFifo acqFifo, string name)
        {
            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            List<CogAcqCustomProperty> customProps = acqFifo.OwnedCustomPropertiesParams.CustomProps;
            // Only the first entry with a matching name is removed, and a missing name leaves the
            // fifo unchanged.
            int index = customProps.FindIndex(n => n.Name == name);
            if (index >= 0)
            {
                customProps.RemoveAt(index);
                // The edited list is assigned back through the CustomProps setter, and only when
                // something was removed.
                acqFifo.OwnedCustomPropertiesParams.CustomProps = customProps;
            }
        }

        /// <summary>
        /// Saves a ICogAcqFifo object to a vpp file.
        /// </summary>
        /// <param name="acqFifo">The ICogAcqFifo object to save.</param>
        /// <param name="filename">The vpp file to write.</param>
        public static void Save(ICogAcqFifo acqFifo, string filename)
        {
            // Writes the fifo through CogSerializer; Load is the matching reader.
            CogSerializer.SaveObjectToFile(acqFifo, filename);
        }

        /// <summary>
        /// Sets a custom property for a ICogAcqFifo object.
        /// </summary>
        /// <param name="acqFifo">The ICogAcqFifo object to use.</param>
        /// <param name="name">The name of the custom property.</param>
        /// <param name="value">The value of the custom property.</param>
        /// <param name="type">The type of the custom property.</param>
        public static void SetCustomProperty(ICogAcqFifo acqFifo, string name, string value, CogCustomPropertyTypeConstants type = CogCustomPropertyTypeConstants.None)
        {
            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            List<CogAcqCustomProperty> customProps = acqFifo.OwnedCustomPropertiesParams.CustomProps;
            // The first matching entry has its value replaced. The type argument is used only when
            // a new entry is appended, so an existing property keeps its original type.
            int index = customProps.FindIndex(n => n.Name == name);

            if (index >= 0)
            {
                customProps[index].Value = value;
            }
            else
            {
                customProps.Add(new CogAcqCustomProperty(name, value, type));
            }

            // The list is assigned back through the CustomProps setter after either an update or
            // an append.
            acqFifo.OwnedCustomPropertiesParams.CustomProps = customProps;
        }

        /// <summary>
        /// Set the distancePerCycle for a ICogAcqFifo object.
        /// </summary>
        /// <remarks>This is considered handling plugin objects, since the distancePerCycle on DS900 is dressed as a custom property.</remarks>
        /// <param name="acqFifo">The ICogAcqFifo object to use.</param>
        /// <param name="sensorList">The SensorList object that knows about different sensor models.</param>
        /// <param name="distancePerCycle">The distancePerCycle (mm) to set.</param>
        public static void SetDistancePerCycle(ICogAcqFifo acqFifo, SensorList sensorList, double distancePerCycle)
        {
            // Rounding to six decimals happens before validation: 0.0000004 rounds to 0 and is
            // rejected, while 0.1234567 is stored as 0.123457.
            double roundedDistancePerCycle = Math.Round(distancePerCycle, 6);

            Trace.WriteLine(@"Setting distancePerCycle to " + distancePerCycle + @" (" + roundedDistancePerCycle + @")");

            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            // An infinite value is rejected along with zero and negative values.
            if (roundedDistancePerCycle <= 0.0 || Double.IsInfinity(roundedDistancePerCycle))
            {
                throw new ArgumentOutOfRangeException("distancePerCycle");
            }

            SensorFamily family = SensorHandler.GetSensorFamilyFromString(sensorList, AcqFifoHandler.GetAcqFifoName(acqFifo));

            if (family == SensorFamily.DS900)
            {
                // DS900 stores the value as a current-culture string custom property; DS1000 sets
                // the typed line-scan property.
                SetCustomProperty(acqFifo, @"DistancePerCycle", roundedDistancePerCycle.ToString());
            }
            else if (family == SensorFamily.DS1000)
            {
                acqFifo.OwnedLineScanParams.DistancePerCycle = roundedDistancePerCycle;
            }
            else
            {
                throw new AcqFifoHandlerInvalidSensorModelException();
            }
        }

        /// <summary>
        /// Set the exposure parameter of a ICogAcqFifo object.
        /// </summary>
        /// <param name="acqFifo">The ICogAcqFifo object to use.</param>
        /// <param name="exposure">The exposure (ms) to set.</param>
        public static void SetExposureParameter(ICogAcqFifo acqFifo, double exposure)
        {
            // Exposure is rounded to three decimals before the range check: 1.23456 becomes 1.235,
            // and 0.0004 becomes 0 and is rejected.
            double roundedExposure = Math.Round(exposure, 3);
            Trace.WriteLine(@"Setting exposure parameter w/ exposure " + exposure + @" (" + roundedExposure + @")");

            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            if (roundedExposure <= 0.0 || Double.IsInfinity(roundedExposure))
            {
                throw new ArgumentOutOfRangeException("exposure");
            }
            else
            {
                Trace.WriteLine(@"	rounding exposure to " + roundedExposure);
            }

            // The same rounded exposure is written for every family, without any family lookup.
            acqFifo.OwnedExposureParams.Exposure = roundedExposure;
        }

        /// <summary>
        /// Sets the field calibration parameters for a ICogAcqFifo object.
        /// </summary>
        /// <param name="acqFifo">The ICogAcqFifo object to use.</param>
        /// <param name="filename">The filename of the field calibration file (.xml).</param>
        /// <param name="use">If set, uses field calibration file when acquiring.</param>
        public static void SetFieldCalibrationParameters(ICogAcqFifo acqFifo, string filename, bool use)
        {
            Trace.WriteLine(@"Setting field calibration parameters (filename " + filename + @", use " + use + @")");

            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            // The file must be named and must exist on disk before it is handed to the
            // field-calibration parameters.
            if (String.IsNullOrEmpty(filename))
            {
                throw new ArgumentException("filename");
            }

            if (!File.Exists(filename))
            {
                throw new FileNotFoundException(filename);
            }

            // FieldCalibrationFileSuccess is read right after the file name is assigned. When it
            // is false, the exception is thrown with the file name already assigned and
            // UseFieldCalibration unchanged.
            acqFifo.OwnedFieldCalibrationParams.FieldCalibrationFile = filename;

            if (!acqFifo.OwnedFieldCalibrationParams.FieldCalibrationFileSuccess)
            {
                throw new AcqFifoHandlerInvalidCalibrationFileException();
            }

            // UseFieldCalibration is set last, so even use = false requires a file that passes the
            // checks above.
            acqFifo.OwnedFieldCalibrationParams.UseFieldCalibration = use;
        }

        /// <summary>
        /// Sets the height-related parameters for a ICogAcqFifo object.
        /// </summary>
        /// <param name="acqFifo">The ICogAcqFifo object to use.</param>
        /// <param name="sensorList">The SensorList object that knows about different sensor models.</param>
        /// <param name="zBot">The distance from the zero plane of the object measured (mm).</param>
        /// <param name="zTop">The height of the object measured (mm).</param>
        /// <param name="zGuard">The amount to extend focus before and after the object (mm).</param>
        /// <param name="measuringField">The number of columns before and after the center (for roundness).</param>
        public static void SetHeightParameters(ICogAcqFifo acqFifo, SensorList sensorList, double zBot, double zTop, double zGuard, double measuringField)
        {
            Trace.WriteLine(@"Setting height parameters w/ zBot" + zBot + @", zTop " + zTop + @", zGuard " + zGuard + @", measuringField " + measuringField);

            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            if (acqFifo.FrameGrabber == null)
            {
                throw new AcqFifoHandlerNoFrameGrabberException();
            }

            // zTop must be strictly above zBot, and a NaN zTop is rejected explicitly. zGuard may
            // be zero, and measuringField must lie between 0 and 127.
            if (zTop <= zBot || Double.IsInfinity(zTop) || Double.IsNaN(zTop))
            {
                throw new ArgumentOutOfRangeException("zTop");
            }

            if (zGuard < 0.0 || Double.IsInfinity(zGuard))
            {
                throw new ArgumentOutOfRangeException("zGuard");
            }

            if (measuringField < 0.0 || measuringField > 127.0 || Double.IsInfinity(measuringField))
            {
                throw new ArgumentOutOfRangeException("measuringField");
            }
            
            DynamicSensor sensor = sensorList.GetSensorFromString(AcqFifoHandler.GetAcqFifoName(acqFifo));
            SensorFamily family = SensorHandler.GetSensorFamily(sensor);

            if (family == SensorFamily.DS900)
            {
                // DS900 writes only MeasuringField, as a current-culture string such as "5" or
                // "5.5". zBot, zTop and zGuard are validated but not applied for this family.
                SetCustomProperty(acqFifo, @"MeasuringField", measuringField.ToString());
            }
            else if (family == SensorFamily.DS1000)
            {
                double sensorZStart, sensorZHeight;
                // DS1000 ignores measuringField and fits the requested band, widened by zGuard on
                // both sides, into the sensor's z detection zone from SensorHandler.
                SensorHandler.GetZDetectionZone(sensor, out sensorZStart, out sensorZHeight);

                double sensorZEnd = sensorZStart + sensorZHeight;

                // The base is zBot minus zGuard, raised to the zone start if it is lower. Example:
                // a zone starting at 10 with height 50 (ending at 60), zBot 5 and zGuard 2 give 3,
                // which is raised to 10.
                double height = (zBot - zGuard);
                if (height < sensorZStart)
                {
                    height = sensorZStart;
                }

                // The height runs from that base to zTop plus zGuard and is cut at the zone end.
                // Continuing the example: zTop 40 gives (40 - 10) + 2 = 32, ending at 42, which is
                // kept; zTop 70 gives 62, ending at 72, so it becomes 60 - 10 = 50.
                double heightplus = ((zTop - height) + zGuard);
                if (((height + heightplus) > sensorZEnd))
                {
                    heightplus = (sensorZEnd - height);
                }
                // Only the first detection zone is used; the second is disabled and given a zero
                // base and height.
                acqFifo.OwnedProfileCameraParams.ZDetectionEnable = true;
                acqFifo.OwnedProfileCameraParams.ZDetectionEnable2 = false;
                // Set2ZDetectionZones takes a base and a height for each zone, and the trace reads
                // ZDetectionBase and ZDetectionHeight back from the camera parameters.
                acqFifo.OwnedProfileCameraParams.Set2ZDetectionZones(height, heightplus, 0, 0);
                Trace.WriteLine(@"	zDetectionBase: " + acqFifo.OwnedProfileCameraParams.ZDetectionBase + @", zDetectionHeight: " + acqFifo.OwnedProfileCameraParams.ZDetectionHeight);
            }
            else
            {
                throw new AcqFifoHandlerInvalidSensorModelException();
            }
        }

        /// <summary>
        /// Sets the laser mode for a ICogAcqFifo object.
        /// </summary>
        /// <param name="acqFifo">The ICogAcqFifo object to use.</param>
        /// <param name="sensorList">The SensorList object that knows about different sensor models.</param>
        /// <param name="laserMode">The CogAcqLaserModeConstants to use as the laser mode.</param>
        public static void SetLaserMode(ICogAcqFifo acqFifo, SensorList sensorList, CogAcqLaserModeConstants laserMode)
        {
            Trace.WriteLine(@"Setting laser mode to " + laserMode);

            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            if (acqFifo.FrameGrabber == null)
            {
                throw new AcqFifoHandlerNoFrameGrabberException();
            }

            SensorFamily family = SensorHandler.GetSensorFamilyFromString(sensorList, AcqFifoHandler.GetAcqFifoName(acqFifo));

            if (family == SensorFamily.DS900)
            {
                string cameraMode, cameraPower;
                // DS900 maps each constant to a LaserMode custom property and a CPLaserPower
                // feature: Pulsed gives Strobed/Off, FullPower gives Manual/StandardPower, and Off
                // gives Manual/Off. Any other constant throws ArgumentException before anything is
                // written.
                switch (laserMode)
                {
                    case CogAcqLaserModeConstants.Pulsed:
                        cameraMode = "Strobed";
                        cameraPower = "Off";
                        break;
                    case CogAcqLaserModeConstants.FullPower:
                        cameraMode = "Manual";
                        cameraPower = "StandardPower";
                        break;
                    case CogAcqLaserModeConstants.Off:
                        cameraMode = "Manual";
                        cameraPower = "Off";
                        break;
                    default:
                        throw new ArgumentException("laserMode");
                }

                SetCustomProperty(acqFifo, @"LaserMode", cameraMode);
                // The power is written straight to the frame grabber, and ToggleLaser reads this
                // same feature to choose the next mode.
                FrameGrabberHandler.SetFeature(acqFifo.FrameGrabber, "CPLaserPower", cameraPower);
            }
            else if (family == SensorFamily.DS1000)
            {
                // DS1000 takes the constant as it is, with no restriction on its value.
                acqFifo.OwnedProfileCameraParams.LaserMode = laserMode;
            }
            else
            {
                throw new AcqFifoHandlerInvalidSensorModelException();
            }
        }

        /// <summary>
        /// Sets the laser parameters for a ICogAcqFifo object.
        /// </summary>
        /// <param name="acqFifo">The ICogAcqFifo object to use.</param>
        /// <param name="sensorList">The SensorList object that knows about different sensor models.</param>
        /// <param name="laserMode">The laser mode to use for acquiring an image.</param>
        /// <param name="laserDetectionMode">The laser detection mode to use for acquiring an image.</param>
        /// <param name="detectionSensitivity">The detection sensitivity to use for acquiring an image.</param>
        public static void SetLaserParameters(ICogAcqFifo acqFifo, SensorList sensorList, CogAcqLaserModeConstants laserMode,
            CogProfileCameraLaserDetectionModeConstants laserDetectionMode, int detectionSensitivity)
        {
            Trace.WriteLine(@"Setting laser parameters w/ " +
                @"laserMode " + laserMode + @", " +
                @"laserDetectionMode " + laserDetectionMode + @", " +
                @"detectionSensitivity " + detectionSensitivity);

            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            if (acqFifo.FrameGrabber == null)
            {
                throw new AcqFifoHandlerNoFrameGrabberException();
            }

            // detectionSensitivity must be between 0 and 1000 for both families, even though DS900
            // does not use it.
            if (detectionSensitivity < 0 || detectionSensitivity > 1000)
            {
                throw new ArgumentOutOfRangeException("detectionSensitivity");
            }

            SensorFamily family = SensorHandler.GetSensorFamilyFromString(sensorList, AcqFifoHandler.GetAcqFifoName(acqFifo));

            // SetLaserMode runs before the family branch and throws first for an unsupported
            // family, so the final else below only guards the same condition again.
            SetLaserMode(acqFifo, sensorList, laserMode);

            if (family == SensorFamily.DS900)
            {
                // DS900 ignores laserDetectionMode and detectionSensitivity and always writes a
                // Threshold of 64.
                SetCustomProperty(acqFifo, @"Threshold", @"64");
            }
            else if (family == SensorFamily.DS1000)
            {
                // DS1000 writes the detection mode and sensitivity to the typed profile-camera
                // parameters.
                acqFifo.OwnedProfileCameraParams.LaserDetectionMode = laserDetectionMode;
                acqFifo.OwnedProfileCameraParams.DetectionSensitivity = detectionSensitivity;
            }
            else
            {
                throw new AcqFifoHandlerInvalidSensorModelException();
            }
        }

        /// <summary>
        /// Sets the line scan parameters for a ICogAcqFifo object.
        /// </summary>
        /// <param name="acqFifo">The ICogAcqFifo object to use.</param>
        /// <param name="sensorList">The SensorList object that knows about different sensor models.</param>
        /// <param name="motionInput">The motion input to use.</param>
        /// <param name="singleChannelEncoder">If set, uses a single channel encoder.</param>
        /// <param name="positiveAcquireDirection">If set, acquire in the positive direction.</param>
        /// <param name="encoderCount">The max encoder count to use for the object.</param>
        /// <param name="encoderRate">The encoder rate (counts/s) to use for dynamic libray calculations.</param>
        /// <param name="encoderRateTolerance">The percentage the enocder rate can vary (0-100%).</param>
        /// <param name="specifyDistancePerCycle">If set, uses specified distancePerCycle, otherwise uses default.</param>
        /// <param name="distancePerCycle">The distancePerCycle (mm) to use when object is acquiring.</param>
        /// <param name="specifyYScale">If set, optimizes around yScale, otherwise optimizes around distancePerCycle.</param>
        /// <param name="yScale">The yScale to optimize around (mm).</param>
        public static void SetLineScanParameters(ICogAcqFifo acqFifo, SensorList sensorList, CogMotionInputConstants motionInput,
            bool singleChannelEncoder, bool positiveAcquireDirection, int encoderCount, double encoderRate, double encoderRateTolerance,
            bool specifyDistancePerCycle, double distancePerCycle, bool specifyYScale, double yScale)
        {
            // distancePerCycle is rounded to six decimals up front. The rounded value is checked
            // only when specifyDistancePerCycle is set, and otherwise it is replaced by 0.01
            // further down.
            double roundedDistancePerCycle = Math.Round(distancePerCycle, 6);

            Trace.WriteLine(@"Setting linescan parameters w/ " +
                @"motionInput " + motionInput + @", " +
                @"singleChannelEncoder " + singleChannelEncoder + @", " +
                @"positiveAcquireDirection " + positiveAcquireDirection + @", " +
                @"encoderCount " + encoderCount + @", " +
                @"encoderRate " + encoderRate + @", " +
                @"specifyDistancePerCycle " + specifyDistancePerCycle + @", " +
                @"distancePerCycle " + distancePerCycle + @" (" + roundedDistancePerCycle + @"), " +
                @"specifyYScale " + specifyYScale + @", " +
                @"yScale " + yScale);

            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            if (acqFifo.FrameGrabber == null)
            {
                throw new AcqFifoHandlerNoFrameGrabberException();
            }

            // encoderCount must be positive and encoderRate positive and finite; these checks run
            // before the family is known.
            if (encoderCount <= 0 || Double.IsInfinity(encoderCount))
            {
                throw new ArgumentOutOfRangeException("encoderCount");
            }

            if (encoderRate <= 0.0 || Double.IsInfinity(encoderRate))
            {
                throw new ArgumentOutOfRangeException("encoderRate");
            }

            // The tolerance is later used as a fraction in CalculateStepsPerLine, so 0.1 means
            // 10%.
            if (encoderRateTolerance < 0.0 || Double.IsInfinity(encoderRateTolerance))
            {
                throw new ArgumentOutOfRangeException("encoderRateTolerance");
            }

            if (specifyDistancePerCycle)
            {
                if (roundedDistancePerCycle <= 0.0 || Double.IsInfinity(roundedDistancePerCycle))
                {
                    throw new ArgumentOutOfRangeException("distancePerCycle");
                }
            }

            if (specifyYScale)
            {
                if (yScale <= 0.0 || Double.IsInfinity(yScale))
                {
                    throw new ArgumentOutOfRangeException("yScale");
                }
            }

            DynamicSensor sensor = sensorList.GetSensorFromString(AcqFifoHandler.GetAcqFifoName(acqFifo));
            SensorFamily family = SensorHandler.GetSensorFamily(sensor);
            // Without a specified distance per cycle, 0.01 is used for both families. yScale
            // optimisation is passed to CalculateStepsPerLine only when both specify flags are
            // set.
            roundedDistancePerCycle = specifyDistancePerCycle ? roundedDistancePerCycle : 0.01;
            if (family == SensorFamily.DS900)
            {
                if (singleChannelEncoder)
                {
                    // DS900 (4yr) sensors do not support single channel
                    throw new ArgumentOutOfRangeException("singleChannelEncoder");
                }

                // DS900 takes the motion input as its enum-name string and turns resampling on. It
                // then undoes the encoder-count setup from ConfigureForEncoderCountRead by
                // removing the Encoder and ContainerTS entries and setting ContainerTS back to 0
                // on the frame grabber.
                SetCustomProperty(acqFifo, @"MotionInput", motionInput.ToString());
                SetCustomProperty(acqFifo, @"EnableResampling", @"True");
                RemoveCustomProperty(acqFifo, @"ContainerTS");
                RemoveCustomProperty(acqFifo, @"Encoder");
                FrameGrabberHandler.SetFeature(acqFifo.FrameGrabber, "ContainerTS", "0");
                FrameGrabberHandler.SetFeature(acqFifo.FrameGrabber, "Encoder", "On");
                SetCustomProperty(acqFifo, @"IgnoreTooFastEncoder", @"False");
                SetCustomProperty(acqFifo, @"DistancePerCycle", roundedDistancePerCycle.ToString());

                // Steps per line for DS900 uses a fixed resolution multiplier of 4 and the frame
                // grabber's MaximumAcquisitionFrameRate; GetImageScales divides by the same 4 when
                // it rebuilds yScale.
                double maxLineFrequency = Convert.ToDouble(FrameGrabberHandler.GetFeature(acqFifo.FrameGrabber, @"MaximumAcquisitionFrameRate"));
                int optimalStepsPerLine = AcqFifoHandler.CalculateStepsPerLine(sensor, encoderCount, encoderRate, encoderRateTolerance, 4, maxLineFrequency, specifyDistancePerCycle && specifyYScale, yScale, roundedDistancePerCycle);

                // StepsPerLine is stored as a string custom property, and SetROIParameters and
                // GetImageScales parse it back with Convert.ToInt32.
                SetCustomProperty(acqFifo, @"StepsPerLine", optimalStepsPerLine.ToString());
            }
            else if (family == SensorFamily.DS1000)
            {
                if (specifyDistancePerCycle)
                {
                    // DS1000 checks an explicit distance against the line-scan minimum and
                    // maximum; the default 0.01 is written without this check.
                    if (roundedDistancePerCycle < acqFifo.OwnedLineScanParams.DistancePerCycleMin ||
                        roundedDistancePerCycle > acqFifo.OwnedLineScanParams.DistancePerCycleMax)
                    {
                        throw new ArgumentOutOfRangeException("distancePerCycle");
                    }
                }

                // MotionInput, IgnoreTooFastEncoder set to false and the single-channel flag are
                // written before the resolution and the directions.
                acqFifo.OwnedLineScanParams.MotionInput = motionInput;
                acqFifo.OwnedLineScanParams.IgnoreTooFastEncoder = false;
                acqFifo.OwnedLineScanParams.UseSingleChannel = singleChannelEncoder;

                // Dual-channel input is forced to quadruple resolution. With a single channel, the
                // resolution already on the fifo is kept, and its multiplier is read below.
                if (!singleChannelEncoder)
                {
                    // Configure for default double-channel
                    acqFifo.OwnedLineScanParams.EncoderResolution = CogEncoderResolutionConstants.QuadrupleResolution;
                }

                // Use loaded profile to dictate camera and positive encoder directions
                acqFifo.OwnedLineScanParams.ProfileCameraAcquireDirection = positiveAcquireDirection ?
                    CogProfileCameraDirectionConstants.Positive : CogProfileCameraDirectionConstants.Negative;
                // The acquire direction follows positiveAcquireDirection while the positive
                // encoder direction is always Positive. The relation that Check compares between
                // fifos is therefore true exactly when positiveAcquireDirection is set.
                acqFifo.OwnedLineScanParams.ProfileCameraPositiveEncoderDirection = CogProfileCameraDirectionConstants.Positive;

                // The multiplier is read after the resolution may have been changed above, so
                // dual-channel input always yields 4.
                int encoderMultiplier = AcqFifoHandler.GetEncoderResolutionMultiplier(acqFifo.OwnedLineScanParams.EncoderResolution);

                Trace.WriteLine(@"	motionInput " + acqFifo.OwnedLineScanParams.MotionInput + @", " +
                    @"acquireDirection " + acqFifo.OwnedLineScanParams.ProfileCameraAcquireDirection + @", " +
                    @"positiveEncoderDirection " + acqFifo.OwnedLineScanParams.ProfileCameraPositiveEncoderDirection + @", " +
                    @"encoderResolution " + encoderMultiplier);

                // Calculate optimal stepsPerLine and push it to LineScanParams
                acqFifo.OwnedLineScanParams.DistancePerCycle = roundedDistancePerCycle;
                // DistancePerCycle is written before steps per line. ConstantRate input skips the
                // calculation and uses 1 step, and the minor value is 0 in both branches.
                if (motionInput != CogMotionInputConstants.ConstantRate)
                {
                    // Unlike DS900, the multiplier comes from the fifo's encoder resolution and
                    // the line frequency from MaximumLineFrequency.
                    int optimalStepsPerLine = AcqFifoHandler.CalculateStepsPerLine(sensor, encoderCount, encoderRate, encoderRateTolerance,
                        encoderMultiplier, acqFifo.OwnedLineScanParams.MaximumLineFrequency, specifyDistancePerCycle && specifyYScale, yScale, roundedDistancePerCycle);

                    // Keep minor parameter fixed
                    acqFifo.OwnedLineScanParams.SetStepsPerLine(optimalStepsPerLine, 0);
                }
                else
                {
                    acqFifo.OwnedLineScanParams.SetStepsPerLine(1, 0);
                }
            }
            else
            {
                throw new AcqFifoHandlerInvalidSensorModelException();
            }
        }

        /// <summary>
        /// Sets the range image parameters for a ICogAcqFifo object.
        /// </summary>
        /// <param name="acqFifo">The ICogAcqFifo object to use.</param>
        /// <param name="sensorList">The SensorList object that knows about different sensor models.</param>
        public static void SetRangeImageParameters(ICogAcqFifo acqFifo, SensorList sensorList)
        {
            Trace.WriteLine(@"Setting range image parameters");

            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            if (acqFifo.FrameGrabber == null)
            {
                throw new AcqFifoHandlerNoFrameGrabberException();
            }

            SensorFamily family = SensorHandler.GetSensorFamilyFromString(sensorList, AcqFifoHandler.GetAcqFifoName(acqFifo));

            // xScale is read for both families before the branch. For DS900 this goes through
            // GetCustomPropertyValue and may cache XScale as a custom property.
            double xScale = (family == SensorFamily.DS1000) ? acqFifo.OwnedRangeImageParams.XScale : Convert.ToDouble(GetCustomPropertyValue(acqFifo, @"XScale"));

            if (family == SensorFamily.DS900)
            {
                // DS900 only turns on AutoCorrectPixelRowOrder, written as a string custom
                // property.
                SetCustomProperty(acqFifo, @"AutoCorrectPixelRowOrder", @"True");
            }
            else if (family == SensorFamily.DS1000)
            {
                // Get roiWidth
                int roiX, roiY, roiWidth, roiHeight;
                acqFifo.OwnedROIParams.GetROIXYWidthHeight(out roiX, out roiY, out roiWidth, out roiHeight);

                // DS1000 centres the x axis on the current ROI width: a width of 2000 and an
                // xScale of 0.05 mm give a fov of 100 mm and a first pixel at -50 mm. The width is
                // whatever the ROI holds at call time, so the result reflects the last ROI change
                // made before this call.
                double fov = roiWidth * xScale;
                double firstPixelLocation = -fov / 2.0;

                Trace.WriteLine(@"	width " + roiWidth + @", xScale " + xScale + @" -> fov " + fov + @" -> firstPixelLocation " + firstPixelLocation);

                acqFifo.OwnedRangeImageParams.FirstPixelLocation = firstPixelLocation;
                // AutoCorrectPixelRowOrder is switched on here, which Check requires of every
                // fifo.
                acqFifo.OwnedRangeImageParams.AutoCorrectPixelRowOrder = true;
            }
            else
            {
                throw new AcqFifoHandlerInvalidSensorModelException();
            }
        }

        /// <summary>
        /// Sets the ROI for a ICogAcqFifo object given parameters.
        /// </summary>
        /// <param name="acqFifo">The ICogAcqFifo object to use.</param>
        /// <param name="sensorList">The SensorList object that knows about different sensor models.</param>
        /// <param name="encoderCount">The encoder distance to use when calculating the height.</param>
        /// <param name="encoderCountTolerance">The tolerance (percentage) to apply to the encoder count (0-100%).</param>
        /// <param name="useTargetFoV">If set, use a targetFoV instead of currentFoV when calculating the width.</param>
        /// <param name="targetFoV">The target FoV (mm) to use when calculating the width.</param>
        /// <param name="isEncoderless">If set, ignores the manually entered "encoder count" to set the appropriate ROI H for encoderless</param>
        public static void SetROIParameters(ICogAcqFifo acqFifo, SensorList sensorList, int encoderCount, double encoderCountTolerance,
            bool useTargetFoV, double targetFoV, bool isEncoderless = false)
        {
            Trace.WriteLine(@"Setting ROI parameters w/ " +
                @"encoderCount " + encoderCount + @", " +
                @"encoderCountTolerance " + encoderCountTolerance + @", " +
                @"useTargetFoV " + useTargetFoV + @", " +
                @"targetFoV " + targetFoV);

            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            if (acqFifo.FrameGrabber == null)
            {
                throw new AcqFifoHandlerNoFrameGrabberException();
            }

            // encoderCount must be positive and encoderCountTolerance non-negative; targetFoV has
            // to be positive only when useTargetFoV is set.
            if (encoderCount <= 0)
            {
                throw new ArgumentOutOfRangeException("encoderCount");
            }

            if (encoderCountTolerance < 0.0 || Double.IsInfinity(encoderCountTolerance))
            {
                throw new ArgumentOutOfRangeException("encoderCountTolerance");
            }

            if (useTargetFoV)
            {
                if (targetFoV <= 0.0 || Double.IsInfinity(targetFoV))
                {
                    throw new ArgumentOutOfRangeException("targetFoV");
                }
            }

            // Only DS900 and DS1000 pass, and the family check comes before any ROI read or
            // change.
            DynamicSensor sensor = sensorList.GetSensorFromString(AcqFifoHandler.GetAcqFifoName(acqFifo));
            SensorFamily family = SensorHandler.GetSensorFamily(sensor);

            if (family != SensorFamily.DS900 && family != SensorFamily.DS1000)
            {
                throw new AcqFifoHandlerInvalidSensorModelException();
            }
            int roiX, roiY, roiWidth, roiHeight;
            // X and y are read so they can be written back unchanged; only the width and height
            // are recalculated.
            acqFifo.OwnedROIParams.GetROIXYWidthHeight(out roiX, out roiY, out roiWidth, out roiHeight);

            // xScale comes from the typed range parameters on DS1000 and from the XScale custom
            // property on DS900, so the width uses whatever scale is stored when this method runs.
            double xScale = (family == SensorFamily.DS1000) ? acqFifo.OwnedRangeImageParams.XScale : Convert.ToDouble(GetCustomPropertyValue(acqFifo, @"XScale"));

            double fov;
            // The width uses the requested FoV, or otherwise the sensor's far FoV from
            // SensorHandler rather than the fifo's live feature values that GetFoV reads.
            if (useTargetFoV)
            {
                fov = targetFoV;
            }
            else
            {
                double nearFov, farFov;
                SensorHandler.GetFoV(sensor, out nearFov, out farFov);
                fov = farFov;
            }

            // The width is fov / xScale rounded to the nearest pixel: 100 mm at 0.05 mm gives
            // 2000.
            roiWidth = (int)Math.Round(fov / xScale);

            Trace.WriteLine(@"	fov " + fov + @", xScale " + xScale + @" -> width " + roiWidth);

            int stepsPerLine, stepsPerLineMinor;
            // Encoderless DS1000 fixes steps per line at 1, and DS900 ignores isEncoderless. In
            // every other case steps per line is read from the fifo, so SetLineScanParameters must
            // have stored it first.
            if (isEncoderless && family != SensorFamily.DS900)
            {
                //for encoderless model, use his ROI H value to set the encoderCount
                stepsPerLine = 1;
                stepsPerLineMinor = 0;
            }
            else
            {
                if (family == SensorFamily.DS900)
                {
                    stepsPerLine = Convert.ToInt32(GetCustomPropertyValue(acqFifo, @"StepsPerLine"));
                    stepsPerLineMinor = 0;
                }
                else
                {
                    // DS1000 reads the major and minor steps from the line-scan parameters; DS900
                    // parses the StepsPerLine custom property and uses 0 for the minor part.
                    acqFifo.OwnedLineScanParams.GetStepsPerLine(out stepsPerLine, out stepsPerLineMinor);
                }
            }

            // The tolerance is removed as a fraction and truncated toward zero: 10000 counts with
            // 0.1 become 10000 - 1000 = 9000. A tolerance of 1 or more drives the count to zero or
            // below and ends in AcqFifoHandlerInvalidEncoderCountException.
            encoderCount = encoderCount - (int)(encoderCount * encoderCountTolerance);
            // Encoderless DS1000 uses the reduced count directly as the height, 9000 in the
            // example.
            if (isEncoderless && family != SensorFamily.DS900)
            {
                // This works on Encoderless, since we lock to SPL 1 -> height = encoderCount
                roiHeight = encoderCount;
            }
            else
            {
                // Subtract one because we need to make sure that NumLines is based on +1 0-indexed value
                roiHeight = (int)(Math.Floor(encoderCount / (double)stepsPerLine)) - 1;
            }
            // With encoder input the height is the number of whole lines that fit, minus one: 9000
            // counts at 4 steps per line give floor(2250) - 1 = 2249. stepsPerLineMinor only
            // appears in this trace, shown as sixteenths.
            Trace.WriteLine(@"	encoderCount " + encoderCount + @", " +
                @"stepsPerLine " + stepsPerLine + @" + " + stepsPerLineMinor + @"/16 -> height " + roiHeight);

            // Any result of zero or below, such as 3 counts at 4 steps per line giving -1, throws
            // before the ROI is changed.
            if (roiHeight <= 0)
            {
                throw new AcqFifoHandlerInvalidEncoderCountException();
            }

            // The ROI is written once, with the preserved x and y and the new width and height.
            acqFifo.OwnedROIParams.SetROIXYWidthHeight(roiX, roiY, roiWidth, roiHeight);
        }

        /// <summary>
        /// Sets the timeout parameters for a ICogAcqFifo object.
        /// </summary>
        /// <param name="acqFifo">The ICogAcqFifo object to use.</param>
        /// <param name="sensorList">The SensorList object that knows about different sensor models.</param>
        /// <param name="timeout">The timeout to use (seconds).</param>
        public static void SetTimeoutParameters(ICogAcqFifo acqFifo, SensorList sensorList, int timeout)
        {
            Trace.WriteLine(@"Setting timeout parameters w/ timeout " + timeout);

            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            if (acqFifo.FrameGrabber == null)
            {
                throw new AcqFifoHandlerNoFrameGrabberException();
            }

            if (timeout <= 0)
            {
                throw new ArgumentOutOfRangeException("timeout");
            }

            SensorFamily family = SensorHandler.GetSensorFamilyFromString(sensorList, AcqFifoHandler.GetAcqFifoName(acqFifo));

            // timeout is given in seconds and stored in milliseconds: 5 becomes 5000.
            int timeoutInMilliseconds = timeout * 1000;

            // Timeout both within FrameGrabber and ICogAcqFifo objects
            acqFifo.TimeoutEnabled = true;
            // The fifo timeout is set before the family switch, so an unsupported family throws
            // with these two values already changed.
            acqFifo.Timeout = timeoutInMilliseconds;

            switch (family)
            {
                case SensorFamily.DS900:
                    // DS900 also applies the value to the GigE Vision transport timeout and to the
                    // InterPacketTimeout custom property; DS1000 needs nothing more.
                    acqFifo.OwnedGigEVisionTransportParams.TransportTimeout = timeoutInMilliseconds;
                    SetCustomProperty(acqFifo, @"InterPacketTimeout", timeoutInMilliseconds.ToString());
                    break;
                case SensorFamily.DS1000:
                    break;
                default:
                    throw new AcqFifoHandlerInvalidSensorModelException();
            }
        }

        /// <summary>
        /// Sets the trigger type for a ICogAcqFifo object.
        /// </summary>
        /// <param name="acqFifo">The ICogAcqFifo object to use.</param>
        /// <param name="sensorList">The SensorList object that knows about different sensor models.</param>
        /// <param name="type">The trigger type to use.</param>
        public static void SetTriggerType(ICogAcqFifo acqFifo, SensorList sensorList, TriggerType type)
        {
            Trace.WriteLine(@"Setting trigger type to " + type);

            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            SensorFamily family = SensorHandler.GetSensorFamilyFromString(sensorList, AcqFifoHandler.GetAcqFifoName(acqFifo));

            if (family != SensorFamily.DS1000)
            {
                throw new AcqFifoHandlerInvalidSensorModelException();
            }

            // The trigger is disabled while the model changes and re-enabled afterwards, so it is
            // left enabled in every case. Unknown types fall through to Manual, the same as
            // Software.
            acqFifo.OwnedTriggerParams.TriggerEnabled = false;
            switch (type)
            {
                case TriggerType.Continuous:
                    acqFifo.OwnedTriggerParams.TriggerModel = CogAcqTriggerModelConstants.FreeRun;
                    break;
                case TriggerType.Hardware:
                    acqFifo.OwnedTriggerParams.TriggerModel = CogAcqTriggerModelConstants.Semi;
                    break;
                case TriggerType.Software:
                default:
                    acqFifo.OwnedTriggerParams.TriggerModel = CogAcqTriggerModelConstants.Manual;
                    break;
            }
            acqFifo.OwnedTriggerParams.TriggerEnabled = true;
        }

        /// <summary>
        /// Sets the x-scale of a ICogAcqFifo object.
        /// </summary>
        /// <remarks>This is considered handling plugin objects, since it handles DS900 and DS1000 separately.</remarks>
        /// <param name="acqFifo">The ICogAcqFifo object to use.</param>
        /// <param name="sensorList">The SensorList object that knows about different sensor models.</param>
        /// <param name="xScale">The x-scale (mm) to set.</param>
        public static void SetXScale(ICogAcqFifo acqFifo, SensorList sensorList, double xScale)
        {
            // xScale is rounded to four decimals, so 0.123456 becomes 0.1235. The range check
            // below uses OwnedRangeImageParams.XScaleMin and XScaleMax for both families and runs
            // before the family is looked up.
            double roundedXScale = Math.Round(xScale, 4);

            Trace.WriteLine(@"Setting xScale to " + xScale + @" (" + roundedXScale + @")");

            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            if (acqFifo.FrameGrabber == null)
            {
                throw new AcqFifoHandlerNoFrameGrabberException();
            }

            if (roundedXScale < acqFifo.OwnedRangeImageParams.XScaleMin || roundedXScale > acqFifo.OwnedRangeImageParams.XScaleMax)
            {
                throw new ArgumentOutOfRangeException("xScale");
            }

            SensorFamily family = SensorHandler.GetSensorFamilyFromString(sensorList, AcqFifoHandler.GetAcqFifoName(acqFifo));

            // DS900 stores the value as a string custom property; DS1000 sets the typed XScale.
            if (family == SensorFamily.DS900)
            {
                SetCustomProperty(acqFifo, @"XScale", roundedXScale.ToString());
            }
            else if (family == SensorFamily.DS1000)
            {
                acqFifo.OwnedRangeImageParams.XScale = roundedXScale;
            }
            else
            {
                throw new AcqFifoHandlerInvalidSensorModelException();
            }
        }

        /// <summary>
        /// Switch the ICogAcqFifo object's camera acquire direction and positive encoder direction.
        /// </summary>
        /// <param name="acqFifo">The ICogAcqFifo object to use.</param>
        /// <param name="sensorList">The SensorList object that knows about different sensor models.</param>
        public static void SwitchCameraDirection(ICogAcqFifo acqFifo, SensorList sensorList)
        {
            Trace.WriteLine(@"Switching camera direction");

            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            SensorFamily family = SensorHandler.GetSensorFamilyFromString(sensorList, AcqFifoHandler.GetAcqFifoName(acqFifo));

            if (family == SensorFamily.DS900)
            {
                // DS900 toggles the string: exactly "LensToLaser" becomes "LaserToLens", and any
                // other value becomes "LensToLaser".
                String acquireDirection = GetCustomPropertyValue(acqFifo, @"ProfileCameraAcquireDirection");
                Trace.WriteLine(@"	ProfileCameraAcquireDirection " + acquireDirection);

                // DS900 does not have any concept of positive encoder direction
                String newAcquireDirection = (acquireDirection == @"LensToLaser") ? @"LaserToLens" : @"LensToLaser";
                SetCustomProperty(acqFifo, @"ProfileCameraAcquireDirection", newAcquireDirection);

                Trace.WriteLine(@"	ProfileCameraAcquireDirection " + newAcquireDirection);
            }
            else if (family == SensorFamily.DS1000)
            {
                Trace.WriteLine(@"	ProfileCameraAcquireDirection " + acqFifo.OwnedLineScanParams.ProfileCameraAcquireDirection +
                    @", ProfileCameraPositiveEncoderDirection " + acqFifo.OwnedLineScanParams.ProfileCameraPositiveEncoderDirection);

                // DS1000 flips both directions together. This keeps the relation that Check
                // compares between fifos, whether the positive encoder direction equals the
                // acquire direction, the same as before the switch.
                acqFifo.OwnedLineScanParams.ProfileCameraAcquireDirection =
                    (acqFifo.OwnedLineScanParams.ProfileCameraAcquireDirection == CogProfileCameraDirectionConstants.Positive) ?
                    CogProfileCameraDirectionConstants.Negative : CogProfileCameraDirectionConstants.Positive;
                acqFifo.OwnedLineScanParams.ProfileCameraPositiveEncoderDirection =
                    (acqFifo.OwnedLineScanParams.ProfileCameraPositiveEncoderDirection == CogProfileCameraDirectionConstants.Positive) ?
                    CogProfileCameraDirectionConstants.Negative : CogProfileCameraDirectionConstants.Positive;

                Trace.WriteLine(@"	ProfileCameraAcquireDirection " + acqFifo.OwnedLineScanParams.ProfileCameraAcquireDirection +
                    @", ProfileCameraPositiveEncoderDirection " + acqFifo.OwnedLineScanParams.ProfileCameraPositiveEncoderDirection);
            }
            else
            {
                throw new AcqFifoHandlerInvalidSensorModelException();
            }
        }

        /// <summary>
        /// Toggle a ICogAcqFifo object's laser.
        /// </summary>
        /// <param name="acqFifo">The ICogAcqFifo object to use.</param>
        /// <param name="sensorList">The SensorList object that knows about different sensor models.</param>
        public static void ToggleLaser(ICogAcqFifo acqFifo, SensorList sensorList)
        {
            Trace.WriteLine(@"Toggle laser");

            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            if (acqFifo.FrameGrabber == null)
            {
                throw new AcqFifoHandlerNoFrameGrabberException();
            }

            SensorFamily family = SensorHandler.GetSensorFamilyFromString(sensorList, AcqFifoHandler.GetAcqFifoName(acqFifo));

            if (family == SensorFamily.DS900)
            {
                // DS900 decides from the CPLaserPower feature. StandardPower switches to Pulsed,
                // and any other power, including Off after a Pulsed or Off setting, switches to
                // FullPower.
                String cameraPower = FrameGrabberHandler.GetFeature(acqFifo.FrameGrabber, @"CPLaserPower");
                if (cameraPower == @"StandardPower")
                {
                    SetLaserMode(acqFifo, sensorList, CogAcqLaserModeConstants.Pulsed);
                }
                else
                {
                    SetLaserMode(acqFifo, sensorList, CogAcqLaserModeConstants.FullPower);
                }
            }
            else if (family == SensorFamily.DS1000)
            {
                // DS1000 switches FullPower to Pulsed. From any other mode it goes to FullPower
                // only when the profile-camera family is DS1000; other camera families go to
                // Pulsed, so for them the toggle never reaches FullPower.
                if (acqFifo.OwnedProfileCameraParams.LaserMode == CogAcqLaserModeConstants.FullPower)
                {
                    SetLaserMode(acqFifo, sensorList, CogAcqLaserModeConstants.Pulsed);
                }
                else
                {
                    if (acqFifo.OwnedProfileCameraParams.CameraFamily == CogProfileCameraFamilyConstants.DS1000)
                    {
                        SetLaserMode(acqFifo, sensorList, CogAcqLaserModeConstants.FullPower);
                    }
                    else
                    {
                        SetLaserMode(acqFifo, sensorList, CogAcqLaserModeConstants.Pulsed);
                    }
                }
            }
            else
            {
                throw new AcqFifoHandlerInvalidSensorModelException();
            }
        }

        /// <summary>
        /// Get a string representation of an ICogAcqFifo object.
        /// </summary>
        /// <param name="acqFifo">The ICogAcqFifo object to use.</param>
        /// <param name="sensorList">The SensorList object that knows about different sensor models.</param>
        public static string ToString(ICogAcqFifo acqFifo, SensorList sensorList)
        {
            if (acqFifo == null)
            {
                throw new ArgumentNullException("acqFifo");
            }

            // The text is built line by line, starting with the model, serial number and firmware
            // version from FrameGrabberHandler.
            string rtn = string.Empty;

            SensorFamily family = SensorHandler.GetSensorFamilyFromString(sensorList, AcqFifoHandler.GetAcqFifoName(acqFifo));

            rtn += @"SensorModel " + FrameGrabberHandler.GetModelName(acqFifo.FrameGrabber) + @", " +
                @"SerialNumber " + FrameGrabberHandler.GetSerialNumber(acqFifo.FrameGrabber) + Environment.NewLine;
            rtn += @"FirmwareVersion " + FrameGrabberHandler.GetFirmwareVersion(acqFifo.FrameGrabber) + Environment.NewLine;

            // ICogAcqExposure
            ICogAcqExposure acqExposure = acqFifo.OwnedExposureParams;
            rtn += @"OwnedExposureParams: " +
                @"Exposure " + acqExposure.Exposure + @", " +
                @"MinExposure "  + acqExposure.MinExposure + Environment.NewLine;

            // Any family other than DS1000 dumps all custom properties as one string; DS1000 lists
            // the typed line-scan, profile-camera, range-image and trigger groups.
            if (family != SensorFamily.DS1000)
            {
                rtn += acqFifo.OwnedCustomPropertiesParams.CustomPropsAsString + Environment.NewLine;
            }
            else
            {
                // ICogAcqLineScan
                ICogAcqLineScan acqLineScan = acqFifo.OwnedLineScanParams;
                rtn += @"OwnedLineScanParams: " +
                    @"DistancePerCycle " + acqLineScan.DistancePerCycle + @", " +
                    @"EncoderOffset " + acqLineScan.EncoderOffset + @", " +
                    @"EncoderResolution " + acqLineScan.EncoderResolution + @", " +
                    @"ExpectedDistancePerLine " + acqLineScan.ExpectedDistancePerLine + @", " +
                    @"ExpectedMotionSpeed " + acqLineScan.ExpectedMotionSpeed + @", " +
                    @"MotionInput " + acqLineScan.MotionInput + @", " +
                    @"ProfileCameraAcquireDirection " + acqLineScan.ProfileCameraAcquireDirection + @", " +
                    @"ProfileCameraPositiveEncoderDirection " + acqLineScan.ProfileCameraPositiveEncoderDirection + @", " +
                    @"UseSingleChannel " + acqLineScan.UseSingleChannel + Environment.NewLine;

                // ICogAcqProfileCamera
                ICogAcqProfileCamera acqProfileCamera = acqFifo.OwnedProfileCameraParams;
                rtn += @"OwnedProfileCameraParams: " +
                    @"CameraMode " + acqProfileCamera.CameraMode + @", " +
                    @"DetectionSensitivity " + acqProfileCamera.DetectionSensitivity + @", " +
                    @"DetectionSensitivityMax " + acqProfileCamera.DetectionSensitivityMax + @", " +
                    @"HighDynamicRange " + acqProfileCamera.HighDynamicRange + @", " +
                    @"LaserDetectionMode " + acqProfileCamera.LaserDetectionMode + @", " +
                    @"LaserMode " + acqProfileCamera.LaserMode +
                    Environment.NewLine;

                // ICogAcqRangeImage
                ICogAcqRangeImage acqRangeImage = acqFifo.OwnedRangeImageParams;
                rtn += @"OwnedRangeImageParams: " +
                    @"AutoCorrectPixelRowOrder " + acqRangeImage.AutoCorrectPixelRowOrder + @", " +
                    @"CalibratedSpaceName2D " + acqRangeImage.CalibratedSpaceName2D + @", " +
                    @"CalibratedSpaceName3D " + acqRangeImage.CalibratedSpaceName3D + @", " +
                    @"FirstPixelLocation " + acqRangeImage.FirstPixelLocation + @", " +
                    @"SelectCalibratedSpace2D " + acqRangeImage.SelectCalibratedSpace2D + @", " +
                    @"XScale " + acqRangeImage.XScale + @", " +
                    @"YScale " + acqRangeImage.YScale + @", " +
                    @"ZContinuityThreshold " + acqRangeImage.ZContinuityThreshold + @", " +
                    @"ZContinuityThresholdEnable " + acqRangeImage.ZContinuityThresholdEnable + @", " +
                    @"ZOffset " + acqRangeImage.ZOffset + @", " +
                    @"ZScale " + acqRangeImage.ZScale + Environment.NewLine;

                // ICogAcqTrigger
                ICogAcqTrigger acqTrigger = acqFifo.OwnedTriggerParams;
                rtn += @"OwnedTriggerParams: " +
                    @"TriggerEnabled " + acqTrigger.TriggerEnabled + @", " +
                    @"TriggerLowToHigh " + acqTrigger.TriggerLowToHigh + @", " +
                    @"TriggerModel " + acqTrigger.TriggerModel +
                    Environment.NewLine;
            }

            // ROI
            int roiX, roiY, roiWidth, roiHeight;
            // The ROI and timeout lines are added for every family.
            acqFifo.OwnedROIParams.GetROIXYWidthHeight(out roiX, out roiY, out roiWidth, out roiHeight);
            rtn += @"OwnedROIParams: " +
                @"x " + roiX + @", " +
                @"y " + roiY + @", " +
                @"width " + roiWidth + @", " +
                @"height " + roiHeight +
                Environment.NewLine;

            rtn += @"TimeoutEnabled " + acqFifo.TimeoutEnabled + @", " +
                @"Timeout " + acqFifo.Timeout +
                Environment.NewLine;

            return rtn;
        }

        #endregion  //Public
        #endregion  //Methods
    }
}
