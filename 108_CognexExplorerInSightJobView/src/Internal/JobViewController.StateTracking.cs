/*
 * Keeps a job view in step with a connected sensor and its spreadsheet display. The InSight and
 * Display setters subscribe to their events, and each handler sends its values to an On... method
 * that stores them in fields. UpdateStatus, UpdateEditMenu, UpdateToolPalette and UpdateTitleBar
 * then turn the stored state into view texts, icons and enabled flags. Public On... overloads
 * refresh the view at once. Private overloads take an update flag, so the setters can load all
 * state first and refresh once. Disposing sets both properties to null, which removes the
 * subscriptions their setters added.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.Common;
using Cognex.InSight.Internal;
using Cognex.InSight.Validation;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.Explorer.InSight.Internal;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Resources;
using Cognex.InSight.Sensor;
using Cognex.InSight.JobView.Resources;

namespace Cognex.Explorer.InSight.JobView.Internal
{
   /// <summary>
   /// Controller for the JobView Plugin.
   /// </summary>
   public partial class JobViewController : IDisposable
   {
      #region Fields

      private SolmetorInSight mInSight;
      /// <summary>
      /// Internal client taken from mInSight. The InSight setter assigns and clears it together
      /// with mInSight, so it is null while no InSight is assigned.
      /// </summary>
      private SolmetorIspClient mIsp;
      private IJobViewDisplay mDisplay;
      private readonly IJobView mView;
      /// <summary>
      /// Last state passed to OnStateChanged. StateChangedEvent reads it before overwriting it, to
      /// detect a move out of NotConnected.
      /// </summary>
      private SolmetorInSightState mState;
      private bool mSoftOnline;
      private bool mNativeOnline;
      private bool mDiscreteOnline;
      private bool mLive;
      private SolmetorIOStatus mIoStatus;
      private string mJobName;
      private string mHostName;
      private bool mImagePermission;
      private bool mConfigPermission;
      private bool mEditPermission;
      private SolmetorDisplayState mDisplayState;
      private bool mCurrentCellHidden;
      private SolmetorHostVersion mFirmwareVersion;
      private readonly SolmetorHostVersion mIseVersion;
      /// <summary>
      /// Context current when the controller was constructed. Message-wait requests are posted to
      /// it.
      /// </summary>
      private SynchronizationContext mContext;
      /// <summary>
      /// Available-cell count last shown by UpdateStatus. It starts at -1, so any other count reads
      /// as a change until UpdateStatus records one.
      /// </summary>
      private int mLastAvailableCells = -1;
      /// <summary>
      /// A value cast from -1, so the first OnDisplayStateChanged call sees a difference unless it
      /// passes this same value. Until then, UpdateEditMenu treats the user dialog as not idle.
      /// </summary>
      private SolmetorDisplayState mUserDialogState = (SolmetorDisplayState)(-1);
      private SolmetorCellRange mSelectedRange = new SolmetorCellRange(0, 0, 1, 1);
      private bool mHasNonEmptyCell = true;
      /// <summary>
      /// True when the selection is empty or includes cell (0, 0). While it is true, UpdateEditMenu
      /// disables the insert palette.
      /// </summary>
      private bool mA0Selected = true;
      private SolmetorCellLocation mCurrentCell = new SolmetorCellLocation(0, 0);
      /// <summary>
      /// Cached expression, state and non-empty flag of the current cell, reused when a new display
      /// is attached.
      /// </summary>
      private string mCurrentCellExpression = string.Empty;
      private string mCurrentCellState = string.Empty;
      private bool mCurrentCellNotEmpty = true;

      /// <summary>
      /// Assembly-derived version used by FirmwareVersions. It is shared by all instances and
      /// filled on first use.
      /// </summary>
      private static SolmetorHostVersion sIseVer = null;

      #endregion Fields

      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <see cref="JobViewController"/> class.
      /// </summary>
      /// <param name="jobView">The job view.</param>
      public JobViewController(IJobView jobView)
      {
         mView = jobView;
         // Starts the view out of its waiting state before any message-wait request can set it.
         mView.WaitingForResponse = false;
         mContext = SynchronizationContext.Current;
         Version version = Assembly.GetExecutingAssembly().GetName().Version;
         // Version of the running assembly, passed as major, minor, revision, 0 and build.
         // UpdateStatus shows it in the firmware mismatch warning.
         mIseVersion = new SolmetorHostVersion(version.Major, version.Minor,
            version.Revision, 0, version.Build);
      }

      #endregion Constructors

      #region Properties

      /// <summary>
      /// Gets or sets the <see cref="SolmetorInSight"/> object controlled
      /// by this JobView.
      /// </summary>
      /// <value>The in sight.</value>
      public SolmetorInSight InSight
      {
         get
         {
            return mInSight;
         }
         set
         {
            // Reassigning the same object returns here, so handlers are not subscribed twice.
            if (mInSight == value)
            {
               return;
            }

            // Clear any existing connections.
            if (mInSight != null)
            {
               // Detaches every handler from the old object and its internal client, so events
               // from the old connection no longer reach this controller.
               mInSight.StateChanged -= StateChangedEvent;
               mInSight.LiveAcquisitionChanged -= LiveChangedEvent;
               mInSight.ResultsChanged -= ResultsChangedEvent;
               mInSight.SaveCompleted -= SaveCompleted;
               mInSight.SensorChanged -= SensorChanged;
               mIsp.TestRunChanged -= TestRunChanged;
               mIsp.MsgWaiterProgressRequested -= MsgWaiterProgressRequested;
               mIsp = null;
            }

            // Save connections.
            mInSight = value;
            if (mInSight != null)
            {
               // The client must be set before the initializing calls below: OnSensorChanged
               // queries the cell limit through mIsp, and OnStateChanged reads mIsp.IOStatus.
               mIsp = mInSight.GetInternalIsp();
               mInSight.StateChanged += StateChangedEvent;
               mInSight.LiveAcquisitionChanged += LiveChangedEvent;
               mInSight.ResultsChanged += ResultsChangedEvent;
               mInSight.SaveCompleted += SaveCompleted;
               mInSight.SensorChanged += SensorChanged;
               mIsp.TestRunChanged += TestRunChanged;
               mIsp.MsgWaiterProgressRequested += MsgWaiterProgressRequested;

               // Initialize based on our new connection.
               if (mInSight.State == SolmetorInSightState.NotConnected)
               {
                  // The private overloads run with update set to false. The three Update calls
                  // after the if/else then refresh the view once with the complete state.
                  OnLiveChanged(false, false);
                  OnStateChanged(mInSight.State, false, false, false, SolmetorIOStatus.None, false);
               }
               else
               {
                  // For a connected object, sensor data and access rights are loaded before live
                  // and run state, so the firmware version and permissions are in place when the
                  // view is refreshed.
                  SolmetorSettings settings = mInSight.Sensor.GetSettings();
                  OnSensorChanged(mInSight.Sensor.ModelNumber, mInSight.Sensor.Version, settings.SntpSupported,
                     settings.SerialPortSupported(0), settings.SerialPortSupported(1),
                     mInSight.Sensor.ProcessorConstants.SpreadsheetRows, mInSight.Sensor.ProcessorConstants.SpreadsheetColumns,
                     mInSight.Sensor.ProcessorConstants.IsOpcSupported);
                  OnAccessChanged();
                  OnLiveChanged(mInSight.LiveAcquisition, false);
                  OnStateChanged(mInSight.State, mInSight.SoftOnline, mInSight.NativeOnline, mInSight.DiscreteOnline,
                     mIsp.IOStatus, false);
               }

               UpdateToolPalette();
               UpdateStatus();
               UpdateEditMenu();
            }
            else
            {
               OnLiveChanged(false, false);
               OnStateChanged(SolmetorInSightState.NotConnected, false, false, false, SolmetorIOStatus.None, false);
               UpdateToolPalette();
               UpdateStatus();
               UpdateEditMenu();
            }
            // Runs in every branch, including null. Both host and job are checked, so the title
            // follows the new connection or falls back to the form name.
            UpdateTitleBar(true, true);
            UpdateNetworkTree();
         }
      }

      private void TestRunChanged(object sender, EventArgs e)
      {
         UpdateEditMenu();
      }

      private void MsgWaiterProgressRequested(object sender, MsgWaiterProgressRequestedEventArgs e)
      {
         // The request may arrive on another thread. Posting it defers WaitForMessage to the
         // captured context, and the token travels with the closure.
         mContext.Post(x => WaitForMessage(e.Token), null);
      }

      private void WaitForMessage(MsgWaiter waiter)
      {
         // The conditions are checked again when the posted call runs, because the message may
         // have arrived or a message box may have opened in the meantime.
         if (mIsp != null && mIsp.State != SolmetorInSightState.NotConnected && !waiter.MsgReceived && !waiter.MessageBoxOpened)
         {
            try
            {
               // Client events stay blocked while the modal wait runs. The finally block always
               // unblocks them and clears the waiting flag, even when the wait throws.
               mIsp.BlockEvents();
               mView.WaitingForResponse = true;
               if (!MsgWaiterBlockingForm.WaitOne(waiter))
               {
                  // A false result from WaitOne is reported as a no-response error in the status
                  // area.
                  mView.SetStatusInformation(Cognex.InSight.Resources.InSight.NoResponse, StatusMode.Error);
               }
            }
            finally
            {
               mIsp.UnblockEvents();
               mView.WaitingForResponse = false;
            }
         }
      }

      /// <summary>
      /// Gets or sets the <see cref="JobViewDisplay"/> object controlled by this
      /// <see cref="JobViewController"/>.
      /// </summary>
      /// <value>The display.</value>
      public IJobViewDisplay Display
      {
         get
         {
            return mDisplay;
         }
         set
         {
            // Removes every handler from the previous display before the new one is attached.
            if (mDisplay != null)
            {
               // Remove existing connections.
               mDisplay.StateChanged -= DisplayStateChanged;
               mDisplay.CurrentCellChanged -= CurrentCellChanged;
               mDisplay.SelectedRangeChanged -= SelectedRangeChanged;
               mDisplay.StatusInformationChanged -= StatusInformationChanged;
               mDisplay.UserDialogStateChanged -= DisplayUserDialogStateChanged;
               mDisplay.ReadOnlyChanged -= DisplayReadOnlyChanged;
               mDisplay.PlayActiveChanged -= PlayActive;
            }

            mDisplay = value;

            if (mDisplay != null)
            {
               // Add new connections.
               mDisplay.StateChanged += DisplayStateChanged;
               mDisplay.CurrentCellChanged += CurrentCellChanged;
               mDisplay.SelectedRangeChanged += SelectedRangeChanged;
               mDisplay.StatusInformationChanged += StatusInformationChanged;
               mDisplay.UserDialogStateChanged += DisplayUserDialogStateChanged;
               mDisplay.ReadOnlyChanged += DisplayReadOnlyChanged;
               mDisplay.PlayActiveChanged += PlayActive;

               // Initialize to current display state.
               OnDisplayStateChanged(mDisplay.State, mDisplay.UserDialogState, false);
               // This five-argument call reaches the public overload, so false is taken as the
               // hidden flag, the cached expression and state are reused, and the edit menu is
               // refreshed here as well.
               OnCurrentCellChanged(mDisplay.CurrentCell, mCurrentCellExpression, mCurrentCellState, mCurrentCellNotEmpty,
                  false);
               // Keeps the cached non-empty flag. The three-argument call reaches the private
               // overload with update set to false.
               OnSelectedRangeChanged(mDisplay.SelectedRange, mHasNonEmptyCell, false);
               // Writes the display's own grid opacity back through the same path OnOpacityChanged
               // uses.
               OnOpacityChangedPrivate(mDisplay.GridOpacity);
               OnStatusInformationChanged(mDisplay.StatusInformation, mDisplay.StatusInformationState);
               OnReadOnlyChanged(mDisplay.ReadOnly);
               UpdateEditMenu();
            }
         }
      }

      #endregion Properties

      #region Events

      /// <summary>
      /// The comparison must run before OnStateChanged replaces mState. A move from NotConnected to
      /// any connected state reloads sensor settings, access rights and the title.
      /// </summary>
      private void StateChangedEvent(object sender, SolmetorStateChangedEventArgs e)
      {
         // If the config has changed, fire the OnSensorChanged event.
         if (mState == SolmetorInSightState.NotConnected && mInSight.State != SolmetorInSightState.NotConnected)
         {
            SolmetorSettings settings = mInSight.Sensor.GetSettings();
            OnSensorChanged(mInSight.Sensor.ModelNumber, mInSight.Sensor.Version, settings.SntpSupported,
               settings.SerialPortSupported(0), settings.SerialPortSupported(1),
               mInSight.Sensor.ProcessorConstants.SpreadsheetRows,
               mInSight.Sensor.ProcessorConstants.SpreadsheetColumns, mInSight.Sensor.ProcessorConstants.IsOpcSupported);
            OnAccessChanged();
            UpdateTitleBar(true, true);
         }

         // When disconnected, the online flags and I/O status are forced to false and None instead
         // of being read from the object.
         if (e.State == SolmetorInSightState.NotConnected)
         {
            OnStateChanged(e.State, false, false, false, SolmetorIOStatus.None);
            return;
         }

         OnStateChanged(e.State, mInSight.SoftOnline, mInSight.NativeOnline,
            mInSight.DiscreteOnline, mIsp.IOStatus);
      }

      /// <summary>
      /// Called when [sensor changed].
      /// </summary>
      /// <param name="modelNumber">The model number.</param>
      /// <param name="version">The version.</param>
      /// <param name="sntpSupported">if set to <c>true</c> [SNTP supported].</param>
      /// <param name="serialPort0Supported">if set to <c>true</c> [serial port0 supported].</param>
      /// <param name="serialPort1Supported">if set to <c>true</c> [serial port1 supported].</param>
      ///  <param name="spreadsheetRows">Number of rows from the spreadsheet.</param>
      ///  <param name="spreadsheetColumns">Number of columns from the spreadsheet.</param>
      /// <param name="opcSupported">if set to <c>true</c> [OPC supported].</param>
      public void OnSensorChanged(string modelNumber, SolmetorHostVersion version, bool sntpSupported,
         bool serialPort0Supported, bool serialPort1Supported, int spreadsheetRows, int spreadsheetColumns, bool opcSupported)
      {
         // Stores the version that UpdateStatus checks against the shipped list. It also sets the
         // view's cell ceiling from a sensor query, which returns 0 when the query cannot run.
         mFirmwareVersion = version;
         mView.MaxAllocatedCells = GetActiveCellLimitFromSensor();
      }

      private void OnAccessChanged()
      {
         // All three rights default to false when no user is connected. Their positions in the
         // call below map them to config, image and edit permission.
         bool canConfigure = false;
         bool canEdit = false;
         bool canSaveAndRestore = false;
         if (InSight != null)
         {
            if (InSight.ConnectedUser != null)
            {
               canConfigure = InSight.ConnectedUser.HasVisiblePermission("IS.CFG");
               canEdit = InSight.ConnectedUser.HasModifyPermission("IS.IMAGE");
               canSaveAndRestore = InSight.ConnectedUser.HasModifyPermission("IS.EDITJOB");
            }
         }

         OnAccessChanged(mInSight.Access, canConfigure, canEdit, canSaveAndRestore);
      }

      /// <summary>
      /// Called when [access changed].
      /// </summary>
      /// <param name="access">The access.</param>
      /// <param name="configPermission">True if config tabs permitted.</param>
      /// <param name="imagePermission">True if image operations permitted.</param>
      /// <param name="editPermission">True if edit job operations permitted.</param>
      public void OnAccessChanged(SolmetorInSightSecurityAccess access, bool configPermission,
         bool imagePermission, bool editPermission)
      {
         mConfigPermission = configPermission;
         mImagePermission = imagePermission;
         mEditPermission = editPermission;
      }

      /// <summary>
      /// Called when [state changed].
      /// </summary>
      /// <param name="state">The state.</param>
      /// <param name="softOnline">if set to <c>true</c> [soft online].</param>
      /// <param name="nativeOnline">if set to <c>true</c> [native online].</param>
      /// <param name="discreteOnline">if set to <c>true</c> [discrete online].</param>
      /// <param name="ioStatus">The IO status.</param>
      public void OnStateChanged(SolmetorInSightState state, bool softOnline, bool nativeOnline, bool discreteOnline, SolmetorIOStatus ioStatus)
      {
         // The public overload always refreshes the palette, status and edit menu after storing
         // the state.
         OnStateChanged(state, softOnline, nativeOnline, discreteOnline, ioStatus, true);
      }

      // Handle the actual work of the OnStateChanged
      private void OnStateChanged(SolmetorInSightState state, bool softOnline, bool nativeOnline, bool discreteOnline, SolmetorIOStatus ioStatus, bool update)
      {
         // All five values are cached so UpdateStatus and UpdateEditMenu can work without querying
         // the sensor.
         mState = state;
         mSoftOnline = softOnline;
         mNativeOnline = nativeOnline;
         mDiscreteOnline = discreteOnline;
         mIoStatus = ioStatus;

         if (update)
         {
            UpdateToolPalette();
            UpdateStatus();
            UpdateEditMenu();
         }
      }

      private void LiveChangedEvent(object sender, EventArgs args)
      {
         // Reads the current live flag from the object and not from the event arguments.
         OnLiveChanged(mInSight.LiveAcquisition);
      }

      /// <summary>
      /// Called when [live changed].
      /// </summary>
      /// <param name="live">if set to <c>true</c> [live].</param>
      public void OnLiveChanged(bool live)
      {
         OnLiveChanged(live, true);
      }

      private void OnLiveChanged(bool live, bool update)
      {
         mLive = live;
         if (update)
         {
            UpdateStatus();
            UpdateEditMenu();
         }
      }

      /// <summary>
      /// Gets the model number text by removing
      /// PC- from the front of the string.
      /// </summary>
      /// <param name="modelNumber">The model number.</param>
      /// <returns>The model number text.</returns>
      public static string GetModelNumberText(string modelNumber)
      {
         // Replace removes every "PC-" occurrence. For example, "PC-1234" gives "1234". A result
         // that still starts with "PC", such as "PCX", becomes the name of EmulatorMode.Direct.
         var modelNumberText = modelNumber;
         modelNumberText = modelNumberText.Replace("PC-", String.Empty);
         modelNumberText = modelNumberText.StartsWith("PC") ? EmulatorMode.Direct.ToString() : modelNumberText;
         return modelNumberText;
      }

      private void UpdateTitleBar(bool checkHost, bool checkJob)
      {
         // The view text is written only when the host or job part actually changes.
         bool changed = false;
         if (checkHost)
         {
            // See if the host name has changed.
            string hostName = null;
            if ((mInSight != null) && (mInSight.State != SolmetorInSightState.NotConnected))
            {
               // The host part is the format HostNameDialogTitle applied to the host name and the
               // model text. That formatted text is what mHostName later holds.
               hostName = mInSight.Sensor.GetSettings().NetworkSettings.HostName;
               if (!String.IsNullOrEmpty(hostName))
               {
                  string modelNumberText = GetModelNumberText(mInSight.Sensor.ModelNumber);
                  hostName = String.Format(Cognex.InSight.JobView.Resources.JobView.HostNameDialogTitle,
                     hostName, modelNumberText);
               }
            }

            // Empty strings become null, so an empty and a missing name compare as equal and do
            // not count as a change.
            if (String.IsNullOrEmpty(hostName))
            {
               hostName = null;
            }

            if (mHostName != hostName)
            {
               // Changed
               mHostName = hostName;
               changed = true;
            }
         }

         if (checkJob)
         {
            // See if the job name has changed.
            string jobName = null;
            if ((mInSight != null) && (mInSight.Results != null) && (mInSight.Results.JobInfo != null))
            {
               // The guard tests Results.JobInfo, and the name is then read from the JobInfo
               // property of the object.
               jobName = mInSight.JobInfo.ActiveJobFile;
            }

            if (String.IsNullOrEmpty(jobName))
            {
               jobName = null;
            }

            if (mJobName != jobName)
            {
               // Changed.
               mJobName = jobName;
               changed = true;
            }
         }

         if (changed)
         {
            string text = mView.FormName;
            // Without a host the title is the form name. With a host it is the formatted host text
            // combined with the job name, or with the form name when no job is active.
            if (!String.IsNullOrEmpty(mHostName))
            {
               if (!String.IsNullOrEmpty(mJobName))
               {
                  text = String.Format(Cognex.InSight.JobView.Resources.JobView.HostNameDialogTitle,
                     mHostName, mJobName);
               }
               else
               {
                  text = String.Format(Cognex.InSight.JobView.Resources.JobView.HostNameDialogTitle,
                     mHostName, mView.FormName);
               }
            }

            mView.Text = text;
         }
      }

      private void ResultsChangedEvent(object sender, EventArgs e)
      {
         if (mInSight != null)
         {
            UpdateTitleBar(false, true);
            // Recomputes the non-empty flag for the current selection against the new results.
            mHasNonEmptyCell = HasNonEmptyCell(InSight.Results);
            if (mInSight.Results != null && mInSight.Results.JobExecutionInfo != null)
            {
               float jobTime = InSight.Results.JobExecutionInfo.JobTime;
               float additionalTime = InSight.Results.JobExecutionInfo.LastJobDuration;

               // The total is shown only when a post-job duration is reported. For example, a job
               // time of 12.5 plus 3.0 gives 15.5. A duration of zero or less clears the total.
               if (additionalTime > 0)
               {
                  mView.TotalJobTime =
                     string.Format(Cognex.InSight.JobView.Resources.JobView.JobAndPostJobTimeFormat,
                        (jobTime + additionalTime));
               }
               else
               {
                  mView.TotalJobTime = string.Empty;
               }

               mView.Time = string.Format(Cognex.InSight.JobView.Resources.JobView.JobTimeFormat, jobTime);
            }
            else
            {
               mView.Time = string.Empty;
               mView.TotalJobTime = string.Empty;
            }

            // New results can change the current cell's expression, state or visibility, so the
            // cell data is read again.
            CurrentCellChanged();
         }
      }

      private void DisplayStateChanged(object sender, EventArgs e)
      {
         // Pairs the display's new state with the cached user-dialog state. The handler below does
         // the reverse.
         OnDisplayStateChanged(mDisplay.State, mUserDialogState);
      }

      private void DisplayUserDialogStateChanged(object sender, EventArgs e)
      {
         OnDisplayStateChanged(mDisplayState, mDisplay.UserDialogState);
      }

      /// <summary>
      /// Called when [display state changed].
      /// </summary>
      /// <param name="displayState">State of the display.</param>
      /// <param name="userDialogState">State of the user dialog.</param>
      public void OnDisplayStateChanged(SolmetorDisplayState displayState, SolmetorDisplayState userDialogState)
      {
         OnDisplayStateChanged(displayState, userDialogState, true);
      }

      private void OnDisplayStateChanged(SolmetorDisplayState displayState, SolmetorDisplayState userDialogState, bool update)
      {
         // Only a change in either value is stored, and only then is the edit menu refreshed.
         if (mDisplayState != displayState || mUserDialogState != userDialogState)
         {
            mDisplayState = displayState;
            mUserDialogState = userDialogState;
            if (update)
            {
               UpdateEditMenu();
            }
         }
      }

      private void PlayActive(object sender, EventArgs e)
      {
         UpdateEditMenu();
      }

      private void SelectedRangeChanged(object sender, EventArgs e)
      {
         // The four hide/unhide flags are passed as false. The public overload forwards only the
         // range and the non-empty flag.
         OnSelectedRangeChanged(mDisplay.SelectedRange, HasNonEmptyCell(), false, false, false, false);
      }

      /// <summary>
      /// Called when [selected range changed].
      /// </summary>
      /// <param name="range">The range.</param>
      /// <param name="hasNonEmptyCell">if set to <c>true</c> [has non empty cell].</param>
      /// <param name="canHideRows">if set to <c>true</c> [can hide rows].</param>
      /// <param name="canUnhideRows">if set to <c>true</c> [can unhide rows].</param>
      /// <param name="canHideCols">if set to <c>true</c> [can hide cols].</param>
      /// <param name="canUnhideCols">if set to <c>true</c> [can unhide cols].</param>
      public void OnSelectedRangeChanged(SolmetorCellRange range, bool hasNonEmptyCell, bool canHideRows, bool canUnhideRows, bool canHideCols, bool canUnhideCols)
      {
         OnSelectedRangeChanged(range, hasNonEmptyCell, true);
      }

      private void OnSelectedRangeChanged(SolmetorCellRange range, bool hasNonEmptyCell, bool update)
      {
         mSelectedRange = range;
         mHasNonEmptyCell = hasNonEmptyCell;
         // A range with zero rows or columns counts as touching A0, as does any range containing
         // (0, 0). Either case disables insertion.
         if (mSelectedRange.Rows == 0 || mSelectedRange.Columns == 0)
         {
            mA0Selected = true;
         }
         else
         {
            mA0Selected = mSelectedRange.Contains(0, 0);
         }

         if (update)
         {
            UpdateEditMenu();
            UpdateStatus();
         }
      }

      /// <summary>
      /// Scans the display's selected range, first and last row and column inclusive, for any cell
      /// that is not null. For example, rows 2 to 3 by columns 0 to 1 checks four cells. The result
      /// is false without a display or results.
      /// </summary>
      private bool HasNonEmptyCell(SolmetorResultSet results)
      {
         bool hasNonEmptyCell = false;
         if ((mDisplay != null) && (mInSight.Results != null))
         {
            for (int r = mDisplay.SelectedRange.Row; r <= mDisplay.SelectedRange.LastRow; ++r)
            {
               for (int c = mDisplay.SelectedRange.Column; c <= mDisplay.SelectedRange.LastColumn; ++c)
               {
                  if (null != results.Cells.GetCell(r, c))
                  {
                     hasNonEmptyCell = true;
                     // The break leaves only the column loop. The row loop goes on, but the result
                     // stays true.
                     break;
                  }
               }
            }
         }

         return hasNonEmptyCell;
      }

      private bool HasNonEmptyCell()
      {
         // With no InSight assigned there are no results to scan, so the answer is false.
         if (mInSight is null)
         {
            return false;
         }

         return HasNonEmptyCell(mInSight.Results);
      }

      private void CurrentCellChanged(object sender, EventArgs e)
      {
         CurrentCellChanged();
      }

      private void CurrentCellChanged()
      {
         // Is the display available?
         if (mDisplay != null)
         {
            // Get the current cell.
            bool notEmpty = false;
            string cellExpression = string.Empty;
            string cellState = string.Empty;
            bool hidden = false;
            // Without results the cell is reported as empty, with an empty expression and state,
            // and not hidden.
            if (mInSight != null && mInSight.Results != null)
            {
               SolmetorCell cell = mInSight.Results.Cells[mDisplay.CurrentCell];
               if (cell != null)
               {
                  notEmpty = true;
                  string value = cell.GetExpression();
                  if (value != null)
                  {
                     cellExpression = value;
                  }

                  // A state reference takes precedence. A disabled cell without one gets the state
                  // "0". Otherwise the state stays empty.
                  if (cell.CellStateReference != null)
                  {
                     cellState = cell.CellStateReference;
                  }
                  else if (!cell.Enabled)
                  {
                     cellState = "0";
                  }

                  hidden = cell.Hidden;
               }
            }

            OnCurrentCellChanged(mDisplay.CurrentCell, cellExpression, cellState, notEmpty, hidden);
         }
      }

      /// <summary>
      /// Called when [current cell changed].
      /// </summary>
      /// <param name="currentCell">The current cell.</param>
      /// <param name="cellExpr">The cell expr.</param>
      /// <param name="cellState">State of the cell.</param>
      /// <param name="notEmpty">True if the cell isn't empty.</param>
      /// <param name="hidden">True if the cell is hidden.</param>
      public void OnCurrentCellChanged(SolmetorCellLocation currentCell, string cellExpr, string cellState, bool notEmpty, bool hidden)
      {
         OnCurrentCellChanged(currentCell, cellExpr, cellState, notEmpty, hidden, true);
      }

      private void OnCurrentCellChanged(SolmetorCellLocation currentCell, string cellExpr, string cellState, bool notEmpty, bool hidden, bool update)
      {
         mCurrentCell = currentCell;
         mCurrentCellExpression = cellExpr;
         mCurrentCellState = cellState;
         mCurrentCellNotEmpty = notEmpty;
         mCurrentCellHidden = hidden;
         mView.CurrentCell = mCurrentCell;
         // A non-empty state gets the prefix " if ". For example, the reference "A5" shows as " if
         // A5" and a disabled cell as " if 0". An empty state is shown as empty.
         mView.CellState = (mCurrentCellState.Length > 0) ? " if " + mCurrentCellState : mCurrentCellState;

         if (update)
         {
            UpdateEditMenu();

            // Only call status changed if our expression count changed.
            if (mIsp != null && mIsp.State != SolmetorInSightState.NotConnected && mIsp.JobAvailableCells.AvailableCells != mLastAvailableCells)
            {
               UpdateStatus();
            }
         }
      }

      /// <summary>
      /// Called when [opacity changed].
      /// </summary>
      /// <param name="opacity">The opacity.</param>
      public void OnOpacityChanged(double opacity)
      {
         OnOpacityChangedPrivate(opacity);
      }

      private void OnOpacityChangedPrivate(double opacity)
      {
         // Writes directly to mDisplay, so this must not be called while no display is attached.
         mDisplay.GridOpacity = opacity;
      }

      /// <summary>
      /// Called when [status information changed].
      /// </summary>
      /// <param name="subject">The subject.</param>
      /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
      /// <remarks>This method handles the
      /// <see cref="SolmetorJobViewDisplay.StatusInformationChanged" /> event.</remarks>
      private void StatusInformationChanged(object subject, EventArgs e)
      {
         OnStatusInformationChanged(mDisplay.StatusInformation, mDisplay.StatusInformationState);
      }

      private void OnStatusInformationChanged(string statusInformation, Cognex.InSight.Controls.Display.SolmetorStatusInformationState state)
      {
         StatusMode mode = StatusMode.Default;
         // Only the Error state maps to the error mode. Every other state is shown in the default
         // mode.
         if (state == SolmetorStatusInformationState.Error)
         {
            mode = StatusMode.Error;
         }

         mView.SetStatusInformation(statusInformation, mode);
      }

      internal void OnReadOnlyChanged(bool readOnly)
      {
         // The display's read-only flag becomes the view's queued-results indicator.
         mView.ShowingQueuedResults = readOnly;
      }

      private static SolmetorHostVersion SafeParseVersion(string version)
      {
         try
         {
            // Parse failures are logged and turned into null, so FirmwareVersions can filter out
            // entries it cannot read.
            return SolmetorHostVersion.Parse(version);
         }
         catch (Exception ex)
         {
            ExceptionHelper.LogAndDebug(ex);
            return null;
         }
      }

      private static IEnumerable<SolmetorHostVersion> FirmwareVersions
      {
         get
         {
            // Fills the shared assembly version once. If reading it throws, the field stays null
            // and no extra revisions are added below.
            if (sIseVer == null)
            {
               try
               {
                  Version iseVersion = Assembly.GetExecutingAssembly().GetName().Version;
                  sIseVer = new SolmetorHostVersion(iseVersion.Major, iseVersion.Minor, iseVersion.Revision, 0, 0);
               }
               catch (Exception)
               {
               }
            }

            // Yields each parseable listed version. A listed version that matches the assembly's
            // major and minor is followed by every later revision up to the assembly's revision.
            // For example, 6.3.1 with assembly 6.3.4 yields 6.3.1, 6.3.2, 6.3.3 and 6.3.4.
            foreach (SolmetorHostVersion version in Cognex.Explorer.InSight.EmulatorModeGeneration.Versions
               .Select(SafeParseVersion)
               .Where(v => v != null))
            {
               yield return version;
               if (sIseVer != null && version.Major == sIseVer.Major && version.Minor == sIseVer.Minor)
               {
                  for (int i = version.Revision + 1; i <= sIseVer.Revision; i++)
                  {
                     yield return new SolmetorHostVersion(version.Major, version.Minor, i, 0, 0);
                  }
               }
            }
         }
      }

      private static bool IsShippedFirmware(SolmetorHostVersion firmwareVersion)
      {
         // A version counts as shipped when the full sequence holds one with equal major, minor
         // and revision. The sequence is built again on each call.
         return FirmwareVersions
            .Where(version => version.Major == firmwareVersion.Major)
            .Where(version => version.Minor == firmwareVersion.Minor)
            .Where(version => version.Revision == firmwareVersion.Revision)
            .FirstOrDefault() != null;
      }

      /// <summary>
      /// The warning image is created on first use and shared by every controller.
      /// </summary>
      private static Lazy<Bitmap> sVersionMismatchBitmap = new Lazy<Bitmap>(CreateVersionMismatchBitmap);

      private static Bitmap CreateVersionMismatchBitmap()
      {
         // Draws the system warning icon scaled to the small-icon size.
         Size size = SystemInformation.SmallIconSize;
         Bitmap img = new Bitmap(size.Width, size.Height);
         using (Graphics g = Graphics.FromImage(img))
         {
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.DrawIcon(SystemIcons.Warning, new Rectangle(Point.Empty, size));
         }
         return img;
      }

      #endregion Events

      #region Misc

      [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Display toolbar error only")]
      private void UpdateStatus()
      {
         // Chooses the state text from the cached fields. In the Offline state, the soft-online
         // flag with the native and discrete flags picks a warning, the live text, or the
         // offline/program text. The configuration flag picks the run-mode wording.
         switch (mState)
         {
            case SolmetorInSightState.NotConnected:
               mView.SetStateInformation(Cognex.InSight.JobView.Resources.JobView.Disconnected, StatusMode.Default);
               break;
            case SolmetorInSightState.Offline:
               // When soft, native and discrete are all online, none of these branches sets a
               // state text.
               if (mSoftOnline)
               {
                  if (!mNativeOnline)
                  {
                     string value = TelvarenApplication.Configuration.UseRunModeTerminology
                        ? Cognex.InSight.JobView.Resources.JobView.NativeRunMode
                        : Cognex.InSight.JobView.Resources.JobView.NativeOnline;
                     mView.SetStateInformation(value, StatusMode.Warning);
                  }
                  else if (!mDiscreteOnline)
                  {
                     string value = TelvarenApplication.Configuration.UseRunModeTerminology
                        ? Cognex.InSight.JobView.Resources.JobView.DiscreteRunMode
                        : Cognex.InSight.JobView.Resources.JobView.DiscreteOnline;
                     mView.SetStateInformation(value, StatusMode.Warning);
                  }
               }
               else
               {
                  if (mLive)
                  {
                     mView.SetStateInformation(Cognex.InSight.JobView.Resources.JobView.Live, StatusMode.Live);
                  }
                  else
                  {
                     string value = TelvarenApplication.Configuration.UseRunModeTerminology
                        ? Cognex.InSight.JobView.Resources.JobView.ProgramMode
                        : Cognex.InSight.JobView.Resources.JobView.Offline;
                     mView.SetStateInformation(value, StatusMode.Default);
                  }
               }
               break;
            case SolmetorInSightState.Online:
               {
                  string value = TelvarenApplication.Configuration.UseRunModeTerminology
                     ? Cognex.InSight.JobView.Resources.JobView.RunMode
                     : Cognex.InSight.JobView.Resources.JobView.Online;
                  mView.SetStateInformation(value, StatusMode.Info);
                  break;
               }
         }

         // Skipped until a sensor version has been stored. For a shipped version, an empty warning
         // and a null icon are sent.
         if (mFirmwareVersion != null)
         {
            string warning = string.Empty;
            Bitmap firmwareMismatchIcon = null;

            if (!IsShippedFirmware(mFirmwareVersion))
            {
               // Formats the major part as is and the minor and revision parts with two digits.
               // For example, 6, 3, 1 becomes "6.03.01".
               System.Func<SolmetorHostVersion, string> versionFormat = version =>
                  string.Format(CultureInfo.InvariantCulture, "{0}.{1:D2}.{2:D2}",
                     version.Major, version.Minor, version.Revision);
               warning = string.Format(Cognex.InSight.JobView.Resources.JobView.FirmwareVersionMismatch,
                  versionFormat(mIseVersion), versionFormat(mFirmwareVersion));
               firmwareMismatchIcon = sVersionMismatchBitmap.Value;
            }

            mView.SetVersionMismatch(warning, firmwareMismatchIcon);
         }

         // I/O status is shown only while connected. A disconnected state clears the I/O text.
         if (mState != SolmetorInSightState.NotConnected)
         {
            switch (mIoStatus)
            {
               case SolmetorIOStatus.Faulted:
                  mView.SetIOInformation(Cognex.InSight.JobView.Resources.JobView.IO_NotResponding, StatusMode.Warning);
                  break;
               case SolmetorIOStatus.OK:
                  mView.SetIOInformation(Cognex.InSight.JobView.Resources.JobView.IO_Ok, StatusMode.Info);
                  break;
               case SolmetorIOStatus.None:
                  mView.SetIOInformation(string.Empty, StatusMode.Default);
                  break;
            }
         }
         else
         {
            mView.SetIOInformation(string.Empty, StatusMode.Default);
         }

         if ((mInSight != null && mInSight.State != SolmetorInSightState.NotConnected) && (mIsp != null))
         {
            // Set available cells.
            try
            {
               // A network or not-connected failure shows 0. mLastAvailableCells then keeps its
               // previous value.
               mView.AvailableCells = mIsp.JobAvailableCells.AvailableCells;
               mLastAvailableCells = mIsp.JobAvailableCells.AvailableCells;
            }
            catch (SolmetorNetworkException ex)
            {
               Trace.TraceError("JobAvaialableCells Network error: {0}", ex.Message);
               mView.AvailableCells = 0;
            }
            catch (SolmetorNotConnectedException ex)
            {
               Trace.TraceError("JobAvaialableCells NotConnected error: {0}", ex.Message);
               mView.AvailableCells = 0;
            }
         }
      }

      private int GetActiveCellLimitFromSensor()
      {
         int availableCells = 0;

         try
         {
            // Queries the sensor's active cell limit and reads the first space-separated token as
            // the number. For example, "120 x" gives 120. The result stays 0 when disconnected or
            // on a network or format error.
            if (mIsp != null && mIsp.State != SolmetorInSightState.NotConnected)
            {
               EvMessageHandler evMessageHandler = mIsp.EvMessageHandler;
               string output = evMessageHandler.SendEvCommandAndGetResponse("GetSystemConfig(\"ActiveCellLimit\")");
               string[] outputParts = output.Split(' ');
               availableCells = Convert.ToInt32(outputParts[0]);
            }
         }
         catch (SolmetorNetworkException ex)
         {
            Trace.TraceError("ActiveCellLimit error: {0}", ex.Message);
         }
         catch (FormatException ex)
         {
            Trace.TraceError("ActiveCellLimit error: {0}", ex.Message);
         }

         return availableCells;
      }

      private void UpdateToolPalette()
      {
         // A disconnected state switches the palette to true. Offline and Online switch it to
         // false. Other states leave it unchanged.
         switch (mState)
         {
            case SolmetorInSightState.NotConnected:
               mView.ChangeToolPalette(true);
               break;
            case SolmetorInSightState.Offline:
            case SolmetorInSightState.Online:
               mView.ChangeToolPalette(false);
               break;
         }
      }

      private void UpdateNetworkTree()
      {
         // The view changes the sensor icon only when the sensor and its local address are known.
         // The ID is built from system type, host name, MAC and local IP.
         if (InSight != null && InSight.Sensor != null && InSight.LocalIPAddress != null)
         {
            var id = SolmetorSensor.GetSensorID(InSight.Sensor.SystemType, InSight.Sensor.HostName, InSight.Sensor.MacAddress, InSight.LocalIPAddress.ToString());
            var bOnline = (mState != SolmetorInSightState.NotConnected);
            mView.ChangeSensorIcon(id, bOnline);
         }
      }

      private void UpdateEditMenu()
      {
         // Offline here means the Offline state without soft online. For example, Offline, not
         // soft online, display Normal, not live, edit permission, no playback and no repeating
         // trigger enables the tools palette.
         bool offline = mState == SolmetorInSightState.Offline && !mSoftOnline;
         bool displayIdle = mDisplayState == SolmetorDisplayState.Normal;
         bool userDialogIdle = mUserDialogState == SolmetorDisplayState.Normal;
         bool readOnlyMode = mDisplayState == SolmetorDisplayState.ReadOnly;
         bool connected = mState != SolmetorInSightState.NotConnected;
         // The test-run state is read from a fresh internal client. Without an InSight it counts
         // as not running.
         bool testRunning = InSight == null ? false : InSight.GetInternalIsp().TestRunState.IsRunning();
         bool playActive = mDisplay != null && mDisplay.Recorder != null && mDisplay.Recorder.PlayActive;
         bool playbackAllowed = mDisplay != null && mDisplay.Recorder != null && mDisplay.Recorder.PlaybackAllowed;
         bool repeatingTrigger = mDisplay != null && mDisplay.RepeatingTriggerActive;

         // Evaluation stops at the first false term, so InSight.ResultsQueue is read only after
         // the connection and offline checks pass.
         mView.ResultsQueueSettingsEnabled = ((connected && offline)
            && !mLive && !testRunning && InSight.ResultsQueue.IsAvailable) && displayIdle && mConfigPermission;
         // The filmstrip needs a connection and image permission, plus either an available results
         // queue or playback allowed by the recorder.
         mView.ViewFilmstripEnabled = connected && (InSight.ResultsQueue.IsAvailable || playbackAllowed) && mImagePermission;
         mView.ViewFocusMetricEnabled = (mLive && connected);
         mView.PaletteToolsEnabled = (offline && displayIdle) && !mLive && mEditPermission && !playActive && !repeatingTrigger;
         mView.PaletteGraphicsEnabled = offline && (displayIdle || userDialogIdle) && !mLive && mEditPermission && !playActive && !repeatingTrigger;
         // Insertion is blocked additionally while the selection touches A0 or the current cell is
         // hidden.
         mView.PaletteInsertEnabled = offline && (displayIdle || userDialogIdle) && !mLive &&
            mEditPermission && !mA0Selected && !playActive && !mCurrentCellHidden && !repeatingTrigger;
         // The formula text is also allowed in read-only display mode, but never for a hidden
         // cell.
         mView.FormulaTextEnabled = offline && (displayIdle || readOnlyMode) && !mLive && !mCurrentCellHidden;
      }

      #endregion //Misc

      #region Commands

      /// <summary>
      /// Undo
      /// </summary>
      public void OnUndo()
      {
         // Goes through mIsp, which is set only while an InSight is assigned.
         mIsp.UndoHandler.Undo();
      }

      /// <summary>
      /// Redo
      /// </summary>
      public void OnRedo()
      {
         mIsp.UndoHandler.Redo();
      }

      private void SaveCompleted(object sender, SolmetorSaveCompletedEventArgs e)
      {
         // The file list is refreshed only after a successful save.
         if (e.Succeeded)
         {
            mView.UpdateFileList();
         }
      }
      #endregion //Commands

      private void SensorChanged(object sender, EventArgs e)
      {
         mView.SettingsChanged();
      }

      private void DisplayReadOnlyChanged(object sender, EventArgs e)
      {
         OnReadOnlyChanged(mDisplay.ReadOnly);
      }

      /// <inheritdoc />
      [SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly",
         Justification = "No finalizer needed.")]
      public void Dispose()
      {
         // Setting both properties to null runs their setters, which remove the handlers. Clearing
         // InSight also pushes the disconnected state into the view.
         Display = null;
         InSight = null;
      }
   }
}
