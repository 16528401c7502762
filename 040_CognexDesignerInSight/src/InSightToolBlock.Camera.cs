/*
 * Keeps this block's sheet on its In-Sight device in step with the block's lifecycle. The InSight
 * setter moves the results and state event hooks from the old device to the new one, and
 * registration builds SheetName before checking for the sheet. CheckForSheetInSight then executes
 * on a bound device, or looks the sheet up by name, downloading stored data when it is locked or
 * adding a new sheet when it is missing. A move to the Offline state repeats that check, and a new
 * image link into this block takes SelectedDevice from the link's source block. Most device calls
 * block on async work and log their failures instead of throwing them.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Implementation;
using Cognex.Designer.InSight.Properties;
using Cognex.Designer.InSight.Services;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Remote;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.WebHMI.Controls.DataProviders;
using Cognex.Diagnostics.Logging;
using Cognex.InSight;
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;

namespace Cognex.Designer.InSight
{
    public partial class InSightToolBlock : ConfigurableBlock, IGetDevice, IRecipeContent, ISharedResourceComponent
    {
        #region Private Methods

        /// <summary>
        /// The join yields the sheet-side objects, so it is the sheet's graphics that are
        /// disconnected, not the editable copies. A name found in only one list is skipped. Any
        /// exception is logged and swallowed, so some graphics may stay connected.
        /// </summary>
        private void DisconnectEditedGraphics()
        {
            try
            {
                foreach (WebHMI.Controls.DataProviders.EditGraphicInfo graphic in from editable in GetEditableGraphics()
                                                    join current in GetSheetGraphics() on editable.Name equals current.Name
                                                    select current)
                {
                    graphic.Disconnect();
                }
            }
            catch (Exception ex)
            {
                InSightLogger.LogDebugException(TraceID(".OnCheckForGraphicEdits Exception"), ex);
            }
        }

        /// <summary>
        /// Blocks on the async removal. It does nothing when no device is set or the device is
        /// NotConnected, and it swallows failures, so callers get no signal of success.
        /// </summary>
        private void DeleteSheetInSight()
        {
            using (TraceFunction(".DeleteSheetInSight"))
            {
                if (this.InSight != null && this.InSight.State != Cognex.InSight.SolmetorInSightState.NotConnected)
                {
                    try
                    {
                        InSightLogger.TraceVerbose(TraceID(".DeleteSheetInSight: calling RemoveSheetAsync"));
                        this.InSight.CogSocket.RemoveSheetAsync(SheetName).GetAwaiter().GetResult();
                        return;
                    }
                    catch (Exception ex)
                    {
                        InSightLogger.LogDebugException(TraceID(".DeleteSheetInSight Exception"), ex);
                        return;
                    }
                }
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Assigning the instance already held returns early, which stops a second subscription to
        /// the same events. On a real change the old device is unhooked and released before the
        /// swap, and isSaveRequired is reset even when the new value is null.
        /// </summary>
        public Cognex.InSight.SolmetorInSight InSight
        {
            get
            {
                return inSightDevice;
            }
            private set
            {
                if (inSightDevice == value)
                    return;

                if (inSightDevice != null)
                {
                    inSightDevice.ResultsChanged -= new EventHandler(HandleInSightResultsChanged);
                    inSightDevice.StateChanged -= new Cognex.InSight.SolmetorStateChangedEventHandler(HandleInSightStateChanged);
                    ReleaseDevice(inSightDevice);
                }
                isSaveRequired = false;
                inSightDevice = value;
                if (inSightDevice != null)
                {
                    inSightDevice.ResultsChanged += new EventHandler(HandleInSightResultsChanged);
                    inSightDevice.StateChanged += new Cognex.InSight.SolmetorStateChangedEventHandler(HandleInSightStateChanged);
                }
            }
        }

        /// <summary>
        /// The base load runs first, then the tag sync and the parent hook. isLoadComplete is set
        /// last, so code that tests the flag sees a block whose sequence is already hooked.
        /// </summary>
        protected override void CompleteLoading()
        {
            using (TraceFunction(".CompleteLoading"))
            {
                base.CompleteLoading();
                SyncCellTags();
                // A parent that is not a Sequence gives null here, and the setter then only
                // unhooks any earlier sequence.
                ParentSequence = Parent as Sequence;
                isLoadComplete = true;
            }
        }

        /// <summary>
        /// Keeps at most one CollectionChanged subscription: the handler is removed from the old
        /// sequence before it is added to the new one.
        /// </summary>
        private Sequence ParentSequence
        {
            get
            {
                return sequence;
            }
            set
            {
                if (sequence != null)
                {
                    ((ProjectComponentContainer)sequence).CollectionChanged -=
                        new NotifyCollectionChangedEventHandler(HandleSequenceCollectionChanged);
                }
                sequence = value;
                if (sequence != null)
                {
                    ((ProjectComponentContainer)sequence).CollectionChanged +=
                        new NotifyCollectionChangedEventHandler(HandleSequenceCollectionChanged);
                }
            }
        }

        /// <summary>
        /// Acts only on an Add of exactly one SequenceLink that ends at this block on an input pin
        /// of type Image. SelectedDevice is then taken from the source block's device for the
        /// link's source path, but only if that block implements IGetDevice. Batch adds, removals
        /// and links to non-image pins are ignored.
        /// </summary>
        private void HandleSequenceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            using (TraceFunction(".RefreshDeviceList"))
            {
                if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    if (e.NewItems.Count == 1 && e.NewItems[0] is SequenceLink)
                    {
                        SequenceLink newLink = e.NewItems[0] as SequenceLink;
                        Pin pin;
                        if (newLink.Destination == this
                                && Inputs.TryGetValue(
                                    newLink.DestinationPath,
                                    out pin)
                                && pin.Type
                                    == typeof(Image))
                        {
                            SequenceLink sourceLink = newLink;
                            object sourceBlock = null;
                            if (sourceLink != null)
                            {
                                sourceBlock = sourceLink.Source;
                            }
                            IGetDevice deviceSource = sourceBlock as IGetDevice;
                            if (deviceSource != null)
                            {
                                this.SelectedDevice =
                                deviceSource.GetDevice(
                                sourceLink.SourcePath);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns at once during shutdown. The switch reads the device's current State rather than
        /// the event arguments. On Offline the sheet is checked or created before
        /// UpdateAfterConnection runs. Any other state does nothing but trace, and exceptions are
        /// logged at debug level.
        /// </summary>
        private void HandleInSightStateChanged(object sender, Cognex.InSight.SolmetorStateChangedEventArgs e)
        {
            if (isShuttingDown)
                return;
            try
            {
                using (TraceFunction(".solmetorInSight_StateChanged"))
                {
                    if (this.InSight != null)
                    {
                        switch (this.InSight.State)
                        {
                            case Cognex.InSight.SolmetorInSightState.NotConnected:
                                InSightLogger.TraceVerbose(TraceID(".solmetorInSight_StateChanged: case SolmetorInSightState.Connected"));
                                break;
                            case Cognex.InSight.SolmetorInSightState.Offline:
                                CheckForSheetInSight();
                                UpdateAfterConnection();
                                break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                logger.LogException(Cognex.Diagnostics.Logging.LogLevel.Debug, ".TryInSightConnection failed", ex);
            }
        }

        protected override void OnRegisterComplete()
        {
            using (TraceFunction(".OnRegisterComplete"))
            {
                base.OnRegisterComplete();
                // SheetName must be set before CheckForSheetInSight, which uses it for both the
                // lookup and the add.
                SheetName = BuildSafeSheetName();
                CheckForSheetInSight();
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Needs a Handle and a device that is not NotConnected, or it does nothing. When GetDevice
        /// returns a device, the sheet is executed directly and the name lookup is skipped.
        /// </summary>
        private void CheckForSheetInSight()
        {
            using (TraceFunction(".CheckForSheetInSight"))
                if (Handle != null && this.InSight != null)
                {
                    if (this.InSight.State != Cognex.InSight.SolmetorInSightState.NotConnected)
                    {
                        if (this.GetDevice() != null)
                        {
                            try
                            {
                                InSightLogger.TraceInfo(TraceID(".CheckForSheetInSight Calling Execute() " + SheetName));
                                this.InSight.CogSocket.Sheet.SheetBlockName = Handle.Name;
                                this.InSight.Execute(true, false);
                                isSaveRequired = true;
                                return;
                            }
                            catch (Exception ex)
                            {
                                InSightLogger.LogDebugException(TraceID(".CheckForSheetInSight Exception #2"), ex);
                                return;
                            }
                        }

                        InSightLogger.TraceVerbose(TraceID(".CheckForSheetInSight calling GetSheetNames()"));
                        bool sheetFound = false;
                        try
                        {
                            // Result blocks, and a failure leaves sheetFound false. A failed
                            // listing therefore ends in an attempt to add a new sheet.
                            string[] sheetNames = inSightDevice.CogSocket.GetSheetNames().Result;
                            int index = 0;
                            while (index < sheetNames.Length)
                            {
                                string sheetName = sheetNames[index];
                                // The match is exact and case-sensitive, and empty entries are
                                // skipped. For example, names {"", "Main", "Block1"} with
                                // SheetName "Block1" match at index 2.
                                if (!string.IsNullOrEmpty(sheetName) && sheetName == SheetName)
                                {
                                    sheetFound = true;
                                    break;
                                }
                                index++;
                            }
                        }
                        catch (Exception ex)
                        {
                            InSightLogger.LogDebugException(TraceID(".CheckForSheetInSight Exception #3"), ex);
                        }

                        if (sheetFound)
                        {
                            // DownloadSheetNow clears isLocked before it tries the download, so a
                            // locked sheet is downloaded at most once per lock, even if that
                            // attempt fails.
                            if (isLocked)
                            {
                                if (DownloadSheetNow())
                                    isLoaded = true;
                            }
                            inSightDevice.CogSocket.Sheet.SheetBlockName
                                    = Handle.Name;
                            isSaveRequired = true;
                        }
                        else
                        {
                            InSightLogger.TraceVerbose(TraceID(".CheckForSheetInSight calling AddSheetAsync"));
                            AddSheetInSight();
                        }
                        // isLoaded is also checked after an add, where only an earlier download
                        // could have set it.
                        if (isLoaded)
                        {
                            Timeout = defaultTimeout;
                        }
                    }
                }
        }

        /// <summary>
        /// The data is pushed before Initialize and UpdatePins, so the pins are rebuilt from the
        /// loaded sheet. If AddSheetAsync throws, none of these steps run, yet the finally still
        /// marks a save as required.
        /// </summary>
        private void AddSheetInSight()
        {
            try
            {
                InSightLogger.TraceVerbose(TraceID(".AddSheetInSight: calling AddSheetAsync"));
                this.InSight.CogSocket.AddSheetAsync(SheetName).GetAwaiter().GetResult();
                InSightLogger.TraceVerbose(TraceID(".AddSheetInSight: AddSheetAsync successful for " + SheetName));
                SetInSightData();
                Initialize();
                UpdatePins();
            }
            catch (System.Exception ex)
            {
                InSightLogger.LogDebugException(TraceID(".AddSheetInSight: calling AddSheetAsync"), ex);
            }
            finally
            {
                isSaveRequired = true;
            }
        }

        /// <summary>
        /// Takes one of three paths. With stored sheet data, NamedCells is restored from namedCells
        /// and the data is downloaded, with the result ignored. With no data and isInitialized
        /// false, only the block name is set. With no data and isInitialized true, a sheet load
        /// starts and the flag is cleared, so the next call takes the name-only path.
        /// </summary>
        private void SetInSightData()
        {
            using (TraceFunction(".SetInSightData"))
            {
                if (encryptedSpreadsheetData == null)
                {
                    if (!isInitialized)
                    {
                        this.InSight.CogSocket.Sheet.SheetBlockName = Handle.Name;
                        return;
                    }
                }
                else
                {
                    NamedCells = namedCells;
                    this.DownloadSheetNow();
                    return;
                }
                this.InSight.CogSocket.Sheet.SheetBlockName = Handle.Name;
                this.StartSheetLoad();
                isInitialized = false;
            }
        }

        /// <summary>
        /// Returns false only when an exception was caught, and true otherwise. Both branches pass
        /// in the same encryptedSpreadsheetData field, and auto-tune model data is added after
        /// either one.
        /// </summary>
        private bool DownloadSheetNow()
        {
            using (TraceFunction(".DownloadBoolNow"))
            {
                InSightLogger.TraceVerbose(TraceID(".DownloadBoolNow setting LoadSheetAndRunOnDownload = false"));
                isLocked = false;
                try
                {
                    if (IsEncrypted)
                    {
                        // The encrypted path wraps setting the data between the before-load and
                        // after-load updates on the sheet, passing false to the second one.
                        this.InSight.CogSocket.Sheet.UpdateBeforeSheetLoadAndRun(base.Handle.Name);
                        // Parses the Camera string from its fourth character on as an integer. A
                        // string shorter than three characters, or a tail that is not numeric,
                        // throws here and makes the method return false.
                        int sheetByteArrayType = int.Parse(this.InSight.CogSocket.Camera.Substring(3));
                        sheetDataService.SetEncryptedSheetData(sheetByteArrayType, SheetName, SecurityKey, encryptedSpreadsheetData);
                        this.InSight.CogSocket.Sheet.UpdateAfterSheetLoadedAndRan(false);
                    }
                    else
                    {
                        this.InSight.CogSocket.Sheet.LoadSheet(encryptedSpreadsheetData, Handle.Name, false);
                    }
                    AddAutoTuneModelData(autoTuneModelData);
                }
                catch (Exception ex)
                {
                    InSightLogger.LogDebugException(TraceID(".DownloadBoolNow Exception"), ex);
                    logger.WarnException(".DownloadBoolNow Exception #2", ex);
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region Protected Methods

        protected override void ExecuteSequence()
        {
            // Always throws, because this block kind has no sequence of its own to run.
            throw new NotImplementedException("SheetBlock blocks do not have a sequence");
        }
        #endregion

        #region Public Properties

        public string ActionName
        {
            get
            {
                // A cast, not a conversion: a result that is not null and not a string throws
                // InvalidCastException.
                return (string)GetRunSheetText();
            }
        }
        #endregion

        #region Private Methods

        private void AddAutoTuneModelData(NamedBinaryData[] modelData)
        {
            // A null array adds nothing, while an empty one passes an empty dictionary on.
            if (modelData == null)
                return;
            // ToDictionary throws on a repeated Name, and an exception here surfaces from
            // DownloadSheetNow as a false result.
            var data = modelData.ToDictionary(x => x.Name, x => x.Data.RawData);
            this.InSight.CogSocket.Sheet.AutoTuneModelDataCache.AddModelData(data);
        }
        #endregion
    }
}
