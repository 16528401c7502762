/*
 * Draws a horizontal strip of equal cells, one per task result, each showing either a thumbnail
 * image framed by a status-coloured border or a status icon, and turns a left click into a
 * selected result. ResultsStatus supplies the results and ThumbnailImages the pictures; an image
 * is paired with the visible cell position, not with the result index. The selected result
 * (_selectedIndex) and the leftmost shown result (_firstThumbnailIndex) are kept consistent by
 * BoundsCheckIndices, which runs after selection changes and layout and calls
 * RequestThumbnailImages when the visible window moves. The number of cells is the client width
 * divided by the scaled cell width, recomputed whenever the client bounds change. Each status
 * colour is expanded into 12 brightness shades, chosen per cell by result index plus ShadeIndex.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Security.Permissions;
using System.Windows.Automation.Provider;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.View;

using DrawImage = Cognex.Telvaren.Imaging.Implementation.TelvarenImage;

namespace Cognex.Telvaren.View.Implementation {
	/// <summary>
	/// TelvarenFilmstripControlView
	/// </summary>
	public class TelvarenFilmstripControlView : TelvarenView {
		/// <summary>
		/// Shared by every instance: the first constructor loads it from an embedded bitmap and
		/// builds the grayed copy below, which is drawn while the control is disabled.
		/// </summary>
		private static ITelvarenImage __cellImage;
		private static ITelvarenImage __disabledCellImage;
		/// <summary>
		/// Each of the four arrays holds 12 shades of one status colour; a colour setter clears its
		/// array and InternalDraw rebuilds it through CreateBrushes before the next draw.
		/// </summary>
		private ITelvarenBrush[] _telvarenPassBrushes;
		private ITelvarenBrush[] _telvarenRejectBrushes;
		private ITelvarenBrush[] _telvarenWarnBrushes;
		private ITelvarenBrush[] _telvarenNoneBrushes;
		/// <summary>
		/// Indexed by visible cell position (0 is the leftmost cell), not by result index.
		/// </summary>
		private ITelvarenImage[] _thumbnailImages;
		private ITelvarenTaskResult[] _resultsStatus;
		private bool _showEmptyFilmstrip;
		/// <summary>
		/// Cell, image-area and icon sizes at scale 1; the working fields below start from these
		/// and UpdateThumbnailSizes recomputes them for the current scale.
		/// </summary>
		private const int _cthumbnailWidth = 50;
		private const int _cthumbnailHeight = 50;
		private const int _cthumbnailImageWidth = 48;
		private const int _cthumbnailImageHeight = 36;
		private const int _cthumbnailIconWidth = 40;
		private const int _cthumbnailIconHeight = 40;
		private int _thumbnailWidth = _cthumbnailWidth;
		private int _thumbnailHeight = _cthumbnailHeight;
		private int _thumbnailImageWidth = _cthumbnailImageWidth;
		private int _thumbnailImageHeight = _cthumbnailImageHeight;
		private int _thumbnailIconWidth = _cthumbnailIconWidth;
		private int _thumbnailIconHeight = _cthumbnailIconHeight;
		/// <summary>
		/// -1 means nothing is selected; any other value is an index into ResultsStatus.
		/// </summary>
		private int _selectedIndex = -1;
		/// <summary>
		/// Set by LayoutControl when there are more results or images than cells that fit; this
		/// class only writes it.
		/// </summary>
		private bool _needSummary;
		private Color _passColor = Color.Green;
		private Color _rejectColor = Color.Red;
		private Color _warnColor = Color.Yellow;
		private Color _noneColor = Color.Gray;
		private float _thumbnailScale = 1;
		private bool _showThumbnailImages = true;
		/// <summary>
		/// Number of cell slots that fit across the client width, never less than 1.
		/// </summary>
		private int _numThumbnails = 5;
		/// <summary>
		/// OnMouseUp acts on the button and point saved here at mouse down, not on the arguments of
		/// the up event.
		/// </summary>
		private TelvarenMouseButtons _lastMouseButton;
		private TelvarenVector2F _lastMouseDownLocation;
		private TelvarenStatusLevelStyle _statusStyle;
		private int _shadeIndex = 0;
		/// <summary>
		/// Maps (result index + ShadeIndex) mod 12 to the shade passed to GetStatusImage; the
		/// values climb from 3 to 6, fall to 0 and climb back to 2, so neighbouring cells get
		/// neighbouring shades.
		/// </summary>
		private readonly int[] _shadeIndexToStatusIndex = new[] { 3, 4, 5, 6, 5, 4, 3, 2, 1, 0, 1, 2 };
		/// <summary>
		/// Index in ResultsStatus of the result drawn in the leftmost cell.
		/// </summary>
		private int _firstThumbnailIndex = 0;
		/// <summary>
		/// Called by BoundsCheckIndices when the visible window scrolls while images are shown, so
		/// the owner can refill ThumbnailImages for the new window.
		/// </summary>
		public delegate void RequestThumbnailImagesDelegate();
		public RequestThumbnailImagesDelegate RequestThumbnailImages;

		/// <summary>
		/// Constructor
		/// </summary>
		public TelvarenFilmstripControlView() : base(null) {
			// get image resources and initialize brushes
			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			// Only the first instance loads the bitmap; later instances reuse both cached images.
			if (__cellImage == null) {
				Bitmap unCachedCellImage = new Bitmap(executingAssembly.GetManifestResourceStream("Cognex.Telvaren.View.Implementation.FilmstripCell.bmp"));
				__cellImage = DrawImage.CacheBitmap(unCachedCellImage);
				__disabledCellImage = DrawImage.CreateGrayImage(__cellImage, TelvarenColors.Magenta, ViewDrawingBackgroundColor.Brightness, 80);
			}

			// Brushes and sizes must exist before LayoutControl, which divides the client width by
			// the scaled cell width.
			Background = TelvarenColors.Black;
			CreateBrushes();
			UpdateThumbnailSizes();
			LayoutControl();
		}
		#region EventHandlers
		/// <summary>
		/// Backing delegate; SafeSetResultsIndex and the SelectedIndex setter raise it with null
		/// event arguments.
		/// </summary>
		private EventHandler _selectedIndexChanged;
		/// <summary>
		/// Event that fires when a result is selected by the user.
		/// </summary>
		public event EventHandler SelectedIndexChanged {
			add { _selectedIndexChanged += value; }
			remove { _selectedIndexChanged -= value; }
		}
		#endregion
		/// <summary>
		/// Returns the 0-based cell position whose rectangle holds the point, or -1; cells sit side
		/// by side from the ClientBounds origin. Example: cell width 50 and client X 0, a point at
		/// x = 120 falls in cell 2.
		/// </summary>
		private int CheckForThumbnailClick(TelvarenVector2F location) {
			for (int i = 0; i < _numThumbnails; i++) {
				TelvarenRectangleF thumbnailRect = new TelvarenRectangleF(i * _thumbnailWidth + ClientBounds.X, 0 + ClientBounds.Y,
					_thumbnailWidth, _thumbnailHeight);

				if (thumbnailRect.Contains(location.X, location.Y)) {
					return i;
				}
			}

			return -1;
		}

		/// <summary>
		/// Read-only counterpart of BoundsCheckIndices: true when there are no results, or when the
		/// selection lies outside the window from _firstThumbnailIndex to _firstThumbnailIndex +
		/// _numThumbnails - 1; nothing is changed.
		/// </summary>
		public bool AreNewThumbnailsNeeded() {
			if (ResultsStatus == null) {
				return true;
			}

			bool newThumbnailsNeeded = false;
			if (_selectedIndex != -1) {
				if (_selectedIndex < _firstThumbnailIndex) {
					newThumbnailsNeeded = true;
				} else if (_selectedIndex >= _firstThumbnailIndex + _numThumbnails) {
					newThumbnailsNeeded = true;
				}
			}

			return newThumbnailsNeeded;
		}

		/// <summary>
		/// Scrolls the window so the selection is visible: a selection left of the window becomes
		/// the first cell, one right of it becomes the last cell. Example: 5 cells, first 0,
		/// selection 7 gives first 3, showing results 3 to 7. With no selection the window is
		/// pinned to the newest results. Does nothing while ResultsStatus is null.
		/// </summary>
		private void BoundsCheckIndices() {
			if (ResultsStatus != null) {
				// there are some status so bounds check the indices
				if (ResultsStatus.Length == 0) {
					// An empty result list cannot hold a selection.
					_selectedIndex = -1;
				}

				int numResults = ResultsStatus.Length;

				bool newThumbnailsNeeded = false;
				if (_selectedIndex != -1) {
					if (_selectedIndex < _firstThumbnailIndex) {
						_firstThumbnailIndex = _selectedIndex;
						newThumbnailsNeeded = true;
					} else if (_selectedIndex >= _firstThumbnailIndex + _numThumbnails) {
						_firstThumbnailIndex = _selectedIndex - _numThumbnails + 1;
						newThumbnailsNeeded = true;
					}

					int lastVisibleTaskIndex = _firstThumbnailIndex + _numThumbnails - 1;
					// Pulls the window back when it runs past the last result. Example: 8 results,
					// 5 cells, first 6 gives last visible 10, so first drops by 3 to 3 and the
					// window ends at result 7.
					if (_firstThumbnailIndex > 0 && lastVisibleTaskIndex >= numResults) {
						TelvarenTrace.TraceWarning("WARNING: Need to adjust _firstThumbnailIndex");
						_firstThumbnailIndex -= Math.Max(0, lastVisibleTaskIndex - numResults + 1);
						newThumbnailsNeeded = true;
						if (_firstThumbnailIndex < 0) {
							_firstThumbnailIndex = 0;
						}
					}

					// Images are only requested when the window actually moved and images are
					// being shown.
					if (newThumbnailsNeeded) {
						if (_showThumbnailImages && RequestThumbnailImages != null) {
							RequestThumbnailImages();
						}
					}
				} else {
					// Without images a stale selection is dropped before the window is pinned.
					if (ThumbnailImages == null) {
						_selectedIndex = -1;
					}

					// Example: 12 results with 5 cells displayed gives first 7, so results 7 to 11
					// are shown; fewer results than cells gives 0.
					_firstThumbnailIndex = Math.Max(0, numResults - ThumbnailsDisplayed);
				}
			}
		}

		/// <summary>
		/// Turns a cell position into a result index by adding the window start, after
		/// BoundsCheckIndices has brought the window up to date; returns -1 for input -1 or for a
		/// cell past the last result.
		/// </summary>
		private int ThumbnailIndexToResultsIndex(int thumbnailIndex) {
			if (thumbnailIndex == -1) {
				return -1;
			}

			BoundsCheckIndices();

			int tempIndex = _firstThumbnailIndex + thumbnailIndex;
			if (tempIndex < 0 || tempIndex >= ResultsStatus.Length) {
				return -1;
			}

			return tempIndex;
		}

		/// <summary>
		/// Stores the index without a range check, re-bounds the window, then raises
		/// SelectedIndexChanged even if the value did not change; used by ClickThumbnail and
		/// ClickSummary.
		/// </summary>
		private void SafeSetResultsIndex(int value) {
			_selectedIndex = value;

			BoundsCheckIndices();

			if (_selectedIndexChanged != null) {
				_selectedIndexChanged(this, null);
			}
		}

		/// <summary>
		/// Paints in three passes: each occupied cell, then the unused slots (empty cells or
		/// background), then the selection marker. Any exception is logged instead of thrown, so a
		/// failed paint leaves the strip partly drawn.
		/// </summary>
		private void DrawThumbnails(ITelvarenSurface surface) {
			try {
				ITelvarenImage cellImage = __disabledCellImage;
				if (Enabled) {
					cellImage = __cellImage;
				}

				int thumbnailYPos = 0;
				// Offsets that centre the image area and icon inside a cell, each with a floor.
				// Example at scale 1: (40 - 36) / 2 = 2 for the image, (50 - 40) / 2 = 5 for the
				// icon, (50 - 48) / 2 = 1 across for the image and 5 for the icon.
				int thumbnailYImageOffset = Math.Max(1, (_thumbnailIconHeight - _thumbnailImageHeight) / 2);
				int thumbnailYIconOffset = Math.Max(2, (_thumbnailHeight - _thumbnailIconHeight) / 2);
				int thumbnailXImageOffset = Math.Max(1, (_thumbnailWidth - _thumbnailImageWidth) / 2);
				int thumbnailXIconOffset = Math.Max(2, (_thumbnailWidth - _thumbnailIconWidth) / 2);

				bool imagesDrawn = true;
				if (ResultsStatus != null) {
					int numResults = ResultsStatus.Length;

					// Only as many cells as there are results are drawn with content; the rest are
					// handled after the loop.
					int numThumbnailsDisplayed = Math.Min(_numThumbnails, numResults);

					// Draw thumbnail cells
					for (int i = 0; i < numThumbnailsDisplayed; i++) {
						int resultIndex = ThumbnailIndexToResultsIndex(i);

						// Draw the thumbnail cell
						surface.DrawImage(cellImage,
							new TelvarenRectangleF(i * _thumbnailWidth + ClientBounds.X, thumbnailYPos + ClientBounds.Y, _thumbnailWidth, _thumbnailHeight),
							cellImage.Bounds);

						TelvarenStatusLevel statusLevel = ResultsStatus[resultIndex].StatusLevel;


						// An image is drawn only when images are on, one exists for this cell and
						// the scale is above 0.25, so at 0.25 every cell shows an icon; the last
						// cell's value is kept and later chooses the highlight offset.
						imagesDrawn = _showThumbnailImages && ThumbnailImages != null && ThumbnailImages.Length > i && ThumbnailImages[i] != null && _thumbnailScale > 0.25f;

						// Draw the thumbnail image
						if (imagesDrawn) {
							int tempXPos = thumbnailXImageOffset + i * _thumbnailWidth;
							TelvarenRectangle bufferBounds = ThumbnailImages[i].BufferBounds;
							int tempHeight = bufferBounds.SizeY;
							int tempWidth = _thumbnailImageWidth;
							int tempXImagePos = tempXPos;
							int tempYYPos = thumbnailYPos;

							// GetScaledImageBounds gives the aspect-kept size; the two following
							// lines centre it in the image area.
							TelvarenRectangle destBounds = GetScaledImageBounds(bufferBounds);
							tempWidth = destBounds.SizeX;
							tempHeight = destBounds.SizeY;

							tempXImagePos += (_thumbnailImageWidth - tempWidth) / 2;
							tempYYPos += (_thumbnailImageHeight - tempHeight) / 2;

							TelvarenRectangleF destRect = new TelvarenRectangleF(tempXImagePos + ClientBounds.X,
								tempYYPos + thumbnailYImageOffset + thumbnailYIconOffset + ClientBounds.Y,
								tempWidth, tempHeight);

							// The status brush fills the whole image area first, and the image is
							// drawn over it, so the colour shows as a border around smaller
							// images.
							ITelvarenBrush tempBrush = GetBrushAtThumbnail(i);

							// Draw the status border
							surface.FillRectangle(tempBrush, new TelvarenRectangleF(tempXPos + ClientBounds.X, thumbnailYPos + thumbnailYIconOffset + ClientBounds.Y,
								_thumbnailImageWidth, _thumbnailIconHeight));
							ITelvarenImage imageToDraw = ThumbnailImages[i];
							if (!Enabled) {
								// The grayed copy is built on every draw while disabled; it is not
								// cached like the cell image.
								imageToDraw = DrawImage.CreateGrayImage(ThumbnailImages[i], TelvarenColors.Magenta, ViewDrawingBackgroundColor.Brightness, 80);
							}
							surface.DrawImage(imageToDraw, destRect, ThumbnailImages[i].Bounds);
						} else {
							// Draw the thumbnail status icon
							if (statusLevel == TelvarenStatusLevel.None) {
								TelvarenRectangleF TelvarenRectangle = new
									TelvarenRectangleF(thumbnailXIconOffset + i * _thumbnailWidth + ClientBounds.X, thumbnailYPos + thumbnailYIconOffset + ClientBounds.Y,
									_thumbnailIconWidth, _thumbnailIconHeight);
								surface.FillRectangle(GetBrushAtThumbnail(i), TelvarenRectangle);
							} else {
								// The icon is fetched at the unscaled 40-pixel size and stretched
								// into the scaled icon rectangle.
								ITelvarenImage telvarenImage = TelvarenDrawing.GetStatusImage(_statusStyle, statusLevel, _shadeIndexToStatusIndex[(resultIndex + _shadeIndex) % 12], _cthumbnailIconWidth);
								TelvarenRectangleF phRect = new TelvarenRectangleF(thumbnailXIconOffset + i * _thumbnailWidth + ClientBounds.X, thumbnailYPos + thumbnailYIconOffset + ClientBounds.Y,
									_thumbnailIconWidth, _thumbnailIconHeight);
								if (!Enabled) {
									telvarenImage = DrawImage.CreateGrayImage(telvarenImage, TelvarenColors.Magenta, ViewDrawingBackgroundColor.Brightness, 80);
								}
								surface.DrawImageTransparent(telvarenImage, phRect, telvarenImage.Bounds, TelvarenColors.Empty);
							}
						}
					}


					// draw the empty thumbnail slots if necessary
					if (ShowEmptyFilmstrip) {
						for (int i = numThumbnailsDisplayed; i < _numThumbnails; i++) {
							surface.DrawImage(cellImage,
								new TelvarenRectangleF(i * _thumbnailWidth + ClientBounds.X, thumbnailYPos + ClientBounds.Y, _thumbnailWidth, _thumbnailHeight),
								cellImage.Bounds);
						}
					} else {
						float width = numThumbnailsDisplayed * _thumbnailWidth;
						// With no BackBrush the base class fills the area; otherwise the brush
						// does.
						if (BackBrush == null) {
							FillBackground(surface, new TelvarenRectangleF(width + ClientBounds.X, thumbnailYPos + ClientBounds.Y,
								ClientBounds.SizeX - width, _thumbnailHeight));
						} else {
							surface.FillRectangle(BackBrush, new TelvarenRectangleF(width + ClientBounds.X, thumbnailYPos + ClientBounds.Y,
								ClientBounds.SizeX - width, _thumbnailHeight));
						}
					}

					// Draw highlighting
					if (_selectedIndex != -1) {
						// The marker sits lower when images were drawn, to match the image area
						// instead of the icon.
						int highlightYOffset = thumbnailYIconOffset;
						if (imagesDrawn) {
							highlightYOffset += thumbnailYImageOffset;
						}
						int verticalSize = _thumbnailImageHeight - thumbnailYImageOffset;

						// Converts the selection to a cell position; a selection left of the
						// window is clamped to cell 0.
						int selectedIndex = Math.Max(0, (_selectedIndex - _firstThumbnailIndex));

						if (selectedIndex < numThumbnailsDisplayed) {
							ITelvarenPen tempPen = TelvarenPens.LightGray;
							ITelvarenBrush tempBrush = TelvarenBrushes.LightGray;

							// Line thickness and corner length grow with scale. Example: scale 2
							// gives 4-pixel bars and 8-pixel corners; scale 0.5 gives thickness 1,
							// which takes the thin-line branch below.
							int hLineSize = Math.Max(1, (int)(2f * _thumbnailScale));
							int selectionBoxSize = Math.Max(4, (int)(4f * _thumbnailScale));

							if (Enabled) {
								tempPen = TelvarenPens.Amber;
								tempBrush = TelvarenBrushes.Amber;
							}

							// With images, the marker is a pair of corner brackets: a vertical bar
							// with top and bottom ticks on the left edge, then the mirror on the
							// right edge.
							if (_showThumbnailImages && ThumbnailImages != null) {
								int highLightXPos = selectedIndex * _thumbnailWidth + thumbnailXImageOffset + 1;

								if (hLineSize > 1) {
									surface.FillRectangle(tempBrush, new TelvarenRectangleF(highLightXPos + ClientBounds.X, thumbnailYPos + highlightYOffset + ClientBounds.Y,
										hLineSize, verticalSize));
									surface.FillRectangle(tempBrush, new TelvarenRectangleF(highLightXPos + ClientBounds.X, thumbnailYPos + highlightYOffset + ClientBounds.Y,
										selectionBoxSize, hLineSize));
									surface.FillRectangle(tempBrush, new TelvarenRectangleF(highLightXPos + ClientBounds.X, thumbnailYPos + verticalSize + highlightYOffset + ClientBounds.Y,
										selectionBoxSize, hLineSize));

									// Moves to the right edge of the image area so the second
									// bracket mirrors the first.
									highLightXPos += _thumbnailImageWidth - hLineSize - 2;

									surface.FillRectangle(tempBrush, new TelvarenRectangleF(highLightXPos + ClientBounds.X, thumbnailYPos + highlightYOffset + ClientBounds.Y,
										hLineSize, verticalSize));
									surface.FillRectangle(tempBrush, new TelvarenRectangleF(highLightXPos - selectionBoxSize + hLineSize + ClientBounds.X, thumbnailYPos + highlightYOffset + ClientBounds.Y,
										selectionBoxSize, hLineSize));
									surface.FillRectangle(tempBrush, new TelvarenRectangleF((highLightXPos - selectionBoxSize + hLineSize + ClientBounds.X), (thumbnailYPos + verticalSize + highlightYOffset + ClientBounds.Y),
										selectionBoxSize, hLineSize));
								} else {
									surface.DrawLine(tempPen, new TelvarenLineSegment(highLightXPos + ClientBounds.X, thumbnailYPos + highlightYOffset + ClientBounds.Y,
										highLightXPos + ClientBounds.X, thumbnailYPos + highlightYOffset + verticalSize + ClientBounds.Y));
									surface.DrawLine(tempPen, new TelvarenLineSegment(highLightXPos + ClientBounds.X, thumbnailYPos + highlightYOffset + ClientBounds.Y,
										highLightXPos + selectionBoxSize + ClientBounds.X, thumbnailYPos + highlightYOffset + ClientBounds.Y));
									surface.DrawLine(tempPen, new TelvarenLineSegment(highLightXPos + ClientBounds.X, thumbnailYPos + verticalSize + highlightYOffset + ClientBounds.Y,
										highLightXPos + selectionBoxSize + ClientBounds.X, thumbnailYPos + highlightYOffset + verticalSize + ClientBounds.Y));

									// The thin-line branch moves one pixel less than the filled
									// branch because a line has no width to subtract.
									highLightXPos += _thumbnailImageWidth - hLineSize - 1;

									surface.DrawLine(tempPen, new TelvarenLineSegment(highLightXPos + ClientBounds.X, thumbnailYPos + highlightYOffset + ClientBounds.Y,
										highLightXPos + ClientBounds.X, thumbnailYPos + highlightYOffset + verticalSize + ClientBounds.Y));
									surface.DrawLine(tempPen, new TelvarenLineSegment(highLightXPos - selectionBoxSize + ClientBounds.X, thumbnailYPos + highlightYOffset + ClientBounds.Y,
										highLightXPos + ClientBounds.X, thumbnailYPos + highlightYOffset + ClientBounds.Y));
									surface.DrawLine(tempPen, new TelvarenLineSegment(highLightXPos - selectionBoxSize + ClientBounds.X, thumbnailYPos + verticalSize + highlightYOffset + ClientBounds.Y,
										highLightXPos + ClientBounds.X, thumbnailYPos + highlightYOffset + verticalSize + ClientBounds.Y));
								}
							} else {
								// Icon mode outlines the selected icon with a 2-pixel light gray
								// rectangle.
								tempPen = TelvarenPen.Get(TelvarenColors.LightGray, 2f, TelvarenDashStyle.Solid);
								surface.DrawRectangle(tempPen, new TelvarenRectangleF(highlightYOffset + selectedIndex * _thumbnailWidth + ClientBounds.X, thumbnailYPos + highlightYOffset + ClientBounds.Y,
									_thumbnailIconWidth - 2, _thumbnailIconHeight - 2));
							}
						}
					}
				} else {
					// With no results every slot shows an empty cell.
					for (int i = 0; i < _numThumbnails; i++) {
						surface.DrawImage(cellImage,
							new TelvarenRectangleF(i * _thumbnailWidth + ClientBounds.X, thumbnailYPos + ClientBounds.Y, _thumbnailWidth, _thumbnailHeight),
							cellImage.Bounds);
					}
				}
			} catch (Exception ex) {
				TelvarenTrace.LogCriticalException("DrawThumbnails", ex);
			}
		}

		/// <summary>
		/// Lays out for the larger of the result and image counts, with at least 1, so an empty
		/// control still lays out.
		/// </summary>
		private void LayoutControl() {
			int resultsLength = 0;
			int thumbnailLength = 0;

			if (ResultsStatus != null) {
				resultsLength = ResultsStatus.Length;
			}
			if (ThumbnailImages != null) {
				thumbnailLength = ThumbnailImages.Length;
			}

			int maxQueueSize = Math.Max(resultsLength, thumbnailLength);
			maxQueueSize = Math.Max(1, maxQueueSize);
			LayoutControl(maxQueueSize);
		}

		private void LayoutControl(int maxQueueSize) {
			// Example: client width 260 and cell width 50 give 5 cells; widths under one cell
			// still give 1.
			_numThumbnails = Math.Max(1, (int)(ClientBounds.SizeX / _thumbnailWidth));
			_needSummary = maxQueueSize > _numThumbnails;

			BoundsCheckIndices();
		}

		/// <summary>
		/// Each size is the base size times the scale, rounded to nearest, then raised to even so
		/// the halved differences used for centring are whole pixels. Example at scale 0.5: 25
		/// becomes 26, while 24, 18 and 20 stay; at 0.25, 13 becomes 14 and 9 becomes 10.
		/// </summary>
		private void UpdateThumbnailSizes() {
			_thumbnailWidth = (int)((50 * _thumbnailScale) + 0.5f);
			_thumbnailHeight = (int)((50 * _thumbnailScale) + 0.5f);
			_thumbnailImageWidth = (int)((48 * _thumbnailScale) + 0.5f);
			_thumbnailImageHeight = (int)((36 * _thumbnailScale) + 0.5f);
			_thumbnailIconWidth = (int)((40 * _thumbnailScale) + 0.5f);
			_thumbnailIconHeight = (int)((40 * _thumbnailScale) + 0.5f);

			if (_thumbnailWidth % 2 != 0) {
				_thumbnailWidth++;
			}
			if (_thumbnailHeight % 2 != 0) {
				_thumbnailHeight++;
			}
			if (_thumbnailImageWidth % 2 != 0) {
				_thumbnailImageWidth++;
			}
			if (_thumbnailImageHeight % 2 != 0) {
				_thumbnailImageHeight++;
			}
			if (_thumbnailIconWidth % 2 != 0) {
				_thumbnailIconWidth++;
			}
			if (_thumbnailIconHeight % 2 != 0) {
				_thumbnailIconHeight++;
			}
		}

		/// <summary>
		/// Fits a source size into the 48 by 36 image area keeping its aspect ratio, then applies
		/// the scale and rounds to even. Only the size of the returned rectangle is set. Example:
		/// 640 by 480 gives 48 by 36; 20 by 20 gives 36 by 36; 100 by 20 gives 48 by 10 after 9.6
		/// is rounded.
		/// </summary>
		private TelvarenRectangle GetScaledImageBounds(TelvarenRectangle bounds) {
			TelvarenRectangle scaleBounds = new TelvarenRectangle();
			float width = _cthumbnailImageWidth;
			float height = _cthumbnailImageHeight;

			float dWidth = bounds.SizeX;
			float dHeight = bounds.SizeY;
			bool bigImage = dWidth > width && dHeight > height;
			bool smallImage = dWidth < width && dHeight < height;

			// When both sides are larger or both smaller, the height is fitted first and the width
			// is capped at 48 if the result is too wide.
			if (bigImage || smallImage) {
				width = dWidth * (height / dHeight);
				if (width > _cthumbnailImageWidth) {
					width = _cthumbnailImageWidth;
					height = dHeight * (width / dWidth);
				}
			} else if (dWidth >= width && dHeight < height) {
				height = dHeight * (width / dWidth);
			} else if (dHeight >= height && dWidth < width) {
				width = dWidth * (height / dHeight);
			} else {
				// One dimension matches so use the bounds as is
				width = dWidth;
				height = dHeight;
			}

			scaleBounds.SizeX = (int)((width * _thumbnailScale) + 0.5f);
			scaleBounds.SizeY = (int)((height * _thumbnailScale) + 0.5f);

			if (scaleBounds.SizeX % 2 != 0) {
				scaleBounds.SizeX += 1;
			}
			if (scaleBounds.SizeY % 2 != 0) {
				scaleBounds.SizeY += 1;
			}

			return scaleBounds;
		}

		/// <summary>
		/// Looks up the result behind a cell and returns its status shade; cells without a result
		/// get black.
		/// </summary>
		private ITelvarenBrush GetBrushAtThumbnail(int i) {
			if (ResultsStatus != null) {
				int resultsIndex = ThumbnailIndexToResultsIndex(i);
				if (resultsIndex != -1) {
					switch (ResultsStatus[resultsIndex].StatusLevel) {
						case (TelvarenStatusLevel.Pass):
							return _telvarenPassBrushes[(resultsIndex + _shadeIndex) % 12];
						case (TelvarenStatusLevel.Reject):
							return _telvarenRejectBrushes[(resultsIndex + _shadeIndex) % 12];
						case (TelvarenStatusLevel.Warn):
							return _telvarenWarnBrushes[(resultsIndex + _shadeIndex) % 12];
						default:
							return _telvarenNoneBrushes[(resultsIndex + _shadeIndex) % 12];
					}
				}
			}

			return TelvarenBrushes.Black;
		}

		/// <summary>
		/// Builds only the arrays that are missing. The shade sequence 0, 1, 2, 3, 2, 1, 0, -1, -2,
		/// -3, -2, -1 makes stepping the index sweep from darker to lighter and back, since
		/// GetShade subtracts positive shades from brightness.
		/// </summary>
		private void CreateBrushes() {
			if (_telvarenPassBrushes == null) {
				_telvarenPassBrushes = new ITelvarenBrush[12];

				_telvarenPassBrushes[0] = TelvarenBrush.Get(GetShade(_passColor, 0));
				_telvarenPassBrushes[1] = TelvarenBrush.Get(GetShade(_passColor, 1));
				_telvarenPassBrushes[2] = TelvarenBrush.Get(GetShade(_passColor, 2));
				_telvarenPassBrushes[3] = TelvarenBrush.Get(GetShade(_passColor, 3));
				_telvarenPassBrushes[4] = TelvarenBrush.Get(GetShade(_passColor, 2));
				_telvarenPassBrushes[5] = TelvarenBrush.Get(GetShade(_passColor, 1));
				_telvarenPassBrushes[6] = TelvarenBrush.Get(GetShade(_passColor, 0));
				_telvarenPassBrushes[7] = TelvarenBrush.Get(GetShade(_passColor, -1));
				_telvarenPassBrushes[8] = TelvarenBrush.Get(GetShade(_passColor, -2));
				_telvarenPassBrushes[9] = TelvarenBrush.Get(GetShade(_passColor, -3));
				_telvarenPassBrushes[10] = TelvarenBrush.Get(GetShade(_passColor, -2));
				_telvarenPassBrushes[11] = TelvarenBrush.Get(GetShade(_passColor, -1));
			}

			if (_telvarenRejectBrushes == null) {
				_telvarenRejectBrushes = new ITelvarenBrush[12];

				_telvarenRejectBrushes[0] = TelvarenBrush.Get(GetShade(_rejectColor, 0));
				_telvarenRejectBrushes[1] = TelvarenBrush.Get(GetShade(_rejectColor, 1));
				_telvarenRejectBrushes[2] = TelvarenBrush.Get(GetShade(_rejectColor, 2));
				_telvarenRejectBrushes[3] = TelvarenBrush.Get(GetShade(_rejectColor, 3));
				_telvarenRejectBrushes[4] = TelvarenBrush.Get(GetShade(_rejectColor, 2));
				_telvarenRejectBrushes[5] = TelvarenBrush.Get(GetShade(_rejectColor, 1));
				_telvarenRejectBrushes[6] = TelvarenBrush.Get(GetShade(_rejectColor, 0));
				_telvarenRejectBrushes[7] = TelvarenBrush.Get(GetShade(_rejectColor, -1));
				_telvarenRejectBrushes[8] = TelvarenBrush.Get(GetShade(_rejectColor, -2));
				_telvarenRejectBrushes[9] = TelvarenBrush.Get(GetShade(_rejectColor, -3));
				_telvarenRejectBrushes[10] = TelvarenBrush.Get(GetShade(_rejectColor, -2));
				_telvarenRejectBrushes[11] = TelvarenBrush.Get(GetShade(_rejectColor, -1));
			}

			if (_telvarenWarnBrushes == null) {
				_telvarenWarnBrushes = new ITelvarenBrush[12];

				_telvarenWarnBrushes[0] = TelvarenBrush.Get(GetShade(_warnColor, 0));
				_telvarenWarnBrushes[1] = TelvarenBrush.Get(GetShade(_warnColor, 1));
				_telvarenWarnBrushes[2] = TelvarenBrush.Get(GetShade(_warnColor, 2));
				_telvarenWarnBrushes[3] = TelvarenBrush.Get(GetShade(_warnColor, 3));
				_telvarenWarnBrushes[4] = TelvarenBrush.Get(GetShade(_warnColor, 2));
				_telvarenWarnBrushes[5] = TelvarenBrush.Get(GetShade(_warnColor, 1));
				_telvarenWarnBrushes[6] = TelvarenBrush.Get(GetShade(_warnColor, 0));
				_telvarenWarnBrushes[7] = TelvarenBrush.Get(GetShade(_warnColor, -1));
				_telvarenWarnBrushes[8] = TelvarenBrush.Get(GetShade(_warnColor, -2));
				_telvarenWarnBrushes[9] = TelvarenBrush.Get(GetShade(_warnColor, -3));
				_telvarenWarnBrushes[10] = TelvarenBrush.Get(GetShade(_warnColor, -2));
				_telvarenWarnBrushes[11] = TelvarenBrush.Get(GetShade(_warnColor, -1));
			}

			if (_telvarenNoneBrushes == null) {
				_telvarenNoneBrushes = new ITelvarenBrush[12];

				_telvarenNoneBrushes[0] = TelvarenBrush.Get(GetShade(_noneColor, 0));
				_telvarenNoneBrushes[1] = TelvarenBrush.Get(GetShade(_noneColor, 1));
				_telvarenNoneBrushes[2] = TelvarenBrush.Get(GetShade(_noneColor, 2));
				_telvarenNoneBrushes[3] = TelvarenBrush.Get(GetShade(_noneColor, 3));
				_telvarenNoneBrushes[4] = TelvarenBrush.Get(GetShade(_noneColor, 2));
				_telvarenNoneBrushes[5] = TelvarenBrush.Get(GetShade(_noneColor, 1));
				_telvarenNoneBrushes[6] = TelvarenBrush.Get(GetShade(_noneColor, 0));
				_telvarenNoneBrushes[7] = TelvarenBrush.Get(GetShade(_noneColor, -1));
				_telvarenNoneBrushes[8] = TelvarenBrush.Get(GetShade(_noneColor, -2));
				_telvarenNoneBrushes[9] = TelvarenBrush.Get(GetShade(_noneColor, -3));
				_telvarenNoneBrushes[10] = TelvarenBrush.Get(GetShade(_noneColor, -2));
				_telvarenNoneBrushes[11] = TelvarenBrush.Get(GetShade(_noneColor, -1));
			}
		}

		/// <summary>
		/// Used by the summary mode to get the brush at the specified slot index.
		/// </summary>
		public ITelvarenBrush GetBrushAtSlot(int slotIndex) {
			if (ResultsStatus != null) {
				int numResults = ResultsStatus.Length;
				if ((slotIndex >= 0) && (slotIndex < numResults)) {
					switch (ResultsStatus[slotIndex].StatusLevel) {
						case (TelvarenStatusLevel.Pass):
							return _telvarenPassBrushes[(slotIndex + _shadeIndex) % 12];
						case (TelvarenStatusLevel.Reject):
							return _telvarenRejectBrushes[(slotIndex + _shadeIndex) % 12];
						case (TelvarenStatusLevel.Warn):
							return _telvarenWarnBrushes[(slotIndex + _shadeIndex) % 12];
						default:
							return _telvarenNoneBrushes[(slotIndex + _shadeIndex) % 12];
					}
				}
			}

			return TelvarenBrushes.Gray;
		}

		/// <summary>
		/// Determines whether this TelvarenControl needs a summary based on the specified width value.
		/// </summary>
		public bool NeedSummary(int width) {
			// Unlike LayoutControl this counts only results, not images. Example: width 200 and
			// cell width 50 give 4 cells, so 6 results need a summary.
			int resultsLength = 0;
			int numThumbnails = 0;

			if (ResultsStatus != null) {
				resultsLength = ResultsStatus.Length;
			}

			numThumbnails = Math.Max(1, (int)(width / _thumbnailWidth));
			return resultsLength > numThumbnails;
		}

		/// <summary>
		/// Gets/sets the thumbnail images that represent the status of the result the index is referencing in the ResultsStatus array.
		/// </summary>
		public ITelvarenImage[] ThumbnailImages {
			get { return _thumbnailImages; }
			set { _thumbnailImages = value; }
		}

		/// <summary>
		/// Gets/sets the ITelvarenTaskResult array of results that will be used to determine the status to display in the TelvarenFilmstripControl.
		/// </summary>
		public ITelvarenTaskResult[] ResultsStatus {
			get { return _resultsStatus; }
			// The setter only stores the array; the window and selection are re-bounded on the
			// next click, selection change or layout.
			set {
				if (_resultsStatus != value) {
					_resultsStatus = value;
				}
			}
		}

		/// <summary>
		/// Represents the user clicking on a thumbnail.
		/// </summary>
		public void ClickThumbnail(int thumbnailIndex) {
			// A position of -1 or past the last result maps to -1 and so clears the selection.
			SafeSetResultsIndex(ThumbnailIndexToResultsIndex(thumbnailIndex));
			LayoutControl();
		}

		/// <summary>
		/// Used by the summary mode to set the currently selected result.
		/// </summary>
		public void ClickSummary(int summaryIndex) {
			// -1 clears the selection, other out-of-range values are ignored, and layout runs
			// either way.
			if ((summaryIndex >= -1) && (summaryIndex < ResultsStatus.Length)) {
				SafeSetResultsIndex(summaryIndex);
			}
			LayoutControl();
		}

		/// <summary>
		/// Gets/sets the thumbnail of the task result being displayed.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public int SelectedIndex {
			get { return _selectedIndex; }
			set {
				// Values below -1 or past the last result are ignored, a null result list forces
				// -1 without raising the event, and the event and redraw happen only on a real
				// change.
				if (value < -1)
					return;

				if (ResultsStatus == null) {
					_selectedIndex = -1;
					return;
				}

				if ((ResultsStatus != null) && (value >= ResultsStatus.Length))
					return;

				if (_selectedIndex != value) {
					_selectedIndex = value;
					BoundsCheckIndices();
					if (_selectedIndexChanged != null) {
						_selectedIndexChanged(this, null);
					}
					OnInvalidated();
				}
			}
		}

		/// <summary>
		/// Gets the number of thumbnails displayed in the TelvarenFilmstripControl.
		/// </summary>
		[Browsable(false)]
		public int ThumbnailsDisplayed {
			get {
				if (ResultsStatus != null) {
					return Math.Min(ResultsStatus.Length, _numThumbnails);
				}
				return 0;
			}
		}

		/// <summary>
		/// Gets the maxiumum number of thumbnails displayed in the TelvarenFilmstripControl.
		/// </summary>
		[Browsable(false)]
		public int MaxThumbnailsDisplayed {
			get { return _numThumbnails; }
		}

		/// <summary>
		/// Gets/sets the index of the first thumbnail that will be displayed.
		/// </summary>
		[Browsable(false)]
		public int FirstThumbnailIndex {
			get { return _firstThumbnailIndex; }
			// No range check here; the next BoundsCheckIndices may move it.
			set { _firstThumbnailIndex = value; }
		}

		/// <summary>
		/// Gets/sets the offset added to a result index when choosing the shade of its status brush or icon.
		/// </summary>
		[Browsable(false)]
		public int ShadeIndex {
			get { return _shadeIndex; }
			// Stepping this value each redraw shifts every cell one place through its 12-shade
			// cycle.
			set { _shadeIndex = value; }
		}

		/// <summary>
		/// Gets/sets the TelvarenStatusLevelStyle that will be used when drawing thumbnail status icons.
		/// </summary>
		public TelvarenStatusLevelStyle StatusLevelStyle {
			get { return _statusStyle; }
			set {
				if (_statusStyle != value) {
					_statusStyle = value;
					OnInvalidated();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether images or status icons are displayed in the task status control.
		/// </summary>
		public bool ShowThumbnailImages {
			get { return _showThumbnailImages; }
			set {
				_showThumbnailImages = value;

				OnInvalidated();
			}
		}

		/// <summary>
		/// Gets or sets whether or not the empty task slots show the filmstrip background.
		/// </summary>
		public bool ShowEmptyFilmstrip {
			get { return _showEmptyFilmstrip; }
			set {
				_showEmptyFilmstrip = value;

				OnInvalidated();
			}
		}

		/// <summary>
		/// Gets or sets the color to use the pass status icon.
		/// </summary>
		public Color PassColor {
			get { return _passColor; }
			set {
				if (_passColor != value) {
					// Clearing the array makes the next draw rebuild the shades from the new
					// colour.
					_telvarenPassBrushes = null;
					_passColor = value;
					OnInvalidated();
				}
			}
		}

		/// <summary>
		/// Gets or sets the color to use the Reject status icon.
		/// </summary>
		public Color RejectColor {
			get { return _rejectColor; }
			set {
				if (_rejectColor != value) {
					_telvarenRejectBrushes = null;
					_rejectColor = value;
					OnInvalidated();
				}
			}
		}

		/// <summary>
		/// Gets or sets the color to use the Warn status icon.
		/// </summary>
		public Color WarnColor {
			get { return _warnColor; }
			set {
				if (_warnColor != value) {
					_telvarenWarnBrushes = null;
					_warnColor = value;
					OnInvalidated();
				}
			}
		}

		/// <summary>
		/// Gets or sets the color to use the No Status status icon.
		/// </summary>
		public Color NoStatusColor {
			get { return _noneColor; }
			set {
				if (_noneColor != value) {
					_telvarenNoneBrushes = null;
					_noneColor = value;
					OnInvalidated();
				}
			}
		}

		/// <summary>
		/// Gets or sets the scale of the thumbnails. The valid range is 0.25-4.0.
		/// The choices are 0.25, 0.5, 1.0, 2.0, and 4.0.
		/// </summary>
		[Browsable(false)]
		public float ThumbnailScale {
			get { return _thumbnailScale; }
			set {
				// Snaps the value to the nearest of 0.25, 0.5, 1, 2 and 4; a tie goes to the
				// larger step. Example: 0.7 becomes 0.5, 0.75 becomes 1.0, 3.0 becomes 4.0, and 10
				// becomes 4.0.
				float tempValue = value;
				if (tempValue < 0.25f) {
					tempValue = 0.25f;
				} else if (tempValue >= 4.0f) {
					tempValue = 4.0f;
				} else if (tempValue >= 0.25f && tempValue < 0.5f) {
					if ((tempValue - 0.25f) < (0.5 - tempValue)) {
						tempValue = 0.25f;
					} else {
						tempValue = 0.5f;
					}
				} else if (tempValue >= 0.5f && tempValue < 1.0f) {
					if ((tempValue - 0.5f) < (1.0f - tempValue)) {
						tempValue = 0.5f;
					} else {
						tempValue = 1.0f;
					}
				} else if (tempValue >= 1.0f && tempValue < 2.0f) {
					if ((tempValue - 1.0f) < (2.0 - tempValue)) {
						tempValue = 1.0f;
					} else {
						tempValue = 2.0f;
					}
				} else if (tempValue >= 2.0f && tempValue < 4.0f) {
					if ((tempValue - 2.0f) < (4.0 - tempValue)) {
						tempValue = 2.0f;
					} else {
						tempValue = 4.0f;
					}
				}

				if (_thumbnailScale != tempValue) {
					_thumbnailScale = tempValue;
					UpdateThumbnailSizes();
					// Client height is set to the new cell height so the strip stays exactly one
					// row tall.
					ClientBounds = new TelvarenRectangleF(ClientBounds.Location, new TelvarenVector2F(ClientBounds.SizeX, _thumbnailHeight));
				}
			}
		}

		/// <summary>
		/// Forces a redraw of the TelvarenFilmstripControl.
		/// </summary>
		public void Invalidate() {
			OnInvalidated();
		}

		/// <summary>
		/// Called by TelvarenDisplay when the mouse button goes up.
		/// </summary>
		public override bool OnMouseUp(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers) {
			int thumbnailIndex = -1;
			// Handled whenever there are results and the left button went down, even when the
			// saved point is outside every cell; that case gives -1 and clears the selection.
			if (ResultsStatus != null && ResultsStatus.Length > 0 && _lastMouseButton == TelvarenMouseButtons.Left) {
				thumbnailIndex = CheckForThumbnailClick(_lastMouseDownLocation);
				// Cells past the last result are not clicked.
				if (thumbnailIndex < ResultsStatus.Length) {
					ClickThumbnail(thumbnailIndex);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Called by ITelvarenDisplay when the mouse button goes down over the control.
		/// </summary>
		public override bool OnMouseDown(TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks, TelvarenModifierKeys modifiers) {
			// Only recorded here; the click is decided on mouse up.
			_lastMouseButton = buttons;
			_lastMouseDownLocation = location;
			return true;
		}

		/// <summary>
		/// Called by TelvarenDisplay to draw the control.
		/// </summary>
		/// <param name="surface">The surface to which this object is being rendered.</param>
		protected override void InternalDraw(ITelvarenSurface surface) {
			// The brushes are created again here if they are missing.
			if (_telvarenPassBrushes == null || _telvarenRejectBrushes == null || _telvarenWarnBrushes == null || _telvarenNoneBrushes == null)
				CreateBrushes();

			DrawThumbnails(surface);
		}

		protected override void OnClientBoundsChanged() {
			base.OnClientBoundsChanged();
			// The cell count depends on the width, so layout reruns whenever the client bounds
			// change.
			LayoutControl();
		}

		/// <summary>
		/// Converts the colour to hue, saturation and brightness, moves brightness by 0.017 per
		/// shade step (positive steps darker), and converts back. Example: brightness 0.5 with
		/// shade 3 gives 0.449.
		/// </summary>
		private static TelvarenColor GetShade(Color color, int shade) {
			float hue = GetHue(color);
			float saturation = GetSaturation(color);
			float brightness = GetBrightness(color);

			const float dampingFactor = 0.017f;
			const float lowerLimitShadeClipping = 3.0f;
			// Brightness is first raised to at least 3 steps (0.051), so the darkest shade (+3)
			// never drops below zero; it is also held at most 3 steps below 1, so the lightest
			// shade (-3), which adds 0.051, never exceeds one.
			// Example: pure green has brightness 0.5, giving shades 0.449 to 0.551.
			if ((lowerLimitShadeClipping * dampingFactor) > brightness) {
				brightness = lowerLimitShadeClipping * dampingFactor;
			}
			if ((1.0f - lowerLimitShadeClipping * dampingFactor) < brightness) {
				brightness = 1.0f - lowerLimitShadeClipping * dampingFactor;
			}

			brightness -= shade * dampingFactor;

			TelvarenColor rtnColor = FromHSB2(hue, saturation, brightness);

			return rtnColor;
		}

		/// <summary>
		/// Converts hue in degrees, saturation and lightness (each 0 to 1) to RGB by the usual
		/// two-value interpolation; zero brightness gives black and zero saturation gives a gray of
		/// that brightness.
		/// </summary>
		private static TelvarenColor FromHSB2(float hue, float saturation, float brightness) {
			byte red;
			byte green;
			byte blue;

			if (brightness == 0.0f) {
				red = green = blue = 0;
			} else if (saturation == 0.0f) {
				red = green = blue = (byte)(brightness * 255);
			} else {
				float temp1;
				float temp2;

				if (brightness <= 0.5f) {
					temp2 = brightness * (1.0f + saturation);
				} else {
					temp2 = (brightness + saturation) - (brightness * saturation);
				}

				temp1 = (2.0f * brightness) - temp2;

				hue /= 360.0f;

				// Red, green and blue sample the hue a third ahead, at it and a third behind, each
				// wrapped into 0 to 1 below.
				float[] temp = { hue + (1.0f / 3.0f), hue, hue - (1.0f / 3.0f) };
				float[] colors = new float[3];

				for (int i = 0; i < 3; i++) {
					if (temp[i] < 0.0f) {
						temp[i]++;
					}
					if (temp[i] > 1.0f) {
						temp[i]--;
					}

					// Piecewise ramp: rising over the first sixth, flat at temp2 up to one half,
					// falling until two thirds, then flat at temp1.
					if ((6.0f * temp[i]) < 1.0f) {
						colors[i] = temp1 + (((temp2 - temp1) * temp[i]) * 6);
					} else if ((2.0 * temp[i]) < 1.0) {
						colors[i] = temp2;
					} else if ((3.0 * temp[i]) < 2.0) {
						colors[i] = temp1 + (((temp2 - temp1) * (.666666666f - temp[i])) * 6.0f);
					} else {
						colors[i] = temp1;
					}
				}

				// Truncation, not rounding, so 0.999 of a channel becomes 254.
				red = (byte)(colors[0] * 255);
				green = (byte)(colors[1] * 255);
				blue = (byte)(colors[2] * 255);
			}

			return new TelvarenColor(red, green, blue);
		}

		private static float GetHue(Color color) {
			// Equal channels would make diff zero and divide by zero below, so gray returns hue 0.
			if (color.R == color.G && color.G == color.B) {
				return 0; // gray so no hue
			}

			float r = (float)color.R / 255.0f;
			float g = (float)color.G / 255.0f;
			float b = (float)color.B / 255.0f;

			float hue = 0.0f;

			float max = r;
			float min = r;

			if (g > max) {
				max = g;
			}
			if (b > max) {
				max = b;
			}

			if (g < min) {
				min = g;
			}
			if (b < min) {
				min = b;
			}

			float diff = max - min;

			// The hue sector is chosen by the largest channel (red 0, green 2, blue 4) and scaled
			// to degrees; negative results wrap by 360. Example: pure red gives 0 and pure green
			// gives 120.
			if (r == max) {
				hue = (g - b) / diff;
			} else if (g == max) {
				hue = 2 + (b - r) / diff;
			} else if (b == max) {
				hue = 4 + (r - g) / diff;
			}

			hue *= 60;
			if (hue < 0) {
				hue += 360;
			}

			return hue;
		}

		private static float GetSaturation(Color color) {
			float r = (float)color.R / 255.0f;
			float g = (float)color.G / 255.0f;
			float b = (float)color.B / 255.0f;

			float max = r;
			float min = r;

			if (g > max) {
				max = g;
			}
			if (b > max) {
				max = b;
			}

			if (g < min) {
				min = g;
			}
			if (b < min) {
				min = b;
			}

			// Equal channels mean no saturation, which also keeps the divisions below from
			// dividing by zero.
			if (max == min) {
				return 0;
			}

			float sum = max + min;

			// Lightness at or below one half divides the spread by max + min, above it by 2 - max
			// - min, so the result stays within 0 to 1.
			if (sum / 2 <= 0.5) {
				return ((max - min) / sum);
			} else {
				return ((max - min) / (2 - max - min));
			}
		}

		private static float GetBrightness(Color color) {
			float r = (float)color.R / 255.0f;
			float g = (float)color.G / 255.0f;
			float b = (float)color.B / 255.0f;

			float max = r;
			float min = r;

			if (g > max) {
				max = g;
			}
			if (b > max) {
				max = b;
			}

			if (g < min) {
				min = g;
			}
			if (b < min) {
				min = b;
			}

			// Lightness is the mean of the largest and smallest channels. Example: (255, 0, 0)
			// gives 0.5.
			return (max + min) / 2;
		}

		public override IRawElementProviderFragment Provider {
			// The automation provider is created on first access by type name and cached in
			// ProviderFragment for later calls.
			get { return ProviderFragment ?? (ProviderFragment = CreateProvider("Cognex.Telvaren.Controls.UIA.View.TelvarenFilmstripControlViewProvider")); }
		}

		/// <summary>
		/// Gets the height off the thumbnail.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public int ThumbnailHeight {
			// Scaled cell height, always even after UpdateThumbnailSizes.
			get { return _thumbnailHeight; }
		}

		/// <summary>
		/// Gets the width off the thumbnail.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public int ThumbnailWidth {
			// Scaled cell width, always even; it is the divisor for the cell count in layout and
			// NeedSummary.
			get { return _thumbnailWidth; }
		}
	}
}
