using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.IO;
using System.Text;
using System.Xml;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Display
{
	/// <summary>
	///      This class provides the AxHost Host for the CogDisplayControl's ActiveX component.
	/// </summary>
	[AxHost.Clsid("{0c009349-6ef1-11d4-9751-0060089571fc}")]
	[ToolboxItem(false)]
	internal partial class AxDisplayHost :AxHost, ICogDisplayEventTarget
	{
		// State flags raised with the Changed event
		private const long SfPopupMenu = 4194304L;
		/// <summary>
		/// Each flag is a single power of two (4194304 is bit 22, 2147483648 bit 31), so several
		/// can be OR-ed into one Changed event and tested with &amp;, as RaiseOnChanged does for
		/// SfImageProperties.
		/// </summary>
		private const long SfImageProperties = 2147483648L;
		private const long SfMouseWheelMode = 4294967296L;
		private const long SfMouseWheelSensitivity = 8589934592L;
		private const long SfColorMapPredefined = 68719476736L;
		private const long SfColorMapLowerRoiLimit = 137438953472L;
		private const long SfColorMapUpperRoiLimit = 274877906944L;
		private const long SfColorMapLowerClipColor = 549755813888L;
		private const long SfColorMapUpperClipColor = 1099511627776L;
		/// <summary>
		/// Raised once after a whole colormap is read from XML, instead of one flag per field.
		/// </summary>
		private const long SfColorMapAll = 54906861912064L;
		private const long SfDoubleTapZoomSensitivity = 281474976710656L;
		private const long SfDoubleTapZoomCycleLength = 562949953421312L;

		private CogStaticGraphicsContainer mStaticContainer;
		private CogInteractiveGraphicsContainer mInterActiveContainer;
		private ICogImage mImage;
		/// <summary>
		/// Null until AttachInterfaces runs; members reach it through DemandOcx.
		/// </summary>
		private Cognex.VisionPro.Interop.ICogDisplay_Disp ocx;
		private CogDisplayEventMulticaster eventMulticaster;
		private AxHost.ConnectionPointCookie cookie;
		private System.Windows.Forms.Cursor mUserDefinedMouseCursor;
		private CogDisplayMouseWheelModeConstants mMouseWheelMode;
		private double mMouseWheelSensitivity;
		private double mDblTapZoomSensitivity;
		private int mDblTapZoomCycleLength;
		/// <summary>
		/// Number of zoom steps taken in the current double-tap cycle, from 0 up to
		/// mDblTapZoomCycleLength.
		/// </summary>
		private int mDblTapZoomCycle;
		/// <summary>
		/// True only while a double tap applies its own zoom and pan.
		/// </summary>
		private bool mDblTapZoomFlag;
		private double mDblTapCachedPanX;
		private double mDblTapCachedPanY;
		private double mDblTapCachedZoom;
		/// <summary>
		/// Decides only whether this wrapper's ContextMenuStrip is shown.
		/// </summary>
		private bool mPopupMenu;
		private CogDisplayColorMapPredefinedConstants mColorMapPredefined;
		private double mColorMapLowerRoiLimit;
		private double mColorMapUpperRoiLimit;
		private System.Drawing.Color mColorMapLowerClipColor;
		private System.Drawing.Color mColorMapUpperClipColor;
		/// <summary>
		/// Anchor colours of the predefined gradient, not the expanded per-pixel map. The list is
		/// empty for None and Custom.
		/// </summary>
		private ArrayList mColormapColors;
		/// <summary>
		/// The visible pixel mask setters compare against these cached values.
		/// </summary>
		private System.Drawing.Color mVisiblePixelMaskColor;
		private bool mVisiblePixelMaskEnable;
		/// <summary>
		/// Type and encoding of the last non-null image. The colormap is regenerated only when either
		/// changes.
		/// </summary>
		private Type mLastImageType;
		private Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding mLastImageTypeEncoding;

		public event System.EventHandler ContextMenuItemColormapClicked;

		/// <summary>
		///     A new instance of the AxDisplayHost.
		/// </summary>
		public AxDisplayHost()
		: base("0c009349-6ef1-11d4-9751-0060089571fc")
		{
			// These defaults pass the setters' own checks: wheel sensitivity ≥ 0, double-tap
			// sensitivity > 1, cycle length ≥ 1, and 0 ≤ lower ≤ upper ≤ 1.
			mPopupMenu = true;

			// Mouse wheel
			mMouseWheelMode = CogDisplayMouseWheelModeConstants.Zoom1;
			mMouseWheelSensitivity = 1.0;

			// Double tap zoom
			mDblTapZoomCycle = 0;
			mDblTapZoomCycleLength = 2;
			mDblTapZoomSensitivity = 2.5;
			mDblTapZoomFlag = false;
			mDblTapCachedPanX = 0.0;
			mDblTapCachedPanY = 0.0;
			mDblTapCachedZoom = 0.0;

			// Color map
			mColorMapPredefined = CogDisplayColorMapPredefinedConstants.None;
			mColorMapLowerRoiLimit = 0.0;
			mColorMapUpperRoiLimit = 1.0;
			mColorMapLowerClipColor = System.Drawing.Color.Black;
			mColorMapUpperClipColor = System.Drawing.Color.Black;

			// Visible pixel mask
			mVisiblePixelMaskColor = System.Drawing.Color.FromArgb(255,100,10,10);
			mVisiblePixelMaskEnable = true;

			// An empty list matches ColorMapPredefined None.
			mColormapColors = new ArrayList();

			// Null makes the first non-null image regenerate the colormap.
			mLastImageType = null;

			// Context menu strip setup
			this.InitializeContextMenuStrip();
		}

		/// <summary>
		///     Close AxDisplayHost and free any resources that it is using.
		/// </summary>
		/// <param name="disposing">
		///     false if called from the Finalize method.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			// Managed members are released only on the disposing path; the finalizer path goes
			// straight to AxHost.
			if (disposing)
			{
				// Manually Dispose of the ContextMenuStrip.  This is a workaround for a window handle leak.
				if (this.ContextMenuStrip != null)
				{
					// Skipped while the strip is already disposing, so it is not disposed twice.
					if (!this.ContextMenuStrip.Disposing)
					{
						// Items are detached before the strip goes. The null left behind makes
						// RaiseOnMouseDownEvent skip showing a menu.
						this.ContextMenuStrip.Items.Clear();
						this.ContextMenuStrip.Dispose();
						this.ContextMenuStrip = null;
					}
				}

                // Cached wrappers and the image are dropped; the graphics getters would build new
                // wrappers if called again.
                if (mStaticContainer != null)
                {
                    mStaticContainer = null;
                }

                if (mInterActiveContainer != null)
                {
                    mInterActiveContainer = null;
                }

                if (mImage != null)
                {
                    mImage = null;
                }
			}

			// Get rid of the base if we are disposing it also.
			base.Dispose(disposing);
		}

		/// <summary>
		///     Set the color map lower and upper limits based on the actual pixel values in the image.
		///     Does nothing if the display has no image or the image type is not supported.
		/// </summary>
		public void Tune()
		{
			// colormapSize is the number of pixel values for the image type: 256 for 8-bit and up
			// to 65536 for 16-bit. It is 0 for no image or a colour image, and the inner Tune then
			// returns at once.
			Tune(MaxPelValueFromImageType(this.Image));
		}

		/// <summary>
		///     Set the color map lower and upper limits based on the actual pixel values in the image.
		///     Does nothing if the display has no image or the image type is not supported.
		/// </summary>
		internal void Tune(int colormapSize)
		{
			// Check setup
			if (colormapSize == 0) return;
			// Builds a histogram with one bin per pixel value, then sets the limits to the lowest
			// and highest non-zero bins as fractions of colormapSize - 1. It returns without
			// change when there is no allocated image or the image is not one of the three grey
			// types.
			if (this.Image == null) return;
			if (this.Image.Allocated == false) return;

			bool foundImage = false;
			// Callers must pass at least the image type's value count. The masks below match
			// MaxPelValueFromImageType (Grey12: mask 0xFFF, 4096 bins), so every masked pixel
			// indexes inside values.
			int[] values = new int[colormapSize];
			for (int loop = 0; loop < colormapSize; loop++)
			{
				values[loop] = 0;
			}

			// Calculate supported image types, Grey8, Grey16, Range16
			CogImage16Grey image16Grey = this.Image as CogImage16Grey;
			if (image16Grey != null)
			{
				unsafe
				{
					// Masking drops any bits above the encoding's depth, so a stray high bit
					// cannot index past the histogram.
					ushort mask = 0;
					switch (image16Grey.Encoding)
					{
						case CogImage16EncodingConstants.Grey8:
							mask = 0xFF;
							break;
						case CogImage16EncodingConstants.Grey10:
							mask = 0x3FF;
							break;
						case CogImage16EncodingConstants.Grey12:
							mask = 0xFFF;
							break;
						case CogImage16EncodingConstants.Grey14:
							mask = 0x3FFF;
							break;
						case CogImage16EncodingConstants.Grey16:
							mask = 0xFFFF;
							break;
						default:
							mask = 0xFFFF;
							break;
					}

					foundImage = true;

					ICogImage16Root image16Root;
					image16Grey.GetRoot(out image16Root);
					ICogImage16PixelMemory img16pm;
					image16Root.GetRawPixelMemory(CogImageDataModeConstants.Read, 0, 0, image16Grey.Width, image16Grey.Height, out img16pm);
					IntPtr scan0 = img16pm.Scan0;
					ushort* imgp = (ushort*)scan0.ToPointer();
					ushort pixval = 0;
					for (int x=0; x<image16Grey.Width; x++)
					{
						for (int y=0; y<image16Grey.Height; y++)
						{
							// Stride is added once per row, so pixel (x, y) is read at x + y *
							// Stride elements from Scan0.
							pixval = (ushort)(*(imgp + x + y*img16pm.Stride) & mask);
							values[pixval] += 1;
						}
					}
					// The pixel memory was opened read-only for the whole image and is released
					// once the scan ends.
					img16pm.Dispose();
				}	
			}

			CogImage8Grey image8Grey = this.Image as CogImage8Grey;
			if (image8Grey != null)
			{
				unsafe
				{
					foundImage = true;

					ICogImage8Root image8Root;
					image8Grey.GetRoot(out image8Root);
					ICogImage8PixelMemory img8pm;
					image8Root.GetRawPixelMemory(CogImageDataModeConstants.Read, 0, 0, image8Grey.Width, image8Grey.Height, out img8pm);
					IntPtr scan0 = img8pm.Scan0;
					byte* imgp = (byte*)scan0.ToPointer();
					byte pixval = 0;
					for (int x=0; x<image8Grey.Width; x++)
					{
						for (int y=0; y<image8Grey.Height; y++)
						{
							// A byte pixel is at most 255, inside the 256 bins
							// MaxPelValueFromImageType gives 8-bit grey images.
							pixval = (byte)*(imgp + x + y*img8pm.Stride);
							values[pixval] += 1;
						}
					}
					img8pm.Dispose();
				}	
			}

			CogImage16Range imageRange = this.Image as CogImage16Range;
			if (imageRange != null)
			{
				unsafe
				{
					// For range images only the grey pixel data is scanned, and its encoding
					// decides the mask.
					CogImage16Grey image = imageRange.GetPixelData();

					ushort mask = 0;
					switch (image.Encoding)
					{
						case CogImage16EncodingConstants.Grey8:
							mask = 0xFF;
							break;
						case CogImage16EncodingConstants.Grey10:
							mask = 0x3FF;
							break;
						case CogImage16EncodingConstants.Grey12:
							mask = 0xFFF;
							break;
						case CogImage16EncodingConstants.Grey14:
							mask = 0x3FFF;
							break;
						case CogImage16EncodingConstants.Grey16:
							mask = 0xFFFF;
							break;
						default:
							mask = 0xFFFF;
							break;
					}

					foundImage = true;

					ICogImage16Root image16Root;
					image.GetRoot(out image16Root);
					ICogImage16PixelMemory img16pm;
					image16Root.GetRawPixelMemory(CogImageDataModeConstants.Read, 0, 0, image.Width, image.Height, out img16pm);
					IntPtr scan0 = img16pm.Scan0;
					ushort* imgp = (ushort*)scan0.ToPointer();
					ushort pixval = 0;
					for (int x=0; x<image.Width; x++)
					{
						for (int y=0; y<image.Height; y++)
						{
							pixval = (ushort)(*(imgp + x + y*img16pm.Stride) & mask);
							values[pixval] += 1;
						}
					}
					img16pm.Dispose();
				}	
			}

			// No supported image could be found
			if (foundImage == false)
			{
				return;
			}

			double lower = 0.0;
			double upper = 1.0;
			// Both searches start at bin 1, so pixel value 0 never sets a limit. An 8-bit image
			// holding 0 and 100..150 gets lower = 100 / 255. If no non-zero bin exists, the limits
			// stay 0.0 and 1.0.
			int found = -1;

			// Calculate Lower
			for (int loop = 1; loop < colormapSize; loop++)
			{
				if (values[loop] != 0)
				{
					found = loop;
					break;
				}
			}
			if (found != -1)
			{
				// Example: an 8-bit image with values 20..200 gives lower = 20 / 255 ≈ 0.078 and
				// upper = 200 / 255 ≈ 0.784. A 12-bit image reaching 4095 gives upper = 1.0.
				lower = ((double)found) / ((double)colormapSize - 1.0);
			}

			// Calculate Upper
			found = -1;
			for (int loop = colormapSize - 1; loop >= 1; loop--)
			{
				if (values[loop] != 0)
				{
					found = loop;
					break;
				}
			}
			if (found != -1)
			{
				upper = ((double)found) / ((double)colormapSize - 1.0);

			}

			// Check the boundaries
			if (upper < lower || lower > upper)
			{
				MessageBox.Show(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkErrorTune"),CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkErrorCaption"));
				return;
			}

			// Set lower and upper limits
			try
			{
				// Both results lie in [0, 1] with lower ≤ upper, so the range checks pass. Any
				// exception thrown by the call is swallowed.
				this.SetColorMapRoiLimits(lower, upper);
			}
			catch (System.Exception)
			{
			} // Shouldn't happen.
		}


		/// <summary>
		///     Initialize the context menu for the RunTimeModeDisplay.
		/// </summary>
		protected virtual void InitializeContextMenuStrip()
		{
			// This runs from the constructor, so an override executes before a derived class's
			// constructor body. The fourth argument of each item is its Name, the key
			// RefreshContextMenu looks up, so renaming one breaks its check state.
			this.ContextMenuStrip = new ContextMenuStrip();

			// Mouse Mode
			ToolStripMenuItem contextMenuItem = new ToolStripMenuItem(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkPointer"), null, new System.EventHandler(this.OnContextMenuItemPointerClicked), "Pointer");
			// CheckOnClick toggles Checked before the Click handler runs, so the grid and tips
			// handlers read the new state from item.Checked.
			contextMenuItem.CheckOnClick = true;
			this.ContextMenuStrip.Items.Add(contextMenuItem);
			contextMenuItem = new ToolStripMenuItem(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkPan"), null, new System.EventHandler(this.OnContextMenuItemPanClicked), "Pan");
			contextMenuItem.CheckOnClick = true;
			this.ContextMenuStrip.Items.Add(contextMenuItem);
			contextMenuItem = new ToolStripMenuItem(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkZoomIn"), null, new System.EventHandler(this.OnContextMenuItemZoomInClicked), "Zoom In");
			contextMenuItem.CheckOnClick = true;
			this.ContextMenuStrip.Items.Add(contextMenuItem);
			contextMenuItem = new ToolStripMenuItem(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkZoomOut"), null, new System.EventHandler(this.OnContextMenuItemZoomOutClicked), "Zoom Out");
			contextMenuItem.CheckOnClick = true;
			this.ContextMenuStrip.Items.Add(contextMenuItem);
			contextMenuItem = new ToolStripMenuItem(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkTouch"), null, new System.EventHandler(this.OnContextMenuItemTouchClicked), "Touch");
			contextMenuItem.CheckOnClick = true;
			this.ContextMenuStrip.Items.Add(contextMenuItem);
			this.ContextMenuStrip.Items.Add(new ToolStripSeparator());

			// Pixel/Subpixel Grid
			contextMenuItem = new ToolStripMenuItem(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkPixelGrid"), null, new System.EventHandler(this.OnContextMenuItemPixelGridClicked), "Pixel Grid");
			contextMenuItem.CheckOnClick = true;
			this.ContextMenuStrip.Items.Add(contextMenuItem);
			contextMenuItem = new ToolStripMenuItem(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkSubPixelGrid"), null, new System.EventHandler(this.OnContextMenuItemSubpixelGridClicked), "Subpixel Grid");
			contextMenuItem.CheckOnClick = true;
			this.ContextMenuStrip.Items.Add(contextMenuItem);

			// Tooltips
			contextMenuItem = new ToolStripMenuItem(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkShowToolTips"), null, new System.EventHandler(this.OnContextMenuItemShowToolTipsClicked), "Show Tool Tips");
			contextMenuItem.CheckOnClick = true;
			this.ContextMenuStrip.Items.Add(contextMenuItem);
			contextMenuItem = new ToolStripMenuItem(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkZoomWheel"), null, new System.EventHandler(this.OnContextMenuItemZoomWheelClicked), "Zoom Wheel");
			contextMenuItem.CheckOnClick = true;
			this.ContextMenuStrip.Items.Add(contextMenuItem);
			this.ContextMenuStrip.Items.Add(new ToolStripSeparator());

			// Fit Image and Graphics
			contextMenuItem = new ToolStripMenuItem(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkFitImage"), null, new System.EventHandler(this.OnContextMenuItemFitImageClicked), "Fit Image");
			this.ContextMenuStrip.Items.Add(contextMenuItem);
			contextMenuItem = new ToolStripMenuItem(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkFitImageAndGraphics"), null, new System.EventHandler(this.OnContextMenuItemFitImageGraphicsClicked), "Fit Image & Graphics");
			this.ContextMenuStrip.Items.Add(contextMenuItem);
			contextMenuItem = new ToolStripMenuItem(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkZoom100"), null, new System.EventHandler(this.OnContextMenuItemZoom100), "Zoom 100%");
			this.ContextMenuStrip.Items.Add(contextMenuItem);
			this.ContextMenuStrip.Items.Add(new ToolStripSeparator());

			// Checkboxes
			contextMenuItem = new ToolStripMenuItem(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkAutoFit"), null, new System.EventHandler(this.OnContextMenuItemAutoFitClicked), "Auto Fit Image");
			contextMenuItem.CheckOnClick = true;
			// Kept as fields so the three auto-fit items can uncheck one another.
			this.mAutoFit = contextMenuItem;
			this.ContextMenuStrip.Items.Add(contextMenuItem);
			contextMenuItem = new ToolStripMenuItem(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkAutoFitWithGraphics"), null, new System.EventHandler(this.OnContextMenuItemAutoFitWithGraphicsClicked), "Auto Fit Image With Graphics");
			contextMenuItem.CheckOnClick = true;
			this.mAutoFitWithGraphics = contextMenuItem;
			this.ContextMenuStrip.Items.Add(contextMenuItem);
			contextMenuItem = new ToolStripMenuItem(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkMaintainImageRegion"), null, new System.EventHandler(this.OnContextMenuItemMaintainImageRegionClicked), "Maintain Image Region");
			contextMenuItem.CheckOnClick = true;
			this.mMaintainImageRegion = contextMenuItem;
			this.ContextMenuStrip.Items.Add(contextMenuItem);
			this.ContextMenuStrip.Items.Add(new ToolStripSeparator());

			// Colormap and Touch
			contextMenuItem = new ToolStripMenuItem(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkColormapMenu"), null, new System.EventHandler(this.OnContextMenuItemColormapClicked), "Colormap...");
			// This item only raises ContextMenuItemColormapClicked; showing a dialog is up to the
			// subscriber.
			this.ContextMenuStrip.Items.Add(contextMenuItem);
			contextMenuItem = new ToolStripMenuItem(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkSaveImage"), null, new System.EventHandler(this.OnContextMenuItemSaveImageClicked), "Save Image to File...");
			this.ContextMenuStrip.Items.Add(contextMenuItem);
			contextMenuItem = new ToolStripMenuItem(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkIncreaseTouchDist"), null, new System.EventHandler(this.OnContextMenuItemIncreaseTouchDistanceClicked), "Increase Touch Distance");
			this.ContextMenuStrip.Items.Add(contextMenuItem);
			contextMenuItem = new ToolStripMenuItem(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkDecreaseTouchDist"), null, new System.EventHandler(this.OnContextMenuItemDecreaseTouchDistanceClicked), "Decrease Touch Distance");
			this.ContextMenuStrip.Items.Add(contextMenuItem);
		}

		/// <summary>
		///     Returns or sets the display's background color property.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(-501)]
		[ComAliasName("System.UInt32")]
		public virtual System.Nullable<Color> BackColor
		{
			get
			{
			    // Returns null until the control exists and its properties are valid.
			    if (ocx != null)
		        {
			        if (this.PropsValid())
					{
						return AxHost.GetColorFromOleColor(ocx.BackColor);
                    }
			    }

                return null;
			}
			set
			{
                if (value.HasValue)
                {
                    // The host's colour is set even before the control exists; a null value
                    // changes nothing.
                    base.BackColor = value.Value;

                    if (ocx != null)
                    {
                        try
                        {
                            ocx.BackColor = AxHost.GetOleColorFromColor(value.Value);
                        }
                        catch (System.Exception ex)
                        {
                            throw CogInteropMarshal.GetExceptionForInteropException(ex);
                        }
                    }
                }
			}
		}

		/// <summary>
		///     Sets the display's Image16GreyColorMap.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public void SetImage16GreyColorMap(ArrayList colorMap)
		{
			// The mode switch runs first. It empties mColormapColors and raises Changed with
			// SfColorMapPredefined before the supplied map reaches the control. Under Custom,
			// ColormapRecalculateSet leaves the control's map alone, so the supplied one is not
			// overwritten.
			this.ColorMapPredefined = CogDisplayColorMapPredefinedConstants.Custom;
			this.SetImage16GreyColorMapInternal(colorMap);
		}

		/// <summary>
		///     Returns the display's current Image16GreyColorMap.  Returns null if one has not been set.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Collections.ArrayList GetImage16GreyColorMap()
		{
		    int[] colorMap = null;

			// Invoke the method.
			this.DemandOcx(AxHost.ActiveXInvokeKind.MethodInvoke, "get_Image16GreyColorMap");
			try
			{
				colorMap = this.ocx.get_Image16GreyColorMap();
			}
			catch (System.Exception ex)
			{
				throw CogInteropMarshal.GetExceptionForInteropException(ex);
			}

			// Move to an arraylist
            if (colorMap.Length == 0)
            {
                // The control reports "no map" as an empty array. Callers such as
                // ColormapRecalculateSet test for null, not for an empty list.
                return null;
            }

			ArrayList list = new System.Collections.ArrayList();
			for (int loop = 0; loop < colorMap.Length; loop++)
			{
				list.Add(System.Drawing.Color.FromArgb(colorMap[loop]));
			}
			return list;
		}

		/// <summary>
		///     Clears the display's current Image16GreyColorMap.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public void ClearImage16GreyColorMap()
		{
			// Invoke the method.
			this.DemandOcx(AxHost.ActiveXInvokeKind.MethodInvoke, "ClearImage16GreyColorMap");
			try
			{
				// The control is cleared before the mode becomes None. The regeneration that
				// change runs then finds no map and does not call back into this method.
				this.ocx.ClearImage16GreyColorMap();
				if (this.mColorMapPredefined != CogDisplayColorMapPredefinedConstants.None)
				{
					this.ColorMapPredefined = CogDisplayColorMapPredefinedConstants.None;
				}
			}
			catch (System.Exception ex)
			{
				throw CogInteropMarshal.GetExceptionForInteropException(ex);
			}
		}

		/// <summary>
		///     Sets the display's Image16RangeColorMap.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public void SetImage16RangeColorMap(ArrayList colorMap)
		{
			this.ColorMapPredefined = CogDisplayColorMapPredefinedConstants.Custom;
			this.SetImage16RangeColorMapInternal(colorMap);
		}

		/// <summary>
		///     Returns the display's current Image16RangeColorMap.  Returns null if one has not been set.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Collections.ArrayList GetImage16RangeColorMap()
		{
			int[] colorMap = null;

			// Invoke the method.
			this.DemandOcx(AxHost.ActiveXInvokeKind.MethodInvoke, "get_Image16RangeColorMap");
			try
			{
				colorMap = this.ocx.get_Image16RangeColorMap();
			}
			catch (System.Exception ex)
			{
				throw CogInteropMarshal.GetExceptionForInteropException(ex);
			}

			// Move to an arraylist
			if (colorMap.Length == 0)
			{
				return null;
			}
			
			ArrayList list = new System.Collections.ArrayList();
			for (int loop = 0; loop < colorMap.Length; loop++)
			{
				list.Add(System.Drawing.Color.FromArgb(colorMap[loop]));
			}
			return list;
		}

		/// <summary>
		///     Clears the display's current Image16RangeColorMap.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public void ClearImage16RangeColorMap()
		{
			// Invoke the method.
			this.DemandOcx(AxHost.ActiveXInvokeKind.MethodInvoke, "ClearImage16RangeColorMap");
			try
			{
				this.ocx.ClearImage16RangeColorMap();
				if (this.mColorMapPredefined != CogDisplayColorMapPredefinedConstants.None)
				{
					this.ColorMapPredefined = CogDisplayColorMapPredefinedConstants.None;
				}
			}
			catch (System.Exception ex)
			{
				throw CogInteropMarshal.GetExceptionForInteropException(ex);
			}
		}

		/// <summary>
		///     Returns or sets the colormap type of the display when using 8-bit or 16-bit greyscale images.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual CogDisplayColorMapPredefinedConstants ColorMapPredefined
		{
			get { return this.mColorMapPredefined; }
			set 
			{
				// Order: anchor colours for the new mode, then the per-pixel map, then Changed.
				// Setting the current mode again does nothing.
				if (value != this.mColorMapPredefined)
				{
					this.mColorMapPredefined = value;
                    this.ColormapSetupPredefined();
					this.ColormapRecalculateSet();
					this.RaiseOnChanged(this, new CogChangedEventArgs(SfColorMapPredefined));
	            }
			}
		}

		/// <summary>
		///     Returns or sets the colormap lower limit of the display when using 8-bit or 16-bit greyscale images.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual double ColorMapLowerRoiLimit
		{
			get { return this.mColorMapLowerRoiLimit; }
			set 
			{
				// The value must lie in [0, 1] and not above the upper limit. To move both limits
				// past each other, use SetColorMapRoiLimits: with limits 0.2 and 0.4, setting
				// lower to 0.6 first throws.
				if (value < 0.0 || value > 1.0)
				{
					throw new ArgumentOutOfRangeException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkInvalidColormapRoiLimit1"));
				}
				if (value > this.mColorMapUpperRoiLimit)
				{
					throw new ArgumentOutOfRangeException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkInvalidColormapRoiLimit2"));
				}
				if (value != this.mColorMapLowerRoiLimit)
				{
					this.mColorMapLowerRoiLimit = value;
					this.ColormapRecalculateSet();
					this.RaiseOnChanged(this, new CogChangedEventArgs(SfColorMapLowerRoiLimit));
				}
			}
		}

		/// <summary>
		///     Returns or sets the colormap upper limit of the display when using 8-bit or 16-bit greyscale images.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual double ColorMapUpperRoiLimit
		{
			get { return this.mColorMapUpperRoiLimit; }
			set
			{
				if (value < 0.0 || value > 1.0)
				{
					throw new ArgumentOutOfRangeException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkInvalidColormapRoiLimit1"));
				}
				// The value must lie in [0, 1] and not below the lower limit, so lowering both
				// limits must go through SetColorMapRoiLimits or start with the lower one.
				if (value < this.mColorMapLowerRoiLimit)
				{
					throw new ArgumentOutOfRangeException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkInvalidColormapRoiLimit3"));
				}
				if (value != this.mColorMapUpperRoiLimit)
				{
					this.mColorMapUpperRoiLimit = value;
					this.ColormapRecalculateSet();
					this.RaiseOnChanged(this, new CogChangedEventArgs(SfColorMapUpperRoiLimit));
				}
			}
		}

		/// <summary>
		///     Set the display's color limit when using 8-bit or 16-bit greyscale images.
		/// </summary>
		public void SetColorMapRoiLimits(double lowerLimit, double upperLimit)
		{
			// All checks run before any field changes, so a rejected call leaves both limits as
			// they were. A call that changes both regenerates once and raises one Changed event
			// carrying both flags.
			if (lowerLimit < 0.0 || lowerLimit > 1.0)
			{
				throw new ArgumentOutOfRangeException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkInvalidColormapRoiLimit1"));
			}
			if (upperLimit < 0.0 || upperLimit > 1.0)
			{
				throw new ArgumentOutOfRangeException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkInvalidColormapRoiLimit1"));
			}
			if (lowerLimit > upperLimit)
			{
				throw new ArgumentOutOfRangeException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkInvalidColormapRoiLimit4"));
			}

			long changed = 0;
			bool needChange = false;

			// Lower color map limit
			if (lowerLimit != this.mColorMapLowerRoiLimit)
			{
				this.mColorMapLowerRoiLimit = lowerLimit;
				changed = SfColorMapLowerRoiLimit;
				needChange = true;
			}

			// Upper color map limit
			if (upperLimit != this.mColorMapUpperRoiLimit)
			{
				this.mColorMapUpperRoiLimit = upperLimit;
				changed |= SfColorMapUpperRoiLimit;
				needChange = true;
			}

			if (needChange == true)
			{
				this.ColormapRecalculateSet();
				this.RaiseOnChanged(this, new CogChangedEventArgs(changed));
			}
		}

		/// <summary>
		///     Sets the display's color for the values that are less than the lower limit of the colormap when
		///     using 8-bit or 16-bit greyscale images.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.Drawing.Color ColorMapLowerClipColor
		{
			get { return this.mColorMapLowerClipColor; }
			set
			{
				// ColormapRecalculateSet uses clip colours only for predefined gradients. Under
				// None or Custom the colour is just stored and written to XML.
				if (value != this.mColorMapLowerClipColor)
				{
					this.mColorMapLowerClipColor = value;
					this.ColormapRecalculateSet();
					this.RaiseOnChanged(this, new CogChangedEventArgs(SfColorMapLowerClipColor));
				}
			}
		}

		/// <summary>
		///     Returns or sets the display's color for the values that are higher than the upper limit of the colormap when
		///     using 8-bit or 16-bit greyscale images.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.Drawing.Color ColorMapUpperClipColor
		{
			get { return this.mColorMapUpperClipColor; }
			set
			{
				if (value != this.mColorMapUpperClipColor)
				{
					this.mColorMapUpperClipColor = value;
					this.ColormapRecalculateSet();
					this.RaiseOnChanged(this, new CogChangedEventArgs(SfColorMapUpperClipColor));
				}
			}
		}

		/// <summary>
		///     Sets the display's color for the values that are less than the lower limit 
		///     and higher than the upper limit of the colormap when using 8-bit or 16-bit greyscale images.
		/// </summary>
		public void SetColorMapClipColors(System.Drawing.Color lowerColor, System.Drawing.Color upperColor)
		{
			// As with the limits, both colours are compared first, then there is one regeneration
			// and one Changed event with the combined flags.
			long changed = 0;
			bool needChange = false;

			if (lowerColor != this.mColorMapLowerClipColor)
			{
				this.mColorMapLowerClipColor = lowerColor;
				changed = SfColorMapLowerClipColor;
				needChange = true;
			}
			if (upperColor != this.mColorMapUpperClipColor)
			{
				this.mColorMapUpperClipColor = upperColor;
				changed |= SfColorMapUpperClipColor;
				needChange = true;
			}
			if (needChange == true)
			{
				this.ColormapRecalculateSet();
				this.RaiseOnChanged(this, new CogChangedEventArgs(changed));
			}
		}

		/// <summary>
		///     Loads a colormap from an XML file, settings the display appropriately.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public void ColorMapLoad(string filename)
		{
			// Check setup
			if (this.mImage == null)
			{
				// Load and save need a grey image, because the map's length and which control
				// table is used depend on the image type.
				throw new InvalidOperationException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkNoImageException"));
			}
			Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding encoding = CalculateImageTypeEncoding(this.mImage);
			if (encoding == Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding.Color24Planar || 
				encoding == Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding.None || 
				encoding == Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding.Unknown)
			{
				throw new InvalidOperationException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkUnsupportedImageException"));
			}

			// Load
			string xmlString = "";
			try
			{
				// Read errors become InvalidOperationException with the original message appended;
				// errors while parsing reach the caller unwrapped.
				xmlString = System.IO.File.ReadAllText(filename);
			}
			catch (System.Exception ex)
			{
				throw new InvalidOperationException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkErrorLoadingColormap") + System.Environment.NewLine + ex.Message);
			}

			// Apply
			this.ColorMapFromString(xmlString);
		}

		/// <summary>
		///     Saves the display's current colormap to an XML file.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public void ColorMapSave(string filename)
		{
			// Check setup
			if (this.mImage == null)
			{
				throw new InvalidOperationException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkNoImageException"));
			}
			Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding encoding = CalculateImageTypeEncoding(this.mImage);
			if (encoding == Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding.Color24Planar || 
                encoding == Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding.None || 
                encoding == Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding.Unknown)
			{
				throw new InvalidOperationException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkUnsupportedImageException"));
			}

			// Create           
			string xmlString = this.ColorMapToString();

			// Save
			try
			{
				// File.WriteAllText writes UTF-8, matching the encoding named in the XML header.
				System.IO.File.WriteAllText(filename, xmlString);
			}
			catch (System.Exception ex)
			{
				throw new InvalidOperationException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkErrorSavingColormap") + System.Environment.NewLine + ex.Message);
			}
		}

		/// <summary>
		///     Saves the complete colormap, color maps, color settings and other settings to a xml string.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ColorMapToString()
		{
			// Limits are written here and read back in ColorMapFromString with the current
			// culture's number format.
			Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding encoding = CalculateImageTypeEncoding(this.mImage);

            // create xml
            string returnString = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>" + System.Environment.NewLine;
            returnString += "<CogDisplayColormap>" + System.Environment.NewLine;
            returnString += "  <Version>" + "1.0" + "</Version>" + System.Environment.NewLine;
            returnString += "  <ColorMapPredefined>" + this.mColorMapPredefined.ToString() + "</ColorMapPredefined>" + System.Environment.NewLine;
            returnString += "  <ColorMapLowerRoiLimit>" + this.mColorMapLowerRoiLimit.ToString() + "</ColorMapLowerRoiLimit>" + System.Environment.NewLine;
            returnString += "  <ColorMapUpperRoiLimit>" + this.mColorMapUpperRoiLimit.ToString() + "</ColorMapUpperRoiLimit>" + System.Environment.NewLine;
            // ColorTranslator.ToHtml writes a name for named colours and #RRGGBB otherwise. Alpha
            // is not written, so colours read back are opaque.
            returnString += "  <ColorMapLowerClipColor>" + System.Drawing.ColorTranslator.ToHtml(this.mColorMapLowerClipColor) + "</ColorMapLowerClipColor>" + System.Environment.NewLine;
            returnString += "  <ColorMapUpperClipColor>" + System.Drawing.ColorTranslator.ToHtml(this.mColorMapUpperClipColor) + "</ColorMapUpperClipColor>" + System.Environment.NewLine;
            returnString += "  <VisiblePixelMaskEnable>" + this.mVisiblePixelMaskEnable.ToString() + "</VisiblePixelMaskEnable>" + System.Environment.NewLine;
            returnString += "  <VisiblePixelMaskColor>" + System.Drawing.ColorTranslator.ToHtml(this.mVisiblePixelMaskColor) + "</VisiblePixelMaskColor>" + System.Environment.NewLine;

			// Colours are written only for Custom; predefined maps are rebuilt from the mode name
			// on load.
			if (this.mColorMapPredefined == CogDisplayColorMapPredefinedConstants.Custom)
			{
				System.Collections.ArrayList colors;
				// Grey8 here means a CogImage8Grey. A 16-bit grey image with 8-bit encoding
				// reports Grey16_8bit and uses the 16-bit map.
				if (encoding == Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding.Grey8)
				{
					colors = this.GetImage8GreyColorMap();
				}
				else if (this.Image != null && this.Image.GetType() == typeof(CogImage16Range))
				{
					colors = this.GetImage16RangeColorMap();
				}
				else
				{
					colors = this.GetImage16GreyColorMap();
				}

				if (colors != null)
				{
					returnString += "  <Colors>" + System.Environment.NewLine;
					System.Text.StringBuilder locationString = new System.Text.StringBuilder();
					for (int loop=0; loop<colors.Count; loop++)
					{
						Color color = (Color)colors[loop];
						locationString.Append("    <Color>");
						locationString.Append(System.Drawing.ColorTranslator.ToHtml(color));
						locationString.Append("</Color>" + " ");
						locationString.Append(System.Environment.NewLine);
					}
					returnString += locationString.ToString();
					returnString += "  </Colors>" + System.Environment.NewLine;
				}
			}

            returnString += "</CogDisplayColormap>" + System.Environment.NewLine;

			return returnString;

		}

		/// <summary>
		///     Creates a complete colormap, color maps, color settings and other settings from a xml string.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public void ColorMapFromString(string xmlString)
		{
			Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding encoding = CalculateImageTypeEncoding(this.mImage);

			// Parse
			System.IO.StringReader stringReader = new System.IO.StringReader(xmlString);
			XmlTextReader reader = new XmlTextReader(stringReader);
			// DTDs are skipped and XmlResolver is null, so nothing outside the string is loaded
			// while reading.
			reader.DtdProcessing = DtdProcessing.Ignore;
			reader.XmlResolver = null;

			// A flag goes up on an element's start tag and down on its end tag, and each text node
			// is applied to every field whose flag is up. An element with no text leaves its field
			// unchanged, and unknown elements, Version included, are ignored.
			bool findPredefined = false;
			bool findLower = false;
			bool findUpper = false;
			bool findColorLow = false;
			bool findColorHigh = false;
			bool findVPModeOnOff = false;
            bool findVPColor = false;
            bool findColor = false;

			ArrayList colorPoints = new ArrayList();
			try
			{
				while (reader.Read())
				{
					switch (reader.NodeType)
					{
						case XmlNodeType.Element:
							if (reader.Name == "ColorMapPredefined")
							{
								findPredefined = true;
							}
							if (reader.Name == "ColorMapLowerRoiLimit")
							{
								findLower = true;
							}
							if (reader.Name == "ColorMapUpperRoiLimit")
							{
								findUpper = true;
							}
							if (reader.Name=="ColorMapLowerClipColor")
							{
								findColorLow = true;
							}
							if (reader.Name=="ColorMapUpperClipColor")
							{
								findColorHigh = true;
							}
							if (reader.Name == "Colors")
							{
								// Each Colors element starts the list afresh, so only the last one
								// in the document counts.
								colorPoints.Clear();
							}
							if (reader.Name == "Color")
							{
								findColor = true;
							}
							if (reader.Name == "VisiblePixelMaskEnable")
							{
								findVPModeOnOff = true;
							}
							if (reader.Name == "VisiblePixelMaskColor")
							{
								findVPColor = true;
							}
							break;
						case XmlNodeType.Text:
							if (findPredefined == true)
							{
								// Fields are written directly, bypassing the property setters, so
								// there is no per-field Changed event or regeneration; both happen
								// once after the loop. A name Enum.Parse does not know throws, and
								// fields read before it keep their new values.
								this.mColorMapPredefined = (CogDisplayColorMapPredefinedConstants)Enum.Parse(typeof(CogDisplayColorMapPredefinedConstants), reader.Value);
							}
							if (findLower == true)
							{
								double limit;
								// Unparsable text falls back to 0.0 for the lower limit and 1.0
								// for the upper. Values are clamped into [0, 1], so 1.7 becomes
								// 1.0.
								if (double.TryParse(reader.Value, out limit) == false)
								{
									limit = 0.0;
								}
								if (limit > 1.0)
								{
									limit = 1.0;
								}
								if (limit < 0.0)
								{
									limit = 0.0;
								}
								this.mColorMapLowerRoiLimit = limit;
							}
							if (findUpper == true)
							{
								double limit;
								if (double.TryParse(reader.Value, out limit) == false)
								{
									limit = 1.0;
								}
								if (limit > 1.0)
								{
									limit = 1.0;
								}
								if (limit < 0.0)
								{
									limit = 0.0;
								}
								this.mColorMapUpperRoiLimit = limit;
							}
							if (findColorLow == true)
							{
								this.mColorMapLowerClipColor = System.Drawing.ColorTranslator.FromHtml(reader.Value);
							}
							if (findColorHigh == true)
							{
								this.mColorMapUpperClipColor = System.Drawing.ColorTranslator.FromHtml(reader.Value);
							}
							if (findColor == true)
							{
								colorPoints.Add(System.Drawing.ColorTranslator.FromHtml(reader.Value));
							}
							if (findVPModeOnOff == true)
							{
								// The visible pixel mask goes through its properties, so the
								// control is updated as soon as the text is read. bool.Parse
								// accepts True or False in any case, as written by bool.ToString.
								this.VisiblePixelMaskEnable = bool.Parse(reader.Value);
							}
							if (findVPColor)
							{
								this.VisiblePixelMaskColor = System.Drawing.ColorTranslator.FromHtml(reader.Value);
							}
							break;
						case XmlNodeType.EndElement:
							if (reader.Name == "ColorMapPredefined")
							{
								findPredefined = false;
							}
							if (reader.Name == "ColorMapLowerRoiLimit")
							{
								findLower = false;
							}
							if (reader.Name == "ColorMapUpperRoiLimit")
							{
								findUpper = false;
							}
							if (reader.Name=="ColorMapLowerClipColor")
							{
								findColorLow = false;
							}
							if (reader.Name=="ColorMapUpperClipColor")
							{
								findColorHigh = false;
							}
							if (reader.Name == "Color")
							{
								findColor = false;
							}
							if (reader.Name == "VisiblePixelMaskEnable")
							{
								findVPModeOnOff = false;
							}
							if (reader.Name == "VisiblePixelMaskColor")
							{
								findVPColor = false;
							}
							break;
						default:
							break;
					}
				}
			}
			finally
			{
				// The reader is closed even when parsing throws, and the exception still reaches
				// the caller.
				if (reader != null)
				{
					reader.Close();
				}
			}

			// Copy to colormap members
            if (this.mColorMapPredefined != CogDisplayColorMapPredefinedConstants.Custom)
            {
			    // Predefined modes rebuild their anchor colours from the mode name. For Custom the
			    // listed colours are the full per-pixel map and go straight to the control.
			    this.ColormapSetupPredefined();
            }
			else if (encoding == Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding.Grey8)
			{
				this.SetImage8GreyColorMapInternal(colorPoints);
			}
			else if (this.Image != null && this.Image.GetType() == typeof(CogImage16Range))
			{
				// The public setter sets ColorMapPredefined to Custom, which is already the value,
				// so it only pushes the map.
				this.SetImage16RangeColorMap(colorPoints);
			}
			else
			{
				this.SetImage16GreyColorMapInternal(colorPoints);
			}

			// Set to the display
			this.ColormapRecalculateSet();
			this.RaiseOnChanged(this, new CogChangedEventArgs(SfColorMapAll));
		}

		/// <summary>
		///     Linearly interpolates the colors between startColor and endColor into the color map entries from start to end.
		/// </summary>
		private void ColormapInteropolateColors(System.Collections.ArrayList newColorMap, System.Drawing.Color startColor, System.Drawing.Color endColor, int start, int end)
		{
			// Fills entries start to end - 1 and leaves end itself to the next segment. Each
			// channel is the start value plus difference * loop / (end - start), truncated toward
			// zero. For example, black to white over 0..4 gives 0, 63, 127 and 191. The entries
			// must already exist, and start == end writes nothing.
			int range = endColor.R - startColor.R;
			int rstep = range;

			range = endColor.G - startColor.G;
			int gstep = range;

			range = endColor.B - startColor.B;
			int bstep = range;

			double range16 = end - start;

			int pelValue = start;

			for (int loop = 0; loop < range16; loop++)
			{
				int red = startColor.R + ((int)((double)rstep * ((double)loop / range16)));
				int green = startColor.G + ((int)((double)gstep * ((double)loop / range16)));
				int blue = startColor.B + ((int)((double)bstep * ((double)loop / range16)));
				newColorMap[pelValue + loop] = System.Drawing.Color.FromArgb(red, green, blue);
			}
		}

		/// <summary>
		///     Creates a color map with one entry per pixel value from a list of two or more colors.
		///     Values below start get the lower clip color, values above end the higher clip color.
		/// </summary>
		private void ColormapCreate(System.Collections.ArrayList newColorMap, System.Collections.ArrayList colors, System.Drawing.Color clipLowerColor, System.Drawing.Color clipHigherColor, int start, int end)
		{
			// Builds one entry per pixel value. Values below start get the lower clip colour,
			// start..end get the gradient through colors, and values above end get the higher clip
			// colour. Fewer than two colours throws before newColorMap is touched.
			if (colors.Count < 2)
			{
				throw new System.InvalidOperationException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkNeedTwoColorsException"));
			}

			// calculate the max number of pixel values
            int maxpels = MaxPelValueFromImageType(this.mImage);
            // With no image, or a colour image, this returns and leaves newColorMap as it was.
            if (maxpels == 0)
            {
                // Invalid image
                return;
            }

			// The map is filled with Black to its full length first, because the indexer writes
			// below cannot grow an ArrayList.
			newColorMap.Clear();

			// Setup finalcolormap
			for (int loop=0; loop < maxpels; loop++)
				newColorMap.Add(System.Drawing.Color.Black);

			// Clip the values below start
			for (int loop=0; loop < start; loop++)
			{
				newColorMap[loop] = clipLowerColor;
			}

			// calculate the number of entries between each set
			double range = end-start+1;
			// scale is the number of map entries per colour pair; the + 0.5 rounds it up, and
			// Math.Round sends halves to the even neighbour. For an 8-bit map over 0..255 with
			// Grey (2 colours): range 256, and 256.5 rounds to 256, so there is one pass. With
			// Thermal (5 colours): 256 / 4 + 0.5 = 64.5 rounds to 64, so four passes cover 0–63,
			// 64–127, 128–191 and 192–255.
			int scale = (int)System.Math.Round((((double)range / (double)(colors.Count - 1))  + 0.5));
			if (scale == 0)
			{
				scale = 1; // Shouldn't happen, but keeps us ok
			}
			
			int startInterpolation = start;
			int endInterpolation = start + scale;
			// endInterpolation is capped at maxpels so no write goes past the map when end lies
			// near the top.
			if (endInterpolation > maxpels)
			{
				endInterpolation = maxpels;  // The user has wrong data - keep us ok
			}

			// calculate the times to loop
			int loopCount = (int)System.Math.Round((range / (double)scale));

			// If the scale is small, then do segments, else interpolate individual values between the colors
			if (scale < colors.Count)
			{
				// When a colour pair would get fewer entries than there are colours, each colour
				// fills a solid run of scale entries instead of a gradient. loopCount is capped at
				// colors.Count so colors is never indexed past its end.
				if (loopCount > colors.Count)
				{
					loopCount = colors.Count;
				}
				for (int loop=0; loop < loopCount; loop++)
				{			
					for (int loop2 = startInterpolation; loop2 < endInterpolation; loop2++)
					{
						newColorMap[loop2] = colors[loop];
					}
					startInterpolation = endInterpolation;
					endInterpolation = startInterpolation + scale;
					if (endInterpolation > maxpels)
					{
						endInterpolation = maxpels;
					}
				}
			}
			else
			{
				for (int loop=0; loop < loopCount; loop++)
				{
					// Pass number loop blends colors[loop] into colors[loop + 1] across entries
					// startInterpolation to endInterpolation - 1.
					System.Drawing.Color startColor = (System.Drawing.Color)colors[loop];
					System.Drawing.Color endColor = (System.Drawing.Color)colors[loop+1];
					this.ColormapInteropolateColors(newColorMap, startColor, endColor, startInterpolation, endInterpolation);
					startInterpolation = endInterpolation;
					endInterpolation = startInterpolation + scale;
					if (endInterpolation > maxpels)
					{
						endInterpolation = maxpels;
					}
				}
			}
			
			// Clip the values above end
			for (int loop=end+1; loop < maxpels; loop++)
			{
				// Entries above end take the higher clip colour. With end = maxpels - 1 this loop
				// does nothing.
				newColorMap[loop] = clipHigherColor;
			}
		}

        /// <summary>
        ///     Return the max number of pels based on the image type.  Used by predefined colormaps.
        /// </summary>
        internal static int MaxPelValueFromImageType(ICogImage image)
        {
            // Check state
            if (image == null)
            {
                return 0;
            }

            // Work out max pels
            int maxpels = 0;
            CogImage16Grey image16Grey = image as CogImage16Grey;
            if (image16Grey != null)
            {
                switch (image16Grey.Encoding)
                {
                    case CogImage16EncodingConstants.Grey8:
                        maxpels = 256;
                        break;
                    case CogImage16EncodingConstants.Grey10:
                        maxpels = 1024;
                        break;
                    case CogImage16EncodingConstants.Grey12:
                        maxpels = 4096;
                        break;
                    case CogImage16EncodingConstants.Grey14:
                        maxpels = 16384;
                        break;
                    case CogImage16EncodingConstants.Grey16:
                        maxpels = 65536;
                        break;
                    default:
                        maxpels = 65536;
                        break;
                }
            }

            CogImage8Grey image8Grey = image as CogImage8Grey;
            if (image8Grey != null)
            {
                maxpels = 256;
            }

            CogImage16Range imageRange = (image as CogImage16Range);
            if (imageRange != null)
            {
                // A range image is sized by its grey pixel data.
                return MaxPelValueFromImageType(imageRange.GetPixelData());
            }

            return maxpels;
        }

        /// <summary>
        ///     Calculate the image type for the image
        /// </summary>
        internal static Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding CalculateImageTypeEncoding(ICogImage image)
        {
            // Check state
            if (image == null)
            {
                return Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding.None;
            }

            // 8-bit grey images report Grey8. A CogImage16Grey with 8-bit encoding reports
            // Grey16_8bit instead.
            CogImage8Grey image8Grey = image as CogImage8Grey;
            if (image8Grey != null)
            {
                return Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding.Grey8;
            }

            CogImage16Grey image16Grey = image as CogImage16Grey;
            if (image16Grey != null)
            {
                switch (image16Grey.Encoding)
                {
                    case CogImage16EncodingConstants.Grey8:
                        return Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding.Grey16_8bit;
                    case CogImage16EncodingConstants.Grey10:
                        return Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding.Grey16_10bit;
                    case CogImage16EncodingConstants.Grey12:
                        return Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding.Grey16_12bit;
                    case CogImage16EncodingConstants.Grey14:
                        return Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding.Grey16_14bit;
                    case CogImage16EncodingConstants.Grey16:
                        return Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding.Grey16_16bit;
                    default:
                        return Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding.Grey16_16bit;
                }
            }

            CogImage16Range imageRange = image as CogImage16Range;
            if (imageRange != null)
            {
                switch (imageRange.GetPixelData().Encoding)
                {
                    case CogImage16EncodingConstants.Grey8:
                        return Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding.Range16_8bit;
                    case CogImage16EncodingConstants.Grey10:
                        return Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding.Range16_10bit;
                    case CogImage16EncodingConstants.Grey12:
                        return Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding.Range16_12bit;
                    case CogImage16EncodingConstants.Grey14:
                        return Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding.Range16_14bit;
                    case CogImage16EncodingConstants.Grey16:
                        return Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding.Range16_16bit;
                    default:
                        return Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding.Range16_16bit;
                }
            }

            CogImage24PlanarColor imageColor = image as CogImage24PlanarColor;
            if (imageColor != null)
            {
                return Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding.Color24Planar;
            }
            // Every type not matched above is Unknown; colormap load and save refuse it.
            return Cognex.VisionPro.Display.Implementation.Internal.CogImageTypeEncoding.Unknown;
        }

        private void ColormapSetupPredefined()
        {
			// Sets only the anchor colours; ColormapRecalculateSet expands them into the per-pixel
			// map. None and Custom leave the list empty.
			switch(this.mColorMapPredefined)
			{
				case CogDisplayColorMapPredefinedConstants.None:
					this.mColormapColors.Clear();
					break;
				case CogDisplayColorMapPredefinedConstants.Grey:
					this.mColormapColors.Clear();
					this.mColormapColors.Add(System.Drawing.Color.Black);
					this.mColormapColors.Add(System.Drawing.Color.White);
					break;
				case CogDisplayColorMapPredefinedConstants.Thermal:
					this.mColormapColors.Clear();
					this.mColormapColors.Add(System.Drawing.Color.Blue);
					this.mColormapColors.Add(System.Drawing.Color.Purple);
					this.mColormapColors.Add(System.Drawing.Color.Red);
					this.mColormapColors.Add(System.Drawing.Color.Yellow);
					this.mColormapColors.Add(System.Drawing.Color.White);
					break;
				case CogDisplayColorMapPredefinedConstants.Height:
					this.mColormapColors.Clear();
					this.mColormapColors.Add(System.Drawing.Color.Blue);
					this.mColormapColors.Add(System.Drawing.Color.Cyan);
					this.mColormapColors.Add(System.Drawing.Color.Yellow);
					this.mColormapColors.Add(System.Drawing.Color.Red);
					break;
                case CogDisplayColorMapPredefinedConstants.Custom:
                    this.mColormapColors.Clear();
                    break;
			}
        }

        private void ColormapRecalculateSet()
        {
            // Only predefined gradients are regenerated here. A Custom map was pushed by its
            // setter and stays as the control holds it.
            if (this.mColorMapPredefined != CogDisplayColorMapPredefinedConstants.None &&
				this.mColorMapPredefined != CogDisplayColorMapPredefinedConstants.Custom)
            {
                // calculate the max number of pixel values
                int maxpels = MaxPelValueFromImageType(this.mImage);
                if (maxpels == 0)
                {
                    // Invalid image
                    return;
                }

                // Convert the limits from normalized values to pel values
                ArrayList colors = new ArrayList();
                // The normalised limits become map indices. For an 8-bit image with limits 0.2 and
                // 0.8: lower = round(0.2 × 255) = 51 and upper = round(0.8 × 255) = 204.
                int lowerLimit = (int)System.Math.Round(((double)(this.mColorMapLowerRoiLimit) * (maxpels - 1)));
                int upperLimit = (int)System.Math.Round(((double)(this.mColorMapUpperRoiLimit) * (maxpels - 1)));

                this.ColormapCreate(colors, this.mColormapColors, this.mColorMapLowerClipColor, this.mColorMapUpperClipColor, lowerLimit, upperLimit);
                // The map goes to the control's table for the image's type; range images use the
                // range table.
                if (this.mImage as CogImage16Grey != null)
                {
                    this.SetImage16GreyColorMapInternal(colors);
                }
                if (this.mImage as CogImage16Range != null)
                {
                    this.SetImage16RangeColorMapInternal(colors);
                }
                if (this.mImage as CogImage8Grey != null)
                {
                    this.SetImage8GreyColorMapInternal(colors);
                }
            }
            // None clears the table for the current image type, and only when one is set.
            // mColorMapPredefined is already None, so the Clear methods do not set the mode again
            // and there is no re-entry.
            if (this.mColorMapPredefined == CogDisplayColorMapPredefinedConstants.None)
            {
                CogImage16Grey image16Grey = this.mImage as CogImage16Grey;
                if (image16Grey != null)
                {
                    ArrayList colorMap = this.GetImage16GreyColorMap();
                    if (colorMap != null)
                    {
                        this.ClearImage16GreyColorMap();
                    }
                }
                CogImage16Range imageRange = this.mImage as CogImage16Range;
                if (imageRange != null)
                {
                    ArrayList colorMap = this.GetImage16RangeColorMap();
                    if (colorMap != null)
                    {
                        this.ClearImage16RangeColorMap();
                    }
                }
                CogImage8Grey image8Grey = this.mImage as CogImage8Grey;
                if (image8Grey != null)
                {
                    ArrayList colorMap = this.GetImage8GreyColorMap();
                    if (colorMap != null)
                    {
                        this.ClearImage8GreyColorMap();
                    }
                }
            }
        }

		/// <summary>
		///     Returns or sets the image for display.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859140)]
		public virtual ICogImage Image
		{
			get
			{
				return this.mImage;
			}
			set
			{
				// mImage is stored before the control is called, so the regeneration below and
				// MaxPelValueFromImageType see the new image. It stays stored even if the control
				// rejects it.
				this.mImage = value;

				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertySet, "Image");
				Cognex.VisionPro.Interop.ICogDisplayNoImageReference_Disp noImageRef = (Cognex.VisionPro.Interop.ICogDisplayNoImageReference_Disp)this.ocx;
				
				// Ensure that NoImageReference is enabled.
				if (!noImageRef.NoImageReferenceEnabled)
				{
					noImageRef.NoImageReferenceEnabled = true;
				}

				try
				{
					this.ocx.Image = (Cognex.VisionPro.Interop.ICogImage)Cognex.VisionPro.Implementation.CogInteropMarshal.GetInteropInterfaceForObject(value);
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}

                if (this.mImage != null)
                {
                    // The colormap is regenerated only when the image's type or encoding changes, so
                    // a new image of the same type and encoding keeps the control's current map.
                    // COMExceptions from regeneration are ignored and the new type is still recorded.
                    if (this.mLastImageType != this.mImage.GetType() || this.mLastImageTypeEncoding != CalculateImageTypeEncoding(this.mImage)) 
				    {
					    try
					    {
						    this.ColormapRecalculateSet();
					    }
					    catch(System.Runtime.InteropServices.COMException)  // Ignore
					    {}

					    this.mLastImageType = this.mImage.GetType();
					    this.mLastImageTypeEncoding = CalculateImageTypeEncoding(this.mImage);
				    }
                }

                if (this.mImage == null)
                {
                    // Forgetting the type makes the next non-null image regenerate the map.
                    this.mLastImageType = null;
                }
			}
		}

		/// <summary>
		///     Returns or sets whether or not to display a horizontal scroll bar.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859141)]
		[DefaultValue(true)]
		public virtual bool HorizontalScrollBar
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "HorizontalScrollBar");
				try
				{
					return this.ocx.HorizontalScrollBar;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}

			set
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertySet, "HorizontalScrollBar");
				try
				{
					this.ocx.HorizontalScrollBar = value;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Returns or sets whether or not to display a vertical scroll bar.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859142)]
		[DefaultValue(true)]
		public virtual bool VerticalScrollBar
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "VerticalScrollBar");
				try
				{
					return this.ocx.VerticalScrollBar;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}

			set
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertySet, "VerticalScrollBar");
				try
				{
					this.ocx.VerticalScrollBar = value;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Returns or sets whether or not to display a popup menu.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859143)]
		public virtual bool PopupMenu
		{
            get
            {
                return this.mPopupMenu;
            }
			set
			{
				// Only this wrapper's flag changes, and Changed is raised only on a real change.
				if (this.mPopupMenu != value)
				{
					this.mPopupMenu = value;

					// Fire changed event.
					this.RaiseOnChanged(this, new CogChangedEventArgs(SfPopupMenu));
				}
			}
		}

		/// <summary>
		///     Returns or sets the pan offset along the x-axis between the origin of the output view space with the origin of the 
		///      virtual view space.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859154)]
		public virtual double PanX
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "PanX");
				try
				{
					return this.ocx.PanX;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}

			set
			{
				// Invoke Setter
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertySet, "PanX");
				try
				{
					this.ocx.PanX = value;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Returns or sets the pan offset along the y-axis between the origin of the output view space with the origin of the 
		///      virtual view space.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859155)]
		public virtual double PanY
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "PanY");
				try
				{
					return this.ocx.PanY;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}

			set
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertySet, "PanY");
				try
				{
					this.ocx.PanY = value;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Returns or sets the zoom ratio between the virtual view space and output view space.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859156)]
		public virtual double Zoom
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "Zoom");
				try
				{
					return this.ocx.Zoom;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}

			set
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertySet, "Zoom");
				try
				{
					this.ocx.Zoom = value;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

        /// <summary>
        ///     Returns or sets the image scaling method that determines aspect ration and control padding on X and Y.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859168)]
		public virtual CogDisplayScalingMethodConstants ScalingMethod
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "ScalingMethod");
				try
				{
					return (CogDisplayScalingMethodConstants)this.ocx.ScalingMethod;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}

			set
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertySet, "ScalingMethod");
				try
				{
					this.ocx.ScalingMethod = (Cognex.VisionPro.Interop.CogDisplayScalingMethodConstants)value;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Returns or sets whether or not to display drawings.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859150)]
		public virtual bool DrawingEnabled
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "DrawingEnabled");
				try
				{
					return this.ocx.DrawingEnabled;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}

			set
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertySet, "DrawingEnabled");
				try
				{
					this.ocx.DrawingEnabled = value;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Returns or sets the mouse mode of the display.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859165)]
		public virtual CogDisplayMouseModeConstants MouseMode
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "MouseMode");
				try
				{
					return (CogDisplayMouseModeConstants)this.ocx.MouseMode;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}

			set
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertySet, "MouseMode");
				try
				{
					this.ocx.MouseMode = (Cognex.VisionPro.Interop.CogDisplayMouseModeConstants)value;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Returns or sets the mouse wheel mode of the display.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual CogDisplayMouseWheelModeConstants MouseWheelMode
		{
			get { return this.mMouseWheelMode; }
			set 
			{
				if (value != this.mMouseWheelMode)
				{
					this.mMouseWheelMode = value;
					this.RaiseOnChanged(this, new CogChangedEventArgs(SfMouseWheelMode));
				}
			}
		}

		/// <summary>
		///     Returns or sets the mouse wheel sensitivity of the display.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual double MouseWheelSensitivity
		{
			get { return this.mMouseWheelSensitivity; }
			set 
			{
				if (value < 0.0)
				{
					throw new ArgumentOutOfRangeException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkInvalidSensitivity"));
				}
				if (value != this.mMouseWheelSensitivity)
				{
					this.mMouseWheelSensitivity = value;
					this.RaiseOnChanged(this, new CogChangedEventArgs(SfMouseWheelSensitivity));
				}
			}
		}

		/// <summary>
		///     Returns or sets the double-tap zoom sensitivity of the display.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual double DoubleTapZoomSensitivity
		{
			get { return this.mDblTapZoomSensitivity; }
			set 
			{
				if (value <= 1.0)
				{
					throw new ArgumentOutOfRangeException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkInvalidDoubleTapZoomSensitivity"));
				}
				if (value != this.mDblTapZoomSensitivity)
				{
					this.mDblTapZoomSensitivity = value;
					this.RaiseOnChanged(this, new CogChangedEventArgs(SfDoubleTapZoomSensitivity));
				}
			}
		}

		/// <summary>
		///     Returns or sets the double-tap zoom cycle length of the display.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int DoubleTapZoomCycleLength
		{
			get { return this.mDblTapZoomCycleLength; }
			set 
			{
				if (value < 1)
				{
					throw new ArgumentOutOfRangeException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkInvalidDoubleTapZoomCycleLength"));
				}
				if (value != this.mDblTapZoomCycleLength)
				{
					this.mDblTapZoomCycleLength = value;
					this.RaiseOnChanged(this, new CogChangedEventArgs(SfDoubleTapZoomCycleLength));
				}
			}
		}

		/// <summary>
		///     Returns whether or not the display is displaying live.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859178)]
		public virtual bool LiveDisplayRunning
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "LiveDisplayRunning");
				try
				{
					return this.ocx.LiveDisplayRunning;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Returns the minimum pan x-value when zoomed in.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859187)]
		public virtual double PanXMin
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "PanXMin");
				try
				{
					return this.ocx.PanXMin;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Returns the maximum pan x-value when zoomed in.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859189)]
		public virtual double PanXMax
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "PanXMax");
				try
				{
					return this.ocx.PanXMax;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Returns the minimum pan y-value when zoomed in.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859190)]
		public virtual double PanYMin
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "PanYMin");
				try
				{
					return this.ocx.PanYMin;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Returns the maximum pan y-value when zoomed in.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859191)]
		public virtual double PanYMax
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "PanYMax");
				try
				{
					return this.ocx.PanYMax;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Returns or sets the CogDisplay's render engine.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859174)]
		public virtual CogRenderEngineConstants RenderEngine
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "RenderEngine");
				try
				{
                    string clsidString = this.ocx.RenderEngine;

                    // Both the plain name and the ".1" form are accepted, and the setter always
                    // writes the ".1" form. Any other string throws MissingFieldException, which
                    // the catch below passes through GetExceptionForInteropException.
                    if (clsidString == "Cognex.CogGDIRenderEngine" || clsidString == "Cognex.CogGDIRenderEngine.1")
                    {
						return CogRenderEngineConstants.CogGDIRenderEngine;
                    }
                    else if (clsidString == "Cognex.CogRenderEngine" || clsidString == "Cognex.CogRenderEngine.1")
                    {
						return CogRenderEngineConstants.CogRenderEngine;
                    }
					else
                    {
                        throw new MissingFieldException("Invalid return value: " + clsidString);
                    }
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}

			set
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertySet, "RenderEngine");
				try
				{
					if (value == CogRenderEngineConstants.CogGDIRenderEngine)
					{
						this.ocx.RenderEngine = "Cognex.CogGDIRenderEngine.1";
					}
					else if (value == CogRenderEngineConstants.CogRenderEngine)
					{
						this.ocx.RenderEngine = "Cognex.CogRenderEngine.1";
					}
					else
					{
						throw new ArgumentOutOfRangeException("Invalid argument");
					}
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Returns the root coordinate space tree associated with the display image's user (front transform) space.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859258)]
		public virtual CogCoordinateSpaceTree UserDisplayTree
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "UserDisplayTree");
				try
				{
					return ((CogCoordinateSpaceTree)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(this.ocx.UserDisplayTree));
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Returns the root coordinate space tree associated with the display image's pixel (back transform) space.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859259)]
		public virtual CogCoordinateSpaceTree UserPixelTree
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "UserPixelTree");
				try
				{
					return ((CogCoordinateSpaceTree)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(this.ocx.UserPixelTree));
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Returns or sets whether or not to display the pixel grid.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859183)]
		public virtual bool GridEnabled
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "GridEnabled");
				try
				{
					return this.ocx.GridEnabled;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}

			set
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertySet, "GridEnabled");
				try
				{
					this.ocx.GridEnabled = value;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Returns or sets the pixel grid color.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859181)]
		[ComAliasName("System.UInt32")]
		public virtual Color GridColor
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "GridColor");
				try
				{
					return AxHost.GetColorFromOleColor(this.ocx.GridColor);
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}

			set
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertySet, "GridColor");
				try
				{
					this.ocx.GridColor = AxHost.GetOleColorFromColor(value);
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Returns or sets whether to display the subpixel grid.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859184)]
		public virtual bool SubPixelGridEnabled
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "SubPixelGridEnabled");
				try
				{
					return this.ocx.SubPixelGridEnabled;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}

			set
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertySet, "SubPixelGridEnabled");
				try
				{
					this.ocx.SubPixelGridEnabled = value;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Returns or sets subpixel grid color.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859182)]
		[ComAliasName("System.UInt32")]
		public virtual Color SubPixelGridColor
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "SubPixelGridColor");
				try
				{
					return AxHost.GetColorFromOleColor(this.ocx.SubPixelGridColor);
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}

			set
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertySet, "SubPixelGridColor");
				try
				{
					this.ocx.SubPixelGridColor = AxHost.GetOleColorFromColor(value);
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Returns the static graphics (non-interactive).
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859193)]
		public virtual CogStaticGraphicsContainer StaticGraphics
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "StaticGraphics");
				try
				{
				    // The wrapper is created on first access and reused afterwards; Dispose drops
				    // it.
				    if (this.mStaticContainer == null)
                    {
                        this.mStaticContainer = new CogStaticGraphicsContainer((Cognex.VisionPro.Interop.CogStaticGraphicsContainerClass)this.ocx.StaticGraphics);
                    }
					return this.mStaticContainer;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Returns the interactive graphics (user manipulated).
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859192)]
		public virtual CogInteractiveGraphicsContainer InteractiveGraphics
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "InteractiveGraphics");
				try
				{
				    if (this.mInterActiveContainer == null)
                    {
                        this.mInterActiveContainer = new CogInteractiveGraphicsContainer((Cognex.VisionPro.Interop.CogInteractiveGraphicsContainerClass)this.ocx.InteractiveGraphics);
                    }
					return this.mInterActiveContainer;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

        /// <summary>
        ///     Returns or sets the maximum distance that a touch can be from an interactive graphic.
        /// </summary>
		[DispId(16859171)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int TouchDistance
        {
            get
            {
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "TouchDistance");
				try
				{
					return this.ocx.TouchDistance;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
            }

            set
            {
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertySet, "TouchDistance");
				try
				{
					this.ocx.TouchDistance = value;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
           }
        }

		/// <summary>
		///     Returns or sets whether to display the graphics tooltips.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859196)]
		public virtual bool InteractiveGraphicTipsEnabled
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "InteractiveGraphicTipsEnabled");
				try
				{
					return this.ocx.InteractiveGraphicTipsEnabled;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}

			set
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertySet, "InteractiveGraphicTipsEnabled");
				try
				{
					this.ocx.InteractiveGraphicTipsEnabled = value;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Returns or sets whether the display can handle multiple selection of interactive graphics.
		/// </summary>
		[DispId(16859172)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool MultiSelectionEnabled
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "MultiSelectionEnabled");
				try
				{
					return this.ocx.MultiSelectionEnabled;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}

			set
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertySet, "MultiSelectionEnabled");
				try
				{
					this.ocx.MultiSelectionEnabled = value;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Returns the collection of graphics that are being displayed as interactive, but are
		///      not present in the interactive graphics container.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859195)]
		public virtual CogGraphicCollection LostAndFound
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "LostAndFound");
				try
				{
					return ((CogGraphicCollection)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(this.ocx.LostAndFound));
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Returns the graphics that are currently selected.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859214)]
		public virtual CogGraphicInteractiveCollection Selection
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "Selection");
				try
				{
					return ((CogGraphicInteractiveCollection)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(this.ocx.Selection));
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Returns the graphic that currently has the attention, or null.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859241)]
		public virtual ICogGraphicInteractive AttentionGraphic
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "AttentionGraphic");
				try
				{
					return ((ICogGraphicInteractive)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(this.ocx.AttentionGraphic));
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Determines whether the component can respond to user interaction.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859267)]
		public override bool Enabled
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "Enabled");
				try
				{
					return this.ocx.Enabled;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}

			set
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertySet, "Enabled");
				try
				{
					this.ocx.Enabled = value;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Returns or sets whether to autofit the image.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859268)]
		public virtual bool AutoFit
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "AutoFit");
				try
				{
					return this.ocx.AutoFit;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}

			set
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertySet, "AutoFit");
				try
				{
					this.ocx.AutoFit = value;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}                   

		/// <summary>
		///     Returns or sets whether to autofit the image with graphics.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16859281)]
		public virtual bool AutoFitWithGraphics
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "AutoFitWithGraphics");
				try
				{
					return this.ocx.AutoFitWithGraphics;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}

			set
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertySet, "AutoFitWithGraphics");
				try
				{
					this.ocx.AutoFitWithGraphics = value;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

        /// <summary>
        ///     Returns or sets whether to aim to maintain the image's zoom (not pan) in the image on autofit.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(16859282)]
        public virtual bool MaintainImageRegion
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "MaintainZoom");
				try
				{
					return this.ocx.MaintainZoom;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}

			set
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertySet, "MaintainZoom");
				try
				{
					this.ocx.MaintainZoom = value;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Returns or sets the user defined mouse cursor.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.Windows.Forms.Cursor UserDefinedMouseCursor
		{
			get
			{
				return this.mUserDefinedMouseCursor;
			}

			set
			{
				this.DemandOcx(AxHost.ActiveXInvokeKind.MethodInvoke, "set_MouseCursor");
				try
				{
					this.ocx[Cognex.VisionPro.Interop.CogDisplayMouseCursorConstants.cogDisplayMouseCursorUserDefined] = CogInteropMarshal.GetPictureForCursor(value);
					mUserDefinedMouseCursor = value;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Specifies whether the virtual pixel will be swapped with a different visible color.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool VisiblePixelMaskEnable
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "VisiblePixelMaskEnable");
				try
				{
					return this.ocx.VisiblePixelMaskEnable;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}

			set
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertySet, "VisiblePixelMaskEnable");
				try
				{
					// The control is written only when the value differs from the cached field,
					// not from what the control currently holds. The getter reads the control.
					if (this.mVisiblePixelMaskEnable != value)
					{
						this.mVisiblePixelMaskEnable = value;
						this.ocx.VisiblePixelMaskEnable = this.mVisiblePixelMaskEnable;
					}
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Specifies which color the virtual pixel will be swapped with.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.Drawing.Color VisiblePixelMaskColor
		{
			get
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertyGet, "VisiblePixelMaskColor");
				try
				{
					return Uint2Color(this.ocx.VisiblePixelMaskColor);
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}

			set
			{
				// Invoke the property.
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertySet, "VisiblePixelMaskColor");
				try
				{
					if (this.mVisiblePixelMaskColor != value)
					{
						this.mVisiblePixelMaskColor = value;
						this.ocx.VisiblePixelMaskColor = Color2Uint(this.mVisiblePixelMaskColor);
					}
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
			}
		}

		/// <summary>
		///     Occurs when a key is first pressed.
		/// </summary>
		[Category("Key")]
		[Description("Occurs when a key is first pressed.")]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public event System.Windows.Forms.KeyEventHandler KeyDown;

		/// <summary>
		///     Occurs when a key is released.
		/// </summary>
		[Category("Key")]
		[Description("Occurs when a key is released.")]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public event System.Windows.Forms.KeyEventHandler KeyUp;

		/// <summary>
		///     Occurs after the user is finished pressing a key.
		/// </summary>
		[Category("Key")]
		[Description("Occurs after the user is finished pressing a key.")]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public event System.Windows.Forms.KeyPressEventHandler KeyPress;

		/// <summary>
		///     Occurs when the selection is dropped after a drag.
		/// </summary>
		[Category("Action")]
		[Description("Occurs when the selection is dropped after a drag.")]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public event System.EventHandler DraggingStopped;

		/// <summary>
		///     Occurs when the control is double-clicked.
		/// </summary>
		[Category("Action")]
		[Description("Occurs when the control is double-clicked.")]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		new public event System.EventHandler DoubleClick;

		/// <summary>
		///     Occurs when the control is clicked.
		/// </summary>
		[Category("Action")]
		[Description("Occurs when the control is clicked.")]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		new public event System.EventHandler Click;

		/// <summary>
		///     Occurs when a mouse button is pressed.
		/// </summary>
		[Category("Mouse")]
		[Description("Occurs when a mouse button is pressed.")]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		new public event System.Windows.Forms.MouseEventHandler MouseDown;

		/// <summary>
		///     Occurs when a mouse button is released.
		/// </summary>
		[Category("Mouse")]
		[Description("Occurs when a mouse button is released.")]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		new public event System.Windows.Forms.MouseEventHandler MouseUp;

		/// <summary>
		///     Occurs when the mouse is moved.
		/// </summary>
		[Category("Mouse")]
		[Description("Occurs when the mouse is moved.")]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		new public event System.Windows.Forms.MouseEventHandler MouseMove;

		/// <summary>
		///     Occurs when a property value is changed.
		/// </summary>
		[Category("Cognex")]
		[Description("Occurs when a property value is changed.")]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public event CogChangedEventHandler Changed;

		/// <summary>
		///     Creates a bitmap of the display's contents.
		/// </summary>
		public virtual Image CreateContentBitmap(CogDisplayContentBitmapConstants content, [Optional] CogRectangle contentRect, [Optional] int bitmapSize)
		{
			this.DemandOcx(AxHost.ActiveXInvokeKind.MethodInvoke, "CreateContentBitmap");
			try
			{
				// contentRect and bitmapSize go to the control as given; the save-image handler
				// passes null and 0.
				return (System.Drawing.Image)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(this.ocx.CreateContentBitmap((Cognex.VisionPro.Interop.CogDisplayContentBitmapConstants)content, (Cognex.VisionPro.Interop.CogRectangle)Cognex.VisionPro.Implementation.CogInteropMarshal.GetInteropInterfaceForObject(contentRect), bitmapSize));
			}
			catch (System.Exception ex)
			{
				throw CogInteropMarshal.GetExceptionForInteropException(ex);
			}
		}

		/// <summary>
		///     Gets an 8 bit single index color mapping for an 8 bit image.  Returns -1 if color mapping has not been set.
		/// </summary>
		public virtual CogColorConstants GetImage8GreyColorMap(byte greyValue)
		{
			// Invoke the method.
			this.DemandOcx(AxHost.ActiveXInvokeKind.MethodInvoke, "get_Image8GreyColorMap");
			try
			{
				return (CogColorConstants)this.ocx.get_Image8GreyColorMap(greyValue);
			}
			catch (System.Exception ex)
			{
				throw CogInteropMarshal.GetExceptionForInteropException(ex);
			}
		}

		/// <summary>
		///     Gets an 8 bit single index color mapping array for an 8 bit image.  Returns a null array if color mapping has not been set.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ArrayList GetImage8GreyColorMap()
		{
			int[] colorMap = null;

			// Invoke the method.
			this.DemandOcx(AxHost.ActiveXInvokeKind.MethodInvoke, "get_Image8GreyWholeColorMap");
			try
			{
				colorMap = this.ocx.get_Image8GreyWholeColorMap();
			}
			catch (System.Exception ex)
			{
				throw CogInteropMarshal.GetExceptionForInteropException(ex);
			}

			// Move to an arraylist
			if (colorMap.Length == 0)
			{
				return null;
			}

			ArrayList list = new System.Collections.ArrayList();
			for (int loop = 0; loop < colorMap.Length; loop++)
			{
				list.Add(System.Drawing.Color.FromArgb(colorMap[loop]));
			}
			return list;
			
		}

		/// <summary>
		///     Sets an 8 bit single index color mapping for an 8 bit image.
		/// </summary>
		public virtual void SetImage8GreyColorMap(byte greyValue, CogColorConstants pColor)
		{
			// Invoke the method.
			this.DemandOcx(AxHost.ActiveXInvokeKind.MethodInvoke, "set_Image8GreyColorMap");
			try
			{
				this.ocx.set_Image8GreyColorMap(greyValue, (Cognex.VisionPro.Interop.CogColorConstants)pColor);
			}
			catch (System.Exception ex)
			{
				throw CogInteropMarshal.GetExceptionForInteropException(ex);
			}
		}

		/// <summary>
		///     Sets the display's Image8GreyColorMap.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public void SetImage8GreyColorMap(ArrayList colorMap)
		{
			this.ColorMapPredefined = CogDisplayColorMapPredefinedConstants.Custom;
			this.SetImage8GreyColorMapInternal(colorMap);
		}

		/// <summary>
		///     Clears the display's current Image8GreyColorMap.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public void ClearImage8GreyColorMap()
		{
			// Invoke the method.
			this.DemandOcx(AxHost.ActiveXInvokeKind.MethodInvoke, "ClearImage8GreyColorMap");
			try
			{
				this.ocx.ClearImage8GreyColorMap();
				if (this.mColorMapPredefined != CogDisplayColorMapPredefinedConstants.None)
				{
					this.ColorMapPredefined = CogDisplayColorMapPredefinedConstants.None;
				}
			}
			catch (System.Exception ex)
			{
				throw CogInteropMarshal.GetExceptionForInteropException(ex);
			}
		}

		/// <summary>
		///     Returns the 2D coordinate space transform that maps points from one coordinate space to another.
		/// </summary>
		public virtual ICogTransform2D GetTransform(string toSpace, string fromSpace)
		{
			// Invoke the method.
			this.DemandOcx(AxHost.ActiveXInvokeKind.MethodInvoke, "GetTransform");
			try
			{
				return (ICogTransform2D)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(this.ocx.GetTransform(toSpace, fromSpace));
			}
			catch (System.Exception ex)
			{
				throw CogInteropMarshal.GetExceptionForInteropException(ex);
			}
		}

		/// <summary>
		///     Queries the render engine's render capabilities.
		/// </summary>
		public virtual object QueryRenderCaps(string renderCapability)
		{
			// Invoke the method.
			this.DemandOcx(AxHost.ActiveXInvokeKind.MethodInvoke, "QueryRenderCaps");
			try
			{
				return this.ocx.QueryRenderCaps(renderCapability);
			}
			catch (System.Exception ex)
			{
				throw CogInteropMarshal.GetExceptionForInteropException(ex);
			}
		}

		/// <summary>
		///     Sets the display's image anchor by using the specified normalized (0.0 to 1.0) x,y coordinates and anchoring method.
		/// </summary>
		public virtual void SetImagePanAnchor(double x, double y, CogDisplayPanAnchorConstants method)
		{
			// Invoke the method.
			this.DemandOcx(AxHost.ActiveXInvokeKind.MethodInvoke, "SetImagePanAnchor");
			try
			{
				this.ocx.SetImagePanAnchor(x, y, (Cognex.VisionPro.Interop.CogDisplayPanAnchorConstants)method);
			}
			catch (System.Exception ex)
			{
				throw CogInteropMarshal.GetExceptionForInteropException(ex);
			}
		}

		/// <summary>
		///     Retrieves the current values of the display's image anchor.
		/// </summary>
		public virtual void GetImagePanAnchor([Optional] out double x, [Optional] out double y, [Optional] out CogDisplayPanAnchorConstants method)
		{
			// Invoke the method.
			this.DemandOcx(AxHost.ActiveXInvokeKind.MethodInvoke, "GetImagePanAnchor");
			Cognex.VisionPro.Interop.CogDisplayPanAnchorConstants tempmethod = new Cognex.VisionPro.Interop.CogDisplayPanAnchorConstants();
			try
			{
				// The values are passed by ref, so they need values before the call.
				x = 0.0;
				y = 0.0;
				this.ocx.GetImagePanAnchor(out x, out y, out tempmethod);
				method = (CogDisplayPanAnchorConstants)tempmethod;
			}
			catch (System.Exception ex)
			{
				throw CogInteropMarshal.GetExceptionForInteropException(ex);
			}
		}

		/// <summary>
		///     Sets the display's screen anchor by using the specified normalized (0.0 to 1.0) x,y coordinates and anchoring method.
		/// </summary>
		public virtual void SetScreenPanAnchor(double x, double y, CogDisplayPanAnchorConstants method)
		{
			// Invoke the method.
			this.DemandOcx(AxHost.ActiveXInvokeKind.MethodInvoke, "SetScreenPanAnchor");
			try
			{
				this.ocx.SetScreenPanAnchor(x, y, (Cognex.VisionPro.Interop.CogDisplayPanAnchorConstants)method);
			}
			catch (System.Exception ex)
			{
				throw CogInteropMarshal.GetExceptionForInteropException(ex);
			}
		}

		/// <summary>
		///     Retrieves the current values of the display's screen anchor.
		/// </summary>
		public virtual void GetScreenPanAnchor([Optional] out double x, [Optional] out double y, [Optional] out CogDisplayPanAnchorConstants method)
		{
			// Invoke the method.
			this.DemandOcx(AxHost.ActiveXInvokeKind.MethodInvoke, "GetScreenPanAnchor");
			Cognex.VisionPro.Interop.CogDisplayPanAnchorConstants tempmethod = new Cognex.VisionPro.Interop.CogDisplayPanAnchorConstants();
			try
			{
				x = 0.0;
				y = 0.0;
				this.ocx.GetScreenPanAnchor(out x, out y, out tempmethod);
				method = (CogDisplayPanAnchorConstants)tempmethod;
			}
			catch (System.Exception ex)
			{
				throw CogInteropMarshal.GetExceptionForInteropException(ex);
			}
		}

		/// <summary>The colours of a colour map (System.Drawing.Color, or ARGB values) as the control takes them.</summary>
		private static int[] ColorMapToArgb(ArrayList colorMap)
		{
			if (colorMap == null)
				return new int[0];
			int[] values = new int[colorMap.Count];
			for (int i = 0; i < values.Length; i++)
				values[i] = colorMap[i] is Color ? ((Color)colorMap[i]).ToArgb() : Convert.ToInt32(colorMap[i]);
			return values;
		}

		/// <summary>Hands the 8-bit map to the control as its whole 256-entry map, leaving ColorMapPredefined as it is.</summary>
		private void SetImage8GreyColorMapInternal(ArrayList colorMap)
		{
			if (ocx == null)
				throw new InvalidActiveXStateException("SetImage8GreyColorMap", ActiveXInvokeKind.MethodInvoke);
			int[] values = ColorMapToArgb(colorMap);
			try
			{
				ocx.set_Image8GreyWholeColorMap(ref values);
			}
			catch (Exception e)
			{
				throw CogInteropMarshal.GetExceptionForInteropException(e);
			}
		}

		/// <summary>Hands the 16-bit grey map to the control, leaving ColorMapPredefined as it is.</summary>
		private void SetImage16GreyColorMapInternal(ArrayList colorMap)
		{
			if (ocx == null)
				throw new InvalidActiveXStateException("SetImage16GreyColorMap", ActiveXInvokeKind.MethodInvoke);
			int[] values = ColorMapToArgb(colorMap);
			try
			{
				ocx.set_Image16GreyColorMap(ref values);
			}
			catch (Exception e)
			{
				throw CogInteropMarshal.GetExceptionForInteropException(e);
			}
		}

		/// <summary>Hands the range image map to the control, leaving ColorMapPredefined as it is.</summary>
		private void SetImage16RangeColorMapInternal(ArrayList colorMap)
		{
			if (ocx == null)
				throw new InvalidActiveXStateException("SetImage16RangeColorMap", ActiveXInvokeKind.MethodInvoke);
			int[] values = ColorMapToArgb(colorMap);
			try
			{
				ocx.set_Image16RangeColorMap(ref values);
			}
			catch (Exception e)
			{
				throw CogInteropMarshal.GetExceptionForInteropException(e);
			}
		}

		/// <summary>
		///     Starts the display running live from the acquisition fifo; own hands the fifo over to the display.
		/// </summary>
		public virtual void StartLiveDisplay(object acqFifo, bool own)
		{
			this.DemandOcx(AxHost.ActiveXInvokeKind.MethodInvoke, "StartLiveDisplay");
			try
			{
				this.ocx.StartLiveDisplay(Cognex.VisionPro.Implementation.CogInteropMarshal.GetInteropInterfaceForObject(acqFifo), own);
			}
			catch (System.Exception ex)
			{
				throw CogInteropMarshal.GetExceptionForInteropException(ex);
			}
		}

		/// <summary>
		///     Stops the display from running live.
		/// </summary>
		public virtual void StopLiveDisplay()
		{
			// Invoke the method.
			this.DemandOcx(AxHost.ActiveXInvokeKind.MethodInvoke, "StopLiveDisplay");
			try
			{
				this.ocx.StopLiveDisplay();
			}
			catch (System.Exception ex)
			{
				throw CogInteropMarshal.GetExceptionForInteropException(ex);
			}
		}

		/// <summary>
		///     Fits the contents of the display so that the entire image is visible in the output view space.
		/// </summary>
		public virtual void Fit([Optional] bool graphicsToo)
		{
			// Invoke the method.
			this.DemandOcx(AxHost.ActiveXInvokeKind.MethodInvoke, "Fit");
			try
			{
				// Save Maintain Zoom
				bool temp = this.ocx.MaintainZoom;
				this.ocx.MaintainZoom = false;

				this.ocx.Fit(graphicsToo);

				// Restore Maintain Zoom
				this.ocx.MaintainZoom = temp;
			}
			catch (System.Exception ex)
			{
				throw CogInteropMarshal.GetExceptionForInteropException(ex);
			}
		}




		/// <summary>
		///     Creates the connection point, if supported.  
		/// </summary>
		protected override void CreateSink()
		{
			// Failures to connect events are swallowed; the wrapper's events then simply never
			// fire.
			try
			{
				//Create the event-listener object.
				this.eventMulticaster = new CogDisplayEventMulticaster(this);

				//Subscribe to the events.
				this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(Cognex.VisionPro.Interop.ICogDisplayEvents));
			}
			catch (System.Exception){}
		}

		/// <summary>
		///     Detach any event handlers.
		/// </summary>
		protected override void DetachSink()
		{
			try
			{
				//Detach the event-listener object.
				this.cookie.Disconnect();
			}
			catch (System.Exception){}
		}

		/// <summary>
		///     Callback for when the underlying activeX control is created into this
		///     host wrapper.  The base method does most of the work.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{            
				// If this fails, ocx stays null and the first DemandOcx call throws instead.
				this.ocx = (Cognex.VisionPro.Interop.ICogDisplay_Disp)this.GetOcx();
			}
			catch (System.Exception){}
		}

		/// <summary>
		///     Raises the LostFocus event.  CogDisplay only takes keyboard focus when in runtime mode.
		/// </summary>
		protected override void OnLostFocus(System.EventArgs e)
		{
			// A control with no site of its own suppresses LostFocus when any ancestor is in
			// design mode.
			if (this.Site == null)
			{
				System.Windows.Forms.Control parent = this.Parent;
				while (parent != null)
				{
					if (parent.Site != null && parent.Site.DesignMode)
					{
						return;  // don't raise this event
					}
					parent = parent.Parent;
				}
			}
			base.OnLostFocus(e);
		}

		/// <summary>
		///     Updates the context menu based on the display settings.
		/// </summary>
		protected virtual void RefreshContextMenu()
		{
			// Each getter below reaches the control through DemandOcx. The keys are the item Names
			// given in InitializeContextMenuStrip.
			this.SetContextMenuStripItemChecked("Pointer", this.MouseMode == CogDisplayMouseModeConstants.Pointer);
			this.SetContextMenuStripItemChecked("Pan", this.MouseMode == CogDisplayMouseModeConstants.Pan);
			this.SetContextMenuStripItemChecked("Zoom In", this.MouseMode == CogDisplayMouseModeConstants.ZoomIn);
			this.SetContextMenuStripItemChecked("Zoom Out", this.MouseMode == CogDisplayMouseModeConstants.ZoomOut);
			this.SetContextMenuStripItemChecked("Touch", this.MouseMode == CogDisplayMouseModeConstants.Touch);
			this.SetContextMenuStripItemChecked("Pixel Grid", this.GridEnabled);
			this.SetContextMenuStripItemChecked("Subpixel Grid", this.SubPixelGridEnabled);
			this.SetContextMenuStripItemChecked("Show Tool Tips", this.InteractiveGraphicTipsEnabled);
			this.SetContextMenuStripItemChecked("Zoom Wheel", this.MouseWheelMode == CogDisplayMouseWheelModeConstants.Zoom1);
			this.SetContextMenuStripItemChecked("Maintain Image Region", this.MaintainImageRegion);
			// Saving is offered only while there is an image.
			if (this.ContextMenuStrip.Items.ContainsKey("Save Image to File..."))
			{
				((ToolStripMenuItem)this.ContextMenuStrip.Items["Save Image to File..."]).Enabled = (this.Image != null);
			}
		}
		/// <summary>
		///     Update a single context menu item checked state.
		/// </summary>
		private void SetContextMenuStripItemChecked(string key, bool isChecked)
		{
			// A missing key is ignored, so an override of InitializeContextMenuStrip may leave
			// items out.
			if (this.ContextMenuStrip.Items.ContainsKey(key))
			{
				((ToolStripMenuItem)this.ContextMenuStrip.Items[key]).Checked = isChecked;
			}
		}

		/// <summary>
		///     Raises MouseWheel event.
		///      When a zoom wheel mode is set, the display is zoomed about the mouse position.
		/// </summary>
		protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
		{
			// Subscribers get MouseWheel before any zoom, whatever the wheel mode.
			base.OnMouseWheel(e);

			if (mMouseWheelMode == CogDisplayMouseWheelModeConstants.Zoom1 || mMouseWheelMode == CogDisplayMouseWheelModeConstants.Zoom2)
			{
				// Make sure the mouse cursor is over the display
				if (e.X < 0 || e.Y < 0 || e.X > this.Width || e.Y > this.Height)
				{
					// Wheel events outside the client area are ignored; a position exactly at
					// Width or Height still counts as inside.
					return;
				}

				// Mouse wheel changes the display zoom and mouse position.
				try
				{
                    double fixedX = 0.0;
                    double fixedY = 0.0;
					
                    // The factor is (1 + sensitivity)^(Delta / 240). One notch forward (Delta 120)
                    // at sensitivity 1.0 gives 2^0.5 ≈ 1.414, and one notch back ≈ 0.707.
                    // Sensitivity 0 gives 1, so nothing changes.
                    double zoomFactor = System.Math.Pow(1 + mMouseWheelSensitivity, e.Delta / 240.0);

                    // Zoom1 keeps the point under the mouse only when zooming in; zooming out
                    // leaves pan as it is. Zoom2 keeps the point both ways.
                    if (e.Delta > 0 || mMouseWheelMode == CogDisplayMouseWheelModeConstants.Zoom2)
                    {
                        // To zoom about the mouse, we fix the point under the mouse, both before and after the zoom
                        this.GetTransform("#", "*").MapPoint(e.X, e.Y, out fixedX, out fixedY);
                    }

                    // Apply the zoom
                    this.Zoom = this.Zoom * zoomFactor;

                    if (e.Delta > 0 || mMouseWheelMode == CogDisplayMouseWheelModeConstants.Zoom2)
                    {
                        // Fix the mouse point, by calculating the pan offset
                        double afterX;
                        double afterY;
                        this.GetTransform("#", "*").MapPoint(e.X, e.Y, out afterX, out afterY);
                        // Adding the shift moves the same image point back under the cursor after
                        // the zoom.
                        this.PanX = this.PanX + (afterX - fixedX);
                        this.PanY = this.PanY + (afterY - fixedY);
                    }
				}
                catch (System.Exception) { }
			}
		}


		/// <summary>
		///     Raises OnDoubleClick event.
		/// </summary>
		protected override void OnDoubleClick(System.EventArgs e)
		{
			base.OnDoubleClick(e);
		}


		/// <summary>
		///     Raises MouseDoubleClick event.
		/// </summary>
		protected override void OnMouseDoubleClick(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
		}

		/// <summary>
		///     Raises PointerClicked event.
		/// </summary>
		protected virtual void OnContextMenuItemPointerClicked(object sender, System.EventArgs e)
		{
			this.MouseMode = CogDisplayMouseModeConstants.Pointer;
		}

		/// <summary>
		///     Raises PanClicked event.
		/// </summary>
		protected virtual void OnContextMenuItemPanClicked(object sender, System.EventArgs e)
		{
			this.MouseMode = CogDisplayMouseModeConstants.Pan;
		}

		/// <summary>
		///     Raises ZoomInClicked event.
		/// </summary>
		protected virtual void OnContextMenuItemZoomInClicked(object sender, System.EventArgs e)
		{
			this.MouseMode = CogDisplayMouseModeConstants.ZoomIn;
		}

		/// <summary>
		///     Raises ZoomOutClicked event.
		/// </summary>
		protected virtual void OnContextMenuItemZoomOutClicked(object sender, System.EventArgs e)
		{
			this.MouseMode = CogDisplayMouseModeConstants.ZoomOut;
		}

		/// <summary>
		///     Raises TouchClicked event.
		/// </summary>
		protected virtual void OnContextMenuItemTouchClicked(object sender, System.EventArgs e)
		{
			this.MouseMode = CogDisplayMouseModeConstants.Touch;
		}


		/// <summary>
		///     Raises PixelModeClicked event.
		/// </summary>
		protected virtual void OnContextMenuItemPixelGridClicked(object sender, System.EventArgs e)
		{
			ToolStripMenuItem item = (ToolStripMenuItem)sender;
			this.GridEnabled = item.Checked;
		}

		/// <summary>
		///     Raises SubpixelModeClicked event.
		/// </summary>
		protected virtual void OnContextMenuItemSubpixelGridClicked(object sender, System.EventArgs e)
		{
			ToolStripMenuItem item = (ToolStripMenuItem)sender;
			this.SubPixelGridEnabled = item.Checked;
		}

        /// <summary>
        ///     Raises ShowToolTipsClicked event.
        /// </summary>
        protected virtual void OnContextMenuItemShowToolTipsClicked(object sender, System.EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            this.InteractiveGraphicTipsEnabled = item.Checked;
        }

        /// <summary>
        ///     Raises ZoomWheelClicked event.
        /// </summary>
        protected virtual void OnContextMenuItemZoomWheelClicked(object sender, System.EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            this.MouseWheelMode = item.Checked ? CogDisplayMouseWheelModeConstants.Zoom1 : CogDisplayMouseWheelModeConstants.None;
        }

        private ToolStripMenuItem mAutoFit;
        private ToolStripMenuItem mAutoFitWithGraphics;
        private ToolStripMenuItem mMaintainImageRegion;

        /// <summary>
        ///     Raises AutoFitClicked event.
        /// </summary>
        protected virtual void OnContextMenuItemAutoFitClicked(object sender, System.EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
			if (item.Checked == true)
			{
				this.mAutoFitWithGraphics.Checked = false;
				this.mMaintainImageRegion.Checked = false;
			}
			// Only the other two items' menu checks are cleared here; only the clicked item's
			// property is written to the control.
			this.AutoFit = item.Checked ? true : false;
        }

        /// <summary>
        ///     Raises AutoFitWithGraphicsClicked event.
        /// </summary>
        protected virtual void OnContextMenuItemAutoFitWithGraphicsClicked(object sender, System.EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
			if (item.Checked == true)
			{
				this.mAutoFit.Checked = false;
				this.mMaintainImageRegion.Checked = false;
			}
			this.AutoFitWithGraphics = item.Checked ? true : false;
        }

        /// <summary>
        ///     Raises MaintainImageRegionClicked event.
        /// </summary>
        protected virtual void OnContextMenuItemMaintainImageRegionClicked(object sender, System.EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
			if (item.Checked == true)
			{
				this.mAutoFitWithGraphics.Checked = false;
				this.mAutoFit.Checked = false;
			}
			this.MaintainImageRegion = item.Checked ? true : false;
        }

		/// <summary>
		///     Raises FitImageClicked event.
		/// </summary>
		protected virtual void OnContextMenuItemFitImageClicked(object sender, System.EventArgs e)
		{
			this.Fit(false);
		}

		/// <summary>
		///     Raises FitImageAndGraphicsClicked event.
		/// </summary>
		protected virtual void OnContextMenuItemFitImageGraphicsClicked(object sender, System.EventArgs e)
		{
			this.Fit(true);
		}

		/// <summary>
		///     Raises FitNoZoomClicked event.
		/// </summary>
		protected virtual void OnContextMenuItemZoom100(object sender, System.EventArgs e)
		{
			this.Zoom = 1.0;
		}


        /// <summary>
        ///     Raises SaveImageClicked event, brings up File->SaveAs dialog for the current image.
        /// </summary>
        protected virtual void OnContextMenuItemSaveImageClicked(object sender, System.EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.CheckPathExists = true;
                dlg.OverwritePrompt = true;
                string[] extensions = CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkSaveDialogFilter").Split(new char[]{'|'});
                ICogImage image = this.Image;
                bool bitmap8 = false;
                if (image is CogImage8Grey)
                {
                    // The filter resource splits on '|' into description/pattern pairs: entries 0–1
                    // are one pair and 2–3 another. 8-bit grey images list pair 0–1 first, and other
                    // images list it second.
                    dlg.Filter = extensions[0] + "|" + extensions[1] + "|" + extensions[2] + "|" + extensions[3];
                    bitmap8 = true;
                }
                else if (image is CogImage24PlanarColor)
                {
                    dlg.Filter = extensions[2] + "|" + extensions[3] + "|" + extensions[0] + "|" + extensions[1];
                    bitmap8 = false;
                }
                else if (image is CogImage16Grey)
                {
                    dlg.Filter = extensions[2] + "|" + extensions[3] + "|" + extensions[0] + "|" + extensions[1];
                    bitmap8 = false;
                }
                else if (image is CogImage16Range)
                {
                    dlg.Filter = extensions[2] + "|" + extensions[3] + "|" + extensions[0] + "|" + extensions[1];
                    bitmap8 = false;
                }
                else
                {
                    MessageBox.Show("Unknown image type");
                    return;
                }

                if (DialogResult.OK == dlg.ShowDialog())
                {
                    if (image == null)
                    {
                        MessageBox.Show(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkNullImage"));
                        return;
                    }

                    Bitmap diskImage = null;
                    Bitmap diskImage8 = null;
                    try
                    {
                        // FilterIndex is 1-based, so both conditions mean pair 0–1 was chosen: it is
                        // index 1 for 8-bit images and index 2 otherwise. That choice saves an 8-bit
                        // greyscale BMP, and the other saves the rendered bitmap as is.
                        if (dlg.FilterIndex == 1 && bitmap8 || dlg.FilterIndex == 2 && bitmap8 == false)
                        {
                            // 8 bit, Grey, Bmp
                            diskImage = (System.Drawing.Bitmap)this.CreateContentBitmap(CogDisplayContentBitmapConstants.Image, null, 0);
                            diskImage8 = Create8BitBitmap(diskImage);
                            diskImage8.Save(dlg.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
                        }
                        else
                        {
                            // 24 bit, Color, Bmp
                            diskImage = (System.Drawing.Bitmap)this.CreateContentBitmap(CogDisplayContentBitmapConstants.Image, null, 0);
                            diskImage.Save(dlg.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys), "RkErrorSaving") + ex.Message);
                    }
                    finally
                    {
                        if (diskImage8 != null)
                        {
                            diskImage8.Dispose();
                        }
                        if (diskImage != null)
                        {
                            diskImage.Dispose();
                        }
                    }
                }
            }
        }

		/// <summary>
		///     Raises IncreaseTouchDistanceClicked event.
		/// </summary>
		protected virtual void OnContextMenuItemIncreaseTouchDistanceClicked(object sender, System.EventArgs e)
		{
			// Each click adds 5 with no upper bound here.
			this.TouchDistance = this.TouchDistance + 5;
		}

		/// <summary>
		///     Raises DecreaseTouchDistanceClicked event.
		/// </summary>
		protected virtual void OnContextMenuItemDecreaseTouchDistanceClicked(object sender, System.EventArgs e)
		{
			// Never goes below 3: 10 becomes 5, and 6 becomes 3.
			if (this.TouchDistance - 5 >= 3)
			{
				this.TouchDistance = this.TouchDistance - 5;
			}
			else
			{
				this.TouchDistance = 3;
			}
		}

		/// <summary>
		///     Raises ColormapClicked event.
		/// </summary>
		protected virtual void OnContextMenuItemColormapClicked(object sender, System.EventArgs e)
		{
			if (this.ContextMenuItemColormapClicked != null)
			{
				this.ContextMenuItemColormapClicked(sender, e);
			}
		}

        /// <summary>
        /// Palette index i is grey (i, i, i), so each stored byte is its own grey level. Pixels
        /// become the integer mean of R, G and B: (200, 100, 0) gives 100.
        /// </summary>
        private unsafe Bitmap Create8BitBitmap(Bitmap src)
        {
            //This is where the new 8bppIndexed bitmap will be stored.
            Bitmap bImage = new Bitmap(src.Width, src.Height, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);

            //These two lines set the pallete of the new bitmap to a greyscale pallete
            System.Drawing.Imaging.ColorPalette pal = bImage.Palette;
   
            int loop;
            for(loop = 0; loop < 256; loop++)
            {
                pal.Entries[loop] = Color.FromArgb(loop, loop, loop);
            }

            //Then we have to set the palette to the bitmap.
            bImage.Palette = pal;

            //This locks the image to be edited, also setting the format of the new image.
            Rectangle bounds = new Rectangle(0, 0, src.Width, src.Height);
            System.Drawing.Imaging.BitmapData bmpData =
                bImage.LockBits(bounds, System.Drawing.Imaging.ImageLockMode.ReadWrite,
                    System.Drawing.Imaging.PixelFormat.Format8bppIndexed);

            //These values are used to jump lines when needed.
            int stride = bmpData.Stride - bmpData.Width;

            //This is used to get the first pixel (top left of image)
            byte* ptr = (byte*)bmpData.Scan0;

            // ptr advances one byte per pixel and skips the row padding Stride - Width at each row
            // end. Locked rows are padded to four bytes, so width 10 gives Stride 12 and 2 bytes
            // skipped.
            for(int y = 0; y < src.Height; y++)
            {
                for(int x = 0; x < src.Width; x++)
                {
                    //Gets the pixel from the original image.
                    Color c = src.GetPixel(x, y);
                    
                    //Convert the pixel to an average grey color.
                    int i = (c.R + c.G + c.B) / 3;

                    //Sets the new pixel.
                    *ptr = (byte)i;
                    ptr++;
                }
                ptr += stride;
            }

            //After all of the pointer arithmatic, we unlock the bits so the
            //image can be used and return the new image.
            bImage.UnlockBits(bmpData);
            return bImage;
        }

		private uint Color2Uint(System.Drawing.Color color)
		{
			// ToArgb keeps alpha in the top byte: the default mask colour (255, 100, 10, 10)
			// becomes 0xFF640A0A.
			return (uint)color.ToArgb();
		}

		private System.Drawing.Color Uint2Color(uint color)
		{
			// Only the low 24 bits are read, red in bits 16–23, and the result is opaque:
			// 0xFF640A0A gives (100, 10, 10).
			return System.Drawing.Color.FromArgb((int)((color & 0x00ff0000) >> 16), (int)((color & 0x0000ff00) >> 8), (int)((color & 0x000000ff)));
		}


		public void RaiseOnDraggingStopped(System.Object sender, System.EventArgs e)
		{
			if (this.DraggingStopped != null)
			{
				this.DraggingStopped(sender, e);
			}
		}

		public void RaiseOnKeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (this.KeyDown != null)
			{
				this.KeyDown(sender, e);
			}
		}

		public void RaiseOnKeyUpEvent(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (this.KeyUp != null)
			{
				this.KeyUp(sender, e);
			}
		}

		public void RaiseOnKeyPressEvent(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (this.KeyPress != null)
			{
				this.KeyPress(sender, e);
			}
		}

		public void RaiseOnMouseUpEvent(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (this.MouseUp != null)
			{
				this.MouseUp(sender, e);
			}
		}

		public void RaiseOnMouseDownEvent(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{

			// MouseDown subscribers run before the menu logic.
			if (this.MouseDown != null)
			{
				this.MouseDown(sender, e);
			}

			// POPUP MENU
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				// Disable the default mouse right-clickup menu
				this.DemandOcx(AxHost.ActiveXInvokeKind.PropertySet, "PopupMenu");
				try
				{
					// The control's own menu is switched off on every right-button press, so only
					// this wrapper's ContextMenuStrip can appear, and mPopupMenu decides whether
					// it does.
					this.ocx.PopupMenu = false;
				}
				catch (System.Exception ex)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(ex);
				}
				
                // Display our ContextMenuStrip at position
				if ((this.ContextMenuStrip != null) && (this.mPopupMenu == true))
				{
					// Check states are brought in line with the control just before the strip is
					// shown at the cursor's screen position.
					this.RefreshContextMenu();
					this.ContextMenuStrip.Show(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y);
				}
			}
		}

		public void RaiseOnDblClick(System.Object sender, System.EventArgs e)
		{
			if (this.DoubleClick != null)
			{
				this.DoubleClick(sender, e);
			}

			// The Primatives double tap implementation
			if (MouseMode == CogDisplayMouseModeConstants.Touch)
			{
				try
				{
					// While this flag is set, the pan and zoom changes made below do not reset the
					// cycle in RaiseOnChanged.
					mDblTapZoomFlag = true;

					// Each tap while mDblTapZoomCycle < mDblTapZoomCycleLength zooms about the
					// mouse. The tap after the last zoom restores the view cached at step 0. With
					// length 2 and sensitivity 2.5, tap one gives ×2.5, tap two ×6.25 in all, and
					// tap three restores.
					if (mDblTapZoomCycle < mDblTapZoomCycleLength)
					{
						if (mDblTapZoomCycle == 0)
						{
							mDblTapCachedPanX = PanX;
							mDblTapCachedPanY = PanY;
							mDblTapCachedZoom = Zoom;
						}

						Point mousePosition = new Point(base.PointToClient(System.Windows.Forms.Control.MousePosition).X, base.PointToClient(System.Windows.Forms.Control.MousePosition).Y);
						// Make sure the mouse cursor is over the display
						if (mousePosition.X < 0 || mousePosition.Y < 0 || mousePosition.X > base.Width || mousePosition.Y > base.Height)
						{
							// A tap outside the display returns inside the try, so finally still
							// lowers the flag; the cycle count is not advanced.
							return;
						}

						// To zoom about the mouse, we fix the point under the mouse, both before and after the zoom
						double fixedX = 0;
						double fixedY = 0;
						this.GetTransform("#", "*").MapPoint(mousePosition.X, mousePosition.Y, out fixedX, out fixedY);

						// Apply the zoom
						this.Zoom = this.Zoom * mDblTapZoomSensitivity;

						// Fix the mouse point, by calculating the pan offset
						double afterX;
						double afterY;
						this.GetTransform("#", "*").MapPoint(mousePosition.X, mousePosition.Y, out afterX, out afterY);
						this.PanX = this.PanX + (afterX - fixedX);
						this.PanY = this.PanY + (afterY - fixedY);
						// Counted only after the zoom and pan succeeded. Exceptions are swallowed
						// by the catch and leave the count as it was.
						mDblTapZoomCycle++;
					}
					else
					{
						// The cycle ends by restoring pan and zoom cached before its first zoom,
						// then counting from 0 again.
						this.PanX = mDblTapCachedPanX;
						this.PanY = mDblTapCachedPanY;
						this.Zoom = mDblTapCachedZoom;
						mDblTapZoomCycle = 0;
					}

				}
				catch {}
				finally
				{
					mDblTapZoomFlag = false;
				}
			}
		}

		public void RaiseOnClickEvent(System.Object sender, System.EventArgs e)
		{
			if (this.Click != null)
			{
				this.Click(sender, e);
			}
		}

		public void RaiseOnMouseMoveEvent(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (this.MouseMove != null)
			{
				this.MouseMove(sender, e);
			}
		}

		public void RaiseOnChanged(System.Object sender, CogChangedEventArgs e)
		{
			// Reset Double tap zoom cycle counter
			if ((e.StateFlags & SfImageProperties) > 0 && mDblTapZoomFlag == false)
			{
				// A change with the image-properties bit that arrives while mDblTapZoomFlag is
				// down, such as a user pan or zoom, restarts the cycle, so the next tap caches the
				// new view.
				mDblTapZoomCycle = 0;
			}
			if (this.Changed != null)
			{
				this.Changed(sender, e);
			}
		}

		#region Used To Demand Ocx
		/// <summary>
		///     Used to fire Activex InvalidOperationExceptions if underlying ocx            
		///      is null.  This is needed because we're allowing this wrapper to
		///      'split' the connection point.
		/// </summary>
		private void DemandOcx(AxHost.ActiveXInvokeKind invokeKind, [CallerMemberName]string invokeName = null)
		{
			// On the owning thread, creating the handle makes AxHost create the control and call
			// AttachInterfaces, which sets ocx. From another thread, or if ocx is still null,
			// InvalidActiveXStateException names the calling member through CallerMemberName.
			if (this.ocx == null)
			{                   
				if (!base.InvokeRequired)
				{
					this.CreateHandle();
				}
                
				if (this.ocx == null)
				{   
					throw new AxHost.InvalidActiveXStateException(invokeName, invokeKind);
				}
			}
		}
		#endregion
	}
}
