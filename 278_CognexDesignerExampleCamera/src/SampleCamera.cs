/*
 * Simulates a camera by serving the bitmap files in a folder as 8-bit grey images. Setting
 * FilePath creates the folder with two sample bitmaps if it is missing, then builds the file list
 * and a frame queue. StartAcquire loads the next file into a queued Payload numbered by a trigger
 * counter. CompleteAcquire takes a frame off the queue, publishes it to the Image and Timestamp
 * outputs and runs the OnImage script. In Manual mode ExecuteBlock does both steps at once; in
 * FreeRun mode a 500 ms timer calls StartAcquire and ExecuteBlock only collects frames.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Cognex.VisionPro;
using Cognex.Designer.Imaging;
using Cognex.Designer.Core;
using Cognex.Diagnostics;
using Cognex.Diagnostics.Logging;
using System.IO;
using System.Drawing;
using System.Collections.Concurrent;
using Cognex.Designer.Devices;
using Cognex.Designer.Scripting;

namespace Cognex.Designer.ExampleCamera
{
    /// <summary>
    /// One acquired frame waiting in the queue; Trigger carries the ticket that StartAcquire
    /// returned, which CompleteAcquire matches against.
    /// </summary>
    public struct Payload
    {
        public ICogImage Image;
        public DateTime TimeStamp;
        public int Ticket;
        public int Trigger;
    }

    public enum TriggerOption
    {
        Manual,
        FreeRun
    }

    #region Camera Attributes
    //
    // The [CategoryAttribute] can be used to create device hierarchies in the Add Device dialog
    // Categories shown at design-time are populated based on defined strings
    // Category "Cameras" is a default category that will be created by the Designer
    // To add a new hardware family, use a new string to create a new directory
    //

    [Category("Cameras", "Camera")]

    //
    // The [ParameterAttribute] reflects each property on a per device basis, exposing them
    // through the Device List. Attributes are declared above the class that they appear
    // in the Device List.
    //
    [Parameter(0.0f, "FilePath", "File Path", typeof(string), "C:\\")]
    [Parameter(1.0f, "Serial", "Serial", typeof(string), "")]

    //
    // The [TypeNameAttribute] declares the the type name of the driver (i.e., the one that is
    // chosen in the "Driver:" selection of the Options dialog in the Device List).  The [TypeName]
    // should be unique and significant to the end user.
    //
    [TypeName("SampleCamera")]
    #endregion
    public class SampleCamera : ImageDeviceCore
    {
        #region Attributes
        /// <summary>
        /// Category name shared with the driver association in Initialization and with the
        /// scanner's GetCategory, so devices the scanner finds map to this driver.
        /// </summary>
        public static string Category = "SampleCamera";
        #endregion

        #region Class Data
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(SampleCamera));

        private double _exposure;
        private List<FileInfo> _files;
        private Timer _freeRunUpdateTimer;
        private string _imagePath;
        private ConcurrentQueue<Payload> _imageQueue;
        /// <summary>
        /// Index into _files of the file served last. It is advanced before use, so with two files
        /// the first acquisition serves _files[1], then _files[0], and so on.
        /// </summary>
        private int _lastFileIndex;

        private int _triggerNumber; //triggers since last acquisition started
        private TriggerOption _triggerOption;

        private readonly Cognex.Designer.Scripting.ScriptablePoint[] _scriptPoints;

        /// <summary>
        /// Timer callback, run on a thread-pool thread with this camera as its state. The mode
        /// check skips a tick that was already queued when the mode changed to Manual, because
        /// disposing a Timer does not wait for pending callbacks. Exceptions are logged because an
        /// unhandled one on a thread-pool thread ends the process.
        /// </summary>
        private static void OnFreeRunTimerElapsed(object camera)
        {
            SampleCamera cameraObject = camera as SampleCamera;

            if (cameraObject != null && cameraObject.TriggerModel == TriggerOption.FreeRun)
            {
                try
                {
                    cameraObject.StartAcquire();
                }
                catch (Exception ex)
                {
                    Logger.ErrorException("Error Starting Acquisition", ex);
                }
            }
        }
        #endregion

        #region Constructors
        public SampleCamera()
        {
            _scriptPoints = new Cognex.Designer.Scripting.ScriptablePoint[3];
            Init();
        }
        #endregion

        #region Properties
        [Published]
        [Saved]
        public double Exposure
        {
            get { return _exposure; }
            set { _exposure = value; }
        }

        /// <summary>
        /// Count of frames queued but not yet collected; it is 0 until FilePath has been set and
        /// the queue exists.
        /// </summary>
        public int NumberReady
        {
            get
            {
                if (_imageQueue != null) return _imageQueue.Count;
                return 0;
            }
        }

        #region Saved Properties

        [Saved]
        public string FilePath
        {
            get { return this._imagePath; }
            set
            {
                this._imagePath = value;
                // Rebuilds the file list and replaces the queue with an empty one, so frames
                // queued from the previous folder are dropped; _lastFileIndex is left as is.
                this.InitTestImages();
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
                // The lock is taken in SetTriggerModeSafe, and listeners are told of the change
                // only after the timer has been started or disposed.
                SetTriggerModeSafe(value);
                OnPropertyChanged("TriggerModel");
            }

        }
        #endregion
        #endregion

        #region Public Methods
        [Published]
        public void Flush()
        {
            // Drains the queue and resets the trigger counter, so tickets start again at 1 with
            // the next StartAcquire. When there is no queue, only the counter is reset.
            lock (Lock)
            {
                if (_imageQueue != null)
                {
                    while (_imageQueue.Count > 0)
                    {
                        Payload result;
                        _imageQueue.TryDequeue(out result);
                    }
                }
                _triggerNumber = 0;
            }
        }
        #endregion
        #region Protected Methods
        /// <summary>
        /// Takes the oldest queued frame, or with a ticket passed the frame of that ticket, dropping
        /// older ones. Outputs are set even when this throws.
        /// </summary>
        protected void CompleteAcquire(int requestedTicket = -1)
        {
            if (Logger.IsTraceEnabled)
                Logger.Trace("Enter {0}: Complete Acquire", Handle.Name);
            var timestamp = -1L;
            ICogImage image = null;

            try
            {
                Monitor.Enter(Lock);
                Payload result;
                // The loop body is empty because the condition does the work. With no ticket (-1)
                // the loop stops after the first dequeue and takes the oldest frame. With a ticket
                // it discards frames until that trigger appears: for queued triggers 3, 4, 5 and
                // ticket 5, it drops 3 and 4 and keeps 5. If the queue runs dry, TryDequeue leaves
                // result at its default, so image is null.
                while (_imageQueue.TryDequeue(out result) && requestedTicket >= 0 && result.Trigger != requestedTicket)
                {
                }

                // A dequeued UTC time gives a positive ToBinary value (the ticks with the kind bit
                // set), which wins over -1; an empty default payload gives 0.
                timestamp = Math.Max(result.TimeStamp.ToBinary(), timestamp);
                image = result.Image;
            }
            catch (Exception ex)
            {
                // We stop if we encounter an error completing acquisition
                Flush();
                Logger.ErrorException("Error Completing Acquisition: " + Handle.Name, ex);
                throw;
            }
            finally
            {
                // We update outputs after we exit monitor in case script blocks
                Monitor.Exit(Lock);
                Outputs.Update("Image", image);
                Outputs.Update(CameraDefinition.TimestampKey, timestamp);
            }

            // Runs only when completion succeeded, once the outputs hold the new frame; the script
            // receives the same image, which can be null.
            RunScript("OnImage", new object[] { image });

            if (Logger.IsTraceEnabled)
                Logger.Trace("End {0}: Complete Acquire", Handle.Name);
        }

        /// <summary>
        /// Fills the three slots that GetScriptPoints returns. The first string of each point is
        /// the name passed to RunScript, as with OnImage and OnImageAcquiring.
        /// </summary>
        protected void CreateScriptPoints()
        {
            //script point that runs when an acquisition overruns
            _scriptPoints[0] = (new ScriptablePoint("OnOverrun", "On Overrun", "Script that runs on acquisition overrun", false));

            //script point that runs on acquisition complete, with the acquired image supplied as a parameter to the user
            _scriptPoints[1] = (new ScriptablePoint("OnImage", "On Acquisition Complete", "Script that runs on acquisition complete",
                new[] {
                    new Cognex.Designer.Core.Functions.ArgumentDescriptor("image", typeof(ICogImage))
                    }, null, false
                 ));

            //script point that runs when acquisition is started, with the number of ready and pending images as parameters
            _scriptPoints[2] = (new ScriptablePoint("OnImageAcquiring", "On Acquisition Starting", "Script that runs when acquisition is started",
                new[] {
                    new Cognex.Designer.Core.Functions.ArgumentDescriptor("NumReady", typeof(int)),
                    new Cognex.Designer.Core.Functions.ArgumentDescriptor("NumPending", typeof(int))
                    }, null, false
                    ));
        }

        private void Init()
        {
            CreateScriptPoints();
            SetUpBlockOutputs();
        }

        /// <summary>
        /// Creates the folder with two sample bitmaps if it does not exist, then lists its files.
        /// The list is taken once, so files added later are not served until FilePath is set again.
        /// </summary>
        private void InitTestImages()
        {
            //Test Images
            if (!Directory.Exists(_imagePath))
            {
                Directory.CreateDirectory(_imagePath);

                // create bitmaps
                Bitmap nutsBolts = Properties.Resources.nutsandbolts;
                Bitmap blobs = Properties.Resources.blobs;

                blobs.Save(Path.Combine(_imagePath, "image1.bmp"));
                nutsBolts.Save(Path.Combine(_imagePath, "image2.bmp"));
            }

            if (Directory.Exists(_imagePath))
            {
                _imageQueue = new ConcurrentQueue<Payload>();
                _files = new List<FileInfo>();
                var fileDirInfo = new DirectoryInfo(_imagePath);

                var fileInfo = fileDirInfo.GetFiles();

                if (fileInfo != null && fileInfo.Length != 0)
                    _files.AddRange(fileInfo);
            }
        }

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

        /// <summary>
        /// Only one free-run timer exists at a time. FreeRun disposes any previous timer before
        /// starting one that first fires after 500 ms and then every 500 ms; Manual disposes the
        /// timer so the ticks stop.
        /// </summary>
        protected void SetTriggerMode(TriggerOption triggerMode)
        {
            if (Logger.IsTraceEnabled)
                Logger.Trace("{0}: Setting Trigger Mode", Handle.Name);

            lock (Lock)
            {
                switch (triggerMode)
                {
                    case TriggerOption.Manual:
                        if (_freeRunUpdateTimer != null)
                        {
                            _freeRunUpdateTimer.Dispose();
                        }
                        break;
                    case TriggerOption.FreeRun:
                        if (_freeRunUpdateTimer != null)
                        {
                            _freeRunUpdateTimer.Dispose();
                        }
                        _freeRunUpdateTimer = new Timer(OnFreeRunTimerElapsed, this, 500, 500);
                        break;
                }
                _triggerOption = triggerMode;
            }
        }

        /// <summary>
        /// Registers every output from CameraDefinition and sets Timestamp to -1, the value it
        /// keeps until the first frame is collected.
        /// </summary>
        protected void SetUpBlockOutputs()
        {
            ImageDeviceOutput[] requiredOutputs = CameraDefinition.GetRequiredOutputs();

            foreach (ImageDeviceOutput output in requiredOutputs)
            {
                Outputs.Add(output.Name, output.TagName, output.DataType, output.OutputMode);
            }
            Outputs.Update(CameraDefinition.TimestampKey, -1);
        }

        /// <summary>
        /// Produces one frame and returns its ticket, and needs FilePath to have been set so that
        /// _files and _imageQueue exist. The counter and the file index advance under the lock, so
        /// concurrent timer and manual calls get distinct tickets; the file is then read outside
        /// the lock.
        /// </summary>
        protected int StartAcquire()
        {
            Logger.Trace("Enter StartAcquire");
            RunScript("OnImageAcquiring", new object[] { _triggerNumber });

            try
            {
                int requestedTicket;

                lock (Lock)
                {
                    _triggerNumber++;
                    _lastFileIndex++;

                    // Wraps to the first file; with an empty folder the index stays 0 and
                    // _files[0] throws.
                    if (_lastFileIndex >= _files.Count)
                    {
                        _lastFileIndex = 0; //start over with first file
                    }
                    requestedTicket = _triggerNumber;
                }

                Payload payload;
                // Disposing the bitmap releases the file, which GDI+ keeps open while a Bitmap
                // loaded from it is alive.
                using (var bmp = new Bitmap(Path.Combine(_imagePath, _files[_lastFileIndex].Name)))
                {
                    payload = new Payload()
                    {
                        Image = new CogImage8Grey(bmp),
                        TimeStamp = DateTime.UtcNow,
                        Trigger = requestedTicket
                    };
                }

                _imageQueue.Enqueue(payload);

                return requestedTicket;
            }
            finally
            {
                // Runs whether or not the frame was queued, so in FreeRun mode the listeners and
                // the acquired event also fire after a failed read.
                Logger.Trace("End Acquire");
                OnPropertyChanged("NumberReady");
                if (TriggerModel == TriggerOption.FreeRun)
                {
                    RaiseAcquiredEvent();
                }
            }
        }
        #endregion
        #region Overridables
        protected override Cognex.Designer.Scripting.ScriptablePoint[] GetScriptPoints()
        {
            return _scriptPoints;
        }

        protected override string GetUID()
        {
            // The UID is the serial, or an empty string when none is set. The scanner uses the
            // same rule, so scanned addresses match created devices.
            return Serial ?? "";
        }

        protected override bool InternalCheck()
        {
            return InternalIsConnected();
        }

        /// <summary>
        /// Creating the folder makes InternalIsConnected true, since being connected means the
        /// folder exists.
        /// </summary>
        protected override void InternalConnect()
        {
            if (!Directory.Exists(FilePath))
            {
                Directory.CreateDirectory(FilePath);
            }
            // Disconnect stops the free-run timer, so it is started again here.
            if (_triggerOption == TriggerOption.FreeRun)
            {
                SetTriggerModeSafe(TriggerOption.FreeRun);
            }
            OnPropertyChanged("IsConnected");
            base.InternalConnect();
        }

        /// <summary>
        /// Stops and clears the timer under the lock, then drops queued frames and resets the
        /// trigger counter through Flush.
        /// </summary>
        protected override void InternalDisconnect()
        {
            lock (Lock)
            {
                if (_freeRunUpdateTimer != null)
                {
                    _freeRunUpdateTimer.Dispose();
                    _freeRunUpdateTimer = null;
                }
            }
            Flush();
            OnPropertyChanged("IsConnected");
            base.InternalDisconnect();
        }

        protected override bool InternalIsConnected()
        {
            return Directory.Exists(FilePath);
        }

        protected override void ExecuteBlock()
        {
            if (!IsAcquiringImage)
            {
                switch (TriggerModel)
                {
                    case TriggerOption.Manual:
                        ManualAcquire();
                        break;

                    // Collects the oldest timer-produced frame without a ticket; an empty queue
                    // sets Image to null and Timestamp to 0.
                    case TriggerOption.FreeRun:
                        CompleteAcquire(); //pick up new frame from timer event
                        break;
                }
            }
        }
        /// <summary>
        /// Holds the lock across both steps so no other StartAcquire can take a ticket between
        /// them. The ticket is passed on so CompleteAcquire skips any older frames still queued.
        /// </summary>
        protected override void ManualAcquire()
        {
            lock (base.Lock)
            {
                if (!base.IsConnected)
                {
                    throw new Exception("The camera '" + base.Name + "' is not connected.");
                }

                switch (this.TriggerModel)
                {
                    case TriggerOption.Manual:
                        {
                            var requestedTicket = StartAcquire();
                            CompleteAcquire(requestedTicket);
                        }
                        break;
                    default:
                        throw new Exception("Cannot Acquire if Camera is not in Manual mode");
                }
            }
        }
        #endregion
    }
}
