using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Cognex.VisionPro.Exceptions;
using GigECameras;

namespace Cognex.VisionPro.FGGigE.Implementation.Internal
{
    /// <summary>
    /// The acquisitions of one GigE FIFO (222's <see cref="CogAcqFifoGigE"/>) from its camera: the trigger model, the
    /// tickets and trigger numbers (both counted from 1), and the images made from the camera's frames in the FIFO's
    /// pixel format (8-bit grey, or three 8-bit colour planes). Manual: each StartAcquire (or Acquire) takes a frame at
    /// once; Semi: StartAcquire arms, the camera's next trigger takes it; Auto and Slave: each camera trigger (its
    /// TriggerSource) takes one; FreeRun: the camera's stream. The waits end after the FIFO's timeout.
    /// </summary>
    public class CogAcqGigEStream
    {
        private readonly CogFrameGrabberGigE mGrabber;
        private readonly CogAcqFifoPixelFormatConstants mFifoType;
        private readonly CogAcqTriggerGigE mTrigger;
        private readonly object mLock = new object();
        // Started acquisitions by ticket: the frame taken (Manual) or null (Semi: waiting for a trigger).
        private readonly SortedDictionary<int, Started> mStarted = new SortedDictionary<int, Started>();
        private int mLastTicket;
        private int mTriggerCount;

        internal CogAcqGigEStream(CogFrameGrabberGigE grabber, CogAcqFifoPixelFormatConstants fifoType)
        {
            mGrabber = grabber;
            mFifoType = fifoType;
            mTrigger = new CogAcqTriggerGigE(grabber);
        }

        public ICogAcqTrigger TriggerParams { get { return mTrigger; } }

        public ICogImage Acquire(ICogAcqFifo fifo, out int triggerNumber)
        {
            int ticket;
            switch (mTrigger.TriggerModel)
            {
                case CogAcqTriggerModelConstants.Manual:
                    return CompleteAcquire(fifo, StartAcquire(fifo), out ticket, out triggerNumber);
                case CogAcqTriggerModelConstants.FreeRun:
                    return CompleteAcquire(fifo, -1, out ticket, out triggerNumber);
                default:
                    throw new CogAcqWrongTriggerModelException("Acquire is for the Manual and FreeRun trigger models, not " + mTrigger.TriggerModel + ".");
            }
        }

        public int StartAcquire(ICogAcqFifo fifo)
        {
            CogAcqTriggerModelConstants model = mTrigger.TriggerModel;
            if (model != CogAcqTriggerModelConstants.Manual && model != CogAcqTriggerModelConstants.Semi)
                throw new CogAcqWrongTriggerModelException("StartAcquire is for the Manual and Semi trigger models, not " + model + ".");
            GigEFrame frame = model == CogAcqTriggerModelConstants.Manual ? mGrabber.Camera.Grab() : null;
            lock (mLock)
            {
                int ticket = ++mLastTicket;
                mStarted.Add(ticket, new Started { Frame = frame, TriggerNumber = frame == null ? 0 : ++mTriggerCount });
                return ticket;
            }
        }

        public ICogImage CompleteAcquire(ICogAcqFifo fifo, int requestedTicket, out int ticket, out int triggerNumber)
        {
            CogAcqTriggerModelConstants model = mTrigger.TriggerModel;
            GigEFrame frame;
            if (model == CogAcqTriggerModelConstants.Manual || model == CogAcqTriggerModelConstants.Semi)
            {
                Started started;
                lock (mLock)
                {
                    if (requestedTicket == -1)
                    {
                        if (mStarted.Count == 0) throw new CogAcqNoOutstandingStartsException("There is no outstanding StartAcquire to complete.");
                        ticket = mStarted.Keys.First();
                    }
                    else if (mStarted.ContainsKey(requestedTicket))
                        ticket = requestedTicket;
                    else if (requestedTicket > 0 && requestedTicket <= mLastTicket)
                        throw new CogAcqOldTicketException("The acquisition of ticket " + requestedTicket + " was already completed.");
                    else
                        throw new CogAcqBadTicketException("No StartAcquire gave the ticket " + requestedTicket + ".");
                    started = mStarted[ticket];
                    mStarted.Remove(ticket);
                }
                frame = started.Frame ?? WaitFrame(fifo, true);
                triggerNumber = started.Frame != null ? started.TriggerNumber : NextTrigger();
            }
            else
            {
                if (requestedTicket != -1)
                    throw new CogAcqBadTicketException("In the " + model + " trigger model acquisitions are completed in turn (ticket -1).");
                frame = WaitFrame(fifo, model != CogAcqTriggerModelConstants.FreeRun);
                lock (mLock) ticket = ++mLastTicket;
                triggerNumber = NextTrigger();
            }
            return MakeImage(frame);
        }

        /// <summary>Nothing to set up ahead on the camera; a disconnected camera is an error here already.</summary>
        public void Prepare()
        {
            _ = mGrabber.Camera;
        }

        /// <summary>Drops the started acquisitions that were not completed.</summary>
        public void Flush()
        {
            lock (mLock) mStarted.Clear();
        }

        public void GetFifoState(out int numPending, out int numReady, out bool busy)
        {
            lock (mLock)
            {
                numReady = mStarted.Values.Count(s => s.Frame != null);
                numPending = mStarted.Count - numReady;
                busy = numPending > 0;
            }
        }

        private int NextTrigger()
        {
            lock (mLock) return ++mTriggerCount;
        }

        /// <summary>The camera's next frame, free-running or on its triggers (none while triggers are disabled).</summary>
        private GigEFrame WaitFrame(ICogAcqFifo fifo, bool triggered)
        {
            int timeout = fifo.TimeoutEnabled ? (int)Math.Ceiling(fifo.Timeout) : -1;
            GigECamera camera = mGrabber.Camera;
            GigEFrame frame = null;
            if (mTrigger.TriggerEnabled)
            {
                camera.SetFeature("TriggerMode", triggered ? "On" : "Off");
                frame = camera.WaitFrame(timeout);
            }
            else
            {
                System.Threading.Thread.Sleep(timeout);
            }
            if (frame == null) throw new CogAcqTimeoutException("No image came from the GigE camera " + camera.Name + " within " + timeout + " ms.");
            return frame;
        }

        private ICogImage MakeImage(GigEFrame frame)
        {
            int w = frame.Width, h = frame.Height, bpp = frame.BytesPerPixel;
            var planes = new byte[bpp][];
            for (int p = 0; p < bpp; p++) planes[p] = new byte[w * h];
            for (int i = 0, j = 0; i < w * h; i++)
                for (int p = 0; p < bpp; p++) planes[p][i] = frame.Data[j++];
            if (mFifoType == CogAcqFifoPixelFormatConstants.Format8Grey)
            {
                byte[] grey = planes[0];
                if (bpp == 3)
                {
                    // Luminance of red, green and blue (ITU-R BT.601 weights).
                    grey = new byte[w * h];
                    for (int i = 0; i < grey.Length; i++) grey[i] = (byte)((299 * planes[0][i] + 587 * planes[1][i] + 114 * planes[2][i] + 500) / 1000);
                }
                return GreyImage(w, h, grey);
            }
            ICogImage8Root red, green, blue;
            GreyImage(w, h, planes[0]).GetRoot(out red);
            GreyImage(w, h, planes[bpp == 3 ? 1 : 0]).GetRoot(out green);
            GreyImage(w, h, planes[bpp == 3 ? 2 : 0]).GetRoot(out blue);
            var colour = new CogImage24PlanarColor();
            colour.SetRoots(red, green, blue);
            return colour;
        }

        private static CogImage8Grey GreyImage(int width, int height, byte[] pixels)
        {
            var image = new CogImage8Grey(width, height);
            using (ICogImage8PixelMemory memory = image.Get8GreyPixelMemory(CogImageDataModeConstants.Write, 0, 0, width, height))
            {
                for (int y = 0; y < height; y++) Marshal.Copy(pixels, y * width, memory.Scan0 + y * memory.Stride, width);
            }
            return image;
        }

        private sealed class Started
        {
            public GigEFrame Frame;
            public int TriggerNumber;
        }
    }

    /// <summary>
    /// The trigger parameters of a GigE FIFO: the model and whether triggers are acted on are the FIFO's; the edge of a
    /// line pulse that triggers is the camera's TriggerActivation.
    /// </summary>
    public class CogAcqTriggerGigE : ICogAcqTrigger
    {
        private readonly CogFrameGrabberGigE mGrabber;

        internal CogAcqTriggerGigE(CogFrameGrabberGigE grabber)
        {
            mGrabber = grabber;
        }

        public CogAcqTriggerModelConstants TriggerModel { get; set; } = CogAcqTriggerModelConstants.Manual;

        public bool TriggerEnabled { get; set; } = true;

        public bool TriggerLowToHigh
        {
            get { return mGrabber.Camera.GetFeature("TriggerActivation") == "RisingEdge"; }
            set { mGrabber.Camera.SetFeature("TriggerActivation", value ? "RisingEdge" : "FallingEdge"); }
        }
    }
}
