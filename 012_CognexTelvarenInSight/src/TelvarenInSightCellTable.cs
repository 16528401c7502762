using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.InSight.CellContent;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.UserInterface;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Runtime.Parameter;
using Cognex.Telvaren.Diagnostics;


namespace Cognex.Telvaren.InSight
{
    /// <summary>
    /// Implements the <see cref="ITelvarenTable"/> interface over a <b>SOLMETOR</b> result.
    /// </summary>
    internal class TelvarenInSightCellTable : TelvarenTable<TelvarenInSightCell>, IDisposable
    {
        private readonly TelvarenInSightSpreadsheet _spreadsheet;
        private readonly TelvarenInSightCellTable _masterTable;
        private SolmetorJobInfo _jobInfo;
        private SolmetorCellTagCollection _cellTags;
        private TelvarenRectangleF _frameBounds;
        private readonly TelvarenTableConfiguration _tableConfiguration;
        private List<TelvarenInSightCell> _pictureOnlyCells;

        /// <summary>
        /// Gets a flag specifying that the <see cref="IsReadOnly" /> property has changed.
        /// </summary>
        internal TelvarenDynamicValue<bool> IsReadOnlyProperty = new TelvarenDynamicValue<bool>("IsReadOnly");

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">The name used to identify the cell table.</param>
        /// <param name="spreadsheet">The spreadsheet that owns the cell table.</param>
        /// <param name="tableRange">The extents of the spreadsheet cells.</param>
        /// <param name="masterTable">Optional. If specified, range data is retrieved from the master.</param>
        /// <param name="config">Optional. If specified, specifies when and how often to update cell content.</param>
        public TelvarenInSightCellTable(ITelvarenNamedItem name, TelvarenInSightSpreadsheet spreadsheet, TelvarenTableRange tableRange, TelvarenInSightCellTable masterTable, TelvarenTableConfiguration config)
        {
            base.TableRange = tableRange;
            _spreadsheet = spreadsheet;
            _masterTable = masterTable;
            // A null configuration falls back to default scaling and update settings.
            _tableConfiguration = config != null ? config : new TelvarenTableConfiguration();
        }

        internal TelvarenRectangleF FrameBounds
        {
            get
            {
                return _frameBounds;
            }
            set
            {
                if (_frameBounds != value)
                {
                    _frameBounds = value;
                    // Clearing the cached formatting makes the Formatting getter rebuild it with
                    // the new frame bounds on next read.
                    base.Formatting = null;
                }
            }
        }

        /// <summary>
        /// Removes the <see cref="ITelvarenTableItem"/> in the specified <see cref="TelvarenTableLocation"/>
        /// from the <see cref="ITelvarenTable"/>.
        /// </summary>
        /// <param name="location">The <see cref="TelvarenTableLocation"/> of the item to remove.</param>
        /// <exception cref="ArgumentOutOfRangeException">If <i>location</i> is outside the item range of this object.</exception>
        /// <returns><b>true</b> if successful, else <b>false</b>.</returns>
        public override bool Remove(TelvarenTableLocation location)
        {
            _spreadsheet.ThrowIfDisconnected();
            if (!TableRange.Contains(location))
                throw new ArgumentOutOfRangeException("location");
            // Clearing the expression only sends the request to the sensor; the cell leaves this
            // table only when a later update is applied, which is why the loop below polls.
            _spreadsheet.InSight.SolmetorInSight.SetExpression(TelvarenInSightConvert.ToSolmetorCellLocation(location), null, true);

            // Wait for the response (the Remove operation is time-expensive and rare in usage).
            int i = 1000;       // max wait 10 sec
            while (i-- > 0)
            {
                // The cell counts as removed once an applied update no longer holds an item at
                // this location.
                if (this[location] == null)
                    return true;        // successful removal from UI list
                // Pulls pending sensor updates into the table so the check above can see the
                // removal.
                _spreadsheet.InSight.AcceptUpdate();
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return false;       // failed to get expected updates from InSight
        }

        /// <summary>
        /// Adds the <see cref="ITelvarenTableItem"/> at the specified <see cref="TelvarenTableLocation"/>.
        /// </summary>
        /// <param name="location">The <see cref="TelvarenTableLocation"/> to add the specified item to.</param>
        /// <param name="item">The <see cref="ITelvarenTableItem"/> to add.</param>
        /// <exception cref="NotSupportedException">If table adds are not supported.</exception>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Add(TelvarenTableLocation location, TelvarenInSightCell item)
        {
            // Items enter only through sync via InternalAdd, so the public Add is blocked.
            throw new NotSupportedException("Cannot directly add items to this table.");
        }

        private void InternalAdd(TelvarenTableLocation location, TelvarenInSightCell item)
        {
            base.Add(location, item);
        }

        /// <summary>
        /// Moves the specified <see cref="ITelvarenTableItem"/>.
        /// </summary>
        /// <param name="source">The source location of the item.</param>
        /// <param name="destination">The destination location of the item.</param>
        /// <exception cref="NotSupportedException">If overriding this method.</exception>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void MoveItem(TelvarenTableLocation source, TelvarenTableLocation destination)
        {
            throw new NotSupportedException("Cannot directly move items in this table.");
        }

        /// <summary>
        /// Gets the <see cref="ITelvarenTableFormatting"/> for the <see cref="ITelvarenTable"/>.
        /// </summary>
        public override ITelvarenTableFormatting Formatting
        {
            get
            {
                // Formatting is built lazily; any change that nulls it triggers a rebuild here.
                if (base.Formatting == null)
                    BuildFormatting();
                return base.Formatting;
            }

            set
            {
                throw new NotSupportedException("Cannot directly set the formatting of this table.");
            }
        }

        /// <summary>
        /// Removes all <see cref="ITelvarenTableItem"/> from the <see cref="ITelvarenTable"/>.
        /// </summary>
        /// <exception cref="NotSupportedException">If overriding this method.</exception>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Clear()
        {
            throw new NotSupportedException("Cannot directly clear this table.");
        }

        /// <summary>
        /// Removes the item at the specified index from the <see cref="ITelvarenTable"/>.
        /// </summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        public override void RemoveAt(int index)
        {
            // Removal goes through Remove, which clears the cell on the sensor and waits for the
            // update.
            Remove(LocationOf(index));
        }

        /// <summary>
        /// Removes the item at the specified index from the <see cref="ITelvarenTable"/>.
        /// </summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        private void InternalRemoveAt(int index)
        {
            base.RemoveAt(index);
        }

        /// <summary>
        /// Gets/sets the item at the specified <see cref="TelvarenTableLocation"/>.
        /// </summary>
        /// <param name="location">The <see cref="TelvarenTableLocation"/> position of
        /// the item to get/set.</param>
        /// <returns>The item.</returns>
        public override TelvarenInSightCell this[TelvarenTableLocation location]
        {
            get
            {
                return base[location];
            }

            set
            {
                throw new NotSupportedException("Cannot directly set items in this table.");
            }
        }

        /// <summary>
        /// Gets/sets the <see cref="TelvarenTableRange"/> of the cell table.
        /// </summary>
        public override TelvarenTableRange TableRange
        {
            get
            {
                return base.TableRange;
            }
            set
            {
                throw new NotSupportedException("Cannot directly set the table range of this table.");
            }
        }

        internal void SetTableRange(TelvarenTableRange value)
        {
            // Internal callers change the range here since the public setter throws.
            base.TableRange = value;
        }

        private void BuildFormatting()
        {
            var columnSizes = new TelvarenTableBandCollection(TableRange.Location.Column, 2);
            var rowSizes = new TelvarenTableBandCollection(TableRange.Location.Row, 2);
            // Without job info the bands stay empty and only frame bounds and cell tag formats
            // apply.
            if (_jobInfo != null)
            {
                var cellWidths = _jobInfo.GetColumnWidths(TelvarenInSightConvert.ToSolmetorCellRange(TableRange));
                // Min keeps the loop within both the returned widths and the range, whichever is
                // shorter.
                int count = Math.Min(cellWidths.Length, TableRange.Columns);
                for (int i = 0; i < count; ++i)
                    columnSizes.Add(new TelvarenTableBand((cellWidths[i] * _tableConfiguration.CellWidthScale + 50) / 100, new String((char)('A' + i + TableRange.Location.Column), 1)));
                var cellHeights = _jobInfo.GetRowHeights(TelvarenInSightConvert.ToSolmetorCellRange(TableRange));
                count = Math.Min(cellHeights.Length, TableRange.Rows);
                for (int i = 0; i < count; ++i)
                    rowSizes.Add(new TelvarenTableBand((cellHeights[i] * _tableConfiguration.CellHeightScale + 50) / 100, (i + TableRange.Location.Row).ToString(CultureInfo.CurrentCulture)));
            }
            var tf = new TelvarenTableFormatting(columnSizes, rowSizes);
            tf.FrameBounds = _frameBounds;
            if (_cellTags != null)
            {
                var ranges = SolmetorCellFormat.FromTags((_cellTags.ExtractCellTags(TelvarenInSightConvert.ToSolmetorCellRange(TableRange), false)));
                var cellRanges = new TelvarenTableRangeFormat[ranges.Count];
                for (int i = 0; i < ranges.Count; ++i)
                {
                    var cellScheme = (SolmetorCellFormat)ranges[i];
                    cellRanges[i].DrawingFormat = new TelvarenInSightCellFormat(cellScheme);
                    cellRanges[i].TableRange = TelvarenInSightConvert.ToTelvarenTableRange(cellScheme.CellRange);
                }
                tf.TableRangeFormats = cellRanges;
            }
            base.Formatting = tf;
        }

        public bool IsReadOnly
        {
            get { return IsReadOnlyProperty.Value; }
        }

        /// <summary>
        /// Updates the content of the table from the latest InSight results.
        /// </summary>
        /// <param name="inSightSystem">The owning <see cref="TelvarenInSightSystem"/>.</param>
        /// <param name="results">The results.</param>
        /// <returns><b>true</b> if any table items changed, else <b>false</b>.</returns>
        public bool Update(TelvarenInSightSystem inSightSystem, SolmetorResultSet results)
        {
            BeginUpdate();
            try
            {
                // During live acquisition only the image in the first cell is refreshed and cell
                // sync is skipped; false is returned even though the image changed.
                if (inSightSystem != null && inSightSystem.SolmetorInSight.LiveAcquisition && Count > 0)
                {
                    UpdateA0Content(results);
                    return false;
                }
                IsReadOnlyProperty.Value = results.ResultsFromQueue;
                bool anyChanges = false;
                // A missing job info on either side counts as a change, so formatting is rebuilt
                // on every such update.
                if (_jobInfo == null || results.JobInfo == null || results.JobInfo.IsChangedFrom(_jobInfo))
                {
                    _jobInfo = results.JobInfo;
                    base.Formatting = null;
                    anyChanges = true;
                }
                // Compared by reference, so a new collection instance counts as a change even with
                // equal content.
                bool cellTagsChanged = !ReferenceEquals(_cellTags, results.CellTags);
                if (cellTagsChanged)
                {
                    _cellTags = results.CellTags;
                    base.Formatting = null;
                    anyChanges = true;
                }
                // A table with a master copies its items from the master rather than from the
                // results.
                if (_masterTable != null)
                {
                    anyChanges |= Synchronize(_masterTable);
                }
                else
                {
                    anyChanges |= UpdateCells(inSightSystem, results, cellTagsChanged);
                }
                // Change notification is raised once per update, inside the Begin/EndUpdate pair.
                if (anyChanges)
                    OnChanged();
                return anyChanges;
            }
            finally
            {
                EndUpdate();
            }
        }

        public void AdjustCellsForAuthorization(AuthorizationType authType, bool revert)
        {
            // ImageOnly affects every cell; Limited below affects only cells that do not support
            // authorization.
            if (authType == AuthorizationType.ImageOnly)
            {
                for (int i = 0; i < Count; i++)
                {
                    var sc = (TelvarenInSightCell)GetItem(i);
                    bool readOnly;

                    // On revert the writable value follows the sensor cell's Enabled state;
                    // otherwise it is set to false.
                    if (revert)
                        readOnly = sc.SolmetorCell.Enabled;
                    else
                        readOnly = false;

                    ((ITelvarenDynamicValue)sc.Content.IsWritableProperty).SetValue(readOnly);

                    // Marks the cell dirty so the display redraws it with the new writable state.
                    SetDirtyFlag(sc, true);
                }
            }
            else if (authType == AuthorizationType.Limited)
            {
                for (int i = 0; i < Count; i++)
                {
                    var sc = (TelvarenInSightCell)GetItem(i);
                    if (!sc.SolmetorCell.SupportsAuthorization)
                    {
                        bool readOnly;

                        if (revert)
                            readOnly = sc.SolmetorCell.Enabled;
                        else
                            readOnly = false;

                        ((ITelvarenDynamicValue)sc.Content.IsWritableProperty).SetValue(readOnly);

                        SetDirtyFlag(sc, true);
                    }
                }
            }
        }

        /// <summary>
        /// Update the cells in the table with the cell content.
        /// </summary>
        /// <param name="inSightSystem">The owning <see cref="TelvarenInSightSystem"/>.</param>
        /// <param name="results">The results.</param>
        /// <param name="cellTagsChanged">True: need to update cell tags on all cells.</param>
        /// <returns><b>true</b> if a change was made.</returns>
        private bool UpdateCells(TelvarenInSightSystem inSightSystem, SolmetorResultSet results, bool cellTagsChanged)
        {
            bool debug = TelvarenTrace.Switch.TraceVerbose;
            if (debug) { TelvarenTrace.TraceWithTimestamp(">TelvarenInSightCellTable.UpdateCells"); }

            // Picture-only cells depend on cell tags, so new tags discard them and they are
            // rebuilt below.
            if (cellTagsChanged && _pictureOnlyCells != null)   //remove any cells generated just for the picture info
            {
                // Once the list is cleared, the sync below removes these cells from the table and disposes them.
                _pictureOnlyCells = null;
            }

            // The hash of the last range location is used below to test source cells against the
            // end of the range.
            int lastHash = TableRange.LastLocation.GetHashCode();
            int debugRemoveCount = 0;

            //unset all dirty flags in preparation for synchronizing
            ResetAllDirtyFlags();   // optimization to prevent recalculation of grid with items changed

            bool result = TelvarenListSynchronizer<TelvarenInSightCell, SolmetorCell>.Synchronize(this, results.Cells
            // filter
                , sourceItem => TableRange.Contains(TelvarenInSightConvert.ToTelvarenTableLocation(sourceItem.Location))
                    && !(sourceItem is SolmetorCellEmpty)       // not interested in blank cells that report cellType Image
                , sourceItem => sourceItem.GetHashCode() > lastHash
            // compare
                , delegate (TelvarenInSightCell destItem, SolmetorCell sourceItem)
                {
                    // Items are matched by hash code difference, so both lists must be ordered
                    // consistently by their hash codes.
                    return destItem.GetHashCode() - sourceItem.GetHashCode();
                }

            // match
                , delegate (TelvarenInSightCell destItem, SolmetorCell sourceItem, int destinationIndex, int sourceIndex)
                {
                    // Update existing table item.
                    if (!ReferenceEquals(destItem.SolmetorCell, sourceItem))
                    {
                        bool itemTypeChanged = !ReferenceEquals(destItem.SolmetorCell.GetType(), sourceItem.GetType());
                        destItem.SolmetorCell = sourceItem;
                        // New tags must be fetched for every matched cell; this counts as a
                        // change.
                        if (cellTagsChanged)
                        {
                            destItem.CellTag = _cellTags == null
                                ? null : _cellTags[TelvarenInSightConvert.ToSolmetorCellLocation(destItem.Location)];
                            return true;
                        }
                        else if (itemTypeChanged)
                        {
                            // A change of cell type needs a redraw even when tags are unchanged.
                            SetDirtyFlag(destItem, true);
                            return true;
                        }
                    }
                    return false;
                }

            // insert
                , delegate (int destinationIndex, SolmetorCell sourceItem)
                {
                    // Insert new table item.
                    SolmetorCellTag tag = results.CellTags == null
                        ? null : results.CellTags[sourceItem.Location];
                    InternalAdd(TelvarenInSightConvert.ToTelvarenTableLocation(sourceItem.Location),
                        new TelvarenInSightCell(inSightSystem, sourceItem, tag, this));
                }

            // remove
                , delegate (int index)
                {
                    // Picture-only cells are owned by the list and re-added after every sync, so
                    // they are removed here without being disposed.
                    if (_pictureOnlyCells == null || !_pictureOnlyCells.Contains(this[index]))
                    {
                        this[index].Dispose();
                    }
                    InternalRemoveAt(index);
                    ++debugRemoveCount;
                }
                );

            //now add in any non changing picture only-cells

            if (_pictureOnlyCells == null)
            {
                if (debug) { TelvarenTrace.TraceWithTimestamp(">TelvarenInSightCellTable.UpdateCells.AddEmptyPictureCells"); }

                _pictureOnlyCells = new List<TelvarenInSightCell>();
                if (results.CellTags != null)
                foreach (SolmetorCellTag tag in results.CellTags)
                {
                    SolmetorCellLocation loc = tag.CellRange.Location;
                    TelvarenTableLocation location = TelvarenInSightConvert.ToTelvarenTableLocation(loc);
                    // A picture-only cell is made only where no result cell occupies the location.
                    if (TableRange.Contains(location) && GetItem(location) == null) //only continue making a pictureOnly cell if theres not already a Cell there
                    {
                        SolmetorCellFormat format = SolmetorCellFormat.FromTag(tag);
                        // Only tags whose format carries a picture produce a placeholder cell.
                        if (format != null && format.Picture != null)
                        {
                            _pictureOnlyCells.Add(new TelvarenInSightCell(inSightSystem, new SolmetorCellEmpty(loc), tag, this));
                        }
                    }
                }

                if (debug) { TelvarenTrace.TraceWithTimestamp("<TelvarenInSightCellTable.UpdateCells.AddEmptyPictureCells"); }
            }

            // Picture-only cells are absent from the results, so they are added back after every
            // sync.
            foreach (TelvarenInSightCell pictureOnlyCell in _pictureOnlyCells)
            {
                InternalAdd(pictureOnlyCell.Location, pictureOnlyCell);
            }

            // The first item holds the image, so it can only be updated when the table is not
            // empty.
            if (Count > 0)
                UpdateA0Content(results);

            if (debug) { TelvarenTrace.TraceWithTimestamp("<TelvarenInSightCellTable.UpdateCells"); }

            return result;
        }

        /// <summary>
        /// Updates the content of A0 with the image and graphics rendered together.
        /// </summary>
        /// <param name="results">The results.</param>
        private void UpdateA0Content(SolmetorResultSet results)
        {
            bool debug = TelvarenTrace.Switch.TraceVerbose;
            if (debug) { TelvarenTrace.TraceWithTimestamp(">TelvarenInSightCellTable.UpdateA0Content"); }

            // The first item's content is expected to be image content; the cast throws otherwise.
            var content = (TelvarenInSightImageContent)this[0].Content;
            if (results != null && results.Image != null)
            {
                ITelvarenImageBuffer buffer = (ITelvarenImageBuffer)results.Image.Buffer;
                object nativeStorage = buffer.GetNativeStorage();
                // We cannot release the native storage object because we reference it on the UI thread, so downcast to ITelvarenImageBuffer.  OC presentation layer should be able to handle it with no problems.
                ITelvarenImageBuffer castedNativeStorage = nativeStorage as ITelvarenImageBuffer;
                    // The native storage is kept when it is itself a buffer, since the UI thread
                    // goes on using it; otherwise it is released at once.
                    if (castedNativeStorage != null)
                {
                    buffer = castedNativeStorage;
                }
                else
                {
                    buffer.ReleaseNativeStorage(nativeStorage);
                }

                System.Drawing.Rectangle subRect = results.Image.CroppedRegion;
                // Adjust rectangle to be in coordinates that are relative to upper-left corner of A0 pixel rather than its center.
                TelvarenRectangleF imageBounds = new TelvarenRectangleF(subRect.X - 0.5f, subRect.Y - 0.5f,
                    (float)subRect.Width, (float)subRect.Height);

                ITelvarenImage telvarenImage = content.Image;
                // A new image is built only when the buffer object changes, so the same buffer is
                // not converted again.
                if (telvarenImage == null || telvarenImage.Buffer != buffer)
                {
                    telvarenImage = new TelvarenImage(imageBounds, results.Image.Orientation, buffer,
                        new TelvarenRectangle(buffer.Size));
                    TelvarenReferenceHandle<ITelvarenImage> localImage = new TelvarenReferenceHandle<ITelvarenImage>();
                    localImage.Set(telvarenImage);

                    if (!telvarenImage.Buffer.IsDeviceDependent)
                    {
                        if (debug)
                        {
                            TelvarenTrace.TraceInformation("Converting image to device dependent.");
                            TelvarenTrace.TraceWithTimestamp(">Converting image to device dependent.");
                        }

                        // The buffer is converted to a device-dependent image for display.
                        localImage.Set(TelvarenImage.GetDeviceImage(telvarenImage, true, telvarenImage.Buffer.PixelFormat));

                        if (debug)
                        {
                            TelvarenTrace.TraceWithTimestamp("<Converting image to device dependent.");
                        }
                    }
                    // The handle holds the image while it is replaced, and is cleared once the
                    // content owns it.
                    telvarenImage = localImage.Get();
                    // Change the value of the image without adding it to the dirty value list. We'll change
                    // the "ImageWithGraphics" value and verify change notification later.
                    ((TelvarenDynamicValue<ITelvarenImage>)content.ImageProperty).ChangeValue(telvarenImage);
                    localImage.Set(null);
                }

                // We create an image that is similar to the original but we preserve the identity of the pixel
                // buffer object.  This image will be the one that gets modified by the graphics drawing below.
                ITelvarenImage modifiedImage = new TelvarenImage(imageBounds, results.Image.Orientation, telvarenImage.Buffer,
                      new TelvarenRectangle(telvarenImage.Buffer.Size));

                // We reuse the original pixel buffer for this second image to avoid creation of duplicate
                // buffers.  This image will remain unchanged from the original image above.
                ITelvarenImage processedImage = new TelvarenImage(imageBounds, results.Image.Orientation, telvarenImage.Buffer,
                      new TelvarenRectangle(telvarenImage.Buffer.Size));

                // Update the graphics on the image.
                if (debug)
                    TelvarenTrace.TraceWithTimestamp("Convert {0} graphics", results.Graphics.Count);

                SolmetorCellTagCollection tags = results.CellTags;
                int previousZOrder = 0;
                TelvarenTableLocation selectedLocation = _spreadsheet != null
                    ? _spreadsheet.CurrentLocation : new TelvarenTableLocation(0, 0);
                TelvarenRectangleF imageGraphicBounds = TelvarenRectangleF.Empty;
                foreach (SolmetorGraphic graphic in results.Graphics)
                {
                    ITelvarenGraphic telvarenGraphic = TelvarenInSightConvert.ToTelvarenGraphic(graphic, results.Cells, tags, false);
                    if (telvarenGraphic != null)
                    {
                        if (graphic.IsAlwaysShown)
                        {
                            // Graphics without a z order take the previous one and so are
                            // appended.
                            int zOrder = telvarenGraphic is ITelvarenOrderedGraphic ? (telvarenGraphic as ITelvarenOrderedGraphic).ZOrder : previousZOrder;

                            // A graphic lower than the last appended one is placed after the last
                            // ordered component with an equal or lower z order, e.g. z orders 1,
                            // 3, 5 with a new 2 inserts at index 1.
                            if (zOrder < previousZOrder)
                            {   // need to insert, not append it
                                IList<ITelvarenComponent> componentList = ((ITelvarenComponent)modifiedImage).Components;
                                int index = componentList.Count;
                                while (--index >= 0)
                                {
                                    if (componentList[index] is ITelvarenOrderedGraphic &&
                                        zOrder >= (componentList[index] as ITelvarenOrderedGraphic).ZOrder)
                                    {
                                        break;		// componentList[index] is right before the index we want
                                    }
                                }
                                componentList.Insert(index + 1, (ITelvarenComponent)telvarenGraphic);
                            }
                            else
                            {
                                // In order to use what is currently shown, this order must be preserved,
                                // so don't sort images differently.
                                ((ITelvarenComponent)modifiedImage).Components.Add((ITelvarenComponent)telvarenGraphic);
                                // previousZOrder changes only on append, so it tracks the highest
                                // appended z order.
                                previousZOrder = zOrder;
                            }
                        }
                        else   // just an image
                        {
                            if (graphic is SolmetorGraphicImage && telvarenGraphic is ITelvarenComponent)
                            {
                                // It only makes sense for an image to apply to a component in the same row as
                                // a component with focus.
                                var imageLocation = graphic.CellLocation;
                                // Image graphics apply only to the focused cell, matched by row
                                // and then column.
                                if (imageLocation.Row == selectedLocation.Row)
                                {
                                    // The column of the image specifies to which cell the image applies.
                                    if (graphic.CellLocation.Column == selectedLocation.Column)
                                    {// focused cell has focus; update its image
                                        ((ITelvarenComponent)processedImage).Components.Add((ITelvarenComponent)telvarenGraphic);
                                        SolmetorImage image = (graphic as SolmetorGraphicImage).Image;
                                        if (image != null)
                                        {
                                            var bounds = new TelvarenRectangleF(image.StartColumn - 0.5f,
                                                image.StartRow - 0.5f, image.AcquiredWidth, image.AcquiredHeight);
                                            // Bounds of several image graphics are merged into one
                                            // rectangle around all of them.
                                            imageGraphicBounds = imageGraphicBounds.IsEmpty ? bounds : TelvarenRectangleF.Union(bounds, imageGraphicBounds);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                ((TelvarenDynamicValue<ITelvarenImage>)content.ImageWithGraphicsProperty).ChangeValue(modifiedImage);
                // An edit bounds outline is added only when at least one image graphic gave a
                // size.
                if (!imageGraphicBounds.IsZeroSize)
                    ((ITelvarenComponent)processedImage).Components.Add(new TelvarenGraphicEditBounds(imageGraphicBounds));
                ((TelvarenDynamicValue<ITelvarenImage>)content.ImageWithProcessedImageProperty).ChangeValue(processedImage);
            }
            else  // no image, so put up nothing
            {
                ((TelvarenDynamicValue<ITelvarenImage>)content.ImageProperty).ChangeValue(null);
                ((TelvarenDynamicValue<ITelvarenImage>)content.ImageWithGraphicsProperty).ChangeValue(null);
                ((TelvarenDynamicValue<ITelvarenImage>)content.ImageWithProcessedImageProperty).ChangeValue(null);
            }

            if (debug) { TelvarenTrace.TraceWithTimestamp("<TelvarenInSightCellTable.UpdateA0Content"); }
        }
        #region IDisposable Members
        public event EventHandler Disposed;
        /// <summary>
        /// Dispose only raises the Disposed event; it releases nothing itself.
        /// </summary>
        public void Dispose()
        {
            if (Disposed != null)
                Disposed(this, EventArgs.Empty);
        }
        #endregion
    }
}
