/*
 * Finds the attached GigE cameras through VisionPro, sets each one to take images when triggered
 * on input line Line0, and saves ten images per camera as bitmap files. Cameras are handled one
 * after another: create a fifo, set up triggering, pull ten frames, then disconnect. Any exception
 * disconnects every camera before its message is printed.
 */
using System;
using Cognex.VisionPro;
using Cognex.VisionPro.FGGigE;
using Cognex.VisionPro.Exceptions;

namespace TriggerEx
{
    class Program
    {
        static void Main(string[] args)
        {
            CogFrameGrabberGigEs cameras = new CogFrameGrabberGigEs();
            try
            {
                {
                    ICogAcqFifo fifo;
                    ICogGigEAccess gigE;
                    ICogAcqTrigger trigger;
                    int i;
                    int nFrameIndex = 0;
                    int busyFlags;
                    ICogImage image;
                    // When no camera is found, the else branch throws, and the catch below reports
                    // it as a message.
                    if (cameras.Count >= 1 && cameras != null)
                    {
                        foreach (ICogFrameGrabber source in cameras)
                        {

                            // Opens camera port 0 with a generic GigE mono video format and 8-bit
                            // grey pixels.
                            fifo = source.CreateAcqFifo("Generic GigEVision (Mono)", CogAcqFifoPixelFormatConstants.Format8Grey, 0, false);
                            gigE = source.OwnedGigEAccess;
                            // The camera's trigger input is chosen before the fifo's trigger is
                            // enabled in Auto mode.
                            gigE.SetFeature("TriggerSource", "Line0");
                            trigger = fifo.OwnedTriggerParams;
                            trigger.TriggerModel = CogAcqTriggerModelConstants.Auto;
                            trigger.TriggerEnabled = true;
                            for (i = 0; i < 10; i++)
                            {
                                image = fifo.CompleteAcquire(-1, out busyFlags, out nFrameIndex);
                                Console.WriteLine("Grabbed image {0}", i);
                                var bmp = image.ToBitmap();
                                // The name combines camera index and frame index minus one, so
                                // camera 0 with nFrameIndex 3 gives "0-2.bmp".
                                var filename = string.Format("{0}-{1}.bmp", source.Index, nFrameIndex - 1);
                                bmp.Save(filename);
                                bmp.Dispose();
                            }
                            source.Disconnect(false);

                        }
                        
                    }
                    else
                    {
                        throw new CogAcqNoCamerasException("Cannot find any GigE camera");
                    }

                    
                }
            }
            catch (Exception ex)
            {
                // Runs over every camera, including any that were already disconnected in the loop
                // above.
                foreach (ICogFrameGrabber source in cameras)
                {
                    source.Disconnect(false);
                }
                Console.WriteLine("Exception thrown {0}", ex.Message);
            }
            
            Console.WriteLine("Press any key to exit.");
            Console.ReadKey();
        }
    }
}
