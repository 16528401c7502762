/*
 * Finds every GigE camera through VisionPro and, for each one in turn, creates an acquisition
 * FIFO, fixes exposure and contrast with the automatic modes off, and caps its link throughput at
 * an even share of the device maximum. It then grabs ten frames in the mode chosen by trigmodel,
 * saves each as a bitmap and disconnects that camera. Any exception disconnects all cameras and
 * prints its message before the console waits for a key.
 */
using System;
using System.Drawing;

using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.FGGigE;

namespace GigEGrabEx
{
    class Program
    {
        static void Main(string[] args)
        {
            int status = 0;

            //source image
            ICogImage cogimg;
            Bitmap colorimg;
            int timestamp = 0;

            CogFrameGrabberGigEs grabbers = new CogFrameGrabberGigEs();

            // Only "Manual" and "FreeRun" grab images; any other value falls to the default
            // branch, so nothing is grabbed.
            string trigmodel = "FreeRun";

            try
            {
                // With no cameras found, the throw goes to the catch block below, which prints the
                // message; the program still waits for a key.
                if (grabbers.Count < 1 || grabbers == null)
                {
                    throw new CogAcqNoCamerasException("Cannot find any GigE camera");
                }

                foreach (ICogFrameGrabber grabber in grabbers)
                {
                    ICogAcqFifo acqFifo;

                    // The Format32RGB pixel format is what lets ToBitmap below produce colour
                    // bitmaps.
                    acqFifo = grabber.CreateAcqFifo("Generic GigEVision (Mono)", CogAcqFifoPixelFormatConstants.Format32RGB, 0, false);
                    ICogGigEAccess ga = grabber.OwnedGigEAccess;
                    // The camera's automatic exposure is switched off before the fixed value is
                    // set, so that value is not replaced; the null check skips the setting when
                    // the FIFO offers no exposure parameters.
                    ga.SetFeature("ExposureAuto", "Off");
                    ICogAcqExposure exp = acqFifo.OwnedExposureParams;
                    if (exp != null)
                    {
                        exp.Exposure = 20.0;
                    }
                    ga.SetFeature("GainAuto", "Off");
                    ICogAcqContrast contrast = acqFifo.OwnedContrastParams;
                    if(contrast != null)
                    {
                        contrast.Contrast = 0.0;
                    }

                    //bandwidth configuration
                    string devicethroughput;
                    int devicemaxthroughput;

                    // The feature arrives as a string and is split evenly with integer division,
                    // e.g. 1000000000 with three cameras gives 333333333; a value Convert.ToInt32
                    // cannot parse throws into the catch block.
                    devicethroughput = ga.GetFeature("DeviceMaxThroughput");
                    devicemaxthroughput = Convert.ToInt32(devicethroughput);
                    devicethroughput = Convert.ToString((devicemaxthroughput / grabbers.Count));

                    ga.SetFeature("DeviceLinkThroughputLimit", devicethroughput);

                    // Discards any images already queued before this run starts.
                    acqFifo.Flush();

                    switch (trigmodel)
                    {
                        case "Manual":
                            ICogAcqTrigger acqTrigger = acqFifo.OwnedTriggerParams;
                            acqTrigger.TriggerModel = CogAcqTriggerModelConstants.Manual;
                            acqFifo.Prepare();
                            acqFifo.StartAcquire();

                            for (int i = 0; i < 10; i++)
                            {
                                // Files are named grabber index, a dash, then status minus one,
                                // e.g. grabber 0 with status 1 gives "0-0.bmp"; each bitmap is
                                // disposed after saving.
                                cogimg = acqFifo.Acquire(out status);
                                colorimg = cogimg.ToBitmap();
                                colorimg.Save(grabber.Index + "-" + (status - 1) + ".bmp");
                                colorimg.Dispose();
                            }
                            grabber.Disconnect(false);
                            break;
                        case "FreeRun":
                            acqTrigger = acqFifo.OwnedTriggerParams;
                            acqTrigger.TriggerModel = CogAcqTriggerModelConstants.FreeRun;

                            for (int i = 0; i < 10; i++)
                            {
                                // The timestamp output is received but not used.
                                cogimg = acqFifo.CompleteAcquire(-1, out timestamp, out status);
                                colorimg = cogimg.ToBitmap();
                                colorimg.Save(grabber.Index + "-" + (status - 1) + ".bmp");
                                colorimg.Dispose();
                            }
                            grabber.Disconnect(false);
                            break;
                        default:
                            break;
                    }
                    
                }
            }
            catch (Exception ex)
            {
                // Disconnects every camera, including ones that were already disconnected or never
                // configured.
                foreach (ICogFrameGrabber grabber in grabbers)
                {
                    grabber.Disconnect(false);
                }
                Console.WriteLine("Exception thrown {0}", ex.Message);
            }

            Console.WriteLine("Press any key to exit.");
            Console.ReadKey();
        }
    }
}
