/*
 * Persisted properties of an In-Sight tool block, which keep local cached copies in step with a
 * connected spreadsheet device. Each accessor that talks to the device first checks that InSight
 * exists and is not Offline; otherwise it works only on the cached fields. The Config setter
 * distributes one saved SpreadsheetConfig across NamedCells, the sheet data, SecurityKey and
 * IsEncrypted, and the NamedCells setter rebuilds the block's input and output pins from the
 * cells. A block rename drives SheetName and a device-side sheet rename.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.InSight
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Sequences;
    using Cognex.InSight;
    using Cognex.InSight.Remoting.Serialization;

    public partial class InSightToolBlock
    {
        /// <summary>
        /// The getter returns the deviceName field, and the setter writes the same field and then
        /// copies it into spreadsheetConfig when one has been assigned, so a later Config read
        /// carries the new key.
        /// </summary>
        [Saved]
        public string SecurityKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return deviceName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                deviceName = value;
                // spreadsheetConfig stays null until the Config setter runs, so values set before
                // that exist only in the field.
                if (spreadsheetConfig != null)
                {
                    spreadsheetConfig.SecurityKey = deviceName;
                }
            }
        }

        /// <summary>
        /// Like SecurityKey, the setter mirrors the flag into spreadsheetConfig when it exists.
        /// </summary>
        [Saved]
        public bool IsEncrypted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isEncrypted;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                isEncrypted = value;
                if (spreadsheetConfig != null)
                {
                    spreadsheetConfig.IsEncrypted = isEncrypted;
                }
            }
        }

        [Saved]
        public string SheetName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return sheetName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only a real change raises PropertyChanged, so assigning the same name again
                // sends no notification.
                if (sheetName != value)
                {
                    sheetName = value;
                    base.OnPropertyChanged("SheetName");
                }
            }
        }

        /// <summary>
        /// Derives a sheet name from the block handle's name by replacing every '.' with '_'; for
        /// example "Block.1" becomes "Block_1".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string BuildSafeSheetName()
        {
            return 
                this.Handle.Name
                .Replace('.', '_');
        }

        [Saved]
        public NamedBinaryData[] OcrMaxAutoTuneModelData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // When the device is reachable, each read reloads the data from the session and
                // overwrites the cache; when offline or absent, the last cached or assigned value
                // is returned.
                if ((this.InSight != null) &&
                    (this.InSight.State != SolmetorInSightState.Offline))
                {
                    autoTuneModelData = LoadSessionData();
                }
                return autoTuneModelData;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The value is always cached first, so an assignment made while offline is kept
                // locally but is not pushed to the device later by this setter.
                autoTuneModelData = value;
                if ((this.InSight != null) &&
                    (this.InSight.State != SolmetorInSightState.Offline))
                {
                    SaveSessionData(autoTuneModelData);
                }
            }
        }

        /// <summary>
        /// Returns only push-button edit infos from the live sheet; with no device, or an offline
        /// one, the result is an empty array rather than null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Cognex.Designer.WebHMI.Controls.DataProviders.EditGraphicInfo[] GetEditableButtons()
        {
            var list = new List<Cognex.Designer.WebHMI.Controls.DataProviders.EditGraphicInfo>();
            if ((this.InSight != null) && (this.InSight.State != SolmetorInSightState.Offline))
            {
                // Result blocks the calling thread until the device returns the edit infos.
                SolmetorCogEditInfo[] infoArray = this.InSight.CogSocket.Sheet.GetEditInfosAsync().Result;
                for (int i = 0; i < infoArray.Length; i++)
                {
                    SolmetorCogEditInfo info = infoArray[i];
                    if (string.IsNullOrEmpty(info.Name))
                    {
                        continue;
                    }
                    // Entries whose name parses as a valid cell location are skipped, so only
                    // entries with other names are offered.
                    SolmetorCellLocation location = SolmetorCellLocation.TryParse(info.Name);
                    if (location.IsValid)
                    {
                        continue;
                    }
                    string editingType = info.EditingType;
                    if (editingType == "pushButtonType")
                    {
                        list.Add(new Cognex.Designer.WebHMI.Controls.DataProviders.EditGraphicInfo(this.Handle, info.Name, info.GetDecoratedDisplayName()));
                    }
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Same filtering as GetEditableButtons, but it keeps the eleven graphic and image editing
        /// types listed below and leaves out push buttons.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Cognex.Designer.WebHMI.Controls.DataProviders.EditGraphicInfo[] GetEditableGraphics()
        {
            List<Cognex.Designer.WebHMI.Controls.DataProviders.EditGraphicInfo> list = 
                new List<Cognex.Designer.WebHMI.Controls.DataProviders.EditGraphicInfo>();
            if (this.InSight != null && this.InSight.State != SolmetorInSightState.Offline)
            {
                SolmetorCogEditInfo[] infoArray = this.InSight.CogSocket.Sheet.GetEditInfosAsync().Result;
                for (int i = 0; i < infoArray.Length; i++)
                {
                    SolmetorCogEditInfo info = infoArray[i];
                    if (string.IsNullOrEmpty(info.Name))
                    {
                        continue;
                    }
                    SolmetorCellLocation location = SolmetorCellLocation.TryParse(info.Name);
                    if (location.IsValid)
                    {
                        continue;
                    }
                    string editingType = info.EditingType;
                    // Any editing type not listed falls through the switch and is ignored.
                    switch (editingType)
                    {
                        case "customEditType":
                        case "cellboundsEditType":
                        case "cameraType":
                        case "displayStatusType":
                        case "hierarchicalRadioButtonType":
                        case "hierarchicalCheckBoxType":
                        case "imageType":
                        case "miniImageType":
                        case "dialImageType":
                        case "histogramType":
                        case "profileType":
                            {
                                list.Add(
                                    new Cognex.Designer.WebHMI.Controls.DataProviders.EditGraphicInfo(
                                        base.Handle, 
                                        info.Name, 
                                        info.GetDecoratedDisplayName()));
                                break;
                            }
                    }
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Rename handler: it recomputes SheetName and then renames the device's sheet from its
        /// current name to the new one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleBlockRenamed(object sender, EventArgs e)
        {
            using (TraceFunction("UpdateSheetName"))
            {
                // SheetName is set before the device call, so the local name changes even if the
                // rename below fails.
                this.SheetName = this.BuildSafeSheetName();
                if ((this.InSight != null) && (this.InSight.State != SolmetorInSightState.Offline))
                {
                    try
                    {
                        // A device sheet with an empty name is not renamed, and its BlockName is
                        // left as it was.
                        if (!string.IsNullOrEmpty(this.InSight.CogSocket.Sheet.Name))
                        {
                            // BlockName keeps the raw handle name, while the sheet itself gets the
                            // version with '.' replaced.
                            this.InSight.CogSocket.RenameSheetAsync(this.InSight.CogSocket.Sheet.Name, this.SheetName).GetAwaiter().GetResult();
                            this.InSight.CogSocket.Sheet.BlockName = base.Handle.Name;
                        }
                    }
                    catch (Exception exception)
                    {
                        // Failures are traced and swallowed, so a rename never throws out of this
                        // event handler.
                        Cognex.Tracing.Trace.Exception(TraceID("ProblemCoLlECTinFoRmatIonFromHMIDeviCe"), exception);
                    }
                }
            }
        }

        /// <summary>
        /// Each read builds a new SpreadsheetConfig snapshot from the current values, so changing
        /// the returned object does not affect this block.
        /// </summary>
        [Saved]
        public SpreadsheetConfig Config
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                SpreadsheetConfig config = new SpreadsheetConfig();
                config.SpreadsheetData = GetSpreadsheetData();
                config.NamedCells = NamedCells;
                config.SecurityKey = SecurityKey;
                config.IsEncrypted = IsEncrypted;
                return config;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The value must not be null, since its members are read right away; it is stored
                // first so that the SecurityKey and IsEncrypted setters below write into this same
                // object.
                spreadsheetConfig = value;
                NamedCells = spreadsheetConfig.NamedCells;
                // NamedCells is applied before the spreadsheet data, so the pins already reflect
                // the cells when the sheet data is applied.
                ApplySpreadsheetData(spreadsheetConfig.SpreadsheetData);
                SecurityKey = spreadsheetConfig.SecurityKey;
                IsEncrypted = spreadsheetConfig.IsEncrypted;
            }
        }

        [Saved]
        public InSightImageProperties ImageProperties
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return imageProperties;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                imageProperties = value;
            }
        }

        /// <summary>
        /// The getter reloads the cells from the device only when InSight has non-null Results and
        /// is online; otherwise it returns the cached array.
        /// </summary>
        [Saved]
        public NamedCell[] NamedCells
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object results = null;
                SolmetorInSight locSolmetorInSight = this.InSight;
                if (locSolmetorInSight != null)
                {
                    results = locSolmetorInSight.Results;
                }
                if ((results != null) &&
                    (this.InSight.State != SolmetorInSightState.Offline))
                {
                    namedCells = LoadNamedCells();
                }
                return namedCells;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The comparison is by array reference, so assigning the same array again does not
                // rebuild pins, even if its contents changed.
                if (namedCells != value)
                {
                    namedCells = value;
                    // A null assignment clears the cache but leaves the existing pins untouched.
                    if (namedCells == null)
                    {
                        return;
                    }

                    // A cell can be both input and output, in which case it updates a pin on each
                    // side.
                    bool inputsChanged = false;
                    bool outputsChanged = false;
                    foreach (NamedCell cell in namedCells)
                    {
                        if (cell.IsInput)
                        {
                            UpdateInputPin(cell);
                            inputsChanged = true;
                        }
                        if (cell.IsOutput)
                        {
                            UpdateOutputPin(cell);
                            outputsChanged = true;
                        }
                    }

                    if (inputsChanged)
                    {
                        // Reindexing and the order notification run once per side, and only for a
                        // side that had at least one matching cell.
                        ReindexPins((PinCollection)Inputs);
                        ((PinCollection)Inputs).NotifyPinOrderChanged();
                    }
                    if (outputsChanged)
                    {
                        ReindexPins((PinCollection)Outputs);
                        ((PinCollection)Outputs).NotifyPinOrderChanged();
                    }
                }
            }
        }
    }
}
