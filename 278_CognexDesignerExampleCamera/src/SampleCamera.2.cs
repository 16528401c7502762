/*
 * Simulates a camera for the Designer image-device framework by reading image files from a folder.
 * StartAcquire loads the next file in turn as an 8-bit grey image, tags it with an increasing
 * trigger ticket and queues it; CompleteAcquire takes images off that queue, writes them to the
 * Image and Timestamp outputs and runs the OnImage script. In Manual mode ManualAcquire runs both
 * steps back to back and matches on the ticket, while in FreeRun a 500 ms timer calls StartAcquire
 * and ExecuteBlock later dequeues the oldest image. The queue, file index and trigger counter are
 * guarded by the base Lock, which nested calls take again re-entrantly.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Devices;
using Cognex.Designer.Imaging;
using Cognex.Designer.Scripting;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro;
using System.Drawing;

namespace Cognex.Designer.ExampleCamera
{
    [TypeName("SampleCamera")]
    [Category("Cameras", "Camera")]
    [Parameter(0, "FilePath", "File Path", typeof(String), @"C:\")]
    [Parameter(1, "Serial", "Serial", typeof(string), "")]
    public class SampleCamera : ImageDeviceCore
    {
        /// <summary>
        /// Category name shared with the driver association in Initialization and the scanner's
        /// GetCategory, which ties scanned devices to this driver.
        /// </summary>
        public static string Category = "SampleCamera";
        
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(SampleCamera));
        /// <summary>
        /// Filled by CreateScriptPoints at indexes 0 to 2 and returned unchanged by
        /// GetScriptPoints.
        /// </summary>
        private readonly ScriptablePoint[] _scriptPoints;
        private double _exposure;
        /// <summary>
        /// Every file in the image folder, in the order GetFiles returned them; rebuilt each time
        /// FilePath is set.
        /// </summary>
        private List<FileInfo> _files;
        private Timer _freeRunUpdateTimer;
        private string _imagePath;
        /// <summary>
        /// StartAcquire increments this before reading a file, so the first image comes from index
        /// 1; with two files the order is 1, 0, 1, 0.
        /// </summary>
        private int _lastFileIndex = 0;

        /// <summary>
        /// Images waiting to be published; replaced by an empty queue whenever FilePath is set,
        /// which drops anything queued before.
        /// </summary>
        private ConcurrentQueue<Payload> _imageQueue;

        /// <summary>
        /// Last ticket handed out; Flush resets it to 0, so the next acquisition gets ticket 1.
        /// </summary>
        private int _triggerNumber = 0;
        private TriggerOption _triggerOption;

        /// <summary>
        /// Only sets up script points and outputs; the folder, file list and queue exist only once
        /// FilePath is assigned.
        /// </summary>
        public SampleCamera()
        {
            _scriptPoints = new ScriptablePoint[3];
            Init();
        }

        [Published]
        [Saved]
        public double Exposure
        {
            get { return _exposure; }
            set { _exposure = value; }
        }

        /// <summary>
        ///     Number of images available.
        /// </summary>
        public int NumberReady => _imageQueue?.Count ?? 0;

        /// <summary>
        /// Setting the path creates the folder if needed, reloads the file list and empties the
        /// queue; this has to happen before the first StartAcquire, which reads _files.
        /// </summary>
        [Saved]
        public string FilePath
        {
            get { return _imagePath; }
            set
            {
                _imagePath = value;
                InitTestImages();
            }
        }

        [Saved]
        public string Serial { get; set; }

        [Published]
        [Saved]
        public TriggerOption TriggerModel
        {
            get { return _triggerOption; }
            set
            {
                // The timer change and the new mode are applied under Lock, and the change
                // notification is raised only after the lock is released.
                SetTriggerModeSafe(value);

                OnPropertyChanged("TriggerModel");
            }
        }

        /// <summary>
        /// Timer callback run on a thread-pool thread with the camera as its state; it acquires
        /// only while the mode is still FreeRun, so a tick that fires after a switch to Manual does
        /// nothing, and it logs errors because an unhandled exception on a timer thread ends the
        /// process.
        /// </summary>
        private static void OnFreeRunTimerElapsed(object camera)
        {
            var sampleCamera = camera as SampleCamera;
            if (sampleCamera != null && sampleCamera.TriggerModel == TriggerOption.FreeRun)
            {
                try
                {
                    sampleCamera.StartAcquire();
                }
                catch (Exception ex)
                {
                    Logger.ErrorException("Error Starting Acquisition: " + sampleCamera.Name, ex);
                }
            }
        }

        /// <summary>
        /// Drains the queue and resets the ticket counter under Lock; CompleteAcquire's catch calls
        /// it while already holding Lock, which works because Monitor is re-entrant.
        /// </summary>
        [Published]
        public void Flush()
        {
            lock (Lock)
            {
                if (_imageQueue != null)
                {
                    while (_imageQueue.Count > 0)
                    {
                        Payload tmp;
                        _imageQueue.TryDequeue(out tmp);
                    }
                }
                _triggerNumber = 0;
            }
        }

        /// <summary>
        /// Dequeues one queued image, or with a ticket passed the image of that ticket, dropping
        /// older ones, and publishes it with its timestamp.
        /// </summary>
        protected void CompleteAcquire(int requestedTicket = -1)
        {
            if (Logger.IsTraceEnabled)
            {
                Logger.Trace("Enter {0}: Complete Acquire", Handle.Name);
            }
            Int64 timeStamp = -1;
            ICogImage lastImage = null;
            var ticketBeingCompleted = requestedTicket;

            try
            {
                // Entered with Monitor.Enter so that finally releases it before the output
                // updates; the outputs and the script therefore run outside Lock.
                Monitor.Enter(Lock);
                Payload payload;
                // With no ticket the loop stops after one dequeue; with a ticket it keeps
                // dequeuing until that trigger is found or the queue is empty. Example: ticket 3
                // with triggers 2 and 3 queued drops 2 and publishes 3. When TryDequeue fails,
                // payload is left at its default, so lastImage becomes null.
                while (_imageQueue.TryDequeue(out payload) && requestedTicket >= 0 && payload.Trigger != requestedTicket)
                {
                }

                timeStamp = Math.Max(payload.TimeStamp.ToBinary(), timeStamp);
                lastImage = payload.Image;
            }
            catch (Exception ex)
            {
                // On failure the queue is emptied and the counter reset before rethrowing; finally
                // still publishes whatever was read, possibly a null image.
                Flush();
                Logger.ErrorException("Error Completing Acquisition: " + Handle.Name, ex);
                throw;
            }
            finally
            {
                Monitor.Exit(Lock);
                Outputs.Update("Image", lastImage);
                Outputs.Update("Timestamp", timeStamp);
            }

            // Reached only on success, after Lock is released, and passes the published image,
            // which may be null, as the script's image argument.
            RunScript("OnImage", new object[] { lastImage });

            if (Logger.IsTraceEnabled)
            {
                Logger.Trace("End {0}: Complete Acquire", Handle.Name);
            }
        }

        protected void CreateScriptPoints()
        {
            _scriptPoints[0] = new ScriptablePoint("OnOverrun", "On Overrun",
                "Script that runs on acquisition overrun", false);
            _scriptPoints[1] = new ScriptablePoint("OnImage", "On Acquisition Complete",
                "Script that runs on acquisition complete",
                new[] {new ArgumentDescriptor("image", typeof (ICogImage))});
            _scriptPoints[2] = new ScriptablePoint("OnImageAcquiring", "On Acquisition Starting",
                "Script that runs when acquisition is started", new[]
                {
                    new ArgumentDescriptor("NumReady", typeof (int)),
                    new ArgumentDescriptor("NumPending", typeof (int))
                });
        }

        /// <summary>
        /// Runs once from the constructor, so the outputs exist before any CompleteAcquire updates
        /// them.
        /// </summary>
        private void Init()
        {
            CreateScriptPoints();
            SetUpBlockOutputs();
        }

        private void InitTestImages()
        {
            // A missing folder is created and seeded with the two bundled sample bitmaps, so a new
            // path has images to cycle through.
            if (!Directory.Exists(_imagePath))
            {
                Directory.CreateDirectory(_imagePath);

                //copy test images to the image path
                Bitmap image1 = Properties.Resources.blobs;
                Bitmap image2 = Properties.Resources.nutsandbolts;
                image1.Save(Path.Combine(_imagePath, "image1.bmp"));
                image2.Save(Path.Combine(_imagePath, "image2.bmp"));
            }

            if (Directory.Exists(_imagePath))
            {
                _imageQueue = new ConcurrentQueue<Payload>();

                _files = new List<FileInfo>();
                var directoryInfo = new DirectoryInfo(_imagePath);
                // No search pattern is given, so every file in the folder is taken, whatever its
                // type.
                FileInfo[] imageFiles = directoryInfo.GetFiles();
                if (imageFiles != null && imageFiles.Length > 0)
                {
                    _files.AddRange(imageFiles);
                }
            }
        }

        /// <summary>
        /// Holds Lock around SetTriggerMode, which takes the same lock again re-entrantly.
        /// </summary>
        private void SetTriggerModeSafe(TriggerOption triggerModel)
        {
            try
            {
                Monitor.Enter(Lock);
                SetTriggerMode(triggerModel);
            }
            finally
            {
                Monitor.Exit(Lock);
            }
        }

        protected void SetTriggerMode(TriggerOption triggerMode)
        {
            if (Logger.IsTraceEnabled)
            {
                Logger.Trace("{0}: Setting Trigger Mode", Handle.Name);
            }
            lock (Lock)
            {
                // Manual stops the timer; FreeRun replaces any existing timer with one that fires
                // after 500 ms and then every 500 ms. The stored mode changes only after the
                // timer.
                switch (triggerMode)
                {
                    case TriggerOption.Manual:
                        if (_freeRunUpdateTimer != null)
                        {
                            _freeRunUpdateTimer.Dispose();
                        }
                        break;
                    case TriggerOption.FreeRun:
                        _freeRunUpdateTimer?.Dispose();
                        // The camera is passed as the timer state so the static callback can reach
                        // it.
                        _freeRunUpdateTimer = new Timer(OnFreeRunTimerElapsed, this, 500, 500);
                        break;
                }
                _triggerOption = triggerMode;
            }
        }

        protected void SetUpBlockOutputs()
        {
            foreach (var imageOutput in CameraDefinition.GetRequiredOutputs())
            {
                Outputs.Add(imageOutput.Name, imageOutput.TagName, imageOutput.DataType, imageOutput.OutputMode);
            }

            // Timestamp reads -1 until the first image is completed.
            Outputs.Update("Timestamp", -1);
        }

        /// <summary>   
        ///     Acquires next image.
        /// </summary>
        /// <returns>
        ///     Ticket used for this acquisition, for use in matching up to acquisition complete.
        /// </returns>
        protected int StartAcquire()
        {
            Logger.Trace("Enter StartAcquire");
            // Runs before Lock is taken and receives the counter as it was before this
            // acquisition.
            RunScript("OnImageAcquiring", _triggerNumber);
            try
            {
                int ticket;
                lock (Lock)
                {
                    // The counter and the file index advance together under Lock, so concurrent
                    // timer and manual calls each get their own ticket and file; the index wraps
                    // to 0 at the end of the list.
                    _triggerNumber++;
                    _lastFileIndex++;
                    if (_lastFileIndex >= _files.Count)
                        _lastFileIndex = 0;
                    ticket = _triggerNumber;
                }
                Payload payload;
                // The Bitmap is disposed once the grey image is built from it; reading the file
                // and building the image happen outside Lock.
                using (var image = new Bitmap(Path.Combine(_imagePath, _files[_lastFileIndex].Name)))
                {
                    payload = new Payload
                    {
                        Image = new CogImage8Grey(image),
                        TimeStamp = DateTime.Now,
                        Trigger = ticket
                    };
                }

                // Enqueued outside Lock; ConcurrentQueue handles concurrent access by itself.
                _imageQueue.Enqueue(payload);

                return ticket;
            }
            finally
            {
                Logger.Trace("End Acquire");
                OnPropertyChanged("NumberReady");
                // In FreeRun the acquired event is raised after every attempt, even one that
                // threw; in that mode ExecuteBlock is what dequeues and publishes the image.
                if (TriggerModel == TriggerOption.FreeRun)
                    RaiseAcquiredEvent();
            }
        }

        #region ImageProviderCore Implementation

        protected override ScriptablePoint[] GetScriptPoints()
        {
            return _scriptPoints;
        }

        /// <summary>
        /// Same Serial-or-empty value the scanner uses as the device UID, so scanned addresses and
        /// camera instances match.
        /// </summary>
        protected override string GetUID()
        {
            return Serial ?? "";
        }

        protected override bool InternalCheck()
        {
            return InternalIsConnected();
        }

        /// <summary>
        /// Re-applying FreeRun starts a new timer, since InternalDisconnect disposes the old one;
        /// in Manual nothing is restarted.
        /// </summary>
        protected override void InternalConnect()
        {
            if (!Directory.Exists(FilePath))
                Directory.CreateDirectory(FilePath);

            if (_triggerOption == TriggerOption.FreeRun)
                SetTriggerModeSafe(TriggerOption.FreeRun);

            OnPropertyChanged("IsConnected");
            base.InternalConnect();
        }

        /// <summary>
        /// Stops the timer under Lock and then empties the queue, so images taken before the
        /// disconnect are not published later.
        /// </summary>
        protected override void InternalDisconnect()
        {
            lock (Lock)
            {
                _freeRunUpdateTimer?.Dispose();
                _freeRunUpdateTimer = null;
            }
            Flush();
            OnPropertyChanged("IsConnected");
            base.InternalDisconnect();
        }

        /// <summary>
        /// Connected means only that the image folder exists.
        /// </summary>
        protected override bool InternalIsConnected()
        {
            return Directory.Exists(FilePath);

        }

        /// <summary>
        /// Skipped while an image is being acquired; Manual does a full acquire and publish, and
        /// FreeRun publishes the oldest image the timer queued.
        /// </summary>
        protected override void ExecuteBlock()
        {
            if (!IsAcquiringImage)
            {
                switch (TriggerModel)
                {
                    case TriggerOption.Manual:
                        ManualAcquire();
                        break;
                    case TriggerOption.FreeRun:
                        CompleteAcquire();
                        break;
                }
            }
        }

        #endregion
        #region IImageProvider Implementation

        /// <summary>
        /// Holds Lock across StartAcquire and CompleteAcquire so that no other caller can dequeue
        /// between them; CompleteAcquire drops any older images queued ahead of this ticket.
        /// </summary>
        protected override void ManualAcquire()
        {
            lock (Lock)
            {
                if (!IsConnected)
                    throw new Exception("The camera '" + Name + "' is not connected.");

                if (TriggerModel == TriggerOption.Manual)
                {
                    int ticket = StartAcquire();
                    CompleteAcquire(ticket);
                }
                else
                {
                    throw new Exception("Cannot Acquire if Camera is not in Manual mode");
                }

            }
        }

        #endregion
    }
}
