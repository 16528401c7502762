/*
 * Lets the user build an ordered list of systems to connect to, taken from systems found by
 * network discovery and from entries typed in by hand, and writes that list into the assigned
 * settings when the screen closes with OK. A one-second timer drives discovery. After the first
 * paint it obtains a discovery service and starts a search, then spends five ticks only refreshing
 * button states, then polls for the detected-system array and rebuilds the left list whenever a
 * different array arrives. Every change to either list ends in UpdateDetectedSystemsList, which
 * greys out detected systems that are already chosen, and in UpdateControls, which recomputes the
 * button states. Chosen entries are kept as copies of TelvarenSystemConnectionInfo, and edits go
 * through a details screen on a further copy, so a cancelled edit leaves the list unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Imaging;
using Cognex.VisionView.Common;

using TelvarenEthernetSettings = Cognex.Telvaren.Net.Implementation.TelvarenEthernetSettings;

namespace Cognex.Telvaren.VisionView.Controls
{
    /// <summary>
    /// Dialog for choosing which detected or manually entered systems to connect to, in order. The
    /// chosen list holds TelvarenSystemConnectionInfo copies, and they are written back to Settings
    /// only when the dialog closes with OK.
    /// </summary>
    public class TelvarenVisionViewSystemSelectionScreen : TelvarenScreen
    {
        /// <summary>
        /// Set by the first paint; the timer does not start discovery until this is true, so the
        /// search begins only once the screen is on display.
        /// </summary>
        private bool _painted;
        /// <summary>
        /// Becomes true on the first timer tick after painting, when the discovery service is
        /// obtained and its search started; later ticks move on to the countdown and polling.
        /// </summary>
        private bool _initalized;
        private TelvarenReferenceHandle<ITelvarenSystemDiscoveryService> _disco = new TelvarenReferenceHandle<ITelvarenSystemDiscoveryService>();
        private TelvarenVisionViewSettings _settings;
        /// <summary>
        /// The array last read from the discovery service. It is compared by reference on each
        /// poll, so the detected list is rebuilt only when the service returns a different array
        /// instance.
        /// </summary>
        private ITelvarenSystemInformation[] _lastDetectedSystems = new ITelvarenSystemInformation[0];
        /// <summary>
        /// Re-entrancy guard that is true while the detected list is being cleared or rebuilt;
        /// during that time UpdateDetectedSystemsList returns at once and SelectSystem refuses to
        /// add.
        /// </summary>
        private bool _updatingSystemList;
        /// <summary>
        /// Cap on the chosen list; adding from either source stops at this count. It is raised to
        /// the loaded count when the settings already hold more entries.
        /// </summary>
        private int _maxSelectedSystems;
        /// <summary>
        /// Chosen-list size above which the red warning label is shown; re-read from the current
        /// settings on every resize.
        /// </summary>
        private int _maxConnectedSystems;
        private Timer _refreshTimer;
        /// <summary>
        /// Ticks left in which the timer only refreshes button states and keeps Add and Refresh
        /// disabled; the Refresh button resets it to 5. At one tick per second this gives roughly
        /// five seconds before the detected list is first read.
        /// </summary>
        private int _refreshCountDown = 5;
        private TelvarenOKCancelPresenter _closePresenter;
        /// <summary>
        /// Manager obtained in the constructor and held until OnClosed disposes it.
        /// </summary>
        private ITelvarenSystemManager _sysman;
        /// <summary>
        /// Design-time top of the detected group, captured before any resize so that every layout
        /// pass starts both lists at the same height.
        /// </summary>
        private int _topOfLists;

        private IContainer components;
        private TelvarenListBox lstDetectedSystems;
        private TelvarenListBox lstChosenSystems;
        private TelvarenButton btnDetails;
        private TelvarenButton btnCancel;
        private TelvarenButton btnOk;
        private TelvarenButton btnRefresh;
        private TelvarenButton btnRemoveAll;
        private TelvarenButton btnRemove;
        private TelvarenButton btnAdd;
        private TelvarenButton btnMoveDown;
        private TelvarenButton btnAddOther;
        private TelvarenGroupBox grpSelectedSystems;
        private TelvarenLabel lblTitle;
        private TelvarenButton btnMoveUp;
        private TelvarenGroupBox grpDetectedSystems;
        private TelvarenGroupBox grpButtons;
        private TelvarenLabel lblCountWarning;

        /// <summary>
        /// The two limits are read before the first layout and button update because UpdateControls
        /// uses them. The detected list starts as a single non-selectable text row without a grid;
        /// the first reload clears it and turns grid and selection back on.
        /// </summary>
        public TelvarenVisionViewSystemSelectionScreen()
        {
            InitializeComponent();
            _maxSelectedSystems =
                TelvarenVisionViewSettings.CurrentSettings.MaxSelectedSystems;
            _maxConnectedSystems =
                TelvarenVisionViewSettings.CurrentSettings.MaxConnectedSystems;
            _topOfLists = grpDetectedSystems.Top;
            _closePresenter = new TelvarenOKCancelPresenter(this, btnOk, btnCancel);
            ResizeControls();
            UpdateControls();
            // The timer is enabled here, but its ticks do nothing until the first paint has set
            // _painted.
            _refreshTimer = new Timer();
            _refreshTimer.Interval = 1000;  // Once per second
            _refreshTimer.Tick += RefreshTimer_Tick;
            _refreshTimer.Enabled = true;

            lstDetectedSystems.ShowGrid = false;
            lstDetectedSystems.AllowSelection = false;
            lstDetectedSystems.AddTextItem(Strings.Detecting);

            Resize += OnSizeChanged;
            _sysman = TelvarenApplication.GetSystemManager();
        }

        /// <summary>
        /// Bounds may not match the final screen size until the screen is shown, so the first paint
        /// repeats the layout. It also sets the flag that lets the timer start discovery.
        /// </summary>
        protected override void OnPaint(ITelvarenSurface surface)
        {
            if (!_painted)
            {
                _painted = true;
                ResizeControls();
            }
            base.OnPaint(surface);
        }

        //----------------------------------------------------------------------
        // Get a new discovery service from the system manager
        //----------------------------------------------------------------------
        private void GetNewDiscoveryService()
        {
            // Release the previously obtained discovery service, if any,
            // so we drop our reference on it.
            _disco.Set(null);

            // The manager obtained here is disposed at the end of the block. The discovery service
            // it provided is kept in _disco until the next call, a Refresh, or Dispose releases
            // it.
            using (ITelvarenSystemManager manager = TelvarenApplication.GetSystemManager())
            {
                _disco.Attach((ITelvarenSystemDiscoveryService)
                              (((ITelvarenServiceProvider)manager)
                              .GetService(typeof(ITelvarenSystemDiscoveryService))));
            }
        }

        /// <summary>
        /// Runs once per second and moves through three stages: wait for the first paint, start
        /// discovery once, then five ticks of button updates followed by polling. Exceptions are
        /// logged and the timer stays enabled, so later ticks still run.
        /// </summary>
        private void RefreshTimer_Tick(
            object sender,
            EventArgs e)
        {
            try
            {
                if (!_initalized)
                {
                    if (!_painted)
                        return;
                    _initalized = true;
                    GetNewDiscoveryService();
                    // This first tick returns without polling, so the earliest read of detected
                    // systems comes only after the countdown ticks.
                    _disco.Get().RefreshDetectedSystems();
                    return;
                }
                if (_refreshCountDown > 0) // Whole screen refresh
                {
                    UpdateControls();
                    _refreshCountDown--;
                }
                else if (_settings is not null
                         && _disco.Get() is not null)
                {
                    var systems = _disco.Get().GetDetectedSystems();
                    // Reference comparison. A returned array equal in content but newly allocated
                    // still causes a rebuild, and that rebuild keeps the existing row objects
                    // through IsSame.
                    if (systems != _lastDetectedSystems) // Just list refresh
                    {
                        _lastDetectedSystems = systems;
                        // Passes true so the list is rebuilt from _lastDetectedSystems;
                        // UpdateControls follows because the Add button depends on the detected
                        // selection.
                        UpdateDetectedSystemsList(true);
                        UpdateControls();
                    }
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("RefreshTimer_Tick", ex);
            }
        }

        /// <summary>
        /// On OK each chosen entry is copied again into a new array that replaces
        /// ConnectedSystemsInfo, so later changes to the list items cannot reach the settings; this
        /// step expects Settings to have been assigned. The system manager from the constructor is
        /// disposed whatever the result.
        /// </summary>
        protected override void OnClosed()
        {
            if (DialogResult == TelvarenDialogResult.OK)
            {
                int count = 0;
                List<TelvarenSystemConnectionInfo> systemList =
                  new List<TelvarenSystemConnectionInfo>();
                foreach (var item in
                         lstChosenSystems.Items)
                {
                    TelvarenSystemConnectionInfo info =
                      (TelvarenSystemConnectionInfo)item;
                    systemList.Add(new TelvarenSystemConnectionInfo(info));
                    count++;
                }
                _settings.ConnectedSystemsInfo = systemList.ToArray();
            }
            if (_sysman is not null)
            {
                _sysman.Dispose();
                _sysman = null;
            }
            base.OnClosed();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_refreshTimer is not null)
                {
                    // The handler is detached and the timer disposed so that no further ticks
                    // reach this screen.
                    _refreshTimer.Tick -= RefreshTimer_Tick;
                    _refreshTimer.Dispose();
                    _refreshTimer = null;
                }

                _disco.Set(null); // Release system discovery service

                if (components is not null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnGotFocus(EventArgs e)
        {
        }

        /// <summary>
        /// Assigning loads the chosen list from the settings' entries. Each assignment appends to
        /// what the list already holds rather than replacing it.
        /// </summary>
        public TelvarenVisionViewSettings Settings
        {
            get
            {
                return _settings;
            }
            set
            {
                _settings = value;
                InitializeControlsFromSettings();
            }
        }

        /// <summary>
        /// The placeholder row is added while the guard is set, and Update() paints it at once
        /// because the network wait that follows blocks this thread. Only after that wait is a
        /// fresh discovery service obtained and asked to search. Resetting the countdown makes the
        /// timer disable Add and Refresh again and hold off polling for five ticks.
        /// </summary>
        private void btnRefresh_Click(
            object sender,
            EventArgs e)
        {
            _refreshCountDown = 5;
            try
            {
                lstDetectedSystems.BeginUpdate();
                _updatingSystemList = true;
                lstDetectedSystems.Clear();
                lstDetectedSystems.ShowGrid = false;
                lstDetectedSystems.AllowSelection = false;
                lstDetectedSystems.AddTextItem(Strings.Refreshing);
                lstDetectedSystems.EndUpdate();
                _updatingSystemList = false;
                UpdateControls();
                Update();
                // If a network error occured, wait for retry period
                INetworkService ns = (INetworkService)
                    TelvarenPlatformServices.GetPlatform().
                    GetService(typeof(INetworkService));
                // Discovery restarts only after this call returns. An exception here, or from the
                // cast above, is logged and leaves the placeholder row in place.
                ns.WaitForValidIPAddress(120, null);
                GetNewDiscoveryService();
                if (_disco.Get() is not null)
                {
                    _disco.Get().RefreshDetectedSystems();
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnRefresh_Click", ex);
            }
        }

        /// <summary>
        /// Both lists raise this on every selection change, so the button states always follow the
        /// current selection.
        /// </summary>
        private void SelectedSystemsChanged(
            object sender,
            System.EventArgs e)
        {
            try
            {
                UpdateControls();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("SelectedSystemsChanged", ex);
            }
        }

        /// <summary>
        /// Also runs on a double-click in the detected list. It copies each selected detected
        /// system into the chosen list, stops at the first one SelectSystem rejects, and then
        /// selects only the rows it appended. Example: with 2 chosen rows and 2 systems added,
        /// countBeforeSelect is 2 and countAfterSelect is 4, so rows 2 and 3 are selected and row 3
        /// is scrolled into view.
        /// </summary>
        private void btnSelectOne_Click(
            object sender,
            EventArgs e)
        {
            try
            {
                int countBeforeSelect = lstChosenSystems.Items.Count;

                lstChosenSystems.BeginUpdate();
                try
                {
                    // Clearing first means that after the add only the newly appended rows are
                    // selected.
                    lstChosenSystems.ClearAllSelections();

                    foreach (var item in lstDetectedSystems.SelectedItems)
                    {
                        ITelvarenSystemInformation systemInfo =
                            item as ITelvarenSystemInformation;
                        if (!SelectSystem(systemInfo))
                            break; // can't add any more
                        // Unselecting the copied item in the detected list keeps a second press
                        // from adding it again.
                        lstDetectedSystems.SelectItem(item, false);
                    }
                    // Ending and restarting the batch commits the additions before the new rows
                    // are selected by index.
                    lstChosenSystems.EndUpdate();
                    lstChosenSystems.BeginUpdate();
                    {
                        int countAfterSelect = lstChosenSystems.Items.Count;
                        for (int index = countBeforeSelect;
                          index < countAfterSelect;
                          ++index)
                        {
                            lstChosenSystems.SelectItem(
                              lstChosenSystems.Items[index], true);
                        }
                        lstChosenSystems.MakeRowVisible(countAfterSelect - 1, false);
                    }
                }
                finally
                {
                    lstChosenSystems.EndUpdate();
                    // Passing false leaves the detected rows as they are; each row is only
                    // re-enabled or greyed out to match the new chosen list.
                    UpdateDetectedSystemsList(false);
                    UpdateControls();
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnSelectOne_Click", ex);
            }
        }

        /// <summary>
        /// Removes every selected chosen row, then re-enables the matching detected systems through
        /// UpdateDetectedSystemsList.
        /// </summary>
        private void btnRemoveOne_Click(
            object sender,
            EventArgs e)
        {
            try
            {
                lstChosenSystems.BeginUpdate();
                try
                {
                    foreach (var item in lstChosenSystems.SelectedItems)
                    {
                        lstChosenSystems.Items.Remove(item);
                    }
                }
                finally
                {
                    lstChosenSystems.EndUpdate();
                    UpdateDetectedSystemsList(false);
                    UpdateControls();
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnRemoveOne_Click", ex);
            }
        }

        private void btnRemoveAll_Click(
            object sender,
            EventArgs e)
        {
            try
            {
                try
                {
                    // The finally block still re-enables detected rows and updates the buttons if
                    // Clear throws.
                    lstChosenSystems.Clear();
                }
                finally
                {
                    UpdateDetectedSystemsList(false);
                    UpdateControls();
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnRemoveAll_Click", ex);
            }
        }

        /// <summary>
        /// Moves the selected rows up one place as a block, but only when the first selected row is
        /// not already at the top. The loop assumes SelectedRows is in ascending order, as the
        /// check on its first element and UpdateControls also do, so each row lands above its
        /// former neighbour without disturbing rows already moved. Example: items A B C D with rows
        /// 1 and 3 selected become B A D C, and rows 0 and 2 (B and D) are then reselected.
        /// </summary>
        private void btnMoveUp_Click(
            object sender,
            EventArgs e)
        {
            try
            {
                lstChosenSystems.BeginUpdate();
                int[] rows = lstChosenSystems.SelectedRows;
                try
                {
                    if (rows[0] > 0) // check first row
                        // Process rows from low to high
                    {
                        foreach (int row in rows)
                        {
                            // Extract row
                            object item = lstChosenSystems.Items[row];
                            // Remove row
                            lstChosenSystems.Items.RemoveAt(row);
                            // Re-insert row one higher
                            lstChosenSystems.Items.Insert(row - 1, item);
                        }
                        // Extend selection of all rows
                        foreach (int row in rows)
                        {
                            lstChosenSystems.
                              SelectItem(lstChosenSystems.Items[row - 1], true);
                        }
                        lstChosenSystems.MakeRowVisible(rows[0] - 1, false);
                    }
                }
                finally
                {
                    lstChosenSystems.EndUpdate();
                    UpdateControls();
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnMoveUp_Click", ex);
            }
        }

        /// <summary>
        /// Mirror of move up. It runs only when the last selected row is at or above the
        /// second-to-last index, and rows are moved starting from the highest so that no moved row
        /// is shifted again. Example: A B C D with rows 0 and 2 selected gives maxRow 2; C moves to
        /// index 3, giving A B D C, then A moves to index 1, giving B A D C, and rows 3 and 1 (C
        /// and A) are reselected.
        /// </summary>
        private void btnMoveDown_Click(
            object sender,
            EventArgs e)
        {
            try
            {
                lstChosenSystems.BeginUpdate();
                int[] rows = lstChosenSystems.SelectedRows;
                // Don't move last row
                int maxRow = lstChosenSystems.Items.Count - 2;
                try
                {
                    int count = rows.Length;
                    // check last row
                    if (rows[count - 1] <= maxRow)
                        // Process rows from high to low
                    {
                        for (int ii = count - 1; ii >= 0; --ii)
                        {
                            int row = rows[ii];
                            // Extract row
                            object item = lstChosenSystems.Items[row];
                            // Remove row
                            lstChosenSystems.Items.Remove(item);
                            // Re-insert row one lower
                            lstChosenSystems.Items.Insert(row + 1, item);
                        }
                        // Extend selection of all rows
                        for (int ii = count - 1; ii >= 0; --ii)
                        {
                            lstChosenSystems.
                              SelectItem(lstChosenSystems.Items[rows[ii] + 1],
                              true);
                        }
                        lstChosenSystems.MakeRowVisible(rows[rows.Length - 1] + 1, false);
                    }
                }
                finally
                {
                    lstChosenSystems.EndUpdate();
                    UpdateControls();
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnMoveDown_Click", ex);
            }
        }

        /// <summary>
        /// Also runs on a double-click in the chosen list. The selected row's entry is copied, and
        /// the copy is put back at the same index and reselected only when editing ends with OK.
        /// Cancel, or a failed validation followed by Cancel, leaves the original entry untouched.
        /// </summary>
        private void btnDetails_Click(
            object sender,
            EventArgs e)
        {
            TelvarenSystemConnectionInfo systemInfo;

            try
            {
                // With zero or several selected rows nothing happens, matching UpdateControls,
                // which enables Details only for exactly one.
                if (1 != lstChosenSystems.SelectedRows.Length)
                    return;

                int idx = lstChosenSystems.SelectedRows[0];
                systemInfo =
                    lstChosenSystems.Items[idx] as
                    TelvarenSystemConnectionInfo;
                TelvarenSystemConnectionInfo copyInfo =
                  new TelvarenSystemConnectionInfo(systemInfo);

                // Display the Edit screen modally via our wrapper function
                EditSystemDetails(copyInfo, false, (TelvarenDialogResult result) =>
                  {
                      if (result == TelvarenDialogResult.OK)
                      {
                          lstChosenSystems.Items[idx] = copyInfo;
                          lstChosenSystems.SelectItemInRow(idx, true);
                      }
                  });
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnDetails_Click", ex);
            }
        }

        /// <summary>
        /// Creates an empty entry and appends it to the chosen list only if editing ends with OK.
        /// The detected rows are then refreshed so that a matching system is greyed out. Nothing
        /// happens when the chosen list is already full.
        /// </summary>
        private void btnManualEntry_Click(
            object sender,
            EventArgs e)
        {
            try
            {
                int count = lstChosenSystems.Items.Count;
                if (count >= _maxSelectedSystems)
                    return;

                TelvarenSystemConnectionInfo info = new TelvarenSystemConnectionInfo();
                // Display the Edit screen modally via our wrapper function
                EditSystemDetails(info, true, (TelvarenDialogResult result) =>
                  {
                      if (result == TelvarenDialogResult.OK)
                      {
                          lstChosenSystems.Items.Add(info);
                          UpdateDetectedSystemsList(false);
                          UpdateControls();
                      }
                  });
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnManualEntry_Click", ex);
            }
        }

        /// <summary>
        /// Shows the details screen on a copy of info and, on OK, validates the copy before writing
        /// it back into info with CopyFrom. A blank name or address, a name or address still ending
        /// in the default placeholder text, or an address changed to one already in the chosen list
        /// brings up a Retry/Cancel box. Retry calls this method again from the unchanged info, so
        /// the rejected edits are discarded; Cancel reports Cancel to onClosed. onClosed is not
        /// called when the details screen itself returns anything but OK, and a null info does
        /// nothing.
        /// </summary>
        private void EditSystemDetails(TelvarenSystemConnectionInfo info,
          bool bNew, TelvarenScreenClosedHandler onClosed)
        {
            if (info is not null)
            {
                TelvarenSystemConnectionInfo editInfo = new TelvarenSystemConnectionInfo(info);

                TelvarenVisionViewSystemDetailsScreen dlg =
                  new TelvarenVisionViewSystemDetailsScreen(editInfo, bNew);

                ScreenContainer.ShowScreen(dlg, (TelvarenDialogResult result) =>
                  {
                      if (result == TelvarenDialogResult.OK)
                      {
                          if (editInfo.DisplayName == string.Empty ||
                            editInfo.Address == string.Empty ||
                            editInfo.DisplayName.EndsWith(Strings.DefaultSystemDisplayName) ||
                            editInfo.Address.EndsWith(Strings.DefaultSystemAddress))
                          {
                              TelvarenMessageBox.Show(
                                this,
                                Strings.Error_SysNotDefined,
                                Strings.TryAgain,
                                MessageBoxButtons.RetryCancel,
                                (TelvarenDialogResult result2) =>
                                {
                                    if (result2 == TelvarenDialogResult.Retry)
                                    {
                                        EditSystemDetails(info, bNew, onClosed);
                                    }
                                    else
                                    {
                                        onClosed(TelvarenDialogResult.Cancel);
                                    }
                                });
                              return;
                          }
                          else if (info.Address != editInfo.Address &&
                            SystemIsSelected(editInfo))
                          {
                              TelvarenMessageBox.Show(
                                this,
                                Strings.Error_DuplicateSysAddress,
                                Strings.TryAgain,
                                MessageBoxButtons.RetryCancel,
                                (TelvarenDialogResult result2) =>
                                {
                                    if (result2 ==
                                    TelvarenDialogResult.Retry)
                                    {
                                        EditSystemDetails(info, bNew, onClosed);
                                    }
                                    else
                                    {
                                        onClosed(TelvarenDialogResult.Cancel);
                                    }
                                });
                              return;
                          }
                          info.CopyFrom(editInfo);
                          lstChosenSystems.Refresh();
                          onClosed(TelvarenDialogResult.OK);
                      }
                  });
            }
        }

        /// <summary>
        /// Copies each settings entry with a non-empty display name into the chosen list, so this
        /// screen never edits the settings' own objects. The limit is then raised to the loaded
        /// count. Example: with a limit of 4 and 6 stored entries it becomes 6, so all stored
        /// entries are kept, and both add buttons stay disabled because 6 is not below 6.
        /// </summary>
        private void InitializeControlsFromSettings()
        {
            int count = 0;
            lstChosenSystems.BeginUpdate();
            foreach (TelvarenSystemConnectionInfo info in
                     _settings.ConnectedSystemsInfo)
            {
                // ConnectedSystemsInfo may hold empty
                // TelvarenSystemConnectionInfo entries so only add non-empty.
                if (info.DisplayName.Length > 0)
                {
                    TelvarenSystemConnectionInfo newInfo =
                        new TelvarenSystemConnectionInfo(info);
                    lstChosenSystems.Items.Add(newInfo);
                    ++count;
                }
            }
            lstChosenSystems.EndUpdate();
            UpdateControls();
            _maxSelectedSystems =
                Math.Max(_maxSelectedSystems, lstChosenSystems.Items.Count);
        }

        /// <summary>
        /// Returns true when any chosen entry refers to the same system. Entries whose SystemType
        /// is an emulator match only on URL; all others match on Address, compared without regard
        /// to case. A null argument returns false.
        /// </summary>
        private bool SystemIsSelected(TelvarenSystemConnectionInfo detectedInfo)
        {
            if (detectedInfo is not null)
            {
                foreach (object item in lstChosenSystems.Items)
                {
                    TelvarenSystemConnectionInfo systemInfo =
                      item as TelvarenSystemConnectionInfo;
                    if (systemInfo.SystemType is not null
                      && systemInfo.SystemType.IsEmulator)
                    {
                        if (detectedInfo.URL == systemInfo.URL)
                            return true;
                        continue;
                    }
                    if (String.Compare(detectedInfo.Address,
                      systemInfo.Address.ToLower(), true) == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false only when nothing can be added: a null info, a list rebuild in progress,
        /// or a full chosen list. A system that is already chosen is skipped but still returns
        /// true, so the caller's loop goes on to the next one. The new entry takes only the name,
        /// address and model from the detected system.
        /// </summary>
        private bool SelectSystem(ITelvarenSystemInformation info)
        {
            if (info is null ||
              _updatingSystemList ||
              lstChosenSystems.Items.Count >= _maxSelectedSystems)
            {
                return false;
            }
            TelvarenSystemConnectionInfo newInfo = new TelvarenSystemConnectionInfo();
            newInfo.DisplayName = info.DisplayName;
            newInfo.Address = info.Address;
            newInfo.Model = info.Model;
            if (!SystemIsSelected(newInfo))
            {
                lstChosenSystems.Items.Add(newInfo);
            }
            return true;
        }

        /// <summary>
        /// With bReload true, rebuilds the detected list from _lastDetectedSystems in that order.
        /// For any system that IsSame finds already listed, the existing row object is reused; the
        /// other systems are added as new rows. With false the rows stay as they are. In both cases
        /// the first visible row is restored and each detected system that is already chosen is
        /// disabled.
        /// </summary>
        private void UpdateDetectedSystemsList(bool bReload)
        {
            if (_updatingSystemList)
            {
                return;
            }
            lstDetectedSystems.BeginUpdate();
            int firstVisibleRow;
            ITelvarenSystemInformation firstVisibleItem;
            try
            {
                // Save top index
                firstVisibleRow = lstDetectedSystems.FirstVisibleRow;
                firstVisibleItem =
                  lstDetectedSystems.FirstVisibleItem as ITelvarenSystemInformation;
            }
            catch
            {
                // If reading the scroll position throws, the list falls back to its top row.
                firstVisibleRow = 0;
                firstVisibleItem = null;
            }
            try
            {
                _updatingSystemList = true;
                if (bReload)
                {
                    lstDetectedSystems.ShowGrid = true;
                    lstDetectedSystems.AllowSelection = true;
                    // The detected row objects already on screen are collected before Clear so
                    // they can be put back in place of the new array's objects.
                    List<ITelvarenSystemInformation>
                      detected = new List<ITelvarenSystemInformation>();
                    // Capture list of detected systems already in list
                    foreach (var item in lstDetectedSystems.Items)
                    {
                        if (item is ITelvarenSystemInformation)
                        {
                            detected.Add(
                              item as ITelvarenSystemInformation);
                        }
                    }
                    // Now clear the list
                    lstDetectedSystems.Clear();
                    // Add all detected systems
                    int index = 0;
                    foreach (ITelvarenSystemInformation old in _lastDetectedSystems)
                    {
                        bool found = false;
                        foreach (ITelvarenSystemInformation already in detected)
                        {
                            // Is it already detected and in list?
                            if (IsSame(already, old))
                            {
                                // Remove it from the cached list
                                detected.Remove(already);
                                // Add it to list (in cached order)
                                lstDetectedSystems.Items.Add(already);
                                // Is it the previously first visible item?
                                if (firstVisibleRow > 0 &&
                                  IsSame(already, firstVisibleItem))
                                    firstVisibleRow = index;
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            // Add a newly detected system
                            lstDetectedSystems.Items.Add(old);
                        }
                        // index counts positions in the new array, and these equal row positions
                        // because exactly one row is added per entry.
                        ++index;
                    }
                }
            }
            finally
            {
                lstDetectedSystems.EndUpdate();
                _updatingSystemList = false;
                // Clamp. If the list shrank from 10 rows to 4, a saved row of 7 becomes 3; an
                // empty list gives -1, which Math.Max turns into 0.
                if (firstVisibleRow >= lstDetectedSystems.Items.Count)
                    firstVisibleRow = lstDetectedSystems.Items.Count - 1;
                // Restore last top index
                lstDetectedSystems.MakeRowVisible(
                  Math.Max(firstVisibleRow, 0),
                  true);
            }
            // Disable added systems that are in the selected list
            foreach (var item in lstDetectedSystems.Items)
            {
                // Each detected system becomes a temporary entry with name, address and model, so
                // SystemIsSelected applies the same match used when adding; the null check skips
                // plain text rows.
                ITelvarenSystemInformation detected =
                  item as ITelvarenSystemInformation;
                if (detected is not null)
                {
                    TelvarenSystemConnectionInfo compInfo =
                      new TelvarenSystemConnectionInfo();
                    compInfo.DisplayName = detected.DisplayName;
                    compInfo.Address = detected.Address;
                    compInfo.Model = detected.Model;
                    bool selected = SystemIsSelected(compInfo);
                    lstDetectedSystems.EnableItem(detected, !selected);
                }
            }
        }

        /// <summary>
        /// Sets each button's enabled state from the current counts and selection. Example: 3
        /// chosen with rows 0 and 1 selected turns Remove on, Move up off because the first
        /// selected row is 0, Move down on because row 1 is below 2, and Details off because two
        /// rows are selected. During the countdown Add and Refresh stay disabled. The warning
        /// appears once the chosen count exceeds the connected limit, for example 5 chosen with a
        /// limit of 4.
        /// </summary>
        private void UpdateControls()
        {
            if (IsDisposed) { return; }
            bool refreshing = (_refreshCountDown > 0);
            int countDetectedInList = lstDetectedSystems.Items.Count;
            int countDetectedSelected = lstDetectedSystems.SelectedItems.Length;
            int countChosen = lstChosenSystems.Items.Count;
            int countChosenSelected = lstChosenSystems.SelectedRows.Length;
            int maxSelected = _maxSelectedSystems;
            int firstChosenSelectedRow = countChosenSelected <= 0 ?
              0 : lstChosenSystems.SelectedRows[0];
            int lastChosenSelectedRow = countChosenSelected <= 0 ?
              0 : lstChosenSystems.SelectedRows[countChosenSelected - 1];
            btnAdd.Enabled = (!refreshing &&
                              (countDetectedSelected > 0 &&
                               countChosen < maxSelected));
            btnRemove.Enabled = (countChosenSelected > 0);
            btnRemoveAll.Enabled = (countChosen > 0);
            btnMoveUp.Enabled =
              (countChosenSelected > 0 && firstChosenSelectedRow > 0);
            btnMoveDown.Enabled =
              (countChosenSelected > 0 && lastChosenSelectedRow < countChosen - 1);
            btnDetails.Enabled = (countChosenSelected == 1);
            btnAddOther.Enabled = (countChosen < maxSelected);
            btnRefresh.Enabled = !refreshing;
            lblCountWarning.Text =
                string.Format(Strings.
                WarningOnly0SensorsWillConnectAtThisScreenSize,
                _maxConnectedSystems);
            lblCountWarning.Visible =
                (lstChosenSystems.Items.Count > _maxConnectedSystems);
        }

        /// <summary>
        /// Centres the middle button group horizontally and gives the two list groups the space on
        /// either side, 5 pixels from the buttons and 2 from the screen edges. Example: a width of
        /// 800 and a 200-wide button group put the buttons at x 300; the detected group then starts
        /// at x 2 with width 293, and the chosen group starts at x 505 with width 293. The chosen
        /// group is shorter by the OK button's height plus 1, and the null check skips layout if
        /// the controls do not exist yet.
        /// </summary>
        private void ResizeControls()
        {
            if (grpDetectedSystems is not null)
            {
                int clientWidth = Bounds.Width;
                int clientHeight = Bounds.Height;
                grpButtons.Bounds = new System.Drawing.Rectangle(
                  clientWidth / 2 - grpButtons.Width / 2,
                  _topOfLists + lstChosenSystems.Top,
                  grpButtons.Width, grpButtons.Height);
                grpDetectedSystems.Bounds = new System.Drawing.Rectangle(
                  2, _topOfLists,
                  grpButtons.Bounds.Left - 5 - 2,
                  clientHeight - _topOfLists);
                grpSelectedSystems.Bounds = new System.Drawing.Rectangle(
                  grpButtons.Right + 5,
                  _topOfLists,
                  clientWidth - grpButtons.Right - 2 - 5,
                  clientHeight - _topOfLists - btnOk.Height - 1);
            }
        }

        /// <summary>
        /// Two null references count as the same, and a single null does not. Both systems must
        /// carry Ethernet connection settings or the result is false, so a system without them
        /// never matches and becomes a new row on each reload. When both have them, all ten
        /// compared fields, including the Ethernet IP address, must be equal.
        /// </summary>
        private static bool IsSame(
          ITelvarenSystemInformation first,
          ITelvarenSystemInformation second)
        {
            if (first is null)
                return second is null;
            if (second is null)
                return false;
            TelvarenEthernetSettings firstEth = first.ConnectionSettings as TelvarenEthernetSettings;
            TelvarenEthernetSettings secondEth = second.ConnectionSettings as TelvarenEthernetSettings;

            if (first is not null && second is not null && firstEth is not null &&
                secondEth is not null)
            {
                bool matched = first.Address == second.Address &&
                firstEth.IpAddress == secondEth.IpAddress &&
                first.Model == second.Model &&
                first.SerialNumber == second.SerialNumber &&
                first.SoftwareVersion == second.SoftwareVersion &&
                first.Comments == second.Comments &&
                first.DeviceID == second.DeviceID &&
                first.BrowseName == second.BrowseName &&
                first.DisplayName == second.DisplayName &&
                first.Description == second.Description;
                return matched;
            }
            return false;
        }

        /// <summary>
        /// Redoes the layout on every resize and re-reads the connected limit from the current
        /// settings; the buttons and warning are refreshed only when that limit has changed.
        /// </summary>
        private void OnSizeChanged(
          object sender,
          EventArgs e)
        {
            ResizeControls();
            int maxSystems =
                TelvarenVisionViewSettings.CurrentSettings.MaxConnectedSystems;
            if (maxSystems != _maxConnectedSystems)
            {
                _maxConnectedSystems = maxSystems;
                UpdateControls();
            }
        }

        /// <summary>
        /// Builds the controls from the resource file and wires the events. A double-click in the
        /// detected list runs the add handler, a double-click in the chosen list runs the details
        /// handler, and a selection change in either list refreshes the buttons. OK and Cancel get
        /// no click handler here; both are passed to the presenter created in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources =
                new ComponentResourceManager(typeof(TelvarenVisionViewSystemSelectionScreen));
            lstDetectedSystems = new TelvarenListBox();
            lstChosenSystems = new TelvarenListBox();
            btnDetails = new TelvarenButton();
            btnCancel = new TelvarenButton();
            btnOk = new TelvarenButton();
            btnRefresh = new TelvarenButton();
            btnMoveDown = new TelvarenButton();
            btnAdd = new TelvarenButton();
            btnRemove = new TelvarenButton();
            btnRemoveAll = new TelvarenButton();
            btnMoveUp = new TelvarenButton();
            btnAddOther = new TelvarenButton();
            grpSelectedSystems = new TelvarenGroupBox();
            lblTitle = new TelvarenLabel();
            grpDetectedSystems = new TelvarenGroupBox();
            grpButtons = new TelvarenGroupBox();
            lblCountWarning = new TelvarenLabel();
            grpSelectedSystems.SuspendLayout();
            grpDetectedSystems.SuspendLayout();
            grpButtons.SuspendLayout();
            SuspendLayout();
            //
            // lstDetectedSystems
            //
            lstDetectedSystems.AllowSelection = true;
            resources.ApplyResources(lstDetectedSystems, "lstDetectedSystems");
            lstDetectedSystems.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            lstDetectedSystems.Border.IndentSize = 6;
            lstDetectedSystems.Border.Inset = true;
            lstDetectedSystems.Border.Size = 2;
            lstDetectedSystems.DoubleClickEnabled = true;
            lstDetectedSystems.ForeColor = System.Drawing.Color.FromArgb(255, 219, 66);
            lstDetectedSystems.ImageAlign = TelvarenAlignment.MiddleRight;
            lstDetectedSystems.MultipleSelection = false;
            lstDetectedSystems.Name = "lstDetectedSystems";
            lstDetectedSystems.RowHeight = 50f;
            lstDetectedSystems.ScrollBarWidth = 50;
            lstDetectedSystems.ShowGrid = true;
            lstDetectedSystems.SingleSelection = false;
            lstDetectedSystems.TextAlign = TelvarenAlignment.MiddleLeft;
            lstDetectedSystems.DoubleMouseDown += btnSelectOne_Click;
            lstDetectedSystems.SelectionChanged += SelectedSystemsChanged;
            //
            // lstChosenSystems
            //
            lstChosenSystems.AllowSelection = true;
            resources.ApplyResources(lstChosenSystems, "lstChosenSystems");
            lstChosenSystems.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            lstChosenSystems.Border.IndentSize = 6;
            lstChosenSystems.Border.Inset = true;
            lstChosenSystems.Border.Size = 2;
            lstChosenSystems.DoubleClickEnabled = true;
            lstChosenSystems.ForeColor = System.Drawing.Color.FromArgb(255, 219, 66);
            lstChosenSystems.ImageAlign = TelvarenAlignment.MiddleRight;
            lstChosenSystems.MultipleSelection = false;
            lstChosenSystems.Name = "lstChosenSystems";
            lstChosenSystems.RowHeight = 50f;
            lstChosenSystems.ScrollBarWidth = 50;
            lstChosenSystems.ShowGrid = true;
            lstChosenSystems.SingleSelection = false;
            lstChosenSystems.TextAlign = TelvarenAlignment.MiddleLeft;
            lstChosenSystems.DoubleMouseDown += btnDetails_Click;
            lstChosenSystems.SelectionChanged += SelectedSystemsChanged;
            //
            // btnDetails
            //
            resources.ApplyResources(btnDetails, "btnDetails");
            btnDetails.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            btnDetails.Border.Margin = 2;
            btnDetails.TelvarenDisabledImage = null;
            btnDetails.DisabledForeColor = System.Drawing.Color.Gray;
            btnDetails.DisabledImage = null;
            btnDetails.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            btnDetails.Image = Properties.Resources.BlueCaret;
            btnDetails.ImageAlign = TelvarenAlignment.MiddleRight;
            btnDetails.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            btnDetails.Latched = false;
            btnDetails.Name = "btnDetails";
            btnDetails.Pushed = false;
            btnDetails.PushedBackgroundImage = null;
            btnDetails.TextAlign = TelvarenAlignment.MiddleLeft;
            btnDetails.TextDecoration.DropShadow = true;
            btnDetails.Click += btnDetails_Click;
            //
            // btnCancel
            //
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            btnCancel.TelvarenDisabledImage = null;
            btnCancel.DisabledForeColor = System.Drawing.Color.Gray;
            btnCancel.DisabledImage = null;
            btnCancel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            btnCancel.Image = Properties.Resources.XMark;
            btnCancel.ImageAlign = TelvarenAlignment.MiddleRight;
            btnCancel.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            btnCancel.Latched = false;
            btnCancel.Name = "btnCancel";
            btnCancel.Pushed = false;
            btnCancel.PushedBackgroundImage = null;
            btnCancel.TextAlign = TelvarenAlignment.MiddleLeft;
            btnCancel.TextDecoration.DropShadow = true;
            //
            // btnOk
            //
            resources.ApplyResources(btnOk, "btnOk");
            btnOk.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            btnOk.TelvarenDisabledImage = null;
            btnOk.DisabledForeColor = System.Drawing.Color.Gray;
            btnOk.DisabledImage = null;
            btnOk.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            btnOk.Image = Properties.Resources.CheckMark;
            btnOk.ImageAlign = TelvarenAlignment.MiddleRight;
            btnOk.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            btnOk.Latched = false;
            btnOk.Name = "btnOk";
            btnOk.Pushed = false;
            btnOk.PushedBackgroundImage = null;
            btnOk.TextAlign = TelvarenAlignment.MiddleLeft;
            btnOk.TextDecoration.DropShadow = true;
            //
            // btnRefresh
            //
            resources.ApplyResources(btnRefresh, "btnRefresh");
            btnRefresh.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            btnRefresh.TelvarenDisabledImage = null;
            btnRefresh.DisabledForeColor = System.Drawing.Color.Gray;
            btnRefresh.DisabledImage = null;
            btnRefresh.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            btnRefresh.Image = Properties.Resources.Refresh;
            btnRefresh.ImageAlign = TelvarenAlignment.MiddleRight;
            btnRefresh.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            btnRefresh.Latched = false;
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Pushed = false;
            btnRefresh.PushedBackgroundImage = null;
            btnRefresh.TextAlign = TelvarenAlignment.MiddleLeft;
            btnRefresh.TextDecoration.DropShadow = true;
            btnRefresh.Click += btnRefresh_Click;
            //
            // btnMoveDown
            //
            resources.ApplyResources(btnMoveDown, "btnMoveDown");
            btnMoveDown.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            btnMoveDown.TelvarenDisabledImage = null;
            btnMoveDown.DisabledForeColor = System.Drawing.Color.Gray;
            btnMoveDown.DisabledImage = null;
            btnMoveDown.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            btnMoveDown.Image = Properties.Resources.arrowDown;
            btnMoveDown.ImageAlign = TelvarenAlignment.MiddleCenter;
            btnMoveDown.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            btnMoveDown.Latched = false;
            btnMoveDown.Name = "btnMoveDown";
            btnMoveDown.Pushed = false;
            btnMoveDown.PushedBackgroundImage = null;
            btnMoveDown.TextAlign = TelvarenAlignment.MiddleCenter;
            btnMoveDown.TextDecoration.DropShadow = true;
            btnMoveDown.Click += btnMoveDown_Click;
            //
            // btnAdd
            //
            resources.ApplyResources(btnAdd, "btnAdd");
            btnAdd.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            btnAdd.TelvarenDisabledImage = null;
            btnAdd.DisabledForeColor = System.Drawing.Color.Gray;
            btnAdd.DisabledImage = null;
            btnAdd.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            btnAdd.Image = Properties.Resources.arrowRight;
            btnAdd.ImageAlign = TelvarenAlignment.MiddleRight;
            btnAdd.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            btnAdd.Latched = false;
            btnAdd.Name = "btnAdd";
            btnAdd.Pushed = false;
            btnAdd.PushedBackgroundImage = null;
            btnAdd.TextAlign = TelvarenAlignment.MiddleLeft;
            btnAdd.TextDecoration.DropShadow = true;
            btnAdd.Click += btnSelectOne_Click;
            //
            // btnRemove
            //
            resources.ApplyResources(btnRemove, "btnRemove");
            btnRemove.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            btnRemove.TelvarenDisabledImage = null;
            btnRemove.DisabledForeColor = System.Drawing.Color.Gray;
            btnRemove.DisabledImage = null;
            btnRemove.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            btnRemove.Image = Properties.Resources.arrowLeft;
            btnRemove.ImageAlign = TelvarenAlignment.MiddleLeft;
            btnRemove.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            btnRemove.Latched = false;
            btnRemove.Name = "btnRemove";
            btnRemove.Pushed = false;
            btnRemove.PushedBackgroundImage = null;
            btnRemove.TextAlign = TelvarenAlignment.MiddleRight;
            btnRemove.TextDecoration.DropShadow = true;
            btnRemove.Click += btnRemoveOne_Click;
            //
            // btnRemoveAll
            //
            resources.ApplyResources(btnRemoveAll, "btnRemoveAll");
            btnRemoveAll.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            btnRemoveAll.TelvarenDisabledImage = null;
            btnRemoveAll.DisabledForeColor = System.Drawing.Color.Gray;
            btnRemoveAll.DisabledImage = null;
            btnRemoveAll.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            btnRemoveAll.Image = Properties.Resources.arrowMultiLeft;
            btnRemoveAll.ImageAlign = TelvarenAlignment.MiddleLeft;
            btnRemoveAll.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            btnRemoveAll.Latched = false;
            btnRemoveAll.Name = "btnRemoveAll";
            btnRemoveAll.Pushed = false;
            btnRemoveAll.PushedBackgroundImage = null;
            btnRemoveAll.TextAlign = TelvarenAlignment.MiddleRight;
            btnRemoveAll.TextDecoration.DropShadow = true;
            btnRemoveAll.Click += btnRemoveAll_Click;
            //
            // btnMoveUp
            //
            resources.ApplyResources(btnMoveUp, "btnMoveUp");
            btnMoveUp.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            btnMoveUp.TelvarenDisabledImage = null;
            btnMoveUp.DisabledForeColor = System.Drawing.Color.Gray;
            btnMoveUp.DisabledImage = null;
            btnMoveUp.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            btnMoveUp.Image = Properties.Resources.arrowUp;
            btnMoveUp.ImageAlign = TelvarenAlignment.MiddleCenter;
            btnMoveUp.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            btnMoveUp.Latched = false;
            btnMoveUp.Name = "btnMoveUp";
            btnMoveUp.Pushed = false;
            btnMoveUp.PushedBackgroundImage = null;
            btnMoveUp.TextAlign = TelvarenAlignment.MiddleCenter;
            btnMoveUp.TextDecoration.DropShadow = true;
            btnMoveUp.Click += btnMoveUp_Click;
            //
            // btnAddOther
            //
            resources.ApplyResources(btnAddOther, "btnAddOther");
            btnAddOther.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            btnAddOther.TelvarenDisabledImage = null;
            btnAddOther.DisabledForeColor = System.Drawing.Color.Gray;
            btnAddOther.DisabledImage = null;
            btnAddOther.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            btnAddOther.Image = Properties.Resources.BlueCaret;
            btnAddOther.ImageAlign = TelvarenAlignment.MiddleRight;
            btnAddOther.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            btnAddOther.Latched = false;
            btnAddOther.Name = "btnAddOther";
            btnAddOther.Pushed = false;
            btnAddOther.PushedBackgroundImage = null;
            btnAddOther.TextAlign = TelvarenAlignment.MiddleLeft;
            btnAddOther.TextDecoration.DropShadow = true;
            btnAddOther.Click += btnManualEntry_Click;
            //
            // grpSelectedSystems
            //
            resources.ApplyResources(grpSelectedSystems, "grpSelectedSystems");
            grpSelectedSystems.BackColor = System.Drawing.Color.Gray;
            grpSelectedSystems.Border.Margin = 0;
            grpSelectedSystems.Controls.Add(btnMoveUp);
            grpSelectedSystems.Controls.Add(btnMoveDown);
            grpSelectedSystems.Controls.Add(btnDetails);
            grpSelectedSystems.Controls.Add(lstChosenSystems);
            grpSelectedSystems.ForeColor = System.Drawing.Color.FromArgb(45, 49, 60);
            grpSelectedSystems.ImageAlign = TelvarenAlignment.MiddleRight;
            grpSelectedSystems.Name = "grpSelectedSystems";
            grpSelectedSystems.TextAlign = TelvarenAlignment.TopLeft;
            grpSelectedSystems.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(238, 232, 170);
            //
            // lblTitle
            //
            resources.ApplyResources(lblTitle, "lblTitle");
            lblTitle.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            lblTitle.BackgroundImage = Properties.Resources.DiamondPlateDark;
            lblTitle.Border.Shape = TelvarenBorderShape.RoundedRectangle;
            lblTitle.Border.Size = 0;
            lblTitle.TelvarenImage = null;
            lblTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            lblTitle.Image = null;
            lblTitle.ImageAlign = TelvarenAlignment.MiddleRight;
            lblTitle.Name = "lblTitle";
            lblTitle.TabStop = false;
            lblTitle.TextAlign = TelvarenAlignment.MiddleCenter;
            //
            // grpDetectedSystems
            //
            resources.ApplyResources(grpDetectedSystems, "grpDetectedSystems");
            grpDetectedSystems.BackColor = System.Drawing.Color.Gray;
            grpDetectedSystems.Border.Margin = 0;
            grpDetectedSystems.Controls.Add(lstDetectedSystems);
            grpDetectedSystems.Controls.Add(btnAddOther);
            grpDetectedSystems.Controls.Add(btnRefresh);
            grpDetectedSystems.ForeColor = System.Drawing.Color.FromArgb(45, 49, 60);
            grpDetectedSystems.ImageAlign = TelvarenAlignment.MiddleRight;
            grpDetectedSystems.Name = "grpDetectedSystems";
            grpDetectedSystems.TextAlign = TelvarenAlignment.TopLeft;
            grpDetectedSystems.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(238, 232, 170);
            //
            // grpButtons
            //
            resources.ApplyResources(grpButtons, "grpButtons");
            grpButtons.BackColor = System.Drawing.Color.Transparent;
            grpButtons.Border.Effect = TelvarenBorderEffect.None;
            grpButtons.Border.IndentSize = 0;
            grpButtons.Border.Margin = 0;
            grpButtons.Border.Shape = TelvarenBorderShape.None;
            grpButtons.Border.Size = 0;
            grpButtons.Controls.Add(lblCountWarning);
            grpButtons.Controls.Add(btnRemoveAll);
            grpButtons.Controls.Add(btnAdd);
            grpButtons.Controls.Add(btnRemove);
            grpButtons.ImageAlign = TelvarenAlignment.MiddleRight;
            grpButtons.Name = "grpButtons";
            grpButtons.TextAlign = TelvarenAlignment.TopLeft;
            //
            // lblCountWarning
            //
            resources.ApplyResources(lblCountWarning, "lblCountWarning");
            lblCountWarning.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            lblCountWarning.Border.Effect = TelvarenBorderEffect.None;
            lblCountWarning.Border.Shape = TelvarenBorderShape.None;
            lblCountWarning.Border.Size = 0;
            lblCountWarning.TelvarenImage = null;
            lblCountWarning.ForeColor = System.Drawing.Color.Red;
            lblCountWarning.Image = null;
            lblCountWarning.ImageAlign = TelvarenAlignment.MiddleRight;
            lblCountWarning.Name = "lblCountWarning";
            lblCountWarning.TextAlign = TelvarenAlignment.MiddleCenter;
            lblCountWarning.TextDecoration.DropShadow = true;
            //
            // TelvarenVisionViewSystemSelectionScreen
            //
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(lblTitle);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Controls.Add(grpDetectedSystems);
            Controls.Add(grpSelectedSystems);
            Controls.Add(grpButtons);
            resources.ApplyResources(this, "$this");
            Name = "TelvarenVisionViewSystemSelectionScreen";
            TextAlign = TelvarenAlignment.TopCenter;
            TextDecoration.GlowColor = System.Drawing.Color.Maroon;
            TextDecoration.GlowSize = 8;
            grpSelectedSystems.ResumeLayout(false);
            grpDetectedSystems.ResumeLayout(false);
            grpButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
