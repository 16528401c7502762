/*
 * Mirrors the cells of an InSight spreadsheet range into a Telvaren table and keeps it in step
 * with each result set. Update is the entry point. It records job info and cell tags and clears
 * cached formatting when either changes. It then copies from a master table, or syncs cells from
 * the results through UpdateCells, which also re-adds picture-only cells and refreshes image cell
 * content via UpdateA0Content. Formatting is rebuilt lazily from column widths, row heights and
 * tags. Most public mutators throw, and changes go through the internal add and remove methods.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.UserInterface;
using System.ComponentModel;
using Cognex.InSight.Graphic;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.InSight.CellContent;
using Cognex.Telvaren.Drawing;

namespace Cognex.Telvaren.InSight
{
	internal class TelvarenInSightCellTable : TelvarenTable<TelvarenInSightCell>, IDisposable
	{
		/// <summary>
		/// Used to check the connection and send expressions in Remove, and to supply the current
		/// cell in UpdateA0Content.
		/// </summary>
		private readonly TelvarenInSightSpreadsheet _spreadsheet;
		/// <summary>
		/// When set, Update copies this table's contents from the master table instead of reading
		/// cells from the results.
		/// </summary>
		private readonly TelvarenInSightCellTable _masterTable;
		/// <summary>
		/// The width and height scales are percentages, divided by 100 with rounding in
		/// BuildFormatting.
		/// </summary>
		private readonly TelvarenTableConfiguration _tableConfiguration;
		/// <summary>
		/// Job info and cell tags feed BuildFormatting, so replacing either one nulls
		/// base.Formatting.
		/// </summary>
		private SolmetorJobInfo _jobInfo;
		private SolmetorCellTagCollection _cellTags;
		private TelvarenRectangleF _frameBounds;
		/// <summary>
		/// Cells made for tagged locations that have a picture but no cell; cached across updates
		/// and rebuilt when null.
		/// </summary>
		private List<TelvarenInSightCell> _pictureOnlyCells;

		/// <summary>
		/// Set from results.ResultsFromQueue on each non-live Update.
		/// </summary>
		internal TelvarenDynamicValue<bool> IsReadOnlyProperty = new TelvarenDynamicValue<bool>("IsReadOnly");

		/// <summary>
		/// Sets base.TableRange directly because this class's TableRange setter throws; a null
		/// config is replaced by a default one.
		/// </summary>
		public TelvarenInSightCellTable(ITelvarenNamedItem name, TelvarenInSightSpreadsheet spreadsheet, TelvarenTableRange tableRange, TelvarenInSightCellTable masterTable, TelvarenTableConfiguration config)
		{
			base.TableRange = tableRange;
			_spreadsheet = spreadsheet;
			_masterTable = masterTable;
			_tableConfiguration = config ?? new TelvarenTableConfiguration();
		}

		/// <summary>
		/// Setting a different value clears the formatting, so the next Formatting read rebuilds it
		/// with the new bounds.
		/// </summary>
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
                    base.Formatting = null;
				}
			}
		}

		/// <summary>
		/// Removes a cell by clearing its expression on the device and then waiting for result
		/// updates to drop it. Returns true once the cell is gone, or false after 1000 polls with a
		/// 10 ms sleep each (at least 10 seconds). Throws if disconnected or if the location is
		/// outside the range.
		/// </summary>
		public override bool Remove(TelvarenTableLocation location)
		{
			_spreadsheet.ThrowIfDisconnected();

			if (!TableRange.Contains(location))
			{
				throw new ArgumentOutOfRangeException("location");
			}

			_spreadsheet.InSight.SolmetorInSight.SetExpression(location.ToSolmetorCellLocation(), null, true);

			// Formula updates first, then all imagesets update... but there might be new images acquisitions
			// coming into the queue. Wait until all pending work is done.
			for (int waitCount = 1000; waitCount > 0; waitCount--)
			{
				if (this[location] == null)
				{
					return true;
				}

				// Pending results must be accepted and window messages pumped, or the table never
				// sees the cell disappear.
				_spreadsheet.InSight.AcceptUpdate();
				System.Windows.Forms.Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}

			return false;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void Add(TelvarenTableLocation location, TelvarenInSightCell item)
		{
			throw new NotSupportedException("Cannot directly add items to this table.");
		}

		/// <summary>
		/// The only path into base.Add; used for synced cells and picture-only cells.
		/// </summary>
		void InternalAdd(TelvarenTableLocation location, TelvarenInSightCell item)
		{
			base.Add(location, item);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void MoveItem(TelvarenTableLocation source, TelvarenTableLocation destination)
		{
			throw new NotSupportedException("Cannot directly move items in this table.");
		}

		public override ITelvarenTableFormatting Formatting
		{
			get
			{
                // Built on first read after anything sets base.Formatting to null.
                if (base.Formatting == null)
				{
					BuildFormatting();
				}
				return base.Formatting;
			}

			set
			{
				throw new NotSupportedException("Cannot directly set the formatting of this table.");
			}
		}
        
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void Clear()
		{
			throw new NotSupportedException("Cannot directly clear this table.");
		}

		/// <summary>
		/// Goes through Remove, so the cell is also cleared on the device, unlike InternalRemoveAt.
		/// </summary>
		public override void RemoveAt(int index)
		{
			Remove(LocationOf(index));
		}

		void InternalRemoveAt(int index)
		{
			base.RemoveAt(index);
		}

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
			base.TableRange = value;
		}

		/// <summary>
		/// Builds column and row bands starting at the range origin, capped at the range size or
		/// the number of sizes the job reports, whichever is smaller. Without job info both band
		/// sets stay empty. Example: width 80 at scale 125 gives (80*125+50)/100 = 100. A range
		/// starting at column 2 labels its first band 'C'.
		/// </summary>
		private void BuildFormatting()
		{
			TelvarenTableBandCollection columnBands = new TelvarenTableBandCollection(TableRange.Location.Column, 2);
			TelvarenTableBandCollection rowBands = new TelvarenTableBandCollection(TableRange.Location.Row, 2);
			TelvarenTableFormatting tableFormatting;
			if (_jobInfo != null)
			{
				int[] outerColumnWidths = _jobInfo.GetColumnWidths(TableRange.ToSolmetorCellRange());
				for (int index = 0, count = Math.Min(outerColumnWidths.Length, TableRange.Columns); index < count; index++)
				{
					columnBands.Add(new TelvarenTableBand(((outerColumnWidths[index] * _tableConfiguration.CellWidthScale) + 50) / 100, new string((char)('A' + index + TableRange.Location.Column), 1))); // add 50 for rounding to nearest 100
				}

				int[] outerRowHeights = _jobInfo.GetRowHeights(TableRange.ToSolmetorCellRange());
				for (int index = 0, count = Math.Min(outerRowHeights.Length, TableRange.Rows); index < count; index++)
				{
					// Row labels are the absolute row numbers as text.
					rowBands.Add(new TelvarenTableBand(((outerRowHeights[index] * _tableConfiguration.CellHeightScale) + 50) / 100, (index + TableRange.Location.Row).ToString()));
				}
			}

			tableFormatting = new TelvarenTableFormatting(columnBands, rowBands);
			tableFormatting.FrameBounds = _frameBounds;

			if (_cellTags != null)
			{
				// Only tags that fall inside the table range are turned into range formats.
				ArrayList cellFormat = SolmetorCellFormat.FromTags(_cellTags.ExtractCellTags(TableRange.ToSolmetorCellRange(), false));
				TelvarenTableRangeFormat[] formatList = new TelvarenTableRangeFormat[cellFormat.Count];
				for (int i = 0; i < cellFormat.Count; i++)
				{
					SolmetorCellFormat fmt = (SolmetorCellFormat)cellFormat[i];
					// Assigned in place by index, which only works if TelvarenTableRangeFormat is a
					// struct.
					formatList[i].DrawingFormat = new TelvarenInSightCellFormat(fmt);
					formatList[i].TableRange = fmt.CellRange.ToTelvarenTableRange();
				}
				tableFormatting.TableRangeFormats = formatList;
			}

            base.Formatting = tableFormatting;
		}

		public bool IsReadOnly
		{
			get
			{
				return IsReadOnlyProperty.Value;
			}
		}

        /// <summary>
        /// Updates the table with updated data.
        /// </summary>
        /// <param name="inSightSystem">The InSight system.</param>
        /// <param name="results">The results.</param>
        /// <returns><see langword="true"/> if the contents of the table were changed.</returns>
		public bool Update(TelvarenInSightSystem inSightSystem, SolmetorResultSet results)
		{
			// EndUpdate sits in finally, so it runs on the early live-mode return and on
			// exceptions.
			BeginUpdate();
			try
			{
				// For the live mode case do a reuse of the InSight A0 result.

				if ((inSightSystem != null) && inSightSystem.SolmetorInSight.LiveAcquisition && (this.Count > 0))
				{
					UpdateA0Contents(results);

					return false;
				}

				IsReadOnlyProperty.Value = results.ResultsFromQueue;
				bool changed = false;

				// jobInfo is used in this._tableFormatting, so if it changes, formatting changes.
				if ((_jobInfo == null) || (results.JobInfo == null) || results.JobInfo.IsChangedFrom(_jobInfo))
				{
					_jobInfo = results.JobInfo;
					base.Formatting = null;
					changed = true;
				}

				// Compared by reference, so any new tag collection object counts as changed.
				bool cellTagsChanged = (_cellTags != results.CellTags);
				if (cellTagsChanged)
				{
					_cellTags = results.CellTags;
					base.Formatting = null;
					changed = true;
				}
                
				if (_masterTable != null)
				{
					// Let our parent do it.
					changed |= Synchronize(this._masterTable);
				}
				else
				{
					// Synchronize InSight cells to spreadsheet system.
					changed |= UpdateCells(inSightSystem, results, cellTagsChanged);
				}

				if (changed)
				{
					// Raised once per update, after all changes, and only when something changed.
					OnChanged();
				}

				return changed;
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// SensorAuthorized affects every cell; AuthorizedUser affects only cells that do not
		/// support authorization; other types do nothing. With revert false the affected cells
		/// become non-writable. With revert true they take the device cell's Enabled value. Each
		/// affected cell is marked dirty.
		/// </summary>
		public void AdjustCellsForAuthorization(AuthorizationType authType, bool revert)
		{
			if (authType == AuthorizationType.SensorAuthorized)
			{
				for (int i = 0; i < this.Count; i++)
				{
					TelvarenInSightCell destItem = (TelvarenInSightCell)this.GetItem(i);
					destItem.Content.IsWritableProperty.SetValue((revert ? destItem.SolmetorCell.Enabled : false));
					this.SetDirtyFlag(destItem, true);
				}
			}
			else if (authType == AuthorizationType.AuthorizedUser)
			{
				for (int i = 0; i < this.Count; i++)
				{
					TelvarenInSightCell destItem = (TelvarenInSightCell)this.GetItem(i);
					if (!(destItem.SolmetorCell.SupportsAuthorization))
					{
						destItem.Content.IsWritableProperty.SetValue((revert ? destItem.SolmetorCell.Enabled : false));
						this.SetDirtyFlag(destItem, true);
					}
				}
			}
		}

		/// <summary>
		/// Returns only the synchronizer's result; re-adding picture-only cells and refreshing
		/// images do not affect it.
		/// </summary>
		bool UpdateCells(TelvarenInSightSystem inSightSystem, SolmetorResultSet results, bool cellTagsChanged)
		{
			// We'll need to exclude "cells" that are picture-only.
			bool trace = TelvarenTrace.Switch.TraceVerbose;
			if (trace) TelvarenTrace.TraceWithTimestamp(">TelvarenInSightCellTable.UpdateCells");
			// New tags can change which cells are picture-only, so the cached set is dropped and
			// rebuilt below; the synchronizer then removes and disposes the old ones.
			if (cellTagsChanged && (_pictureOnlyCells != null))
			{
				_pictureOnlyCells = null;
			}

			// The delegates are, in order: a source filter, a predicate flagging source cells
			// whose hash exceeds that of the range's last location, a hash-difference comparison,
			// an updater, an adder and a remover.
			int lastHash = this.TableRange.LastLocation.GetHashCode();
			// Flags are cleared first, so afterwards only cells flagged during this pass are
			// dirty.
			this.ResetAllDirtyFlags();
			bool changed = TelvarenListSynchronizer<TelvarenInSightCell, SolmetorCell>.Synchronize(this, (IEnumerable)results.Cells,
				delegate(SolmetorCell sourceItem)
				{
					return TableRange.Contains(sourceItem.Location.ToTelvarenTableLocation()) && !(sourceItem is SolmetorCellEmpty);
				},
				delegate(SolmetorCell sourceItem) { return sourceItem.GetHashCode() > lastHash; },
				delegate(TelvarenInSightCell destItem, SolmetorCell sourceItem) { return destItem.GetHashCode() - sourceItem.GetHashCode(); },
				delegate(TelvarenInSightCell destItem, SolmetorCell sourceItem, int destinationIndex, int sourceIndex)
				{
					// Reference comparison; the updater reports a change only when the cell object
					// was replaced and either the tags changed or the cell's type changed.
					if ((SolmetorCell)destItem.SolmetorCell != sourceItem)
					{
						bool ctorChanged = (destItem.SolmetorCell.GetType() != sourceItem.GetType());
						destItem.SolmetorCell = sourceItem;

						if (cellTagsChanged)
						{
							// A new tag collection means the old tag reference may be stale, so it
							// is looked up again.
							destItem.CellTag = (_cellTags != null) ? _cellTags[destItem.Location.ToSolmetorCellLocation()] : null;
							return true;
						}
						// We don't know whether the cell tag changed, but
						// note that if the ctor changed, we don't want to
						// change the formatting at all - because our ctor is
						// about to be changed and new formatting might result
						// then.
						else if (ctorChanged)
						{
							// Update cell formatting.
							this.SetDirtyFlag(destItem, true);
							return true;
						}
					}
					return false;
				},
				delegate(int destinationIndex, SolmetorCell sourceItem)
				{
					SolmetorCellTag cellTag = (results.CellTags == null) ? null : results.CellTags[sourceItem.Location];

					this.InternalAdd(sourceItem.Location.ToTelvarenTableLocation(), new TelvarenInSightCell(inSightSystem, sourceItem, cellTag, this));
				},
				delegate(int index)
				{
					// Picture-only cells are cached for re-adding, so removal must not dispose
					// them unless the cache has been dropped.
					if ((_pictureOnlyCells == null) || !this._pictureOnlyCells.Contains(this[index]))
					{
                        this[index].Dispose();
					}
					this.InternalRemoveAt(index);
				});

			// Null on the first call and after a tag change, so the set is rebuilt only then.
			if (_pictureOnlyCells == null)
			{
				if (trace) TelvarenTrace.TraceWithTimestamp(">TelvarenInSightCellTable.UpdateCells.AddEmptyPictureCells");
				_pictureOnlyCells = new List<TelvarenInSightCell>();
				if (results.CellTags != null)
				{
	                foreach (SolmetorCellTag tag in results.CellTags)
	                {
						SolmetorCellLocation loc = tag.CellRange.Location;
						TelvarenTableLocation telvarenLoc = loc.ToTelvarenTableLocation();
						// Only in-range locations without an existing cell qualify.
						if (TableRange.Contains(telvarenLoc) && (GetItem(telvarenLoc) == null))
						{
							// We do find cell tags with wildcard row/column numbers. If we find some, ignore them.
							SolmetorCellFormat format = SolmetorCellFormat.FromTag(tag);
							// FromTag may give null, and only formats carrying a picture produce a
							// cell.
							if ((format != null) && (format.Picture != null))
							{
								_pictureOnlyCells.Add(new TelvarenInSightCell(inSightSystem, new SolmetorCellEmpty(loc), tag, this));
							}
						}
	                }
				}
				if (trace) TelvarenTrace.TraceWithTimestamp("<TelvarenInSightCellTable.UpdateCells.AddEmptyPictureCells");
            }
			// These cells wrap SolmetorCellEmpty, which the filter excludes, so each sync removes
			// them and they are added back here.
			foreach (TelvarenInSightCell cell in _pictureOnlyCells)
			{
				InternalAdd(cell.Location, cell);
			}

			if (this.Count > 0)
			{
				UpdateA0Contents(results);
			}
			if (trace) TelvarenTrace.TraceWithTimestamp("<TelvarenInSightCellTable.UpdateCells");
			return changed;
		}

		/// <summary>
		/// Each non-null image refreshes the cell at that image's own sheet, row and column.
		/// </summary>
		void UpdateA0Contents(SolmetorResultSet results)
		{
			foreach (SolmetorImage image in results.Images)
			{
				if (image != null)
				{
					UpdateA0Content(results, new TelvarenTableLocation(image.Location.Sheet.Index, image.Location.Row, image.Location.Column));
				}
			}
		}

		/// <summary>
		/// Returns quietly if no cell exists at the location; otherwise the cell's content must be
		/// image content, or the cast throws. The image is taken by sheet index from
		/// results.Images.
		/// </summary>
		void UpdateA0Content(SolmetorResultSet results, TelvarenTableLocation a0CellLoc)
		{
			bool trace = TelvarenTrace.Switch.TraceVerbose;
			if (trace) TelvarenTrace.TraceWithTimestamp(">TelvarenInSightCellTable.UpdateA0Content");
			TelvarenInSightCell cell = this[a0CellLoc];
			if (cell == null)
			{
				return;
			}
			TelvarenInSightImageContent content = (TelvarenInSightImageContent)cell.Content;
			SolmetorImage image = null;
			if (results != null && results.Images != null && a0CellLoc.Sheet < results.Images.Length)
			{
				image = results.Images[a0CellLoc.Sheet];
			}
			if (image != null)
			{
				// If the native storage is itself a buffer it is used directly; otherwise it is
				// released straight away.
				ITelvarenImageBuffer buffer = (ITelvarenImageBuffer)image.Buffer;
				object storage = buffer.GetNativeStorage();
				ITelvarenImageBuffer nativeStorage = storage as ITelvarenImageBuffer;
                if (nativeStorage != null)
				{
					buffer = nativeStorage;
				}
                else
                {
                    buffer.ReleaseNativeStorage(storage);
                }

				System.Drawing.Rectangle region = image.CroppedRegion;
				// Example: cropped region (10, 20, 640, 480) gives bounds (9.5, 19.5, 640, 480).
				TelvarenRectangleF imageBounds = new TelvarenRectangleF(region.X - .5f, region.Y - .5f, region.Width, region.Height);

				TelvarenImage imageWithProcessedImage = null;
				ITelvarenImage origImage = content.Image;
				// A new image is set only when there is none yet or the buffer differs, so
				// repeated results on the same buffer keep the existing image.
				if (origImage == null || origImage.Buffer != buffer)
				{
					origImage = new TelvarenImage(imageBounds, image.Orientation, buffer, new TelvarenRectangle(buffer.Size));
					TelvarenReferenceHandle<ITelvarenImage> imageHandle = new TelvarenReferenceHandle<ITelvarenImage>();
					imageHandle.Set(origImage);
					origImage = imageHandle.Get();

					// Working around our object modelling here; if the cell uses the image property
					// to generate a different image, we don't want to stomp on that attempt.
					content.ImageProperty.ChangeValue(origImage);
					imageHandle.Set(null);
				}
				// Both composite images are rebuilt on every call over the same buffer, so
				// graphics from earlier results do not pile up.
				TelvarenImage imageWithGraphics = new TelvarenImage(imageBounds, image.Orientation, origImage.Buffer, new TelvarenRectangle(origImage.Buffer.Size));
				imageWithProcessedImage = new TelvarenImage(imageBounds, image.Orientation, origImage.Buffer, new TelvarenRectangle(origImage.Buffer.Size));

				if (trace) TelvarenTrace.TraceWithTimestamp("Convert {0} graphics", results.Graphics.Count);

				// Attach a bunch of graphics; make sure to maintain correct Z order.
				SolmetorCellTagCollection tags = results.CellTags;
				// Holds the Z order of the last appended graphic. Unordered graphics take this
				// value, so they are always appended.
				int lowestOrder = 0;
				TelvarenTableLocation currentLocation = (_spreadsheet != null) ? _spreadsheet.CurrentLocation : a0CellLoc;
				TelvarenRectangleF processedImageEditBounds = TelvarenRectangleF.Empty;
				foreach (SolmetorGraphic graphic in results.Graphics)
				{
					ITelvarenGraphic telvarenGraphic = graphic.ToTelvarenGraphic(results.Cells, tags, false);
					if (telvarenGraphic != null)
					{
						if (graphic.CellLocation.Sheet.Index == a0CellLoc.Sheet)
						{
							if (graphic.IsAlwaysShown)
							{
								// What Z order does this graphic want?
								int zOrder = (telvarenGraphic is ITelvarenOrderedGraphic) ? (telvarenGraphic as ITelvarenOrderedGraphic).ZOrder : lowestOrder;
								// Example: components with orders 1 and 3, then order 2 arrives.
								// The backward scan skips 3, stops at 1 (index 0), and inserts at
								// index 1, giving 1, 2, 3. lowestOrder stays 3.
								if (zOrder < lowestOrder)
								{
									// Find the correct insertion point: just after the last component whose Z order does not exceed ours.
									int insertionPoint = imageWithGraphics.Components.Count;
									while (--insertionPoint >= 0)
									{
										if ((imageWithGraphics.Components[insertionPoint] is ITelvarenOrderedGraphic)
											&& (zOrder >= (imageWithGraphics.Components[insertionPoint] as ITelvarenOrderedGraphic).ZOrder))
										{
											break;
										}
									}
									imageWithGraphics.Components.Insert(insertionPoint + 1, telvarenGraphic as ITelvarenComponent);
								}
								else
								{
									imageWithGraphics.Components.Add(telvarenGraphic as ITelvarenComponent);
									lowestOrder = zOrder;
								}
							}
							// The "image with processed image" contains only specialized graphics.
							// And only ones on the same row and column as where the result matches.
							// Hack for image graphics: SolmetorImage graphics are "not always shown"
							// and are displayed in place of the processed image.
							else if ((graphic is SolmetorGraphicImage) && (telvarenGraphic is ITelvarenComponent))
							{
								// Image graphics go into the processed image only if they belong
								// to the spreadsheet's current cell (row, column and sheet).
								if (graphic.CellLocation.Row == currentLocation.Row)
								{
									if (graphic.CellLocation.Column == currentLocation.Column)
									{
										if (graphic.CellLocation.Sheet.Index == currentLocation.Sheet)
										{
											imageWithProcessedImage.Components.Add(telvarenGraphic as ITelvarenComponent);

											// Assume that marking one pixel edits is enough.
											SolmetorImage solmetorImage = ((SolmetorGraphicImage)graphic).Image;
											if (solmetorImage != null)
											{
												// Edit bounds use the same half-pixel offset,
												// unioned across all matching image graphics.
												TelvarenRectangleF solmetorImageRect = new TelvarenRectangleF(solmetorImage.StartColumn - 0.5f, solmetorImage.StartRow - 0.5f, solmetorImage.AcquiredWidth, solmetorImage.AcquiredHeight);
												processedImageEditBounds = processedImageEditBounds.IsEmpty ? solmetorImageRect : TelvarenRectangleF.Union(solmetorImageRect, processedImageEditBounds);
											}
										}
									}
								}
							}
						}
					}
				}
				content.ImageWithGraphicsProperty.ChangeValue(imageWithGraphics);
				// An edit-bounds marker is added only when some matching image graphic gave a
				// non-empty area.
				if (!processedImageEditBounds.IsZeroSize)
				{
					imageWithProcessedImage.Components.Add(new TelvarenGraphicEditBounds(processedImageEditBounds));
				}
				content.ImageWithProcessedImageProperty.ChangeValue(imageWithProcessedImage);
			}
			else
			{
				// With no image for this sheet, all three image properties are cleared.
				content.ImageProperty.ChangeValue(null);
				content.ImageWithGraphicsProperty.ChangeValue(null);
				content.ImageWithProcessedImageProperty.ChangeValue(null);
			}
			if (trace) TelvarenTrace.TraceWithTimestamp("<TelvarenInSightCellTable.UpdateA0Content");
		}

		/// <summary>
		/// Only raises Disposed for subscribers; the cells themselves are not disposed here.
		/// </summary>
		public void Dispose()
		{
			if (Disposed != null)
			{
				Disposed(this, EventArgs.Empty);
			}
		}
		public event EventHandler Disposed;
	}
}
