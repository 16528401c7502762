/*
 * A Windows Forms user control, exposed to COM, shows a horizontal strip of result thumbnails with
 * an optional summary bar above it, fed by a film queue. Assigning FilmQueue registers the control
 * with the queue and calls UpdateStatus. UpdateStatus copies the queue's result statuses into the
 * inner filmstrip, reconciles the selection and scroll position, and requests thumbnails.
 * Selection changes made in the inner filmstrip flow back to the queue through
 * UpdateFilmQueueIndex. LayoutControl sizes the strip to a whole number of square thumbnails from
 * the control width and scale, then positions the summary panel. A selection set before any
 * statuses exist is parked in mDesiredSelectedIndex and applied by the next UpdateStatus that
 * brings results.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.Telvaren.Controls;
using Cognex.InSight;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Drawing;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Filmstrip
{
	/// <summary>
	/// ActiveX control used to display a filmstrip of result thumbnails.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces(typeof(Cognex.InSight.Controls.Display.Internal.ISolmetorFilmstripEvents))]
	[Guid("019D7437-EF26-4bf8-BEDF-EB5A667B75F7")]
	[ComVisible(true)]
	[ComTypeFlags(System.Runtime.InteropServices.ComTypes.TYPEFLAGS.TYPEFLAG_FHIDDEN | System.Runtime.InteropServices.ComTypes.TYPEFLAGS.TYPEFLAG_FRESTRICTED)]
	public class SolmetorFilmstrip : UserControl, ISolmetorFilmstripInternal
	{
		/// <summary>
		/// Gets or sets the film queue that supplies the results and thumbnail images.
		/// </summary>
		[Browsable(false)]
		public ISolmetorFilmQueue FilmQueue
		{
			get
			{
				return mFilmQueue;
			}

			set
			{
				// The selection is cleared only when a queue was already attached, so the old
				// queue's selection does not carry over to the new one.
				if (mFilmQueue != null)
				{
					mFilmstrip.SelectedIndex = -1;
				}

				mFilmQueue = value;

				if (mFilmQueue != null)
				{
					// The queue gets a back reference to this control, and the strip scrolls back
					// to its left end with the repaint shade reset.
					mFilmQueue.Filmstrip = this;

					mFilmstrip.FirstThumbnailIndex = 0;
					mFilmstrip.ShadeIndex = 0;
				}

				// UpdateStatus runs before FilmQueueChanged is raised, so handlers see the new
				// queue's statuses, or an empty strip when the value is null.
				UpdateStatus();
				OnFilmQueueChanged();
			}
		}

		/// <summary>
		/// Gets or sets the status level style of stripes on the filmstrip.
		/// </summary>
		[Browsable(false)]
		public SolmetorStatusLevelStyle StatusLevelStyle
		{
			get
			{
				// The cast between the two status-style enums converts by numeric value only.
				return (SolmetorStatusLevelStyle)mFilmstrip.StatusLevelStyle;
			}

			set
			{
				mFilmstrip.StatusLevelStyle = (TelvarenStatusLevelStyle)value;
			}
		}

		[Browsable(false)]
		public bool ShowThumbnailImage
		{
			get
			{
				return mFilmstrip.ShowThumbnailImages;
			}
			set
			{
				mFilmstrip.ShowThumbnailImages = value;
			}
		}
		/// <summary>
		/// Gets and sets the scale of the thumbnails
		/// </summary>
		[Browsable(false)]
		public SolmetorFilmstripScale HeightScale
		{
			get
			{
				// The scale is stored as a float factor, and the enum holds it as a percentage, so
				// a factor of 0.5 reads back as 50.
				return (SolmetorFilmstripScale)(int)(mFilmstrip.ThumbnailScale * 100F);
			}

			set
			{
				// The percentage is snapped to the nearest of 0.25, 0.5, 1, 2 and 4, and a tie
				// goes to the larger step. For example, 75 gives 0.75, which is 0.25 from both 0.5
				// and 1, so it becomes 1. A value of 130 gives 1.3 and becomes 1. Values below 25
				// clamp to 0.25, and values of 400 or more clamp to 4.
				float normalized = (int)value / 100F;
				if (normalized < 0.25F)
					normalized = 0.25F;
				else if (normalized >= 4F)
					normalized = 4F;
				else if (normalized >= 0.25F && normalized < 0.5F)
				{
					if ((normalized - 0.25F) < (0.5 - normalized))
						normalized = 0.25F;
					else
						normalized = 0.5F;
				}
				else if (normalized >= 0.5F && normalized < 1F)
				{
					if ((normalized - 0.5F) < (1F - normalized))
						normalized = 0.5F;
					else
						normalized = 1F;
				}
				else if (normalized >= 1F && normalized < 2F)
				{
					if ((normalized - 1F) < (2F - normalized))
						normalized = 1F;
					else
						normalized = 2F;
				}
				else if (normalized >= 2F && normalized < 4.0)
				{
					if ((normalized - 2F) < (4F - normalized))
						normalized = 2F;
					else
						normalized = 4F;
				}
				
				// Layout is recomputed only when the snapped scale actually differs from the
				// current one.
				if(mFilmstrip.ThumbnailScale != normalized)
				{
					mFilmstrip.ThumbnailScale = normalized;
					LayoutControl();
				}
			}
		}

		/// <summary>
		/// Gets the maximum number of thumbnails that can be displayed at the current scale
		/// </summary>
		[Browsable(false)]
		public int MaxThumbnailsDisplayed
		{
			get
			{
				return mFilmstrip.MaxThumbnailsDisplayed;
			}
		}

		/// <summary>
		/// Gets the number of thumbnails currently displayed at the current scale
		/// </summary>
		[Browsable(false)]
		public int ThumbnailsDisplayed
		{
			get
			{
				return mFilmstrip.ThumbnailsDisplayed;
			}
		}

		/// <summary>
		/// Shows/hides the filmstrip summary bar.
		/// </summary>
		[Browsable(false)]
		public bool ShowSummary
		{
			get
			{
				return mShowSummary;
			}

			set
			{
				mShowSummary = value;
				LayoutControl();
			}
		}

		/// <summary>
		/// Gets or sets the index of the leftmost thumbnail to display.
		/// </summary>
		[Browsable(false)]
		public int FirstThumbnailIndex
		{
			get
			{
				return mFilmstrip.FirstThumbnailIndex;
			}
			set
			{
				mFilmstrip.FirstThumbnailIndex = value;
			}
		}

		/// <summary>
		/// Gets or sets the index of the currently selected result.
		/// </summary>
		[Browsable(false)]
		public int SelectedIndex
		{
			get
			{
				return mFilmstrip.SelectedIndex;
			}
			set
			{
				// When no statuses are loaded yet, a non-negative index cannot be validated, so it
				// is parked for UpdateStatus. A negative index, or any index once results exist,
				// goes straight to SetFilmstripIndex, which clamps it.
				if (mFilmstrip.SelectedIndex != value)
				{
					if (null == this.mFilmstrip.ResultsStatus && 0 <= value)
					{
						mDesiredSelectedIndex = value;
					}
					else
					{
						SetFilmstripIndex(value);
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the index of the current image that is displayed for a vision tool run.
		/// </summary>
		[Browsable(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public int ImageIndex
		{
			get
			{
				return mImageIndex;
			}
			set
			{
				if (mImageIndex != value)
				{
					// UpdateStatus passes the new image index on to the queue when thumbnails are
					// next requested.
					mImageIndex = value;
					UpdateStatus();
				}
			}
		}

		public event EventHandler FilmQueueChanged;
		protected virtual void OnFilmQueueChanged()
		{
			LayoutControl();

			EventHandler handler = FilmQueueChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);

			return;
		}

		/// <summary>
		/// This is wired to the inner filmstrip's SelectedIndexChanged event. It pushes the
		/// selection to the queue without forcing a result load.
		/// </summary>
		private void OnFilmstripSelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateFilmQueueIndex();
		}

		/// <summary>
		/// Rebuilds the strip's status array from the queue and keeps the selection and scroll
		/// position consistent with it. It then refreshes thumbnails and layout and repaints
		/// synchronously.
		/// </summary>
		public void UpdateStatus()
		{
			ITelvarenTaskResult[] newStatus = null;

			if (mFilmQueue != null)
			{
				// Make the filmstrip repaint
				// If the filmstrip does not get repainted then any errors in the script
				// (such as functions not defined, or press of F5 to refresh etc) will not get 
				// updated. Therefore we have to refresh the filmtrip information.
				// We do this by changing the shadeIndex.
				mFilmstrip.ShadeIndex++;
				// ShadeIndex cycles through 0 to 11 and wraps back to 0. Changing it on every call
				// is what forces the repaint described above.
				if (mFilmstrip.ShadeIndex > 11)
				{
					mFilmstrip.ShadeIndex = 0;
				}

				// When the queue's array is really SolmetorFilmstripResultStatus[], its wrapped
				// results are used directly. Otherwise each entry is rebuilt from its sequence
				// number, timestamp, level and message, with a null image. If that rebuild fails,
				// newStatus stays null and the strip is treated as having no results.
				SolmetorFilmstripResultStatus[] results = mFilmQueue.ResultsStatus as SolmetorFilmstripResultStatus[];
				if (results != null && results.Length != 0)
				{
					newStatus = new ITelvarenTaskResult[results.Length];
					for (int i = 0; i < results.Length; ++i)
					{
						newStatus[i] = results[i].Subject;
					}
				}
				else if (mFilmQueue.ResultsStatus != null && mFilmQueue.ResultsStatus.Length != 0)
				{
					ISolmetorFilmstripResultStatus[] resultStatusList = mFilmQueue.ResultsStatus;

					try
					{
						newStatus = new ITelvarenTaskResult[resultStatusList.Length];
						for (int i = 0; i < resultStatusList.Length; ++i)
						{
							newStatus[i] =
								new Cognex.Telvaren.ComponentModel.Implementation.TelvarenTaskResult(
									string.Empty,
										string.Empty,
										string.Empty,
										resultStatusList[i].SequenceNumber,
										resultStatusList[i].Timestamp,
										(Cognex.Telvaren.ComponentModel.TelvarenStatusLevel)resultStatusList[i].StatusLevel,
										resultStatusList[i].StatusMessage,
										(ITelvarenImage)null);
						}
					}
					catch (Exception err)
					{
						newStatus = null;
						Trace.TraceError("Unable to get results status: " + err.Message);
					}
				}
			}

			// The old array is kept so the status level at the selected position can be compared
			// before and after.
			ITelvarenTaskResult[] oldStatus = mFilmstrip.ResultsStatus;
			mFilmstrip.ResultsStatus = newStatus;

			int selectedIndex = mFilmstrip.SelectedIndex;
			int newSelectedIndex = mFilmstrip.SelectedIndex;

			// If the filmstrip should default to a newly-selected index when the
			// results status changes, make that update first.
			if (null != newStatus && 0 < newStatus.Length && null != mDesiredSelectedIndex)
			{
				newSelectedIndex = (int)mDesiredSelectedIndex;
				mDesiredSelectedIndex = null;
			}
			// Selection is clamped to the last result. For example, if index 7 is selected and
			// there are 5 results, it becomes 4.
			if (null != newStatus && newSelectedIndex >= newStatus.Length)
			{
				newSelectedIndex = newStatus.Length - 1;
			}

			bool selectedIndexChanged = selectedIndex != newSelectedIndex;

			bool selectedStatusChanged = false;
			// Levels are compared only when both arrays exist. GetStatus returns the default level
			// for an out-of-range index such as -1.
			if (null != oldStatus && null != newStatus)
			{
				TelvarenStatusLevel oldStatusLevel = GetStatus(oldStatus, selectedIndex);
				TelvarenStatusLevel newStatusLevel = GetStatus(newStatus, newSelectedIndex);
				selectedStatusChanged = (oldStatusLevel != newStatusLevel);
			}

			bool layoutChanged = false;
			// Both flags stay false when newStatus is null, so it is non-null inside this block.
			// If the strip is scrolled, it is pulled back so the last slot does not pass the final
			// result. For example, with first 8, max 5 and 10 results, last is 12 and extra is 3,
			// so first becomes 5 and shows items 5 through 9.
			if (selectedIndexChanged || selectedStatusChanged)
			{
				int firstIndex = mFilmstrip.FirstThumbnailIndex;
				if (0 < firstIndex)
				{
					int lastIndex = firstIndex + mFilmstrip.MaxThumbnailsDisplayed - 1;
					int extra = Math.Max(0, (lastIndex - newStatus.Length + 1));
					firstIndex -= extra;
					mFilmstrip.FirstThumbnailIndex = Math.Max(0, firstIndex);

					layoutChanged = true;
				}

				// A changed status level at the selected position forces the results queue to
				// reload that result.
				SetFilmstripIndex(newSelectedIndex, selectedStatusChanged);
			}

			// Thumbnails are requested here only when the first-thumbnail index was left
			// unchanged.
			if (!layoutChanged && mFilmstrip.ShowThumbnailImages)
			{
				RequestThumbnailImages();
			}

			// mLastResultsStatusLength starts at -1, so the first call always lays out. It is 0
			// while the summary is hidden, so any call with results then relays out too.
			int resultsLength = newStatus != null ? newStatus.Length : 0;
			if (resultsLength != mLastResultsStatusLength)
			{
				LayoutControl();
			}
			// Calling Invalidate and then Update repaints both the strip and the summary bar
			// immediately rather than on the next paint cycle.
			InvalidateFilmstrip();
		}

		private static TelvarenStatusLevel GetStatus(ITelvarenTaskResult[] results, int index)
		{
			// An out-of-range index, including -1 for no selection, yields the default status
			// level.
			if (-1 < index && index < results.Length)
			{
				return results[index].StatusLevel;
			}

			return default(TelvarenStatusLevel);
		}

		private void UpdateFilmQueueIndex(bool force = false)
		{
			// A forced update only acts on a SolmetorFilmstripResultsQueue, which loads the
			// selected result. For any other queue type, a forced call does nothing.
			if (force)
			{
				SolmetorFilmstripResultsQueue resultsQueue = mFilmQueue as SolmetorFilmstripResultsQueue;
				if (resultsQueue != null)
				{
					resultsQueue.LoadResult(mFilmstrip.SelectedIndex);
					return;
				}
			}
			else if (mFilmQueue != null && mFilmQueue.SelectedIndex != mFilmstrip.SelectedIndex)  {
            	mFilmQueue.SelectedIndex = mFilmstrip.SelectedIndex;
			}
		}

		private void SetFilmstripIndex(int index, bool loadResult = false)
		{
			ITelvarenTaskResult[] results = mFilmstrip.ResultsStatus;
			if (results != null)
			{
				// Only the upper bound is clamped. For example, index 9 with 4 results becomes 3,
				// and -1 passes through unchanged to clear the selection.
				index = Math.Min(index, results.Length - 1);
			}

			mFilmstrip.SelectedIndex = index;

			if (loadResult)
			{
				UpdateFilmQueueIndex(true);
			}

			return;
		}

		private void InvalidateFilmstrip()
		{
			mFilmstrip.Invalidate();
			mFilmstrip.Update();
			mSummaryBar.Invalidate();
			mSummaryBar.Update();
		}

		private void RequestThumbnailImages()
		{
			ITelvarenImage[] newImages = null;
			if (mFilmQueue != null)
			{
				// The queue is asked to update images only for the visible window: the first
				// index, the visible count and the current image index. Its ThumbnailImages are
				// then read back, either unwrapped or converted through ToBitmap. If there are
				// none or the conversion fails, the images are set to null, which clears them.
				mFilmQueue.RequestThumbnailImagesUpdate(mFilmstrip.FirstThumbnailIndex, mFilmstrip.ThumbnailsDisplayed, mImageIndex);

				SolmetorFilmstripImage[] images = mFilmQueue.ThumbnailImages as SolmetorFilmstripImage[];
				if (images != null && images.Length != 0)
				{
					newImages = new ITelvarenImage[images.Length];
					for (int i = 0; i < newImages.Length; ++i)
					{
						newImages[i] = images[i].Subject;
					}
				}
				else if (mFilmQueue.ThumbnailImages != null && mFilmQueue.ThumbnailImages.Length != 0)
				{
					try
					{
						newImages = new ITelvarenImage[mFilmQueue.ThumbnailImages.Length];
						for (int i = 0; i < newImages.Length; ++i)
						{
							TelvarenImage img = new TelvarenImage(mFilmQueue.ThumbnailImages[i].ToBitmap());
							newImages[i] = img;
						}
					}
					catch (Exception err)
					{
						newImages = null;
						Trace.TraceError("Unable to get thumbnail images: " + err.Message);
					}
				}
			}

			mFilmstrip.ThumbnailImages = newImages;
		}

		private void LayoutControl()
		{			
			// The thumbnail width is 50 times the scale, rounded and then bumped to an even
			// number. For example, scale 0.25 gives 13, which becomes 14. The strip is square-tall
			// and floors the control width to whole thumbnails, so a 504-pixel control at scale 1
			// gives a 500-pixel strip.
			int thumbnailWidth = (int)(SolmetorFilmstrip.ThumbnailWidth * mFilmstrip.ThumbnailScale + 0.5);
			if(thumbnailWidth % 2 != 0)
				thumbnailWidth++;

			this.mFilmstrip.Size =
				new System.Drawing.Size(((int)Width / (int)thumbnailWidth) * (int)thumbnailWidth, thumbnailWidth);

			// The summary layout runs after the strip is resized because it reads
			// mFilmstrip.Width.
			LayoutSummaryBar();
		}
		private void LayoutSummaryBar()
		{
			// Each result gets one bar between 1 and 15 pixels wide. The total budget is half the
			// strip width, capped at 500 and never below 50. For example, a 500-pixel strip with
			// 100 results has a budget of 250, so each bar is 2 pixels. The panel takes the wider
			// of all the bars or one bar per visible slot, plus 4, and is centred above the strip
			// with a 2-pixel gap.
			int maxThumbnailCount = 500;
			int minThumbnailCount = ThumbnailWidth;
			
			int summaryHeight = 2;
			if (mShowSummary)
			{
				// thumbnail counts
				int thumbnailCount = 0;
				int thumbnailBarWidth = 15;
				int maxThumbnails = Math.Max((Math.Min(mFilmstrip.Width / 2, maxThumbnailCount)), minThumbnailCount);
				// calculate the number of result thumbnails currently displayed on the filmsterip
				if (null != mFilmstrip)
				{
					if (null != mFilmstrip.ResultsStatus && 0 < mFilmstrip.ResultsStatus.Length)
					{
						thumbnailCount = mFilmstrip.ResultsStatus.Length;
					}
					else
					{
						thumbnailCount = mFilmstrip.MaxThumbnailsDisplayed;
					}
					thumbnailCount = Math.Max(thumbnailCount, 1);
					thumbnailBarWidth = Math.Min(Math.Max(1, maxThumbnails / thumbnailCount), thumbnailBarWidth);
				}
				else
				{
					thumbnailCount = Math.Max(1, maxThumbnails / thumbnailBarWidth);
				}
				// UpdateStatus compares the next result count against this value to decide whether
				// to relay out.
				mLastResultsStatusLength = thumbnailCount; // update last results length
				this.pnlSummary.Visible = true;
				this.pnlSummary.Enabled = true;
				// thumbnail summary bar width
				int barsWidth = thumbnailBarWidth * thumbnailCount;
				this.pnlSummary.Width = (barsWidth > (thumbnailBarWidth * MaxThumbnailsDisplayed)) ? barsWidth + 4 : (thumbnailBarWidth * MaxThumbnailsDisplayed) + 4;
				// update the control's position and the size of the summary control
				this.pnlSummary.Location = new System.Drawing.Point((mFilmstrip.Width - this.pnlSummary.Width) / 2, 0);
				this.mFilmstrip.Location = new System.Drawing.Point(0, this.pnlSummary.Height + summaryHeight);
			}
			else
			{
				this.pnlSummary.Visible = false;
				this.pnlSummary.Enabled = false;
				this.mFilmstrip.Location = new System.Drawing.Point(0, 0);
				mLastResultsStatusLength = 0; // no results
			}
		}

		public SolmetorFilmstrip()
		{
			InitializeComponent();
			// The inner filmstrip calls back into RequestThumbnailImages through this delegate.
			mFilmstrip.RequestThumbnailImages =
				new TelvarenFilmstripControl.RequestThumbnailImagesDelegate(RequestThumbnailImages);
			mSummaryBar.Dock = DockStyle.Fill;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Protected Methods

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Every resize relays out and re-requests thumbnails, because the strip width is
			// recomputed from the control width.
			ResizeControls();
		}

		protected override bool ProcessKeyPreview(ref Message m)
		{
			// Subscribers to the internal key-preview event can claim a key message. If one sets
			// Handled, the base preview is skipped.
			if (null != this.OnProcessKeyPreview)
			{
				ProcessKeyPreviewEventArgs kea = new ProcessKeyPreviewEventArgs(m);
				this.OnProcessKeyPreview(this, kea);

				if (kea.Handled)
					return kea.Handled;
			}

			return base.ProcessKeyPreview(ref m);
		}

		internal delegate void ProcessKeyPreviewEventHanlder(object sender, ProcessKeyPreviewEventArgs e);
		internal event ProcessKeyPreviewEventHanlder OnProcessKeyPreview;

		bool ISolmetorFilmstripInternal.PreProcessMessage(IntPtr msg)
		{
			// The COM host passes a native message pointer, which is marshalled into a Message and
			// routed through the override below.
			Message message = (Message)Marshal.PtrToStructure(msg, typeof(Message));
			return PreProcessMessage(ref message);
		}

		Cognex.InSight.Controls.Display.SolmetorStatusLevelStyle ISolmetorFilmstripInternal.StatusLevelStyle
		{
			get { return (Cognex.InSight.Controls.Display.SolmetorStatusLevelStyle)StatusLevelStyle; }
			set { StatusLevelStyle = (SolmetorStatusLevelStyle)value; }
		}

		public override bool PreProcessMessage(ref Message msg)
		{
			// Messages addressed to a contained child window are handed to that child's own
			// PreProcessMessage, so nested controls receive their keys.
			if (msg.HWnd != this.Handle)
			{
				Control child = Control.FromChildHandle(msg.HWnd);
				if (child != null && this.Contains(child))
				{
					return child.PreProcessMessage(ref msg);
				}
			}

			return base.PreProcessMessage(ref msg);
		}

		/// <summary>
		/// This is a static utility function for converting ITelvarenImageBuffer into ISolmetorImageBuffer.
		/// </summary>
		internal static ISolmetorImageBuffer ConvertITelvarenImageBufferToISolmetorImageBuffer(ITelvarenImageBuffer telvarenBuffer)
		{
			// The converter first treats the buffer's native storage as a GDI bitmap handle. If
			// that throws, it falls back to copying pixels one at a time through ARGB values into
			// a new image of the same size and format.
			try
			{
				return SolmetorImageBuffer.FromBitmap(System.Drawing.Image.FromHbitmap((IntPtr)telvarenBuffer.GetNativeStorage()), (SolmetorPixelFormat)telvarenBuffer.PixelFormat);
			}
			catch
			{
				var image = new SolmetorImage();
				image.Initialize(telvarenBuffer.Size.X, telvarenBuffer.Size.Y, (SolmetorPixelFormat)telvarenBuffer.PixelFormat);
				for (int x = 0; x < image.Width; x++)
				{
					for (int y = 0; y < image.Height; y++)
					{
						TelvarenColor color = telvarenBuffer.GetPixel(new TelvarenVector2(x, y));
						image.Buffer.SetPixel(x, y, System.Drawing.Color.FromArgb(color.Argb));
					}
				}
				return image.Buffer;
			}
		}

        /// <summary>
        /// This is a static utility function for converting ITelvarenImageBuffer into ISolmetorImageBuffer.
        /// </summary>
        internal static ISolmetorImageBuffer ConvertITelvarenImageBufferToISolmetorImageBuffer(TelvarenRectangle imageBounds, ITelvarenImageBuffer telvarenBuffer)
        {
            // The bounds are locked, Width times Height pixels are copied from Scan0 into a fresh
            // image starting at the origin, and the lock is then released.
            ITelvarenImageData _Data = telvarenBuffer.LockBits(imageBounds, TelvarenImageLockMode.ReadWrite);

            var image = new SolmetorImage();
            image.Initialize(_Data.Width, _Data.Height, (SolmetorPixelFormat)_Data.PixelFormat);

            image.Buffer.WritePixels(_Data.Scan0, (SolmetorPixelFormat)_Data.PixelFormat, new Point(0, 0), _Data.Width * _Data.Height);

            telvarenBuffer.UnlockBits(_Data);

            return image.Buffer;
        }
		#endregion
		#region ISolmetorFilmstripCtrl Members

		/// <summary>
		/// Gets a value indicating if this control is being used in an ActiveX control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal bool IsActiveX
		{
			// This is set to true by AttachToWindow.
			get { return mIsActiveX; }
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal Cognex.Telvaren.Drawing.TelvarenColor[] SummaryThemeColors
		{
			get
			{
				return mSummaryBar.ThemeColors;
			}
			set
			{
				// Only four-colour arrays are accepted; any other length is ignored silently.
				if(value.Length == 4)
					mSummaryBar.ThemeColors = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal bool SummaryBarBold
		{
			get
			{
				return mSummaryBar.Bold;
			}
			set
			{
				mSummaryBar.Bold = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal bool SummaryHighlightFilled
		{
			get
			{
				return mSummaryBar.HilightFilled;
			}
			set
			{
				mSummaryBar.HilightFilled = value;
			}
		}

		/// <summary>
		/// Resizes the child controls when the user control is resized
		/// </summary>
		internal void ResizeControls()
		{
			// Resize the image control's filmstrip
			LayoutControl();

			// repaint thumbnail images
			RequestThumbnailImages();
		}
		#endregion

		#region ISolmetorFilmstripInternal Members

		IntPtr ISolmetorFilmstripInternal.AttachToWindow(IntPtr parentHandle)
		{
			// The control is marked as hosted, and its handle is created if needed. Its owner
			// window (GWL_HWNDPARENT) is then set to the host's handle, and the handle is returned
			// to the host.
			mIsActiveX = true;

			if (!IsHandleCreated)
			{
				CreateControl();
			}

			Cognex.InSight.Controls.Display.Internal.NativeMethods.SetWindowLong(Handle, GWL_HWNDPARENT, parentHandle);

			return Handle;
		}

		bool ISolmetorFilmstripInternal.Enabled
		{
			get
			{
				return this.Enabled;
			}
			set
			{
				this.Enabled = value;
			}
		}

		System.Drawing.Size ISolmetorFilmstripInternal.Size
		{
			get
			{
				return base.Size;
			}
			set
			{
				base.Size = value;
			}
		}
		#endregion

		/// <summary>
		/// Builds the summary panel holding the summary bar, which is bound to the strip. The strip
		/// starts with no selection at scale 1, and its selection event is wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlSummary = new System.Windows.Forms.Panel();
			this.mSummaryBar = new TelvarenFilmstripSummaryBar();
			this.mFilmstrip = new TelvarenFilmstripControl();
			this.pnlSummary.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlSummary
			// 
			this.pnlSummary.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlSummary.Controls.Add(this.mSummaryBar);
			this.pnlSummary.Location = new System.Drawing.Point(150, 0);
			this.pnlSummary.Name = "pnlSummary";
			this.pnlSummary.Size = new System.Drawing.Size(204, 10);
			this.pnlSummary.TabIndex = 2;
			// 
			// mSummaryBar
			// 
			this.mSummaryBar.BackColor = System.Drawing.Color.Transparent;
			this.mSummaryBar.Bold = true;
			this.mSummaryBar.Border.Effect = default(TelvarenBorderEffect);
			this.mSummaryBar.Border.IndentSize = 0;
			this.mSummaryBar.Border.Margin = 0;
			this.mSummaryBar.Border.Shape = default(TelvarenBorderShape);
			this.mSummaryBar.Border.Size = 0;
			this.mSummaryBar.Filmstrip = this.mFilmstrip;
			this.mSummaryBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.mSummaryBar.HilightFilled = false;
			this.mSummaryBar.ImageAlign = (TelvarenAlignment)258;
			this.mSummaryBar.Location = new System.Drawing.Point(0, 0);
			this.mSummaryBar.Name = "mSummaryBar";
			this.mSummaryBar.Size = new System.Drawing.Size(200, 6);
			this.mSummaryBar.SupportClick = true;
			this.mSummaryBar.TabIndex = 1;
			this.mSummaryBar.TabStop = false;
			this.mSummaryBar.Text = "telvarenFilmstripSummaryBar1";
			this.mSummaryBar.TextAlign = (TelvarenAlignment)256;
			// 
			// mFilmstrip
			// 
			this.mFilmstrip.BackColor = System.Drawing.Color.Transparent;
			this.mFilmstrip.Border.Effect = default(TelvarenBorderEffect);
			this.mFilmstrip.Border.IndentSize = 0;
			this.mFilmstrip.Border.Margin = 0;
			this.mFilmstrip.Border.Shape = default(TelvarenBorderShape);
			this.mFilmstrip.Border.Size = 0;
			this.mFilmstrip.FirstThumbnailIndex = 0;
			this.mFilmstrip.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.mFilmstrip.ImageAlign = (TelvarenAlignment)258;
			this.mFilmstrip.Location = new System.Drawing.Point(0, 12);
			this.mFilmstrip.Name = "mFilmstrip";
			this.mFilmstrip.NoStatusColor = System.Drawing.Color.Gray;
			this.mFilmstrip.PassColor = System.Drawing.Color.Green;
			this.mFilmstrip.RejectColor = System.Drawing.Color.Red;
			this.mFilmstrip.SelectedIndex = -1;
			this.mFilmstrip.ShadeIndex = 0;
			this.mFilmstrip.ShowEmptyFilmstrip = true;
			this.mFilmstrip.ShowThumbnailImages = true;
			this.mFilmstrip.Size = new System.Drawing.Size(500, ThumbnailWidth);
			this.mFilmstrip.StatusLevelStyle = default(TelvarenStatusLevelStyle);
			this.mFilmstrip.TabIndex = 0;
			this.mFilmstrip.Text = "telvarenFilmstripControl1";
			this.mFilmstrip.TextAlign = (TelvarenAlignment)256;
			this.mFilmstrip.ThumbnailScale = 1F;
			this.mFilmstrip.WarnColor = System.Drawing.Color.Yellow;
			this.mFilmstrip.SelectedIndexChanged += new System.EventHandler(this.OnFilmstripSelectedIndexChanged);
			// 
			// SolmetorFilmstrip
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.pnlSummary);
			this.Controls.Add(this.mFilmstrip);
			this.Name = "SolmetorFilmstrip";
			this.Size = new System.Drawing.Size(504, 64);
			this.pnlSummary.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private int mImageIndex;
		/// <summary>
		/// This is null when no selection is pending. It is consumed by UpdateStatus once results
		/// arrive.
		/// </summary>
		private int? mDesiredSelectedIndex;
		private ISolmetorFilmQueue mFilmQueue;
		private bool mShowSummary;
		private bool mIsActiveX;
		/// <summary>
		/// The starting value of -1 can never match a real count, which forces the first layout.
		/// </summary>
		private int mLastResultsStatusLength = -1;
		/// <summary>
		/// This is the base thumbnail size in pixels at scale 1, and also the minimum summary bar
		/// budget.
		/// </summary>
		private const int ThumbnailWidth = 50;
		private const int GWL_HWNDPARENT = -8;
		private System.ComponentModel.IContainer components;
		private TelvarenFilmstripControl mFilmstrip;
		private TelvarenFilmstripSummaryBar mSummaryBar;
		private System.Windows.Forms.Panel pnlSummary;

		/// <summary>
		/// Carries a previewed key message to internal subscribers, who set Handled to stop further
		/// processing.
		/// </summary>
		internal class ProcessKeyPreviewEventArgs : EventArgs
		{
			public ProcessKeyPreviewEventArgs(Message message)
			{
				Message = message;
			}

			public Message Message
			{
				get;
				private set;
			}

			public bool Handled
			{
				get;
				set;
			}
		}
	}

	#region SolmetorPlaybackResultStatus
	/// <summary>
	/// Holds a single status level fixed at construction and exposes it through StatusLevel.
	/// </summary>
	internal class SolmetorPlaybackResultStatus : ITelvarenTaskResult
	{
		public long SequenceNumber
		{
			get { throw new System.NotImplementedException(); }
		}

		public DateTime Timestamp
		{
			get { throw new System.NotImplementedException(); }
		}

		readonly TelvarenStatusLevel mStatusLevel;

		public TelvarenStatusLevel StatusLevel
		{
			get { return mStatusLevel; }
		}

		public string StatusMessage
		{
			get { throw new System.NotImplementedException(); }
		}

		public SolmetorPlaybackResultStatus(TelvarenStatusLevel statusLevel)
		{
			mStatusLevel = statusLevel;
		}

		public int AddReference()
		{
			throw new System.NotImplementedException();
		}

		public void Dispose()
		{
			throw new System.NotImplementedException();
		}
	}
	#endregion
}
