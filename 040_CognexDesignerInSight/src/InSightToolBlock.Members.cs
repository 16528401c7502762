using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.WebHMI.Controls;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;

namespace Cognex.Designer.InSight
{
    /// <summary>
    /// The members of the spreadsheet block that its other pieces call and none of them holds:
    /// the selected camera, the sheet's data and named cells, the view pins and the small helpers
    /// written in the style of the block's helper piece.
    /// </summary>
    public partial class InSightToolBlock
    {
        private bool showViewPins;

        /// <summary>The name of the camera that runs the block's sheet (the device its image input comes from).</summary>
        [Saved]
        public string SelectedDevice
        {
            get
            {
                return deviceReference.Address;
            }
            set
            {
                if (deviceReference.Address != value)
                {
                    deviceReference.Address = value;
                    RefreshDevice();
                    OnPropertyChanged("SelectedDevice");
                }
            }
        }

        /// <summary>The time the block waits for the camera, in milliseconds (-1: no limit).</summary>
        [Saved]
        public long Timeout { get; set; }

        /// <summary>Whether every input image also gets an output pin that shows its view.</summary>
        [Saved]
        public bool ShowViewPins
        {
            get
            {
                return showViewPins;
            }
            set
            {
                if (showViewPins != value)
                {
                    showViewPins = value;
                    UpdatePins();
                    OnPropertyChanged("ShowViewPins");
                }
            }
        }

        /// <summary>Takes the camera of the selected device, if it changed.</summary>
        public void RefreshDevice()
        {
            ISpreadsheetExecutionDevice device = deviceReference.Source;
            if (device == executionDevice)
                return;
            SetCurrentDevice(device);
            // A camera that is already connected raises no state change, so its sheet is looked
            // up here as on a new connection.
            if (InSight != null && InSight.State != SolmetorInSightState.NotConnected)
            {
                CheckForSheetInSight();
                UpdateAfterConnection();
            }
        }

        /// <summary>Looks up the camera again from the image input's links; without links the block has no camera.</summary>
        public void Reconnect()
        {
            Pin image;
            if (Inputs.TryGetValue("Image", out image) && SequenceHelper.GetLinksToOrigin(image).Any())
                UpdateSelectedDevice(image);
            else
                SelectedDevice = null;
        }

        /// <summary>Brings the block's sheet onto its camera (after a paste): the sheet is looked up or added.</summary>
        public void GoOnline()
        {
            RefreshDevice();
            CheckForSheetInSight();
        }

        private void SetCurrentDevice(ISpreadsheetExecutionDevice device)
        {
            executionDevice = device;
            InSight = device != null ? device.InSight : null;
            OnPropertyChanged(Internal.TagConstants.InSight);
        }

        private void SetCurrentSheet(string name)
        {
            SheetName = name;
        }

        /// <summary>Before the block lets go of a camera, the graphics it edits there are disconnected.</summary>
        private void ReleaseDevice(SolmetorInSight camera)
        {
            isConnected = false;
            if (camera.State != SolmetorInSightState.NotConnected)
                DisconnectEditedGraphics();
        }

        /// <summary>Once the camera is connected: the pins and the cell tags follow its sheet.</summary>
        private void UpdateAfterConnection()
        {
            isConnected = true;
            UpdatePins();
            SyncCellTags();
        }

        /// <summary>Starts a new block's sheet on the camera as an empty sheet.</summary>
        private void StartSheetLoad()
        {
            InSight.InitSheet();
        }

        /// <summary>The sheet's data: read from the camera while it is connected (through the sheet data service when encrypted), else the data stored.</summary>
        private string GetSpreadsheetData()
        {
            if (InSight != null && InSight.State != SolmetorInSightState.NotConnected && InSight.CogSocket != null)
            {
                try
                {
                    if (IsEncrypted)
                        encryptedSpreadsheetData = sheetDataService.GetEncryptedSheetData(int.Parse(InSight.CogSocket.Camera.Substring(3)), SheetName, SecurityKey);
                    else
                        encryptedSpreadsheetData = InSight.CogSocket.Sheet.GetSheetData();
                }
                catch (Exception ex)
                {
                    InSightLogger.LogDebugException(TraceID(".GetSpreadsheetData Exception"), ex);
                }
            }
            return encryptedSpreadsheetData;
        }

        /// <summary>Keeps the data to load; it goes to the camera when the sheet is next found there (or at once, see NotifyOnlineChanges).</summary>
        private void ApplySpreadsheetData(string data)
        {
            encryptedSpreadsheetData = data;
            isLocked = data != null;
        }

        /// <summary>Sends data that was set while the camera is connected, and updates the pins.</summary>
        private void NotifyOnlineChanges(SolmetorInSight camera)
        {
            if (camera == null || camera.State == SolmetorInSightState.NotConnected || !isLocked)
                return;
            if (DownloadSheetNow())
            {
                UpdatePins();
                Initialize();
            }
        }

        /// <summary>The named input and output cells of the camera's results.</summary>
        private NamedCell[] LoadNamedCells()
        {
            var cells = new List<NamedCell>();
            foreach (SolmetorCell cell in InSight.Results.Cells)
            {
                if (string.IsNullOrEmpty(cell.Name) || !(cell.Input || cell.Output))
                    continue;
                Pin input, output;
                Inputs.TryGetValue(cell.Name, out input);
                Outputs.TryGetValue(cell.Name, out output);
                cells.Add(new NamedCell(cell, input, output));
            }
            return cells.ToArray();
        }

        /// <summary>Keeps the OCRMax auto-tune model data of the session on the camera.</summary>
        private void SaveSessionData(NamedBinaryData[] data)
        {
            AddAutoTuneModelData(data);
        }

        /// <summary>The HMI's graphics (those of its buttons' commands) that are connected.</summary>
        private IEnumerable<WebHMI.Controls.DataProviders.EditGraphicInfo> GetSheetGraphics()
        {
            return Host.Register.FindComponents<CjsButtonProxy>()
                .SelectMany(DelegateCache.Instance.GetButtonGraphics)
                .Where(graphic => graphic.IsConnected)
                .ToArray();
        }

        /// <summary>Clears the edit state: the graphics edited on the camera are disconnected.</summary>
        private void OnEditReset()
        {
            DisconnectEditedGraphics();
        }

        /// <summary>The tags of the edited cells follow the camera's results.</summary>
        private void UpdateEditTags()
        {
            SyncCellTags();
        }

        /// <summary>Adds the output pin of a view cell.</summary>
        private void AddViewPin(NamedCell cell)
        {
            UpdateOutputPin(cell);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSocketSheet(object socket)
        {
            return ((SolmetorCogSocket)socket).Sheet;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LookupCellByName(object cells, object name)
        {
            return ((SolmetorCellCollection)cells).FindCellByName((string)name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsInputImage(object cell)
        {
            return ((SolmetorCell)cell).IsInputImage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellName(object cell, object name)
        {
            ((NamedCell)cell).Name = (string)name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellDataType(object cell, object dataType)
        {
            ((NamedCell)cell).DataType = (string)dataType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellIsInput(object cell, bool value)
        {
            ((NamedCell)cell).IsInput = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellIsOutput(object cell, bool value)
        {
            ((NamedCell)cell).IsOutput = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellIsEnabled(object cell, bool value)
        {
            ((NamedCell)cell).IsEnabled = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellIsReadOnly(object cell, bool value)
        {
            ((NamedCell)cell).IsReadOnly = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDisplayName(object graphic)
        {
            return ((WebHMI.Controls.DataProviders.EditGraphicInfo)graphic).DisplayName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsGraphicConnected(object graphic)
        {
            return ((WebHMI.Controls.DataProviders.EditGraphicInfo)graphic).IsConnected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetData(object data)
        {
            return ((NamedBinaryData)data).Data;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRawData(object data)
        {
            return ((BinaryObject)data).RawData;
        }
    }
}
