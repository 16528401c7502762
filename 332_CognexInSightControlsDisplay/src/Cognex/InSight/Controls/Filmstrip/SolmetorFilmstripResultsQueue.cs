/*
 * Shows a sensor's results queue in a filmstrip and drives it through shortcut-key actions, and
 * can save the queued images to disk. Assigning InSight calls Connect, which picks up the queue
 * service, subscribes to its events and copies its status into a local snapshot. Each queue event
 * refreshes that snapshot, and UpdateControl then enables or disables every action from the frozen
 * state, the queue size and the selected index. Selection goes through SafeSetResultsIndex, which
 * freezes the queue on first selection and uses the pass/fail filter when the queue offers one.
 * Disconnect, or Dispose through the InSight setter, unfreezes the queue, drops all subscriptions
 * and clears the snapshot.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Serialization;
using Cognex.Common;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls.Filmstrip
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComSourceInterfaces("")]
    [Guid("C668348E-83CB-4d94-8E79-EA1180E713BF"), ComVisible(true)]
    public partial class SolmetorFilmstripResultsQueue : ISolmetorFilmQueue, IDisposable
    {
        /// <summary>
        /// Sensor whose queue is shown. It is only changed through the InSight setter, which also
        /// keeps the StateChanged subscription and the queue connection in step with it.
        /// </summary>
        private SolmetorInSight mInSight;

        /// <summary>
        /// Queue service taken from the sensor in ConnectResultsQueue. It is null while
        /// disconnected, and most members check for that and fall back to empty or -1 values.
        /// </summary>
        private ITelvarenResultsQueueService mResultsQueue;
        /// <summary>
        /// The queue service itself when it also implements the filter interface, otherwise null.
        /// When set, it is used in place of the plain queue calls for freezing and moving the
        /// index.
        /// </summary>
        private ISolmetorResultsQueueFilter mResultsQueueFilter;

        /// <summary>
        /// Thumbnails from the last RequestThumbnailImagesUpdate call. They are cleared only on
        /// disconnect or when a fetch fails, not when the status snapshot is refreshed.
        /// </summary>
        private ITelvarenImage[] mThumbnailImages;
        /// <summary>
        /// Snapshot of the queue's status array from the last UpdateResults. QueueSize and the
        /// ResultsStatus wrappers read this snapshot, not the live queue.
        /// </summary>
        private ITelvarenTaskResult[] mResultsStatus;
        /// <summary>
        /// Shortcut table built from this instance's actions. ProcessShortcutKeys looks keys up in
        /// it, and Dispose disposes each SolmetorAction value in it and then drops it.
        /// </summary>
        private Hashtable mShortcutKeys;
        /// <summary>
        /// Typed accessors for the filter's ShowPass and ShowFail flags. They let the single
        /// UpdateValue method read and write either flag through the property indexer.
        /// </summary>
        private static readonly ObjectProperty<ISolmetorResultsQueueFilter, bool> sPassProperty =
            ObjectProperty.Create<ISolmetorResultsQueueFilter, bool>(f => f.ShowPass);
        private static readonly ObjectProperty<ISolmetorResultsQueueFilter, bool> sFailProperty =
            ObjectProperty.Create<ISolmetorResultsQueueFilter, bool>(f => f.ShowFail);

        private SolmetorFilmstrip mFilmstrip;
        /// <summary>
        /// True when the connected queue also implements the edit service. It gates the ClearQueue
        /// action and keeps its value from the last connection that found a queue.
        /// </summary>
        private bool mSupportsEdit;
        private SolmetorFilmstripResultsQueueOptions mOptions;
        /// <summary>
        /// Four summary colours fixed in the constructor. They are handed to the filmstrip both in
        /// Connect and in the Filmstrip setter.
        /// </summary>
        private readonly TelvarenColor[] mFilmstripThemeColors;
        /// <summary>
        /// Wrapper around the queue's settings, built on Connect. Its Changed event writes the
        /// values back to the sensor, and Disconnect unhooks it and sets it to null.
        /// </summary>
        private SolmetorFilmstripResultsQueueSettings mSettings;


        /// <summary>
        /// Chains to the parameterless constructor first, so options, actions and colours exist
        /// before the filmstrip is stored.
        /// </summary>
        public SolmetorFilmstripResultsQueue(SolmetorFilmstrip _filmstrip) : this()
        {
            mFilmstrip = _filmstrip;
        }

        /// <summary>
        /// Cleared while a save runs and settable through Enabled. Every action's enabled state in
        /// UpdateControl, and the filmstrip's own Enabled, are ANDed with it.
        /// </summary>
        private bool mEnabled = true;

        /// <summary>
        /// Creates a new SolmetorFilmstripResultsQueue.
        /// </summary>
        public SolmetorFilmstripResultsQueue()
        {
            mInSight = null;
            mFilmstrip = null;
            mOptions = new SolmetorFilmstripResultsQueueOptions();
            // Builds the shortcut table from this instance's actions and shortcut attributes.
            mShortcutKeys = SolmetorAction.InitializeActionFields(this);

            // Slots 0 to 3 are assigned in order and passed to the filmstrip as one array, so
            // their order matters to it.
            mFilmstripThemeColors = new TelvarenColor[4];
            mFilmstripThemeColors[0] = TelvarenColors.Gray;
            mFilmstripThemeColors[1] = TelvarenColors.Black;
            mFilmstripThemeColors[2] = TelvarenColors.Amber;
            mFilmstripThemeColors[3] = TelvarenColors.Empty;
        }

        /// <summary>
        /// Represents the SolmetorInSight object that results
        /// will be displayed for.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [
            System.ComponentModel.DesignerSerializationVisibility(
                System.ComponentModel.DesignerSerializationVisibility.Hidden)
        ]
        public SolmetorInSight InSight
        {
            get
            {
                return mInSight;
            }
            set
            {
                // Detaches from the previous sensor first, so a replaced sensor no longer triggers
                // UpdateControl here.
                if (null != mInSight)
                {
                    mInSight.StateChanged -= mInSight_StateChanged;
                }
                mInSight = value;
                // Null disconnects. Any other value connects, and ConnectResultsQueue disconnects
                // a queue that is already held before taking the new one.
                if (mInSight == null)
                {
                    Disconnect();
                }
                else
                {
                    Connect();
                    mInSight.StateChanged += mInSight_StateChanged;
                }
            }
        }

        /// <summary>
        /// A sensor state change only re-evaluates which actions are enabled. It does not refresh
        /// the status snapshot.
        /// </summary>
        private void mInSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            UpdateControl();
        }

        /// <summary>
        /// Gets whether or not the queue is frozen.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsFrozen
        {
            get
            {
                // Reports false while no queue is connected instead of throwing.
                return (mResultsQueue != null) && mResultsQueue.IsFrozen;
            }
        }

        /// <summary>
        /// Gets or sets the options for the SolmetorFilmstripResultsQueue.
        /// </summary>
        public SolmetorFilmstripResultsQueueOptions Options
        {
            get
            {
                return mOptions;
            }
            set
            {
                mOptions = value;
                // The new options are applied at once only when a filmstrip exists. Otherwise the
                // display action is applied at the next ConnectResultsQueue.
                if ((mOptions != null) && (mFilmstrip != null))
                {
                    SetDisplayAction();
                    mFilmstrip.StatusLevelStyle = mOptions.LedStyle;
                }
            }
        }

        /// <summary>
        /// Establishes a connection between the image display and a <see cref="SolmetorInSight">SolmetorInSight</see> object.
        /// </summary>
        public void Connect()
        {
            // The queue is connected first. Settings are then read from the sensor's queue status,
            // and the filmstrip's summary style is set last.
            ConnectResultsQueue();

            if (mInSight != null)
            {
                // Wraps the settings reported in the sensor's current queue status. Later edits to
                // the wrapper are pushed back by mSettings_Changed.
                mSettings = new SolmetorFilmstripResultsQueueSettings(mInSight.ResultsQueue.GetStatus().Settings);
                mSettings.Changed += mSettings_Changed;
            }

            // Filmstrip summary look is set here only. The Filmstrip setter reapplies the colours
            // alone.
            if (mFilmstrip != null)
            {
                mFilmstrip.SummaryThemeColors = mFilmstripThemeColors;
                mFilmstrip.SummaryBarBold = true;
                mFilmstrip.SummaryHighlightFilled = false;
            }
        }

        /// <summary>
        /// Breaks an existing connection to a <see cref="SolmetorInSight">SolmetorInSight</see> object.
        /// </summary>
        public void Disconnect()
        {
            // Settings are unhooked whether or not a sensor is still set. Dispose clears InSight
            // through the property first, which runs this path.
            if (mSettings != null)
            {
                mSettings.Changed -= mSettings_Changed;
                mSettings = null;
            }

            // Runs even when no queue is held, so the snapshot is cleared and the actions are
            // disabled.
            DisconnectResultsQueue();
        }

        private void ConnectResultsQueue()
        {
            // Releases any earlier queue, unfreezing it and dropping its handlers, so reconnecting
            // never leaves two sets of subscriptions.
            if (mResultsQueue != null)
            {
                DisconnectResultsQueue();
            }

            if (null != InSight)
            {
                // The queue comes from the sensor's service provider. If that service is missing,
                // the cast gives null and the rest of the method runs with no queue.
                mResultsQueue = InSight.GetInternalIsp().GetService(typeof (ITelvarenResultsQueueService)) as ITelvarenResultsQueueService;
                SetDisplayAction();
            }
            if (null != mResultsQueue)
            {
                // Edit support is detected by type test. DoClearQueue and DeleteItem repeat the
                // same cast before they edit.
                mSupportsEdit = mResultsQueue is ITelvarenResultsQueueEditService;
                mResultsQueue.StatusChanged += mResultsQueue_StatusChanged;
                mResultsQueue.FrozenChanged += mResultsQueue_FrozenChanged;
                mResultsQueue.PausedChanged += mResultsQueue_PausedChanged;
                mResultsQueue.ResultsIndexChanged += mResultsQueue_ResultsIndexChanged;
            }
            // Takes the first snapshot and sets the action states. This has to follow the
            // subscriptions so later events refresh from a consistent start.
            UpdateResults();
            UpdateControl();

            // Hooks the queue as a filter when it implements the interface, or clears the filter
            // when it does not.
            SetResultsQueueFilter(mResultsQueue as ISolmetorResultsQueueFilter);
        }

        private void mSettings_Changed(object sender, EventArgs e)
        {
            // Changes are only forwarded while both the wrapper and the sensor exist. A failed
            // write is traced and does not propagate back into the raiser of the event.
            if((mSettings != null)
                && (mInSight != null))
            {
                try
                {
                    mInSight.ResultsQueue.SetSettings(mSettings.InternalSettings, true);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.TraceError("ResultsQueue SetSettings: " + ex.Message);
                }
            }
        }

        private void mResultsQueue_PausedChanged(object sender, EventArgs e)
        {
            // Queue event handlers trace exceptions instead of letting them reach the queue
            // service that raised the event.
            try
            {
                UpdateResults();
                UpdateControl();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError("PausedChanged: " + ex.Message);
            }
        }

        private void mResultsQueue_ResultsIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The filmstrip selection follows the queue's index. If no filmstrip is set, the
                // exception is caught and traced below.
                mFilmstrip.SelectedIndex = mResultsQueue.ResultsIndex;
                UpdateControl();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError("ResultsIndexChanged: " + ex.Message);
            }
        }

        private void mResultsQueue_FrozenChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateControl();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError("FrozenChanged: " + ex.Message);
            }
        }

        private void mResultsQueue_StatusChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateResults();
                UpdateControl();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError("StatusChanged: " + ex.Message);
            }
        }

        private void DisconnectResultsQueue()
        {
            if (null != mResultsQueue)
            {
                // The queue is unfrozen before it is released, so leaving it does not keep it
                // frozen.
                if (mResultsQueue.IsFrozen)
                {
                    mResultsQueue.UnfreezeQueue();
                }
                mResultsQueue.StatusChanged -= mResultsQueue_StatusChanged;
                mResultsQueue.FrozenChanged -= mResultsQueue_FrozenChanged;
                mResultsQueue.PausedChanged -= mResultsQueue_PausedChanged;
                mResultsQueue.ResultsIndexChanged -= mResultsQueue_ResultsIndexChanged;
            }
            // Clearing the reference makes UpdateResults drop the snapshot and thumbnails, and
            // makes UpdateControl see no items, which disables every queue action.
            mResultsQueue = null;
            UpdateResults();
            UpdateControl();
            // mResultsQueue is already null here, so this passes null: it unhooks the current
            // filter and leaves none.
            SetResultsQueueFilter(mResultsQueue as ISolmetorResultsQueueFilter);
        }

        private void SaveQueuedImages(string imagePath)
        {
            // An empty or null SavePath throws. SaveResults' finally block still re-enables the
            // control before the exception leaves.
            if(string.IsNullOrEmpty(imagePath))
            {
                throw new ArgumentException("Image Path is empty.");
            }
            // Multi-sheet jobs save every image of each slot plus an .isx file. Other jobs save
            // one bitmap per slot.
            if (InSight.JobInfo.SheetContext.IsMultiSheetContext) // multisheet job
            {
                SaveResultSets(imagePath);
            }
            else
            {
                SaveImages(imagePath);
            }
        }

        private void SaveImages(string path)
        {
            try
            {
                // Gives path joined with a timestamp name. The folder part of it is created when
                // missing, so saving into a new folder works.
                string filePrefix = CreateFilePrefix(path, -1);
                string directory = Path.GetDirectoryName(filePrefix);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                // Takes a fresh status array, so the loop covers the queue as it is now and not
                // the cached snapshot.
                ITelvarenTaskResult[] allResults = mResultsQueue.GetStatus();

                for (int i = 0; i < allResults.Length; i++)
                {
                    ITelvarenTaskResult result = allResults[i];
                    // Slots with sequence number 0 are skipped. Because i is the queue position,
                    // skipped slots leave gaps in the file numbering.
                    if (result.SequenceNumber != 0)
                    {
                        // Moves the queue to slot i before SlotResult is read below, so each file
                        // is written from the slot being iterated.
                        if (mResultsQueue.ResultsIndex != i)
                        {
                            mResultsQueue.ResultsIndex = i;
                        }
                        
                        // Example: prefix "Saves\stamp" and i = 3 give "Saves\stamp_3.bmp".
                        string filename = string.Format("{0}_{1}.bmp", filePrefix, i);

                        // In Separate mode with a filter present, each file goes into a subfolder
                        // named after the result's StatusLevel followed by " Images".
                        if (mResultsQueueFilter != null
                            && mSettings != null
                            && mSettings.Mode == SolmetorFilmstripResultsQueueMode.Separate)
                        {
                            filename = AddDirectory(string.Format("{0} Images", result.StatusLevel), filename);
                        }

                        // SaveImage has already shown its own error. This adds a summary message
                        // and stops, so the slots after this one are not saved.
                        if (!SaveImage(this.InSight.ResultsQueue.SlotResult.Image, filename))
                        {
                            const string caption = null;
                            SolmetorMessageBox.Show(InSightDisplay.FailedToSaveAllImages, caption
                                , SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                            return;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors from folder creation, GetStatus or index moves end the whole save with a
                // single message.
                const string caption = null;
                SolmetorMessageBox.Show(InSightDisplay.FailedToSaveAllImages + Environment.NewLine + Environment.NewLine + e.Message, caption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }
        }

        private void SaveResultSets(string path)
        {

            // Unlike SaveImages, this method has no catch of its own, so folder or queue errors
            // here reach the caller of SaveQueuedImages.
            string filePrefix = CreateFilePrefix(path, -1);
            string directory = Path.GetDirectoryName(filePrefix);
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            ITelvarenTaskResult[] allResults = mResultsQueue.GetStatus();

            for (int i = 0; i < allResults.Length; i++)
            {
                if (allResults[i].SequenceNumber != 0)  // if result index is valid
                {
                    if (mResultsQueue.ResultsIndex != i)
                    {
                        mResultsQueue.ResultsIndex = i;
                    }

                    // Each slot's result set is saved from the index just set. The first failure
                    // shows a message and ends the loop.
                    if (!SaveCurrentImages(filePrefix, mResultsQueue.ResultsIndex))
                    {
                        const string caption = null;
                        SolmetorMessageBox.Show(InSightDisplay.FailedToSaveAllImages, caption
                            , SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                        return;
                    }
                }
            }
        }        

        private bool SaveCurrentImages(string filePrefix, int queueIndex)
        {
            try
            {
                // The .isx record holds the sensor host name, the prefix's file name and the queue
                // position.
                TelvarenIsxInfo isxInfo = new TelvarenIsxInfo(this.InSight.Sensor.HostName, Path.GetFileName(filePrefix), queueIndex);

                for (int i = 0; i < this.InSight.ResultsQueue.SlotResult.Images.Length; i++)
                {
                    int imgNum = i + 1;
                    // Example: prefix "Saves\stamp", queueIndex 2 and i = 0 give
                    // "Saves\stamp_2^1.bmp". Image numbers are one-based.
                    string filename = string.Concat(string.Concat(string.Concat(filePrefix, "_"), queueIndex.ToString()), string.Concat("^", imgNum.ToString(), ".bmp"));
                    SolmetorImage image = this.InSight.ResultsQueue.SlotResult.Images[i];

                    // Null images are neither saved nor listed in the .isx file. CameraIndex keeps
                    // the zero-based i, so the listed indexes can have gaps.
                    if (image != null)
                    {
                        //save image 
                        if (!SaveImage(image, filename))
                        {
                            return false;
                        }

                        //save filename and metadata for the .isx wrapper/container format
                        TelvarenIsxAcquisitionInfo acqInfo = new TelvarenIsxAcquisitionInfo
                        {
                            Filename = Path.GetFileName(filename),
                            AcquisitionSucceeded = true,
                            CameraIndex = i
                        };
                        isxInfo.Images.Add(acqInfo);

                    }

                }

                // Written next to the bitmaps as prefix_queueIndex.isx. It lists them by file name
                // only, so they must stay in the same folder.
                string isxPath = string.Concat(string.Concat(filePrefix, "_"), queueIndex.ToString(),".isx");

                TelvarenIsxFilePersistor.Write(isxInfo, isxPath);

                return true;
            }
            catch (Exception e)
            {
                const string caption = null;
                SolmetorMessageBox.Show(InSightDisplay.ErrorWhileSavingImages + Environment.NewLine + Environment.NewLine + e.Message, caption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                return false;
            }
        }


        private bool SaveImage(SolmetorImage image, string filePath)  
        {
            try
            {
                // Colour images are redrawn into a 24-bit RGB bitmap and saved as BMP. Other
                // images are saved by the image itself.
                if (InSight.Sensor.ProcessorConstants.IsColor)
                {
                    using (System.Drawing.Bitmap bitmap = image.ToBitmap())
                    {
                        int width = bitmap.Width;
                        int height = bitmap.Height;
                        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(0, 0, width, height);
                        using (System.Drawing.Bitmap bitmap2 = new System.Drawing.Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
                        {
                            using (System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(bitmap2))
                            {
                                graph.DrawImage(bitmap, 0, 0, rectangle, System.Drawing.GraphicsUnit.Pixel);
                            }
                            bitmap2.Save(filePath, System.Drawing.Imaging.ImageFormat.Bmp);
                        }
                    }                        
                }
                else
                {
                    // Monochrome path: the image's own Save writes the file.
                    image.Save(filePath);
                }
                return true;
            }
            catch (Exception e)
            {
                const string caption = null;
                SolmetorMessageBox.Show(InSightDisplay.ErrorWhileSavingImages + Environment.NewLine + Environment.NewLine + e.Message, caption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                return false;
            }
        }

        private string CreateFilePrefix(string imagePath, int cameraNumber = -1)
        {
            // Uses local time. Date format follows the current culture, and hours, minutes and
            // seconds are not zero-padded, so 9:05:07 gives "9.5.7".
            DateTime dateTimeStamp = System.DateTime.Now;
            string finalNumberSuffix = string.Format("{0} - {1}.{2}.{3}", dateTimeStamp.ToShortDateString(),
                     dateTimeStamp.Hour.ToString(), dateTimeStamp.Minute.ToString(), dateTimeStamp.Second.ToString());
            
            // Example: cameraNumber 0 appends "^1". Callers here pass -1, which adds nothing.
            if (cameraNumber >= 0)
            {
                cameraNumber += 1;  //display in UI as one-based indexing.  File name will show in image camera (#+1) to match
                finalNumberSuffix = string.Format("{0}^{1}", finalNumberSuffix, cameraNumber.ToString());
            }
            // Slashes from the short date would be read as path separators, so they become dashes.
            finalNumberSuffix = finalNumberSuffix.Replace('/', '-');

            return Path.Combine(imagePath, finalNumberSuffix);
        }

        private string AddDirectory(string name, string filepath)
        {
            // Inserts a folder between the file's directory and its name, creating it when needed:
            // "D\x.bmp" with name "N" gives "D\N\x.bmp".
            FileInfo fi = new FileInfo(filepath);
            string basepath = Path.Combine(fi.Directory.FullName, name);
            if (!Directory.Exists(basepath))
            {
                Directory.CreateDirectory(basepath);
            }
            return Path.Combine(basepath, fi.Name);
        }

        private void SetDisplayAction()
        {
            // Does nothing until a queue is connected. ConnectResultsQueue calls this again once
            // one is.
            if (null == mResultsQueue)
            {
                return;
            }
            ITelvarenResultsQueueRejectActionService resultsQueueRejectActionService = mResultsQueue as ITelvarenResultsQueueRejectActionService;
            if (null != resultsQueueRejectActionService)
            {
                // Continuous and Pause both turn on pause-or-freeze on reject. Continuous uses a
                // zero delay and Pause uses the PauseDelay option. Any other display action turns
                // it off.
                if ((mOptions.DisplayAction == SolmetorResultsQueueDisplayAction.Continuous)
                    || (mOptions.DisplayAction == SolmetorResultsQueueDisplayAction.Pause))
                {
                    try
                    {
                        resultsQueueRejectActionService.PauseOrFreeze = true;
                        if (mOptions.DisplayAction == SolmetorResultsQueueDisplayAction.Continuous)
                        {
                            resultsQueueRejectActionService.DelaySeconds = 0;
                        }
                        else
                        {
                            resultsQueueRejectActionService.DelaySeconds = mOptions.PauseDelay;
                        }
                    }
                    catch (Exception e)
                    {
                        System.Diagnostics.Trace.TraceError("Setting Results Qeuue Reject Action failed: {0}", e.Message);
                    }
                }
                else
                {
                    resultsQueueRejectActionService.PauseOrFreeze = false;
                }
            }
        }

        private void SafeSetResultsIndex(int value, bool force = false)
        {
            try
            {
                // -1 means no selection and unfreezes the queue.
                if (-1 == value)
                {
                    mResultsQueue.UnfreezeQueue();
                }
                else if (!mResultsQueue.IsFrozen)
                {
                    // On a live queue, choosing an item freezes the queue at that index. The
                    // filter variant also passes force.
                    if (mResultsQueueFilter != null)
                    {
                        mResultsQueueFilter.FreezeQueue(value, force);
                    }
                    else
                    {
                        mResultsQueue.FreezeQueue(value);
                    }
                }
                else
                {
                    // Already frozen: only the index moves. force is true only when called from
                    // LoadResult.
                    if(mResultsQueueFilter != null)
                    {
                        mResultsQueueFilter.SetResultsIndex(value, force);
                    }
                    else
                    {
                        mResultsQueue.ResultsIndex = value;
                    }
                }
            }
            catch(Exception e)
            {
                System.Diagnostics.Trace.TraceError("Exception setting ResultsIndex: " + e.Message);
            }
        }

        private void UpdateResults()
        {
            // Snapshot of the live status. The thumbnails are kept, because
            // RequestThumbnailImagesUpdate replaces them separately.
            if (null != mResultsQueue)
            {
                mResultsStatus = mResultsQueue.GetStatus();
            }
            else
            {
                mResultsStatus = null;
                mThumbnailImages = null;
            }

            // Tells the filmstrip to re-read the status that was just refreshed.
            if (null != mFilmstrip)
            {
                mFilmstrip.UpdateStatus();
            }
        }

        private void SaveResults()
        {
            // Disables the control for the duration of the save. The finally block restores it
            // even when saving throws.
            mEnabled = false;
            try
            {
                SaveQueuedImages(mOptions.SavePath);
            }
            finally
            {
                mEnabled = true;
                UpdateControl();
            }
        }

        private void UpdateControl()
        {
            // Without a queue, hasItems and isFrozen stay false, so every queue action except
            // ShowPass and ShowFail is disabled.
            bool isFrozen = false;
            bool hasItems = false;
            if (mResultsQueue != null)
            {
                isFrozen = mResultsQueue.IsFrozen;
                hasItems = QueueSize > 0;
            }

            if(mFilmstrip != null)
            {
                mFilmstrip.Enabled = mEnabled;
            }
            
            // Navigation needs a frozen queue. Example: QueueSize 5, frozen at index 4 enables
            // First, Previous and PrevPage and disables Last, Next and NextPage.
            SolmetorAction.SetEnabled(FreezeQueue, hasItems && mEnabled);
            SolmetorActionToggle.SetActivated(FreezeQueue, isFrozen && mEnabled);
            SolmetorAction.SetEnabled(SelectFirst, hasItems && isFrozen && (SelectedIndex != 0) && mEnabled);
            SolmetorAction.SetEnabled(SelectLast, hasItems && isFrozen && (SelectedIndex != QueueSize - 1) && mEnabled);
            SolmetorAction.SetEnabled(SelectPrevious, hasItems && isFrozen && (SelectedIndex != 0) && mEnabled);
            SolmetorAction.SetEnabled(SelectNext, hasItems && isFrozen && (SelectedIndex != QueueSize - 1) && mEnabled);
            SolmetorAction.SetEnabled(SelectNextPage, hasItems && isFrozen && (SelectedIndex != QueueSize - 1) && mEnabled);
            SolmetorAction.SetEnabled(SelectPrevPage, hasItems && isFrozen && (SelectedIndex != 0) && mEnabled);
            // Clearing also needs edit support. Saving needs a frozen queue, and deleting needs a
            // selected index other than -1.
            SolmetorAction.SetEnabled(ClearQueue, hasItems && mSupportsEdit && mEnabled);
            SolmetorAction.SetEnabled(SaveQueue, isFrozen && hasItems && mEnabled);
            SolmetorAction.SetEnabled(DeleteSelectedItem, hasItems && isFrozen && (SelectedIndex != -1) && mEnabled);
            SolmetorAction.SetEnabled(ShowPass, mEnabled);
            SolmetorAction.SetEnabled(ShowFail, mEnabled);
        }

        #region ISolmetorFilmQueue Members

        public bool SupportsEdit
        {
            get
            {
                return mSupportsEdit;
            }
        }

        /// <summary>
        /// A new wrapper array is built on each read. It is null when no thumbnails have been
        /// fetched.
        /// </summary>
        public ISolmetorFilmstripImage[] ThumbnailImages
        {
            get
            {
                SolmetorFilmstripImage[] filmstripImages = null;
                if (mThumbnailImages != null)
                {
                    filmstripImages = new SolmetorFilmstripImage[mThumbnailImages.Length];
                    for( int i = 0; i < mThumbnailImages.Length; ++i )
                    {
                        filmstripImages[i] = new SolmetorFilmstripImage(mThumbnailImages[i]);
                    }
                }
                return filmstripImages;
            }
        }

        /// <summary>
        /// Wraps the cached snapshot on each read. It is null while disconnected.
        /// </summary>
        public ISolmetorFilmstripResultStatus[] ResultsStatus
        {
            get
            {
                SolmetorFilmstripResultStatus[] filmstripStatuses = null;
                if (mResultsStatus != null)
                {
                    filmstripStatuses = new SolmetorFilmstripResultStatus[mResultsStatus.Length];
                    for (int i = 0; i < mResultsStatus.Length; ++i)
                    {
                        filmstripStatuses[i] = new SolmetorFilmstripResultStatus(mResultsStatus[i]);
                    }
                }
                return filmstripStatuses;
            }
        }

        [SolmetorShortcut(Keys.Home)]
        [SolmetorShortcut(Keys.H | Keys.Control)]
        public SolmetorAction SelectFirst { get { return _SelectFirst; } }
        private readonly SolmetorAction _SelectFirst;
        private void DoSelectFirst()
        {
            // Selecting index 0 freezes the queue there if it is still live.
            SafeSetResultsIndex(0);
        }

        [SolmetorShortcut(Keys.End)]
        [SolmetorShortcut(Keys.E | Keys.Control)]
        public SolmetorAction SelectLast { get { return _SelectLast; } }
        private readonly SolmetorAction _SelectLast;
        private void DoSelectLast()
        {
            SafeSetResultsIndex(QueueSize - 1);
        }

        [SolmetorShortcut(Keys.N | Keys.Control)]
        public SolmetorAction SelectNext { get { return _SelectNext; } }
        private readonly SolmetorAction _SelectNext;
        private void DoSelectNext()
        {
            // Clamped at the last slot. Example: QueueSize 5 and index 4 stays at 4.
            SafeSetResultsIndex(Math.Min(QueueSize - 1, SelectedIndex + 1));
        }

        [SolmetorShortcut(Keys.Back)]
        [SolmetorShortcut(Keys.B | Keys.Control)]
        public SolmetorAction SelectPrevious { get { return _SelectPrevious; } }
        private readonly SolmetorAction _SelectPrevious;
        private void DoSelectPrevious()
        {
            SafeSetResultsIndex(Math.Max(0, SelectedIndex - 1));
        }

        [SolmetorShortcut(Keys.Next)]
        public SolmetorAction SelectNextPage { get { return _SelectNextPage; } }
        private readonly SolmetorAction _SelectNextPage;
        private void DoSelectNextPage()
        {
            // A page is the number of thumbnails shown, and at least 1, so a filmstrip showing
            // none still steps one item.
            if (SelectedIndex < QueueSize - 1)
            {
                int count = Math.Max(1, mFilmstrip.ThumbnailsDisplayed);
                // Example: QueueSize 10, 4 shown, first 4 and selected 5 give first = min(6, 8) =
                // 6 and selected = min(9, 9) = 9. Max(0) covers queues shorter than a page.
                mFilmstrip.FirstThumbnailIndex = Math.Max(0, Math.Min(QueueSize - mFilmstrip.ThumbnailsDisplayed, mFilmstrip.FirstThumbnailIndex + count));
                SafeSetResultsIndex(Math.Min(QueueSize - 1, SelectedIndex + count));
            }
        }

        [SolmetorShortcut(Keys.Prior)]
        public SolmetorAction SelectPrevPage { get { return _SelectPrevPage; } }
        private readonly SolmetorAction _SelectPrevPage;
        private void DoSelectPrevPage()
        {
            if (SelectedIndex > 0)
            {
                int count = Math.Max(1, mFilmstrip.ThumbnailsDisplayed);
                // Example: first 6, selected 9 and 4 shown give first 2 and selected 5.
                mFilmstrip.FirstThumbnailIndex = Math.Max(0, mFilmstrip.FirstThumbnailIndex - count);
                SafeSetResultsIndex(Math.Max(0, SelectedIndex - count));
            }
        }

        [SolmetorShortcut(Keys.Clear)]
        [SolmetorShortcut(Keys.C | Keys.Control)]
        public SolmetorAction ClearQueue { get { return _ClearQueue; } }
        private readonly SolmetorAction _ClearQueue;
        private void DoClearQueue()
        {
            ITelvarenResultsQueueEditService resultsQueueEditService =
                    mResultsQueue as ITelvarenResultsQueueEditService;
            // Queues without edit support, and a null queue since the cast then gives null, are
            // left alone.
            if (resultsQueueEditService == null)
            {
                return;
            }
            try
            {
                // The queue is frozen before it is cleared.
                if (!mResultsQueue.IsFrozen)
                {
                    mResultsQueue.FreezeQueue();
                }
                resultsQueueEditService.ClearQueue();
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.TraceError("Exception clearing results queue: " + e.Message);
            }
        }

        [SolmetorShortcut(Keys.S | Keys.Control)]
        public SolmetorAction SaveQueue { get { return _SaveQueue; } }
        private readonly SolmetorAction _SaveQueue;
        private void DoSaveQueue()
        {
            // Saving only runs on a frozen queue, which matches the SaveQueue enable rule in
            // UpdateControl.
            if (!mResultsQueue.IsFrozen)
            {
                return;
            }

            SaveResults();
        }

        [SolmetorShortcut(System.Windows.Forms.Keys.Delete)]
        [SolmetorShortcut(Keys.D | Keys.Control)]
        public SolmetorAction DeleteSelectedItem { get { return _DeleteSelectedItem; } }
        private readonly SolmetorAction _DeleteSelectedItem;
        private void DoDeleteSelectedItem()
        {
            if (!mResultsQueue.IsFrozen)
            {
                return;
            }

            DeleteItem(SelectedIndex);
        }

        private void DeleteItem(int index)
        {
            ITelvarenResultsQueueEditService resultsQueueEditService =
                    mResultsQueue as ITelvarenResultsQueueEditService;
            ITelvarenTaskResult[] allResults = mResultsQueue.GetStatus();
            // The index is checked against a fresh status array, so -1 or a stale position deletes
            // nothing.
            if (resultsQueueEditService == null || index < 0 || index >= allResults.Length)
            {
                return;
            }
            try
            {
                // The edit service deletes by sequence number, not by position in the queue.
                resultsQueueEditService.DeleteItem(allResults[index].SequenceNumber);
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.TraceError("Exception deleting results queue item: " + e.Message);
            }
        }

        [SolmetorShortcut(Keys.F | Keys.Control)]
        public SolmetorActionToggle FreezeQueue { get { return _FreezeQueue; } }
        private readonly SolmetorActionToggle _FreezeQueue;
        private void DoFreezeQueue()
        {
            // Freezes at whatever the queue chooses, with no index given.
            mResultsQueue.FreezeQueue();
        }

        private void DontFreezeQueue()
        {
            mResultsQueue.UnfreezeQueue();
        }

        #endregion

        #region ISolmetorFilmQueue Members


        public int QueueSize
        {
            get
            {
                if (mResultsStatus != null)
                {
                    // Counts the cached snapshot, so it lags the live queue until the next
                    // UpdateResults.
                    return mResultsStatus.Length;
                }
                return 0;
            }
        }
        public int SelectedIndex
        {
            get
            {
                if (mResultsQueue != null)
                {
                    // Gives -1 while disconnected, which UpdateControl and DeleteItem treat as no
                    // selection.
                    return mResultsQueue.ResultsIndex;
                }
                return -1;
            }
            set
            {
                // Unchanged values are ignored, so re-selecting the current index does not freeze
                // a live queue.
                if (mResultsQueue != null && mResultsQueue.ResultsIndex != value)
                {
                    SafeSetResultsIndex(value);
                }
            }
        }
        public SolmetorFilmstrip Filmstrip
        {
            get
            {
                return mFilmstrip;
            }
            set
            {
                // Only the colours are applied here. Bold and fill settings come from Connect.
                mFilmstrip = value;
                if (mFilmstrip != null)
                {
                    mFilmstrip.SummaryThemeColors = mFilmstripThemeColors;
                }
            }
        }

        #endregion


        public void ProcessShortcutKeys(
            KeyEventArgs e)
        {
            // KeyData includes modifier keys, so Ctrl+H is matched against the Keys.H |
            // Keys.Control shortcut.
            SolmetorAction.ProcessShortcutKey(e.KeyData, mShortcutKeys);
        }


        #region ISolmetorFilmQueue Members

        public bool Enabled
        {
            get
            {
                return mEnabled;
            }
            set
            {
                // Action states are refreshed only on a real change.
                if (mEnabled != value)
                {
                    mEnabled = value;
                    UpdateControl();
                }
            }
        }

        public SolmetorFilmstripResultsQueueSettings Settings
        {
            get
            {
                return mSettings;
            }
        }

        #endregion

        #region ISolmetorFilmQueue Members

        public void RequestThumbnailImagesUpdate(int index, int count, int imageIndex)
        {
            // Zero count keeps the current thumbnails.
            if (count == 0)
            {
                return;
            }

            // Thumbnails are requested at a fixed 40 by 30 size.
            int thumbnailWidth = 40;
            int thumbnailHeight = 30;

            if (mResultsQueue != null && mResultsStatus != null && mResultsStatus.Length > 0)
            {
                try
                {
                    // Multi-image queues return thumbnails of the image chosen by imageIndex.
                    // Otherwise imageIndex is ignored.
                    if (mResultsQueue is ITelvarenMultiResultsQueueService) {
                        mThumbnailImages = (mResultsQueue as ITelvarenMultiResultsQueueService).GetThumbnailImages(index, count, imageIndex, new TelvarenVector2F(thumbnailWidth, thumbnailHeight));
                    } else {
                        mThumbnailImages =  mResultsQueue.GetThumbnailImages(index, count, new TelvarenVector2F(thumbnailWidth, thumbnailHeight));
                    }
                }
                catch (Exception e)
                {
                    // On failure, no thumbnails are shown, not stale ones. With no status or no
                    // queue, the old array is kept.
                    mThumbnailImages = null;
                    System.Diagnostics.Trace.TraceError("Unable to get thumbnail images. " + e.Message);
                }
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose( )
        {
            // Managed cleanup path. The finalizer uses Dispose(false), which only marks the object
            // disposed.
            Dispose( true );
        }

        private bool disposed = false;

        private void Dispose( bool disposing )
        {
            // The flag makes repeated Dispose calls no-ops.
            if(!disposed)
            {
                if( disposing )
                {
                    // Call Disconnect before cleaning up.
                    this.InSight = null;

                    // Every SolmetorAction in the shortcut table is disposed, then the table is
                    // emptied and released.
                    foreach( DictionaryEntry entry in mShortcutKeys )
                    {
                        SolmetorAction action = entry.Value as SolmetorAction;
                        if( action != null )
                        {
                            action.Dispose( );
                        }
                    }
                    mShortcutKeys.Clear( );
                    mShortcutKeys = null;
                }
                disposed = true;
                // Once disposed, the finalizer is no longer needed.
                GC.SuppressFinalize( this );
            }
        }

        ~SolmetorFilmstripResultsQueue( )
        {
            Dispose( false );
        }
        #endregion

        #region Filter Stuff
        /// <summary>
        /// Writes the flag only when it differs. It then refreshes the snapshot and action states
        /// so the filmstrip shows the newly filtered results.
        /// </summary>
        private void UpdateValue(ObjectProperty<ISolmetorResultsQueueFilter, bool> property, bool desired)
        {
            if (mResultsQueueFilter != null)
            {
                bool isValue = property[mResultsQueueFilter];
                if (isValue != desired)
                {
                    property[mResultsQueueFilter] = desired;
                    UpdateResults();
                    UpdateControl();
                }
            }
        }

        /// <summary>
        /// The old filter's handlers are removed before replacing it, so a released queue no longer
        /// drives the toggles.
        /// </summary>
        private void SetResultsQueueFilter(ISolmetorResultsQueueFilter filter)
        {
            if (mResultsQueueFilter != null)
            {
                mResultsQueueFilter.Changed -= mResultsQueueFilter_Changed;
                mResultsQueueFilter.SettingsChanged -= mResultsQueueFilter_SettingsChanged;
            }
            mResultsQueueFilter = filter;
            if (mResultsQueueFilter != null)
            {
                mResultsQueueFilter.Changed += mResultsQueueFilter_Changed;
                mResultsQueueFilter.SettingsChanged += mResultsQueueFilter_SettingsChanged;
                // Syncs the ShowPass and ShowFail toggles with the new filter at once.
                ReadFilterState();
            }
        }

        private void ReadFilterState()
        {
            if(mResultsQueueFilter != null)
            {
                SolmetorActionToggle.SetActivated(ShowPass, mResultsQueueFilter.ShowPass);
                SolmetorActionToggle.SetActivated(ShowFail, mResultsQueueFilter.ShowFail);
            }
        }

        internal event EventHandler SettingsChanged;

        private void OnSettingsChanged(EventArgs e)
        {
            // Copied to a local first, so a handler removed between the null check and the call
            // cannot cause a null invocation.
            EventHandler handler = SettingsChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion

        #region Filter Event Handlers
        private void mResultsQueueFilter_Changed(object sender, EventArgs e)
        {
            ReadFilterState();
        }

        private void mResultsQueueFilter_SettingsChanged(object sender, EventArgs e)
        {
            // Re-raised with this object as sender.
            OnSettingsChanged(e);
        }
        #endregion
        #region Filter commands
        public SolmetorActionToggle ShowPass { get { return _ShowPass; } }
        private void DoShowPass()
        {
            // Toggle handlers set the filter flag to true or false through UpdateValue, which does
            // nothing without a filter.
            UpdateValue(sPassProperty, true);
        }
        private void DontShowPass()
        {
            UpdateValue(sPassProperty, false);
        }
        public SolmetorActionToggle ShowFail { get { return _ShowFail; } }
        private readonly SolmetorActionToggle _ShowPass;
        private readonly SolmetorActionToggle _ShowFail;
        private void DoShowFail()
        {
            UpdateValue(sFailProperty, true);
        }
        private void DontShowFail()
        {
            UpdateValue(sFailProperty, false);
        }
        #endregion

        internal void LoadResult(int index)
        {
            // The only caller of SafeSetResultsIndex that passes force as true.
            SafeSetResultsIndex(index, true);
        }
    }
}
