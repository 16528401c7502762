/*
 * Builds WinForms image lists and single icon bitmaps from image files embedded beside
 * ExplorerImageList. It picks 32-bit PNG images with alpha when the application renders with
 * visual styles, and 24-bit images with a magenta transparent key otherwise. Six lists, one per
 * ImageListType, are created and filled the first time their property is read, then reused by that
 * instance. As an IExtenderProvider it adds an ImageSource property to toolbars, tree views and
 * list views, records the chosen type per control and assigns the matching list. The static
 * GetIcon overloads map an ExplorerIcons value to a strip and a slot, cache each strip, and copy
 * one square frame out through Copy and BlitPix.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using TD.SandBar;
using ToolBar = TD.SandBar.ToolBar;

namespace Cognex.Explorer
{
	
	
	/// <summary>
	/// Provides image lists for toolbars, tree views and list views.
	/// </summary>
	[ProvideProperty("ImageSource",typeof(Control))]
	public partial class ExplorerImageList: Component, IExtenderProvider
	{
		#region Private Members

		/// <summary>
		/// Backing field for All_16x16. Like the five below it, it stays null until its property is
		/// first read. That read creates, sizes and fills the list once for this component
		/// instance, and every later read returns the same ImageList object.
		/// </summary>
		private ImageList mAll_16x16;
		private ImageList mAll_32x32;
		private ImageList mTools_16x16;
		private ImageList mControls_16x16;
		private ImageList mFunctions_16x16;
		private ImageList mFunctions_32x32;
		/// <summary>
		/// Container created by InitializeComponent and disposed in Dispose(bool) when disposing is
		/// true.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Maps each extended component reference to the ImageListType chosen for it through the
		/// ImageSource property, stored as a boxed enum value. A component with no entry reads back
		/// as ImageListType.None, and setting None removes the entry.
		/// </summary>
		private Hashtable mImageListTypes;

        /// <summary>
        /// Static cache from embedded resource name to the whole strip Bitmap, shared by every
        /// instance of this class. GetIcon loads a strip the first time its name is asked for and
        /// reuses the same Bitmap object afterwards. The code in this file only adds entries.
        /// </summary>
        private static Hashtable mImageResources = new Hashtable();

        #endregion
        #region Constructors, Destructor

        /// <summary>
		/// Constructor.
		/// </summary>
		public ExplorerImageList()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// Set up the hash table that maps controls to images
			mImageListTypes = new Hashtable();
		}

		/// <summary>
		/// Constructor of a designer's component, added to its container.
		/// </summary>
		public ExplorerImageList(IContainer container) : this()
		{
			// Adding the component to the designer's container means the container disposes it
			// along with the other components it holds.
			container.Add(this);
		}
        #endregion

        #region Image Lists

		/// <summary>
		/// Image list containing all image required for toolbars and menus.
		/// </summary>
		[Browsable(false)]
		public ImageList All_16x16
		{
			// The size is set before FillImageList runs because the 24-bit branch uses AddStrip,
			// which cuts each strip into frames of the list's ImageSize. IsAlphaAllowed is read
			// only at this moment, so this cached list keeps its colour depth if visual styles
			// change later.
			get
			{
				// The null test is the only guard, so two threads reading the property at the same
				// moment could each build a list.
				if( mAll_16x16 == null )
				{
					mAll_16x16 = new ImageList();
					mAll_16x16.ImageSize = new Size(16, 16);
					FillImageList(mAll_16x16, ImageListType.All_16x16);
				}
				return mAll_16x16;
			}
		}

		/// <summary>
		/// Image list containing all image required for toolbars and menus.
		/// </summary>
		[Browsable(false)]
		public ImageList All_32x32
		{
			// The same lazy pattern at 32x32. FillImageList pads this list's tile entries with
			// blank frames so the images after them sit at the same slots as in the 16x16 list.
			get
			{
				if( mAll_32x32 == null )
				{
					mAll_32x32 = new ImageList();
					mAll_32x32.ImageSize = new Size(32, 32);
					FillImageList(mAll_32x32, ImageListType.All_32x32);
				}
				return mAll_32x32;
			}
		}

		/// <summary>
		/// Image List of vision tools.
		/// </summary>
		[Browsable(false)]
		public ImageList Tools_16x16
		{
			// This list holds only the vision tools strip, so a slot here is simply a frame
			// position within that one strip.
			get
			{
				if( mTools_16x16 == null )
				{
					mTools_16x16 = new ImageList();
					mTools_16x16.ImageSize = new Size(16, 16);
					FillImageList(mTools_16x16, ImageListType.Tools_16x16);
				}
				return mTools_16x16;
			}
		}

		/// <summary>
		/// Image list containing toolbar image for controls.
		/// </summary>
		[Browsable(false)]
		public ImageList Controls_16x16
		{
			// This list holds only the controls strip, so its slots are frame positions within
			// that strip.
			get
			{
				if( mControls_16x16 == null )
				{
					mControls_16x16 = new ImageList();
					mControls_16x16.ImageSize = new Size(16, 16);
					FillImageList(mControls_16x16, ImageListType.Controls_16x16);
				}
				return mControls_16x16;
			}
		}

		/// <summary>
		/// Image list containing tool bar images for functions.
		/// </summary>
		[Browsable(false)]
		public ImageList Functions_16x16
		{
			// The vision tools strip comes first and the controls strip follows it, so a controls
			// frame sits at its own position plus the number of tool frames. The caliper and tool
			// images are added after both strips.
			get
			{
				if( mFunctions_16x16 == null )
				{
					mFunctions_16x16 = new ImageList();
					mFunctions_16x16.ImageSize = new Size(16, 16);
					FillImageList(mFunctions_16x16, ImageListType.Functions_16x16);
				}
				return mFunctions_16x16;
			}
		}

		/// <summary>
		/// Image list containing tool bar images for functions.
		/// </summary>
		[Browsable(false)]
		public ImageList Functions_32x32
		{
			// The same layout as Functions_16x16, built from the 32-pixel strips and images.
			get
			{
				if( mFunctions_32x32 == null )
				{
					mFunctions_32x32 = new ImageList();
					mFunctions_32x32.ImageSize = new Size(32, 32);
					FillImageList(mFunctions_32x32, ImageListType.Functions_32x32);
				}
				return mFunctions_32x32;
			}
		}

		/// <summary>
		/// True if the application renders with visual styles.
		/// </summary>
		public static bool IsAlphaAllowed
		{
			// Read on every call, this is true only when visual styles are enabled for the
			// application and the OS supports them. Every alpha or non-alpha choice in this file
			// depends on this value.
			get 
			{
				return Application.RenderWithVisualStyles;
			}
		}

        /// <summary>
        /// Draws an Icon, accounting for high color depth.
        /// </summary>
        /// <param name="b">The Image to draw to.</param>
        /// <param name="icon">The Icon to draw.</param>
        /// <param name="x">The x drawing location.</param>
        /// <param name="y">The y drawing location.</param>
        /// <param name="background">The background color, used only for 24 bit icons.</param>
        public static void DrawIcon(System.Drawing.Bitmap b, Icon icon, int x, int y,Color background)
		{
            // The Graphics wraps the caller's bitmap and is disposed at the end, so the icon is
            // drawn in place into b at (x, y).
            Graphics g = Graphics.FromImage(b);
            // The icon is turned into a Bitmap so it can be drawn through an ImageAttributes remap
            // table. The drawn area takes this bitmap's size, not the target's size.
            Bitmap iconBitmap = Win32.SafeNativeMethods.GetBitmapFromIcon(icon);
   
			// PixelFormat.Alpha is a flag bit, so this test is true for any format with an alpha
			// channel, such as Format32bppArgb. It is false for Format24bppRgb, the format
			// AddToImageList passes in.
			bool alphaCapableGraphics = (b.PixelFormat & PixelFormat.Alpha) != 0;
			// Only a target without alpha gets a solid fill. On an alpha target the transparent
			// pixels are left to composite over whatever b already holds.
			if (!alphaCapableGraphics)
			{
				// The fill covers exactly the rectangle the icon is drawn into below, so the
				// pixels remapped to the background colour blend into a matching surround.
				g.FillRectangle(new SolidBrush(background), x, y, 
                    iconBitmap.Width, iconBitmap.Height);
			}

			// Remap black to be backgroundColor
			ImageAttributes attr = new ImageAttributes();
			// Two fully transparent colours are remapped: transparent black and transparent white.
			// On an alpha-capable target they become Transparent. On any other target they become
			// the background colour, so they match the area filled above.
			ColorMap[] map = new ColorMap[2];
			map[0] = new ColorMap();
			map[0].OldColor = Color.FromArgb(0, 0, 0, 0);
			map[0].NewColor = alphaCapableGraphics ? Color.Transparent : background;
			map[1] = new ColorMap();
			map[1].OldColor = Color.FromArgb(0, 255, 255, 255);
			map[1].NewColor = alphaCapableGraphics ? Color.Transparent : background;
			// A remap table replaces only exact colour matches. Partly transparent pixels keep
			// their colour and are blended by DrawImage over the fill or the existing content.
			attr.SetRemapTable(map);
			// The source and destination rectangles are the same size, so the icon is drawn
			// unscaled with its top-left corner at (x, y).
			g.DrawImage(iconBitmap,
				new Rectangle(x, y, iconBitmap.Width, iconBitmap.Height), 0, 0, 
                iconBitmap.Width, iconBitmap.Height,
				GraphicsUnit.Pixel, attr);

			// Only the Graphics is disposed here. The bitmap made from the icon is left to the
			// garbage collector.
			g.Dispose();
		}

		/// <summary>
		/// Fills the passed-in image list with the requested images.
		/// </summary>
		public static void FillImageList(ImageList imageList,ImageListType type)
		{
			// A null list is ignored without error.
			if (imageList == null)
				return;

			// Clearing first makes a second call on the same list replace its images instead of
			// appending a second copy after them.
			imageList.Images.Clear();

			// Add icons with alpha channels if appropriate
			if (IsAlphaAllowed)
			{
				// The 32-bit depth is set before the first image is added, so the PNG images go
				// into a list that can hold their alpha channel.
				imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
				// Each case appends images in a fixed order. The slot a caller later uses is the
				// count of frames added before it, so inserting, removing or reordering an entry
				// shifts every later slot in that list.
				switch( type )
				{
					// The order here matches the 24-bit All_16x16 case below, entry for entry, so
					// a slot number shows the same picture in either colour mode. Each toolbar
					// picture comes as a disabled image followed by an enabled image.
					case ImageListType.All_16x16:
						// ISE Base
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.ISEBase_16x16_high.png"),imageList);
						// ISE Job
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.ISEJob_16x16_high.png"),imageList);
						// System
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.ISESystem_16x16_high.png"),imageList);
						// Opc
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.OPC_16x16_high.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.OPCAddTags_16x16_high.png"),imageList);
						// Tile Tool
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.Tile_16x16_high.png"),imageList);
						// Recorder
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.Recorder_16x16_high.png"),imageList);
						// Job Audit
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.JobAudit_16x16_high.png"),imageList);
						// Image Rotate
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.ImageRotate_16x16_high.png"),imageList);
						// Results Queue
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.ResultsQueue_16x16_high.png"),imageList);
						// Trigger toolbar
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.triggerDisabled16.png"),imageList);
						// The enabled trigger image comes right after its disabled image. The same
						// pattern holds for each pair below, so an enabled slot is its disabled
						// slot plus one.
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.trigger16.png"),imageList);
						// Live Video toolbar
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.liveVideoDisabled16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.liveVideo16.png"),imageList);
						// Continuous inspect toolbar
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.continuousInspectDisabled16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.continuousInspect16.png"),imageList);
						// EasyView settings toolbar
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.easyViewSettingsDisabled16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.easyViewSettings16.png"),imageList);
						// Focus metric toolbar
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.focusMetricDisabled16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.focusMetric16.png"),imageList);
						// Image Rotate toolbar
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.txtfxdDisabled16.png"),imageList);
						// The three text pairs that follow share one group comment, but each still
						// adds a disabled image and then an enabled image.
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.txtfxd16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.txtscaleDisabled16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.txtscale16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.txtshrnkDisabled16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.txtshrnk16.png"),imageList);
						// VV View Selection
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.vvViewSelectionDisabled16.png"),imageList);
						// The last entry of this case. Its slot is the total number of frames from
						// all the strips above.
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.vvViewSelection16.png"),imageList);
						break;
					// The order follows the 16x16 case, using 32-pixel files, except for the tile
					// entries, which are filled differently.
					case ImageListType.All_32x32:
						// ISE Base
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.ISEBase_32x32_high.png"),imageList);
						// ISE Job
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.ISEJob_32x32_high.png"),imageList);
						// System
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.ISESystem_32x32_high.png"),imageList);
						// Opc
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.OPC_32x32_high.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.OPCAddTags_32x32_high.png"),imageList);
						// Tile Tool, 32 bit is based on 16
                        Bitmap tileImg = new Bitmap(typeof(ExplorerImageList), "Icons.Tile_16x16_high.png");
                        // The 16x16 tile strip is loaded only to count its frames, and its pixels
                        // are never added. Width / 16 gives the frame count, so a 96-pixel wide
                        // strip yields 6.
                        Bitmap tmpTile = new Bitmap(32, 32);
                        // One blank 32x32 entry is added per tile frame, so Recorder and every
                        // later entry lands at the same slot it has in the 16x16 list. This holds
                        // when the other 32-pixel strips have as many frames as their 16-pixel
                        // counterparts.
                        for (int i = 0; i < tileImg.Width / 16; i++)
                        {
                            // The same blank Bitmap object is passed each time, and the image list
                            // stores each call as a separate entry.
                            imageList.Images.Add(tmpTile);
                        }
                        // Recorder
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.Recorder_32x32_high.png"),imageList);
						// Job Audit
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.JobAudit_32x32_high.png"),imageList);
						// Image Rotate
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.ImageRotate_32x32_high.png"),imageList);
						// Results Queue
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.ResultsQueue_32x32_high.png"),imageList);
						// Trigger toolbar
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.triggerDisabled32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.trigger32.png"),imageList);
						// Live Video toolbar
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.liveVideoDisabled32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.liveVideo32.png"),imageList);
						// Continuous inspect toolbar
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.continuousInspectDisabled32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.continuousInspect32.png"),imageList);
						// EasyView settings toolbar
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.easyViewSettingsDisabled32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.easyViewSettings32.png"),imageList);
						// Focus metric toolbar
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.focusMetricDisabled32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.focusMetric32.png"),imageList);
						// Image Rotate toolbar
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.txtfxdDisabled32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.txtfxd32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.txtscaleDisabled32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.txtscale32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.txtshrnkDisabled32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.txtshrnk32.png"),imageList);
						// VV View Selection
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.vvViewSelectionDisabled32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.vvViewSelection32.png"),imageList);
						break;
					// Only the vision tools strip is added, so this list matches the frame order
					// of that file.
					case ImageListType.Tools_16x16:
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.VisionTools_16x16_high.png"),imageList);
						break;
					// Only the controls strip is added, in the frame order of that file.
					case ImageListType.Controls_16x16:
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.Controls_16x16_high.png"),imageList);
						break;
					// The tools and controls strips go first, as in the 24-bit Functions_16x16
					// case below. This keeps the slots of the later caliper and tool images the
					// same in both colour modes, as long as the BMP and PNG strips have equal
					// frame counts.
					case ImageListType.Functions_16x16:
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.VisionTools_16x16_high.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.Controls_16x16_high.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.caliper16.png"),imageList);
						// This adds a second entry from the same caliper file, so the images after
						// it start two slots past the end of the controls strip.
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.caliper16.png"),imageList);
						// Marker Tools
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.polygonDisabled16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.polygon16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.compositeRegionDisabled16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.compositeRegion16.png"),imageList);
						// Image Maniputor Tools
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.ColorsDisabled16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.Colors16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editMaskedRegionDisabled16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editMaskedRegion16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editPasswordDisabled16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editPassword16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editPolylinePathDisabled16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editPolylinePath16.png"),imageList);
						// Edge Tools
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgeDisabled16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdge16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgeCategoryDisabled16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgeCategory16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgeDefectDisabled16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgeDefect16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgePositionDisabled16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgePosition16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgeWidthDisabled16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgeWidth16.png"),imageList);
						// Data Access Tools
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.plotCompositeRegionDisabled16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.plotCompositeRegion16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.colorVisionDataAccessDisabled16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.colorVisionDataAccess16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editMultigraphicDisabled16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editMultigraphic16.png"),imageList);
						// Object Manipulator Tools
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.BeadTrainDis16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.BeadTrain16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.FFDGroupDisabled16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.FFDGroup16.png"),imageList);
						// FlawTool Tools
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.trainflawModelDisabled16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.trainflawModel16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.flexflawModelDisabled16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.flexflawModel16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.DetectFlawDisabled16.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.DetectFlaw16.png"),imageList);
						break;
					// The same sequence as Functions_16x16, using the 32-pixel strips and files.
					case ImageListType.Functions_32x32:
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.VisionTools_32x32_high.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.Controls_32x32_high.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.caliper32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.caliper32.png"),imageList);

						// Marker Tools
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.polygonDisabled32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.polygon32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.compositeRegionDisabled32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.compositeRegion32.png"),imageList);
						// Image Manipulator Tools
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.ColorsDisabled32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.Colors32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editMaskedRegionDisabled32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editMaskedRegion32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editPasswordDisabled32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editPassword32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editPolylinePathDisabled32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editPolylinePath32.png"),imageList);
						// Edge Tools
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgeDisabled32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdge32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgeCategoryDisabled32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgeCategory32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgeDefectDisabled32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgeDefect32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgePositionDisabled32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgePosition32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgeWidthDisabled32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgeWidth32.png"),imageList);
						// Data Access Tools
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.plotCompositeRegionDisabled32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.plotCompositeRegion32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.colorVisionDataAccessDisabled32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.colorVisionDataAccess32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editMultigraphicDisabled32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editMultigraphic32.png"),imageList);
						// Object Manipulator Tools
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.BeadTrainDis32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.BeadTrain32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.FFDGroupDisabled32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.FFDGroup32.png"),imageList);
						// FlawTool Tools
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.trainflawModelDisabled32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.trainflawModel32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.flexflawModelDisabled32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.flexflawModel32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.DetectFlawDisabled32.png"),imageList);
						Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.DetectFlaw32.png"),imageList);
						break;
				}	
				// Returning here keeps the 24-bit setup below from overwriting the depth chosen
				// above.
				return;
			}

			// Otherwise, add icons non-alpha icons instead
			imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			// Magenta pixels in the 24-bit images are drawn as transparent by the list, since
			// these images carry no alpha channel.
			imageList.TransparentColor = Color.Magenta;
			// A type without a case here, such as None, leaves the list empty after the Clear
			// above, but with the 24-bit depth and magenta key already set.
			switch( type )
			{
				// The named strips come from the BMP files, while the toolbar pairs still load the
				// PNG files. Every entry here goes through AddStrip, so each image must be a whole
				// number of ImageSize-wide frames and exactly ImageSize high, or AddStrip throws.
				case ImageListType.All_16x16:
					// ISE Base
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.ISEBase_16x16_low.bmp"));
					// ISE Job
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.ISEJob_16x16_low.bmp"));
					// System
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.ISESystem_16x16_low.bmp"));
					// Opc
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.OPC_16x16_low.bmp"));
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.OPCAddTags_16x16_low.bmp"));
					// Tile Tool
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.Tile_16x16_low.bmp"));
					// Recorder
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.Recorder_16x16_low.bmp"));
					// Job Audit
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.JobAudit_16x16_low.bmp"));
					// Image Rotate
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.ImageRotate_16x16_low.bmp"));
					// Results Queue
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.ResultsQueue_16x16_low.bmp"));
					// Trigger toolbar
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.triggerDisabled16.png"));
					// The order of the toolbar pairs matches the alpha branch, so the enabled
					// slots are the same in both colour modes.
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.trigger16.png"));
					// Live Video toolbar
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.liveVideoDisabled16.png"));
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.liveVideo16.png"));
					// Continuous inspect toolbar
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.continuousInspectDisabled16.png"));
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.continuousInspect16.png"));
					// EasyView settings toolbar
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.easyViewSettingsDisabled16.png"));
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.easyViewSettings16.png"));
					// Focus metric toolbar
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.focusMetricDisabled16.png"));
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.focusMetric16.png"));
					// Image Rotate toolbar
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.txtfxdDisabled16.png"));
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.txtfxd16.png"));
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.txtscaleDisabled16.png"));
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.txtscale16.png"));
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.txtshrnkDisabled16.png"));
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.txtshrnk16.png"));
					// VV View Selection
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.vvViewSelectionDisabled16.png"));
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.vvViewSelection16.png"));
					break;
				// The BMP strips are added in the same order as the 32-bit case above.
				case ImageListType.All_32x32:
					// ISE Base
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.ISEBase_32x32_low.bmp"));
					// ISE Job
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.ISEJob_32x32_low.bmp"));
					// System
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.ISESystem_32x32_low.bmp"));
					// Opc
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.OPC_32x32_low.bmp"));
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.OPCAddTags_32x32_low.bmp"));
					// Tile Tool, 32 bit is based on 16
					Bitmap tileImg = new Bitmap(typeof(ExplorerImageList), "Icons.Tile_16x16_low.bmp");
					// As in the alpha branch, the 16-pixel BMP tile strip only supplies a frame
					// count. A 32x32 blank image is added for each of its frames to keep the later
					// slots aligned with the 16x16 list.
					Bitmap tmp = new Bitmap(32, 32);
					// Width / 16 counts the 16-pixel frames. For example, a 160-pixel strip gives
					// 10 blank entries.
					for (int i = 0; i < tileImg.Width / 16; i++)
					{
						imageList.Images.Add(tmp);
					}
					// Recorder
                    imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.Recorder_32x32_low.bmp"));
					// Job Audit
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.JobAudit_32x32_low.bmp"));
					// Image Rotate
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.ImageRotate_32x32_low.bmp"));
					// Results Queue
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.ResultsQueue_32x32_low.bmp"));
					// Trigger toolbar
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.triggerDisabled32.png"));
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.trigger32.png")); 
					// Live Video toolbar
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.liveVideoDisabled32.png"));
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.liveVideo32.png"));  
					// Continuous inspect toolbar
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.continuousInspectDisabled32.png"));
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.continuousInspect32.png"));  
					// EasyView settings toolbar
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.easyViewSettingsDisabled32.png"));
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.easyViewSettings32.png"));
					// Focus metric toolbar
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.focusMetricDisabled32.png"));
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.focusMetric32.png"));
					// Image Rotate toolbar
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.txtfxdDisabled32.png"));
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.txtfxd32.png"));
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.txtscaleDisabled32.png"));
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.txtscale32.png"));
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.txtshrnkDisabled32.png"));
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.txtshrnk32.png"));
					// VV View Selection
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.vvViewSelectionDisabled32.png"));
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.vvViewSelection32.png"));
					break;
				// Only the BMP tools strip is added.
				case ImageListType.Tools_16x16:
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.VisionTools_16x16_low.bmp"));
					break;
				// Only the BMP controls strip is added.
				case ImageListType.Controls_16x16:
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.Controls_16x16_low.bmp"));
					break;
				// The two strips use BMP files, but the remaining images are the same PNG files
				// and the same native helper as in the alpha branch. These images are added to a
				// 24-bit list with a magenta key.
				case ImageListType.Functions_16x16:
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.VisionTools_16x16_low.bmp"));
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.Controls_16x16_low.bmp"));
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.caliper16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.caliper16.png"),imageList);
					// Marker Tools
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.polygonDisabled16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.polygon16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.compositeRegionDisabled16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.compositeRegion16.png"),imageList);
					// Image Maniputor Tools
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.ColorsDisabled16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.Colors16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editMaskedRegionDisabled16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editMaskedRegion16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editPasswordDisabled16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editPassword16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editPolylinePathDisabled16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editPolylinePath16.png"),imageList);
					// Edge Tools
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgeDisabled16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdge16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgeCategoryDisabled16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgeCategory16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgeDefectDisabled16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgeDefect16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgePositionDisabled16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgePosition16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgeWidthDisabled16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgeWidth16.png"),imageList);
					// Data Access Tools
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.plotCompositeRegionDisabled16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.plotCompositeRegion16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.colorVisionDataAccessDisabled16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.colorVisionDataAccess16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editMultigraphicDisabled16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editMultigraphic16.png"),imageList);
					// Object Manipulator Tools
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.BeadTrainDis16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.BeadTrain16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.FFDGroupDisabled16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.FFDGroup16.png"),imageList);
					// FlawTool Tools
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.trainflawModelDisabled16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.trainflawModel16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.flexflawModelDisabled16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.flexflawModel16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.DetectFlawDisabled16.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.DetectFlaw16.png"),imageList);
					break;
				// The same layout as the 24-bit Functions_16x16 case, at 32 pixels.
				case ImageListType.Functions_32x32:
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.VisionTools_32x32_low.bmp"));
					imageList.Images.AddStrip(new Bitmap(typeof(ExplorerImageList), "Icons.Controls_32x32_low.bmp"));
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.caliper32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.caliper32.png"),imageList);
					// Marker Tools
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.polygonDisabled32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.polygon32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.compositeRegionDisabled32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.compositeRegion32.png"),imageList);
					// Image Maniputor Tools
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.ColorsDisabled32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.Colors32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editMaskedRegionDisabled32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editMaskedRegion32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editPasswordDisabled32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editPassword32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editPolylinePathDisabled32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editPolylinePath32.png"),imageList);
					// Edge Tools
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgeDisabled32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdge32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgeCategoryDisabled32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgeCategory32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgeDefectDisabled32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgeDefect32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgePositionDisabled32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgePosition32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgeWidthDisabled32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.inspectEdgeWidth32.png"),imageList);
					// Data Access Tools
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.plotCompositeRegionDisabled32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.plotCompositeRegion32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.colorVisionDataAccessDisabled32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.colorVisionDataAccess32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editMultigraphicDisabled32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.editMultigraphic32.png"),imageList);
					// Object Manipulator Tools
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.BeadTrainDis32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.BeadTrain32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.FFDGroupDisabled32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.FFDGroup32.png"),imageList);
					// FlawTool Tools
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.trainflawModelDisabled32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.trainflawModel32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.flexflawModelDisabled32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.flexflawModel32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.DetectFlawDisabled32.png"),imageList);
					Win32.SafeNativeMethods.AddBitmapToImageList(new Bitmap(typeof(ExplorerImageList), "Icons.DetectFlaw32.png"),imageList);
					break;
			}
		}

		/// <summary>
		/// Gets the specified icon, taking into account color depth, and handling
		/// disabled icons correctly.
		/// </summary>
		/// <param name="icon">One of ExplorerIcons</param>
		/// <param name="large">True for large (32x32) icons</param>
		/// <returns>A Bitmap of the icon.</returns>
		public static Bitmap GetIcon(ExplorerIcons icon,bool large)
		{
			// The bitmap stays null for any ExplorerIcons value that has no case below, and that
			// null is returned, so callers must be ready for it.
			Bitmap bitmap = null;

			// Each case names a strip through a helper and a slot within that strip. In every
			// enabled and disabled pair here, the disabled slot is one below the enabled slot, for
			// example FolderOpen 47 and FolderOpenDisabled 46, or ImageRotate90 3 and
			// ImageRotate90Disabled 2.
			switch (icon)
			{
					// System stuff
                case ExplorerIcons.FolderOpen:
                    // Strip helpers use large to choose between the 32 and 16 pixel files. The
                    // same slot number is used for both sizes, so the two strips must hold their
                    // frames in the same order.
                    bitmap = GetSystemIcon(47, large);
                    break;
                case ExplorerIcons.FolderOpenDisabled:
					bitmap = GetSystemIcon(46, large);
					break;
				case ExplorerIcons.FolderClosed:
					bitmap = GetSystemIcon(45, large);
					break;
				case ExplorerIcons.FolderClosedDisabled:
					bitmap = GetSystemIcon(44, large);
					break;
				case ExplorerIcons.OcvFontFolderClosed:
					bitmap = GetSystemIcon(57, large);
					break;
				case ExplorerIcons.OcvFontFolderClosedDisabled:
					bitmap = GetSystemIcon(56, large);
					break;
				case ExplorerIcons.OcvFontFolderOpen:
					bitmap = GetSystemIcon(59, large);
					break;
				case ExplorerIcons.OcvFontFolderOpenDisabled:
					bitmap = GetSystemIcon(58, large);
					break;
				case ExplorerIcons.Emulator:
					bitmap = GetSystemIcon(41, large);
					break;
				case ExplorerIcons.EmulatorShowingView:
					bitmap = GetSystemIcon(43, large);
					break;
				case ExplorerIcons.JobFile:
					bitmap = GetSystemIcon(71, large);
					break;
				case ExplorerIcons.HostsNetFile:
					bitmap = GetSystemIcon(67, large);
					break;
				case ExplorerIcons.ProcSetFile:
					bitmap = GetSystemIcon(65, large);
					break;
				case ExplorerIcons.CellDataFile:
					// This file-type icon is taken from the base strip, not the system strip,
					// though it sits among the system entries.
					bitmap = GetBaseIcon(55, large);
					break;
				case ExplorerIcons.InSightNetwork:
					bitmap = GetSystemIcon(31, large);
					break;
				case ExplorerIcons.FormatBackground:
					bitmap = GetJobIcon(11, large);
					break;
				case ExplorerIcons.FormatBackgroundDisabled:
					bitmap = GetJobIcon(10, large);
					break;
				case ExplorerIcons.FormatForeground:
					bitmap = GetJobIcon(9, large);
					break;
				case ExplorerIcons.FormatForegroundDisabled:
					bitmap = GetJobIcon(8, large);
					break;
				case ExplorerIcons.Undo:
					bitmap = GetBaseIcon(27, large);
					break;
				case ExplorerIcons.UndoDisabled:
					bitmap = GetBaseIcon(26, large);
					break;
				case ExplorerIcons.ImageRotate0:
					// Rotation icons come from their own strip, where each angle has a disabled
					// frame followed by an enabled frame, starting at slot 0.
					bitmap = GetImageRotateIcon(1, large);
					break;
				case ExplorerIcons.ImageRotate0Disabled:
					bitmap = GetImageRotateIcon(0, large);
					break;
				case ExplorerIcons.ImageRotate90:
					bitmap = GetImageRotateIcon(3, large);
					break;
				case ExplorerIcons.ImageRotate90Disabled:
					bitmap = GetImageRotateIcon(2, large);
					break;
				case ExplorerIcons.ImageRotate180:
					bitmap = GetImageRotateIcon(5, large);
					break;
				case ExplorerIcons.ImageRotate180Disabled:
					bitmap = GetImageRotateIcon(4, large);
					break;
				case ExplorerIcons.ImageRotate270:
					bitmap = GetImageRotateIcon(7, large);
					break;
				case ExplorerIcons.ImageRotate270Disabled:
					bitmap = GetImageRotateIcon(6, large);
					break;
				case ExplorerIcons.InSight:
					bitmap = GetSystemIcon(33, large);
					break;
				case ExplorerIcons.InSightShowingView:
					bitmap = GetSystemIcon(37, large);
					break;
				case ExplorerIcons.InSight17xx:
					bitmap = GetSystemIcon(87, large);
					break;
				case ExplorerIcons.InSight17xxShowingView:
					bitmap = GetSystemIcon(85, large);
					break;
				case ExplorerIcons.InSight3xxx:
					bitmap = GetSystemIcon(91, large);
					break;
				case ExplorerIcons.InSight3xxxShowingView:
					bitmap = GetSystemIcon(89, large);
					break;
				// Both models share one system strip slot, and their showing-view variants share
				// the slot in the next case.
				case ExplorerIcons.InSight10xx:
				case ExplorerIcons.InSight4xxx:
					bitmap = GetSystemIcon(35, large);
					break;
				case ExplorerIcons.InSight10xxShowingView:
				case ExplorerIcons.InSight4xxxShowingView:
					bitmap = GetSystemIcon(39, large);
					break;
				case ExplorerIcons.InSight5400R:
					bitmap = GetSystemIcon(95, large);
					break;
				case ExplorerIcons.InSight5400RShowingView:
					bitmap = GetSystemIcon(93, large);
					break;
				case ExplorerIcons.SnippetFile:
					bitmap = GetBaseIcon(55, large);
					break;
				case ExplorerIcons.SnippetFileDisabled:
					bitmap = GetBaseIcon(54, large);
					break;
				case ExplorerIcons.VisionTools:
					// Tool icons come from the vision tools strip, the same file that fills the
					// Tools and Functions lists, so these slots match those lists.
					bitmap = GetToolIcon(23, large);
					break;
				case ExplorerIcons.MathTool:
					bitmap = GetToolIcon(29, large);
					break;
				case ExplorerIcons.StringTool:
					bitmap = GetToolIcon(31, large);
					break;
				// These devices use separate PNG files instead of a strip slot. Index 0 takes the
				// first height-wide square of the file, and argb true asks for an alpha copy
				// whatever IsAlphaAllowed returns.
				case ExplorerIcons.InSightMicro:
					if (large)
						bitmap = GetIcon("Icons.micro32.png",0,true);
					else
						bitmap = GetIcon("Icons.micro16.png",0,true);
					break;
				case ExplorerIcons.InSightMicroShowingView:
					if (large)
						bitmap = GetIcon("Icons.microConnected32.png",0,true);
					else
						bitmap = GetIcon("Icons.microConnected16.png",0,true);
					break;
				case ExplorerIcons.InSightEZ:
					if (large)
						bitmap = GetIcon("Icons.microEZ32.png",0,true);
					else
						bitmap = GetIcon("Icons.microEZ16.png",0,true);
					break;
				case ExplorerIcons.InSightEZShowingView:
					if (large)
						bitmap = GetIcon("Icons.microEZConnected32.png",0,true);
					else
						bitmap = GetIcon("Icons.microEZConnected16.png",0,true);
					break;
				case ExplorerIcons.InSightAdvantageEngine:
					if (large)
						bitmap = GetIcon("Icons.advEngine32.png",0,true);
					else
						bitmap = GetIcon("Icons.advEngine16.png",0,true);
					break;
				case ExplorerIcons.InSightAdvantageEngineShowingView:
					if (large)
						bitmap = GetIcon("Icons.advEngineConnected32.png",0,true);
					else
						bitmap = GetIcon("Icons.advEngineConnected16.png",0,true);
					break;
			}

			// Each call returns a new Bitmap copied from the cached strip, so a caller can alter
			// or dispose it without touching the cache.
			return bitmap;
		}

		/// <summary>
		/// Returns a bitmap at an image index taking into account the current
		/// color depth.
		/// </summary>
		/// <param name="alpha">The alpha channel supporting image.</param>
		/// <param name="nonAlpha">The non-alpha channel supporting image.</param>
		/// <param name="index">The index of the image to be retrieved. Note that this is the index of the 16x16 icon,
		/// but that the bitmap returned will be 16x16 or 32x32, depending of the size of the passed-in bitmaps.</param>
		/// <returns>The requested bitmap.</returns>
        public static Bitmap GetIcon(string alpha, string nonAlpha, int index)
		{
			// The same visual-style test that FillImageList uses picks between the two files, so a
			// single icon matches the lists built at the same time.
			if (IsAlphaAllowed)
			{
				// The PNG strip is copied as 32bppArgb, so its alpha channel survives.
				return GetIcon(alpha,index,true);
			}
			// The BMP strip is copied as 32bppRgb, which keeps the colour but no alpha. Magenta
			// pixels stay magenta here, because no transparent key is applied to a single bitmap.
			return GetIcon(nonAlpha,index,false);
		}

		/// <summary>
		/// Returns the square bitmap at an image index of an embedded image strip.
		/// </summary>
		/// <param name="resource">The name of the embedded image strip.</param>
		/// <param name="index">The index of the image to be retrieved.</param>
		/// <param name="argb">True to return a bitmap with an alpha channel.</param>
		/// <returns>The requested bitmap.</returns>
		public static Bitmap GetIcon(string resource,int index,bool argb)
		{
			// Image list image size is 16x16, 24-bit, but we must ignore all of that, because we are
			// deciding to use 32 bit color using our own icons.


            Bitmap allBitmap = null;
			// A strip already in the static cache is reused, so repeated icon requests from the
			// same file read it from the assembly only once.
			if (mImageResources.ContainsKey(resource))
			{
				allBitmap = mImageResources[resource] as Bitmap;
			}
			// The null test also covers an entry that is not a Bitmap, since the as cast above
			// yields null.
			if (allBitmap == null)
			{
				// Bitmap(Type, string) loads a manifest resource found relative to the namespace
				// of ExplorerImageList. This is how every resource name in this file resolves.
				allBitmap = new Bitmap(typeof(ExplorerImageList), resource);
				// The strip is stored under the exact resource string the caller passed, so the
				// same file named in two spellings is loaded twice.
				mImageResources.Add(resource,allBitmap);
			}

			// Use copy of bitmap slice so we don't get the scaled up if 
			// windows forms window is too large
			Bitmap image = Copy(allBitmap, new Rectangle(index*allBitmap.Height, 0, allBitmap.Height, allBitmap.Height ), argb);
			// The copy is a square whose side is the strip height, starting at index × height. For
			// a 16-pixel high strip, index 3 takes x from 48 to 63. An index past the last frame
			// makes BlitPix throw ArgumentException.
			return image;
		}

        /// <summary>
        /// Gets a system icon, with correct color depth.
        /// </summary>
        /// <param name="index">The index of the icon.</param>
        /// <param name="large">One of small/high, or large/low.</param>
        /// <returns>The icon.</returns>
        private static Bitmap GetSystemIcon(int index, bool large)
        {
            // large picks the 32x32 pair of system strips, otherwise the 16x16 pair. The choice
            // between the PNG and BMP file of that pair is made by GetIcon(string, string, int).
            if (large)
            {
                return GetIcon("Icons.ISESystem_32x32_high.png",
                    "Icons.ISESystem_32x32_low.bmp",index);
            }
            return GetIcon("Icons.ISESystem_16x16_high.png",
                "Icons.ISESystem_16x16_low.bmp",index);
		}

        /// <summary>
        /// Gets a job icon, with correct color depth.
        /// </summary>
        /// <param name="index">The index of the icon.</param>
        /// <param name="large">One of small/high, or large/low.</param>
        /// <returns>The icon.</returns>
        private static Bitmap GetJobIcon(int index, bool large)
		{
			// This works like GetSystemIcon, but uses the job strips.
			if (large)
			{
				return GetIcon("Icons.ISEJob_32x32_high.png",
					           "Icons.ISEJob_32x32_low.bmp",index);
			}
			return GetIcon("Icons.ISEJob_16x16_high.png",
				"Icons.ISEJob_16x16_low.bmp",index);
		}

		/// <summary>
		/// Gets an image rotate job icon, with correct color depth.
		/// </summary>
		/// <param name="index">The index of the icon.</param>
		/// <param name="large">One of small/high, or large/low.</param>
		/// <returns>The icon.</returns>
		private static Bitmap GetImageRotateIcon(int index, bool large)
		{
			// This works like GetSystemIcon, but uses the image rotate strips, the same files
			// added to the All lists.
			if (large)
			{
				return GetIcon("Icons.ImageRotate_32x32_high.png",
					"Icons.ImageRotate_32x32_low.bmp",index);
			}
			return GetIcon("Icons.ImageRotate_16x16_high.png",
				"Icons.ImageRotate_16x16_low.bmp",index);
		}

		/// <summary>
		/// Gets an ISE base icon, with correct color depth.
		/// </summary>
		/// <param name="index">The index of the icon.</param>
		/// <param name="large">One of small/high, or large/low.</param>
		/// <returns>The icon.</returns>
		private static Bitmap GetBaseIcon(int index, bool large)
		{
			// This works like GetSystemIcon, but uses the base strips, which are the first strips
			// added to the All lists.
			if (large)
			{
				return GetIcon("Icons.ISEBase_32x32_high.png",
					"Icons.ISEBase_32x32_low.bmp",index);
			}
			return GetIcon("Icons.ISEBase_16x16_high.png",
				"Icons.ISEBase_16x16_low.bmp",index);
		}

		/// <summary>
		/// Gets an tool icon, with correct color depth.
		/// </summary>
		/// <param name="index">The index of the icon.</param>
		/// <param name="large">One of small/high, or large/low.</param>
		/// <returns>The icon.</returns>
		private static Bitmap GetToolIcon(int index, bool large)
		{
			// This works like GetSystemIcon, but uses the vision tools strips, which also start
			// the Tools and Functions lists.
			if (large)
			{
				return GetIcon("Icons.VisionTools_32x32_high.png",
					"Icons.VisionTools_32x32_low.bmp",index);
			}
			return GetIcon("Icons.VisionTools_16x16_high.png",
				"Icons.VisionTools_16x16_low.bmp",index);
		}

        /// <summary>
        /// Copies an image.
        /// </summary>
        /// <param name="bmpSource">Image to copy.</param>
        /// <param name="rectSource">Bounds of the image to copy.</param>
        /// <param name="argb">True to create the copy with an alpha channel.</param>
        /// <returns>The copy.</returns>
        private static Bitmap Copy(Bitmap bmpSource,
            Rectangle rectSource, bool argb)
        {
            // The destination is a square whose side is bmpSource.Height, whatever the size of
            // rectSource. This fits only because GetIcon always asks for height-by-height slices.
            // A wider rectangle would fail the bounds check in BlitPix.
            Bitmap bmpDest;

            // The format chosen here is passed to BlitPix, which locks both bitmaps in it. GDI+
            // therefore converts the source pixels to this 32-bit layout during the lock, even
            // when the strip was loaded as 24-bit BMP.
            if (argb)
                bmpDest = new Bitmap(bmpSource.Height,
                    bmpSource.Height, PixelFormat.Format32bppArgb);
            else
                bmpDest = new Bitmap(bmpSource.Height,
                    bmpSource.Height, PixelFormat.Format32bppRgb);

            // Point.Empty places the slice at the destination's top-left corner, so the slice
            // fills the whole new square.
            BlitPix(bmpSource, bmpDest, rectSource, Point.Empty,
                bmpDest.PixelFormat);
            return bmpDest;
        }

		/// <summary>
		/// Copies an image.
		/// </summary>
		/// <param name="bmpSource">Image to copy from.</param>
		/// <param name="bmpDest">Image to copy to.</param>
		/// <param name="rectSource">Bounds of the image to copy.</param>
		/// <param name="ptDest">Top left corner for displaying the image.</param>
		/// <param name="format">The 32 bit pixel format used for the copy.</param>
		unsafe static void BlitPix(Bitmap bmpSource, Bitmap bmpDest,
            Rectangle rectSource, Point ptDest, PixelFormat format)
		{
			// The source rectangle must lie fully inside the source bitmap, or ArgumentException
			// is thrown before any bits are locked.
			if (!new Rectangle(Point.Empty, bmpSource.Size).Contains(rectSource))
				throw new ArgumentException("rectSource");
			// The destination region has the source's size at ptDest, and it must also fit inside
			// bmpDest.
			Rectangle rectDest = new Rectangle(ptDest, rectSource.Size);
			if (!new Rectangle(Point.Empty, bmpDest.Size).Contains(rectDest))
				throw new ArgumentException("bmpDest/ptDest");

			// Only the two 32-bit formats are handled, because the loop copies one 4-byte int per
			// pixel. Any other format throws before locking.
			switch (format)
			{
				case PixelFormat.Format32bppRgb:
				case PixelFormat.Format32bppArgb:
				{
					// The source region is locked read-only in the requested format. Its data
					// object is named bmpdataOut, since pixels come out of it.
					BitmapData bmpdataOut =
						bmpSource.LockBits(rectSource, ImageLockMode.ReadOnly, format);
					// The destination region is locked write-only in the same format, so both
					// regions share the 4-byte pixel layout the int copy relies on.
					BitmapData bmpdataIn =
						bmpDest.LockBits(rectDest, ImageLockMode.WriteOnly, format);

					// Scan0 points to the first row of each locked region. Each row pointer then
					// advances by its own Stride, because the stride can differ from width × 4 and
					// can differ between the two bitmaps.
					byte* pbSrcLine = (byte*) bmpdataOut.Scan0.ToPointer();
					byte* pbDstLine = (byte*) bmpdataIn.Scan0.ToPointer();
					for (int y = 0; y < rectDest.Height; y++)
					{
						int* piSrc = (int*) pbSrcLine;
						int* piDst = (int*) pbDstLine;

						// Each row copies exactly Width pixels, so any stride padding in either
						// bitmap is never read or written.
						for (int x = 0; x < rectDest.Width; x++)
						{
							*piDst++ = *piSrc++;
						}
						pbSrcLine += bmpdataOut.Stride;
						pbDstLine += bmpdataIn.Stride;
					}
					// Both bitmaps are unlocked only after the full copy, so GDI+ writes the
					// destination pixels back and the source strip can be locked again by the next
					// GetIcon call.
					bmpSource.UnlockBits(bmpdataOut);
					bmpDest.UnlockBits(bmpdataIn);
					break;
				}

				default:
					throw new ArgumentException("format");
			}
		}

		/// <summary>
		/// Adds an icon or bitmap to an image list, taking into account
		/// the current color depth.
		/// </summary>
		/// <param name="img">Icon or Bitmap to add.</param>
		/// <param name="imageList">Image list to add to.</param>
		public static void AddToImageList(Object img,ImageList imageList)
		{
			// SystemColors.Window is used as the flattening colour, so converted icons match a
			// default window or tree view background.
			AddToImageList(img,imageList,SystemColors.Window);
		}

		/// <summary>
		/// Adds an icon or bitmap to an image list, taking into account
		/// the current color depth.
		/// </summary>
		/// <param name="img">Icon or Bitmap to add.</param>
		/// <param name="imageList">Image list to add to.</param>
		/// <param name="backgroundColor">The background color to use when imageList and img
		/// cannot support alpha blending.</param>
		public static void AddToImageList(Object img,ImageList imageList,Color backgroundColor)
		{
			// Icons are handled first and then return. A Bitmap is added as is, and any other
			// object is ignored without error.
			if (img is Icon)
			{
                // Only 32bppArgb icons need special handling. Icons in any other format are added
                // to the list directly.
                if (Win32.SafeNativeMethods.GetIconFormat((Icon)img) == PixelFormat.Format32bppArgb)
				{
					// The icon is flattened when the list is not 32-bit or visual styles are off.
					// Only a 32-bit list under visual styles receives the alpha icon unchanged.
					if ((imageList.ColorDepth != System.Windows.Forms.ColorDepth.Depth32Bit)
						|| (!IsAlphaAllowed))
					{
						// Must convert
						Size size = imageList.ImageSize;
						Bitmap bitmap;
                        Icon icon = img as Icon;
						// The flattened image is a 24-bit bitmap sized to the list's images, so
						// DrawIcon fills it with backgroundColor and maps transparent pixels to
						// backgroundColor.
						bitmap = new Bitmap(size.Width,imageList.ImageSize.Height,PixelFormat.Format24bppRgb);
						ExplorerImageList.DrawIcon(bitmap,icon,0,0,backgroundColor);
						// The list receives the flattened 24-bit bitmap instead of the icon, so a
						// magenta key or the list's own transparency has no part in how the
						// converted image looks.
						imageList.Images.Add(bitmap);
					}
					else
					{
						imageList.Images.Add((Icon)img);
					}
				}
				else
				{
					imageList.Images.Add((Icon)img);
				}
				return;
			}

			if (img is Bitmap)
			{
				// Bitmaps go in unchanged, whatever their pixel format or the list's colour depth,
				// so callers that need flattening must pass an Icon.
				Bitmap bitmap = (Bitmap)img;
				imageList.Images.Add(bitmap);
			}
		}

		#endregion

		#region IDispose methods

		/// <summary>
		/// Dispose the component.
		/// </summary>
		/// <param name="disposing">True when called from Dispose.</param>
		protected override void Dispose( bool disposing )
		{
			// Child components are disposed only on an explicit Dispose, not from a finalizer.
			// base.Dispose then runs in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region IExtenderProvider Members

		/// <summary>
		/// Return true if the object is a toolbar, tree view or list view.
		/// </summary>
        /// <param name="extendee">The object to check.</param>
        /// <returns>True if the object can be extended.</returns>
		public bool CanExtend(object extendee)
		{
			// Four control types are accepted: the TD.SandBar ToolBar imported under the ToolBar
			// alias, the WinForms TreeView and ListView, and the WinForms ToolBar named in full.
			// Any other object gets no ImageSource property.
			bool b = false;
            if (extendee is ToolBar)
            {
                b = true;
            }
            else if (extendee is System.Windows.Forms.TreeView)
			{
				b = true;
			}
			else if (extendee is System.Windows.Forms.ListView)
			{
				b = true;
			}
			else if (extendee is System.Windows.Forms.ToolBar)
			{
				b = true;
			}
			return b;
		}

		/// <summary>
		/// Gets the associated image type for the specified control, or None for default.
		/// </summary>
		/// <param name="control">The control to look up.</param>
		/// <returns>The image list type of the control.</returns>
		[DefaultValueAttribute(ImageListType.None)]
		public ImageListType GetImageSource(Component control)
		{
			// The designer pairs this method with SetImageSource for the ImageSource property
			// declared by ProvideProperty. A control with no stored entry reports None, which
			// matches the DefaultValue, so the designer treats it as unset.
			ImageListType type = ImageListType.None;

			if( mImageListTypes.ContainsKey(control) )
			{
				type = (ImageListType)mImageListTypes[control];
			}

			return type;
		}

		/// <summary>
		/// Sets the image list type for the specified control.
		/// </summary>
		/// <param name="control">The control to set the image list of.</param>
		/// <param name="type">The image list type.</param>
		public void SetImageSource(Component control,ImageListType type)
		{
			// Each case other than None stores the type, then reads the matching lazy list
			// property, which builds the list on first use. Every control given the same type on
			// this instance shares one ImageList object. A value with no case does nothing.
			switch( type)
			{
				case ImageListType.None:
					// None drops only the mapping, and the image list already assigned to the
					// control stays on it.
					mImageListTypes.Remove(control);
					break;

				// The Hashtable indexer overwrites any earlier type for the same control, so each
				// control holds one mapping at a time.
				case ImageListType.All_16x16:
					// Store the mapping
					mImageListTypes[control] = (object)type;
					// Set the control's image list
					if (control is ToolBar)
					{
						ToolBar tb = control as ToolBar;
						tb.ImageList = this.All_16x16;
					}
                    else if (control is System.Windows.Forms.TreeView)
					{
						System.Windows.Forms.TreeView tv = control as System.Windows.Forms.TreeView;
						tv.ImageList = this.All_16x16;
					}
					else if (control is ListView)
					{
						ListView lv = control as ListView;
						// A list view gets the 16x16 list as its small image list. Every other
						// case below assigns to LargeImageList instead.
						lv.SmallImageList = this.All_16x16;
					}
					else if (control is System.Windows.Forms.ToolBar)
					{
						System.Windows.Forms.ToolBar tb = control as System.Windows.Forms.ToolBar;
						tb.ImageList = this.All_16x16;
					}
					break;

				// The same pattern with the 32x32 list. For a list view it sets LargeImageList and
				// leaves SmallImageList untouched.
				case ImageListType.All_32x32:
					// Store the mapping
					mImageListTypes[control] = (object)type;
					// Set the control's image list
					if (control is ToolBar)
					{
						ToolBar tb = control as ToolBar;
						tb.ImageList = this.All_32x32;
					}
                    else if (control is System.Windows.Forms.TreeView)
					{
						System.Windows.Forms.TreeView tv = control as System.Windows.Forms.TreeView;
						tv.ImageList = this.All_32x32;
					}
					else if (control is ListView)
					{
						ListView lv = control as ListView;
						lv.LargeImageList = this.All_32x32;
					}
					else if (control is System.Windows.Forms.ToolBar)
					{
						System.Windows.Forms.ToolBar tb = control as System.Windows.Forms.ToolBar;
						tb.ImageList = this.All_32x32;
					}
					break;

				// The tools list is assigned like the others. A list view receives it as
				// LargeImageList even though its images are 16x16.
				case ImageListType.Tools_16x16:
					mImageListTypes[control] = (object)type;
					if (control is ToolBar)
					{
						ToolBar tb = control as ToolBar;
						tb.ImageList = this.Tools_16x16;
					}
                    else if (control is System.Windows.Forms.TreeView)
					{
						System.Windows.Forms.TreeView tv = control as System.Windows.Forms.TreeView;
						tv.ImageList = this.Tools_16x16;
					}
					else if (control is ListView)
					{
						ListView lv = control as ListView;
						lv.LargeImageList = this.Tools_16x16;
					}
					else if (control is System.Windows.Forms.ToolBar)
					{
						System.Windows.Forms.ToolBar tb = control as System.Windows.Forms.ToolBar;
						tb.ImageList = this.Tools_16x16;
					}
					break;

				// The controls list follows the same pattern, and a list view again receives it
				// through LargeImageList.
				case ImageListType.Controls_16x16:
					mImageListTypes[control] = (object)type;
					if (control is ToolBar)
					{
						ToolBar tb = control as ToolBar;
						tb.ImageList = this.Controls_16x16;
					}
                    else if (control is System.Windows.Forms.TreeView)
					{
						System.Windows.Forms.TreeView tv = control as System.Windows.Forms.TreeView;
						tv.ImageList = this.Controls_16x16;
					}
					else if (control is ListView)
					{
						ListView lv = control as ListView;
						lv.LargeImageList = this.Controls_16x16;
					}
					else if (control is System.Windows.Forms.ToolBar)
					{
						System.Windows.Forms.ToolBar tb = control as System.Windows.Forms.ToolBar;
						tb.ImageList = this.Controls_16x16;
					}
					break;

				// The 16x16 functions list, with the tools and controls strips at its front, is
				// assigned the same way.
				case ImageListType.Functions_16x16:
					mImageListTypes[control] = (object)type;
					if (control is ToolBar)
					{
						ToolBar tb = control as ToolBar;
						tb.ImageList = this.Functions_16x16;
					}
                    else if (control is System.Windows.Forms.TreeView)
					{
						System.Windows.Forms.TreeView tv = control as System.Windows.Forms.TreeView;
						tv.ImageList = this.Functions_16x16;
					}
					else if (control is ListView)
					{
						ListView lv = control as ListView;
						lv.LargeImageList =	this.Functions_16x16;
					}
					else if (control is System.Windows.Forms.ToolBar)
					{
						System.Windows.Forms.ToolBar tb = control as System.Windows.Forms.ToolBar;
						tb.ImageList = this.Functions_16x16;
					}
					break;

				// The 32x32 functions list follows the same pattern. As in every case here, a
				// control that is none of the four types only gets its mapping stored.
				case ImageListType.Functions_32x32:
					mImageListTypes[control] = (object)type;
					if (control is ToolBar)
					{
						ToolBar tb = control as ToolBar;
						tb.ImageList = this.Functions_32x32;
					}
                    else if (control is System.Windows.Forms.TreeView)
					{
						System.Windows.Forms.TreeView tv = control as System.Windows.Forms.TreeView;
						tv.ImageList = this.Functions_32x32;
					}
					else if (control is ListView)
					{
						ListView lv = control as ListView;
						lv.LargeImageList = this.Functions_32x32;
					}
					else if (control is System.Windows.Forms.ToolBar)
					{
						System.Windows.Forms.ToolBar tb = control as System.Windows.Forms.ToolBar;
						tb.ImageList = this.Functions_32x32;
					}
					break;
			}
		}
		#endregion
	}
}
