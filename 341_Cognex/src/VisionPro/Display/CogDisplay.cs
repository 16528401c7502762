using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;

using Cognex.VisionPro.Interop;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Display.Implementation.Internal;
using Cognex.VisionPro.Display.Implementation.Resources;

using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Text;
using System.Xml;


namespace Cognex.VisionPro.Display
{
    /// <summary>
    /// Displays a single image.
    /// </summary>
    /// <remarks>
    /// This image may be panned (with the mouse or in code), zoomed (with the mouse or in code), and annotated with graphics.
    /// </remarks>
    [AxHost.Clsid("{0c009349-6ef1-11d4-9751-0060089571fc}")]
    [ToolboxItem(true), DesignTimeVisible(true), ToolboxBitmap(typeof(CogDisplay))]
    public partial class CogDisplay : AxHost
    {
        /// <summary>
        /// Empty state flag.
        /// </summary>
        private const System.Int64 Sf0 = (System.Int64)0x0000000000000001;

        /// <summary>
        /// Identifies changes to the AttentionGraphic property.
        /// </summary>
        public const System.Int64 SfAttentionGraphic = (System.Int64)0x0000000000000001;

        /// <summary>
        /// Identifies changes to the AutoFit property.
        /// </summary>
        public const System.Int64 SfAutoFit = (System.Int64)0x0000000000000002;

        /// <summary>
        /// Identifies changes to the BackColor property.
        /// </summary>
        public new const System.Int64 SfBackColor = (System.Int64)0x0000000000000004;

        /// <summary>
        /// Identifies changes to the DrawingEnabled property.
        /// </summary>
        public const System.Int64 SfDrawingEnabled = (System.Int64)0x0000000000000008;

        /// <summary>
        /// Identifies changes to the Enabled property.
        /// </summary>
        public new const System.Int64 SfEnabled = (System.Int64)0x0000000000000010;

        /// <summary>
        /// Identifies changes to the GridColor property.
        /// </summary>
        public const System.Int64 SfGridColor = (System.Int64)0x0000000000000020;

        /// <summary>
        /// Identifies changes to the GridEnabled property.
        /// </summary>
        public const System.Int64 SfGridEnabled = (System.Int64)0x0000000000000040;

        /// <summary>
        /// Identifies changes to the HorizontalScrollBar property.
        /// </summary>
        public const System.Int64 SfHorizontalScrollBar = (System.Int64)0x0000000000000080;

        /// <summary>
        /// Identifies changes to the Image property.
        /// </summary>
        public const System.Int64 SfImage = (System.Int64)0x0000000000000100;

        /// <summary>
        /// Identifies changes to the Image8GreyColorMap index property.
        /// </summary>
        public const System.Int64 SfImage8GreyColorMap = (System.Int64)0x0000000000000200;

        /// <summary>
        /// Identifies changes to the ImagePanAnchor property.
        /// </summary>
        public const System.Int64 SfImagePanAnchor = (System.Int64)0x0000000000000400;

        /// <summary>
        /// Identifies changes to the InteractiveGraphicTipsEnabled property.
        /// </summary>
        public const System.Int64 SfInteractiveGraphicTipsEnabled = (System.Int64)0x0000000000000800;

        /// <summary>
        /// Identifies changes to the LiveDisplayRunning property.
        /// </summary>
        public const System.Int64 SfLiveDisplayRunning = (System.Int64)0x0000000000001000;

        /// <summary>
        /// Identifies changes to the UserDefinedMouseCursor property.
        /// </summary>
        public const System.Int64 SfUserDefinedMouseCursor = (System.Int64)0x0000000000002000;

        /// <summary>
        /// Identifies changes to the MouseMode property.
        /// </summary>
        public const System.Int64 SfMouseMode = (System.Int64)0x0000000000004000;

        /// <summary>
        /// Identifies changes to the MultiSelectionEnabled property.
        /// </summary>
        public const System.Int64 SfMultiSelectionEnabled = (System.Int64)0x0000000000008000;

        /// <summary>
        /// Identifies changes to the PanX property.
        /// </summary>
        public const System.Int64 SfPanX = (System.Int64)0x0000000000010000;

        /// <summary>
        /// Identifies changes to the PanXMax property.
        /// </summary>
        public const System.Int64 SfPanXMax = (System.Int64)0x0000000000020000;

        /// <summary>
        /// Identifies changes to the PanXMin property.
        /// </summary>
        public const System.Int64 SfPanXMin = (System.Int64)0x0000000000040000;

        /// <summary>
        /// Identifies changes to the PanY property.
        /// </summary>
        public const System.Int64 SfPanY = (System.Int64)0x0000000000080000;

        /// <summary>
        /// Identifies changes to the PanYMax property.
        /// </summary>
        public const System.Int64 SfPanYMax = (System.Int64)0x0000000000100000;

        /// <summary>
        /// Identifies changes to the PanYMin property.
        /// </summary>
        public const System.Int64 SfPanYMin = (System.Int64)0x0000000000200000;

        /// <summary>
        /// Identifies changes to the PopupMenu property.
        /// </summary>
        public const System.Int64 SfPopupMenu = (System.Int64)0x0000000000400000;

        /// <summary>
        /// Identifies changes to the RenderEngine property.
        /// </summary>
        public const System.Int64 SfRenderEngine = (System.Int64)0x0000000000800000;

        /// <summary>
        /// Identifies changes to the ScalingMethod property.
        /// </summary>
        public const System.Int64 SfScalingMethod = (System.Int64)0x0000000001000000;

        /// <summary>
        /// Identifies changes to the ScreenImagePanAnchor property.
        /// </summary>
        public const System.Int64 SfScreenPanAnchor = (System.Int64)0x0000000002000000;

        /// <summary>
        /// Identifies changes to the Selection property. 
        /// </summary>
        /// <remarks>
        /// WARNING:  The Display control does _NOT_ raise changed events when the selected graphics change.
        /// </remarks>
        [Obsolete("Warning... The Display does _NOT_ raise changed events when the selected graphics change.")]
        public const System.Int64 SfSelection = (System.Int64)0x0000000004000000;

        /// <summary>
        /// Identifies changes to the SubPixelGridColor property.
        /// </summary>
        public const System.Int64 SfSubPixelGridColor = (System.Int64)0x0000000008000000;

        /// <summary>
        /// Identifies changes to the SubPixelGridEnabled property.
        /// </summary>
        public const System.Int64 SfSubPixelGridEnabled = (System.Int64)0x0000000010000000;

        /// <summary>
        /// Identifies changes to the TouchDistance property.
        /// </summary>
        public const System.Int64 SfTouchDistance = (System.Int64)0x0000000020000000;

        /// <summary>
        /// Identifies changes to the VerticalScrollBar property.
        /// </summary>
        public const System.Int64 SfVerticalScrollBar = (System.Int64)0x0000000040000000;

        /// <summary>
        /// Identifies changes to the Zoom property.
        /// </summary>
        public const System.Int64 SfZoom = (System.Int64)0x0000000080000000;

        /// <summary>
        /// Identifies changes to the MouseWheelMode property.
        /// </summary>
        public const System.Int64 SfMouseWheelMode = (System.Int64)0x0000000100000000;

        /// <summary>
        /// Identifies changes to the MouseWheelSensitivity property.
        /// </summary>
        public const System.Int64 SfMouseWheelSensitivity = (System.Int64)0x0000000200000000;

        /// <summary>
        /// Identifies changes to the Image16GreyColorMap property.
        /// </summary>
        public const System.Int64 SfImage16GreyColorMap = (System.Int64)0x0000000400000000;

        /// <summary>
        /// Identifies changes to the ClearImage16GreyColorMap property.
        /// </summary>
        public const System.Int64 SfClearImage16GreyColorMap = (System.Int64)0x0000000800000000;

        /// <summary>
        /// Identifies changes to the ColorMapPredefined property.
        /// </summary>
        public const System.Int64 SfColorMapPredefined = (System.Int64)0x0000001000000000;

        /// <summary>
        /// Identifies changes to the ColorMapLowerRoiLimit property.
        /// </summary>
        public const System.Int64 SfColorMapLowerRoiLimit = (System.Int64)0x0000002000000000;

        /// <summary>
        /// Identifies changes to the ColorMapUpperRoiLimit property.
        /// </summary>
        public const System.Int64 SfColorMapUpperRoiLimit = (System.Int64)0x0000004000000000;

        /// <summary>
        /// Identifies changes to the ColorMapLowerClipColor property.
        /// </summary>
        public const System.Int64 SfColorMapLowerClipColor = (System.Int64)0x0000008000000000;

        /// <summary>
        /// Identifies changes to the ColorMapUpperClipColor property.
        /// </summary>
        public const System.Int64 SfColorMapUpperClipColor = (System.Int64)0x0000010000000000;

        /// <summary>
        /// Identifies changes to the ClearImage8GreyColorMap property.
        /// </summary>
        public const System.Int64 SfClearImage8GreyColorMap = (System.Int64)0x0000020000000000;

        /// <summary>
        /// Identifies changes to the AutoFitWithGraphics property.
        /// </summary>
		public const System.Int64 SfAutoFitWithGraphics = (System.Int64)0x0000040000000000;

        /// <summary>
        /// Identifies changes to the MaintainImageRegion property.
        /// </summary>
        public const System.Int64 SfMaintainImageRegion = (System.Int64)0x0000080000000000;

        /// <summary>
        /// Identifies changes to whether the visible pixel mask is shown.
        /// </summary>
        public const System.Int64 SfShowVisiblePixelMask = (System.Int64)0x0000100000000000;

        /// <summary>
        /// Identifies changes to the VisiblePixelMaskColor property.
        /// </summary>
        public const System.Int64 SfVisiblePixelMaskColor = (System.Int64)0x0000200000000000;

        /// <summary>
        /// Identifies changes to the Image16RangeColorMap property.
        /// </summary>
        public const System.Int64 SfImage16RangeColorMap = (System.Int64)0x0000400000000000;

        /// <summary>
        /// Identifies changes to the ClearImage16RangeColorMap property.
        /// </summary>
        public const System.Int64 SfClearImage16RangeColorMap = (System.Int64)0x0000800000000000;

        /// <summary>
        /// Identifies changes to the DoubleTapZoomSensitivity property.
        /// </summary>
        public const System.Int64 SfDoubleTapZoomSensitivity = (System.Int64)0x0001000000000000;

        /// <summary>
        /// Identifies changes to the DoubleTapZoomCycleLength property.
        /// </summary>
        public const System.Int64 SfDoubleTapZoomCycleLength = (System.Int64)0x0002000000000000;


        /// <summary>
        /// Start number for derived properties.
        /// </summary>
        protected const System.Int64 SfNextSf = (System.Int64)0x0004000000000000;


        // Members that contain the containers
        private CogStaticGraphicsContainer mStaticContainer;
        private CogInteractiveGraphicsContainer mInterActiveContainer;
        private ICogImage mImage;
        private Cognex.VisionPro.Interop.ICogDisplay_Disp ocx;

        private CogDisplayEventMulticaster eventMulticaster;
        private ConnectionPointCookie cookie;
        private Cursor mUserDefinedMouseCursor;
        private CogDisplayMouseWheelModeConstants mMouseWheelMode;
        private double mMouseWheelSensitivity;

        private double mDblTapZoomSensitivity;
        private int mDblTapZoomCycleLength;
        private int mDblTapZoomCycle;
        private bool mDblTapZoomFlag;//used to suppress SfZoom event from the double tap function
        private double mDblTapCachedPanX;
        private double mDblTapCachedPanY;
        private double mDblTapCachedZoom;
        private bool mPopupMenu;
        private CogDisplayColorMapPredefinedConstants mColorMapPredefined;
        private double mColorMapLowerRoiLimit;
        private double mColorMapUpperRoiLimit;
        private System.Drawing.Color mColorMapLowerClipColor;
        private System.Drawing.Color mColorMapUpperClipColor;
        ArrayList mColormapColors;
        private ToolStripMenuItem mAutoFit;
        private ToolStripMenuItem mAutoFitWithGraphics;
        private ToolStripMenuItem mMaintainImageRegion;

        private System.Drawing.Color mVisiblePixelMaskColor;
        private bool mVisiblePixelMaskEnable;

        private Type mLastImageType;
        private CogImageTypeEncoding mLastImageTypeEncoding;

        private CogDisplayColormapForm mColormapForm;

        /// <summary>
        /// Construct a new CogDisplay.
        /// </summary>
        public CogDisplay()
            : base("0c009349-6ef1-11d4-9751-0060089571fc")
        {
            // Init non shared properties
            mPopupMenu = true;
            // Defaults: wheel zoom with cursor anchoring, two double-tap zoom steps of ×2.5, no
            // colour map, full ROI 0..1 and black clip colours.
            mMouseWheelMode = CogDisplayMouseWheelModeConstants.Zoom1;
            mMouseWheelSensitivity = 1.0;

            mDblTapZoomCycle = 0;
            mDblTapZoomCycleLength = 2;
            mDblTapZoomSensitivity = 2.5;
            mDblTapZoomFlag = false;
            mDblTapCachedPanX = 0.0;
            mDblTapCachedPanY = 0.0;
            mDblTapCachedZoom = 0.0;

            mColorMapPredefined = CogDisplayColorMapPredefinedConstants.None;
            mColorMapLowerRoiLimit = 0.0;
            mColorMapUpperRoiLimit = 1.0;
            mColorMapLowerClipColor = System.Drawing.Color.Black;
            mColorMapUpperClipColor = System.Drawing.Color.Black;
            mVisiblePixelMaskColor = System.Drawing.Color.FromArgb(255, 100, 10, 10);
            mVisiblePixelMaskEnable = true;

            mColormapColors = new ArrayList();

            mLastImageType = null;

            // The menu is built here so its item fields exist before any handler runs.
            InitializeContextMenuStrip();
            this.Disposed += new EventHandler(CogDisplay_Disposed);
        }

        /// <summary>
        /// Tunes the upper and lower ROI limits of the colormap in order to optimize the dynamic range between the defined colors in the colormap. 
        /// </summary>
        public void Tune()
        {
            // The table size follows the image type and encoding. For example, an 8-bit grey image
            // gives 256 entries.
            Tune(MaxPelValueFromImageType(this.Image));
        }

        /// <summary>
        /// Builds a histogram of the current image and sets the ROI limits to the lowest and
        /// highest pixel values present. The result is always a pair of fractions from 0 to 1.
        /// </summary>
        internal unsafe void Tune(int colormapSize)
        {
            // nothing to do if size of colormap is zero
            if (colormapSize == 0)
                return;

            // nothing to do if no valid image
            if (this.Image == null || !this.Image.Allocated)
                return;

            bool valid = false;
            
            // buffer in which to accumulate pel frequenncies
            int[] frequenices = new int[colormapSize];
            for (int i = 0; i < colormapSize; i++)
                frequenices[i] = 0;

            CogImage16Grey img16grey;
            img16grey = this.Image as CogImage16Grey;
            if (img16grey != null)
            {
                // The mask keeps each pixel within the number of entries MaxPelValueFromImageType
                // gives for the same encoding. For example, 0xFFF leaves 12 bits, so at most 4095,
                // below a 4096-entry table.
                ushort mask = 0;

                CogImage16EncodingConstants encoding = img16grey.Encoding;
                if (encoding == CogImage16EncodingConstants.Normal8Bit)
                {
                    mask = 0xFF;
                }
                else if (encoding == CogImage16EncodingConstants.Dicom10bit)
                {
                    mask = 0x3FF;
                }
                else if (encoding == CogImage16EncodingConstants.Dicom12bit)
                {
                    mask = 0xFFF;
                }
                else if (encoding == CogImage16EncodingConstants.Dicom14bit)
                {
                    mask = 0x3FFF;
                }
                else if (encoding == CogImage16EncodingConstants.Dicom16bit)
                {
                    mask = 0xFFFF;
                }
                else
                {
                    // default
                    mask = 0xFFFF;
                }


                valid = true;

                ICogImage16Root i16r = null;
                img16grey.GetRoot(out i16r);

                ICogImage16PixelMemory img16pm = null;

                // Reads the whole image through its root. Stride is counted in pixels here,
                // because it is added to a ushort pointer.
                i16r.GetRawPixelMemory(
                    CogImageDataModeConstants.Read,
                    0,
                    0,
                    img16grey.Width,
                    img16grey.Height,
                    out img16pm);

                IntPtr scan0 = img16pm.Scan0;
                ushort* pdata = (ushort*)scan0.ToPointer();
                ushort pel = 0;

                // The walk is column by column. The index x + y * Stride stays inside each row for
                // any traversal order.
                for (int x = 0; x < img16grey.Width; x++)
                {
                    for (int y = 0; y < img16grey.Height; y++)
                    {
                        pel = (ushort)(pdata[x + y * img16pm.Stride] & mask);
                        frequenices[pel]++;
                    }
                }
                // Releases the raw pixel memory obtained above.
                img16pm.Dispose();
            }

            CogImage8Grey img8grey;
            img8grey = this.Image as CogImage8Grey;
            if (img8grey != null)
            {
                valid = true;

                ICogImage8Root i8r = null;
                img8grey.GetRoot(out i8r);

                ICogImage8PixelMemory img8pm = null;

                // Eight-bit pixels index the 256-entry table directly, so no mask is needed.
                i8r.GetRawPixelMemory(
                    CogImageDataModeConstants.Read,
                    0,
                    0,
                    img8grey.Width,
                    img8grey.Height,
                    out img8pm);

                IntPtr scan0 = img8pm.Scan0;
                byte* pdata = (byte*)scan0.ToPointer();
                byte pel = 0;

                for (int x = 0; x < img8grey.Width; x++)
                {
                    for (int y = 0; y < img8grey.Height; y++)
                    {
                        pel = pdata[x + y * img8pm.Stride];
                        frequenices[pel]++;
                    }
                }
                img8pm.Dispose();
            }

            CogImage16Range img16range;
            img16range = this.Image as CogImage16Range;
            if (img16range != null)
            {
                // Range images are tuned on their grey pixel data, using the same encoding masks
                // as 16-bit grey images.
                CogImage16Grey img16greyofrange = img16range.GetPixelData();
                ushort mask = 0;

                CogImage16EncodingConstants encoding = img16greyofrange.Encoding;
                if (encoding == CogImage16EncodingConstants.Normal8Bit)
                {
                    mask = 0xFF;
                }
                else if (encoding == CogImage16EncodingConstants.Dicom10bit)
                {
                    mask = 0x3FF;
                }
                else if (encoding == CogImage16EncodingConstants.Dicom12bit)
                {
                    mask = 0xFFF;
                }
                else if (encoding == CogImage16EncodingConstants.Dicom14bit)
                {
                    mask = 0x3FFF;
                }
                else if (encoding == CogImage16EncodingConstants.Dicom16bit)
                {
                    mask = 0xFFFF;
                }
                else
                {
                    // default
                    mask = 0xFFFF;
                }


                valid = true;

                ICogImage16Root i16r = null;
                img16greyofrange.GetRoot(out i16r);

                ICogImage16PixelMemory img16pm = null;

                i16r.GetRawPixelMemory(
                    CogImageDataModeConstants.Read,
                    0,
                    0,
                    img16greyofrange.Width,
                    img16greyofrange.Height,
                    out img16pm);

                IntPtr scan0 = img16pm.Scan0;
                ushort* pdata = (ushort*)scan0.ToPointer();
                ushort pel = 0;

                for (int x = 0; x < img16greyofrange.Width; x++)
                {
                    for (int y = 0; y < img16greyofrange.Height; y++)
                    {
                        pel = (ushort)(pdata[x + y * img16pm.Stride] & mask);

                        frequenices[pel]++;
                    }
                }
                img16pm.Dispose();
            }

            // If the image is none of the three supported types, the limits stay unchanged.
            if (!valid)
                return;

            double lowerlimit = 0.0;
            int lower = -1;
            // The search starts at 1, so pixels equal to 0 never set the lower limit. If only
            // zeros are present, the limit stays at 0.0.
            for (int i = 1; i < colormapSize; i++)
            {
                if (frequenices[i] != 0)
                {
                    lower = i;
                    break;
                }
            }

            // For example, with 256 entries and lowest non-zero value 20, the lower limit is 20 /
            // 255 ≈ 0.078.
            if (lower != -1)
                lowerlimit = (double)lower / (double)(colormapSize - 1);

            double higherlimit = 1.0;
            int higher = -1;
            for (int i = colormapSize - 1; i >= 1; i--)
            {
                if (frequenices[i] != 0)
                {
                    higher = i;
                    break;
                }
            }

            // For example, highest value 200 on 256 entries gives 200 / 255 ≈ 0.784.
            if (higher != -1)
                higherlimit = (double)higher / (double)(colormapSize - 1);

            if (higherlimit < lowerlimit || lowerlimit > higherlimit)
            {
                MessageBox.Show(
                CogLocalizer.GetString
                    (typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                    CogDisplayControlsResourceKeys.RkErrorTune),
                CogLocalizer.GetString
                    (typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                    CogDisplayControlsResourceKeys.RkErrorCaption));

                return;
            }

            // Errors from applying the tuned limits are swallowed, so Tune never throws here.
            try
            {
                SetColorMapRoiLimits(lowerlimit, higherlimit);
            }
            catch (Exception)
            {
            }
        }



        /// <summary>
        /// This method initializes the context menu strip for the CogDisplay control.
        /// </summary>
        /// <remarks>
        /// Advanced users may override this method to change the behavior of the context menu strip for the display control.
        /// </remarks>
        protected virtual void InitializeContextMenuStrip()
        {
            this.ContextMenuStrip = new ContextMenuStrip();

            ToolStripMenuItem item = new ToolStripMenuItem(
                CogLocalizer.GetString(
                   typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                   CogDisplayControlsResourceKeys.RkPointer),
                null,
                new EventHandler(OnContextMenuItemPointerClicked),
                "Pointer");
            item.CheckOnClick = true;
            this.ContextMenuStrip.Items.Add(item);

            item = new ToolStripMenuItem(
                CogLocalizer.GetString(
                  typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                  CogDisplayControlsResourceKeys.RkPan),
               null,
               new EventHandler(OnContextMenuItemPanClicked),
               "Pan");
            item.CheckOnClick = true;
            this.ContextMenuStrip.Items.Add(item);

            item = new ToolStripMenuItem(
              CogLocalizer.GetString(
                 typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                 CogDisplayControlsResourceKeys.RkZoomIn),
              null,
              new EventHandler(OnContextMenuItemZoomInClicked),
              "Zoom In");
            item.CheckOnClick = true;
            this.ContextMenuStrip.Items.Add(item);

            item = new ToolStripMenuItem(
             CogLocalizer.GetString(
                typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                CogDisplayControlsResourceKeys.RkZoomOut),
             null,
             new EventHandler(OnContextMenuItemZoomOutClicked),
             "Zoom Out");
            item.CheckOnClick = true;
            this.ContextMenuStrip.Items.Add(item);

            item = new ToolStripMenuItem(
              CogLocalizer.GetString(
                 typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                 CogDisplayControlsResourceKeys.RkTouch),
              null,
              new EventHandler(OnContextMenuItemTouchClicked),
              "Touch");
            item.CheckOnClick = true;
            this.ContextMenuStrip.Items.Add(item);

            this.ContextMenuStrip.Items.Add(new ToolStripSeparator());

            item = new ToolStripMenuItem(
                CogLocalizer.GetString(
                    typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                    CogDisplayControlsResourceKeys.RkPixelGrid),
                null,
                new EventHandler(OnContextMenuItemPixelGridClicked),
                "Pixel Grid");
            item.CheckOnClick = true;
            this.ContextMenuStrip.Items.Add(item);

            item = new ToolStripMenuItem(
                CogLocalizer.GetString(
                    typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                    CogDisplayControlsResourceKeys.RkSubPixelGrid),
                null,
                new EventHandler(OnContextMenuItemSubpixelGridClicked),
                "Subpixel Grid");
            item.CheckOnClick = true;
            this.ContextMenuStrip.Items.Add(item);

            item = new ToolStripMenuItem(
                CogLocalizer.GetString(
                    typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                    CogDisplayControlsResourceKeys.RkShowToolTips),
                null,
                new EventHandler(OnContextMenuItemShowToolTipsClicked),
                "Show Tool Tips");
            item.CheckOnClick = true;
            this.ContextMenuStrip.Items.Add(item);

            item = new ToolStripMenuItem(
              CogLocalizer.GetString(
                     typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                     CogDisplayControlsResourceKeys.RkZoomWheel),
              null,
              new EventHandler(OnContextMenuItemZoomWheelClicked),
              "Zoom Wheel");
            item.CheckOnClick = true;
            this.ContextMenuStrip.Items.Add(item);

            this.ContextMenuStrip.Items.Add(new ToolStripSeparator());

            item = new ToolStripMenuItem(
              CogLocalizer.GetString(
                     typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                     CogDisplayControlsResourceKeys.RkFitImage),
              null,
              new EventHandler(OnContextMenuItemFitImageClicked),
              "Fit Image");
            this.ContextMenuStrip.Items.Add(item);

            item = new ToolStripMenuItem(
              CogLocalizer.GetString(
                     typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                     CogDisplayControlsResourceKeys.RkFitImageAndGraphics),
              null,
              new EventHandler(OnContextMenuItemFitImageGraphicsClicked),
              "Fit Image & Graphics");
            this.ContextMenuStrip.Items.Add(item);

            item = new ToolStripMenuItem(
             CogLocalizer.GetString(
                     typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                     CogDisplayControlsResourceKeys.RkZoom100),
             null,
             new EventHandler(OnContextMenuItemZoom100),
             "Zoom 100%");
            this.ContextMenuStrip.Items.Add(item);

            this.ContextMenuStrip.Items.Add(new ToolStripSeparator());

            item = new ToolStripMenuItem(
                CogLocalizer.GetString(
                     typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                     CogDisplayControlsResourceKeys.RkAutoFit),
                null,
                new EventHandler(OnContextMenuItemAutoFitClicked),
                "Auto Fit Image");
            item.CheckOnClick = true;
            this.mAutoFit = item;
            this.ContextMenuStrip.Items.Add(item);

            item = new ToolStripMenuItem(
                CogLocalizer.GetString(
                         typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                         CogDisplayControlsResourceKeys.RkAutoFitWithGraphics),
                null,
                new EventHandler(OnContextMenuItemAutoFitWithGraphicsClicked),
                "Auto Fit Image With Graphics");
            item.CheckOnClick = true;
            this.mAutoFitWithGraphics = item;
            this.ContextMenuStrip.Items.Add(item);

            item = new ToolStripMenuItem(
                CogLocalizer.GetString(
                         typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                         CogDisplayControlsResourceKeys.RkMaintainImageRegion),
                null,
                new EventHandler(OnContextMenuItemMaintainImageRegionClicked),
                "Maintain Image Region");
            item.CheckOnClick = true;
            this.mMaintainImageRegion = item;
            this.ContextMenuStrip.Items.Add(item);

            this.ContextMenuStrip.Items.Add(new ToolStripSeparator());

            item = new ToolStripMenuItem(
                CogLocalizer.GetString(
                    typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                    CogDisplayControlsResourceKeys.RkColormapMenu),
                null,
                new EventHandler(OnContextMenuItemColormapClicked),
                "Colormap...");
            this.ContextMenuStrip.Items.Add(item);

            item = new ToolStripMenuItem(
                CogLocalizer.GetString(
                    typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                    CogDisplayControlsResourceKeys.RkSaveImage),
                null,
                new EventHandler(OnContextMenuItemSaveImageClicked),
                "Save Image to File...");
            this.ContextMenuStrip.Items.Add(item);

            item = new ToolStripMenuItem(
                CogLocalizer.GetString(
                    typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                    CogDisplayControlsResourceKeys.RkIncreaseTouchDist),
                null,
                new EventHandler(OnContextMenuItemIncreaseTouchDistanceClicked),
                "Increase Touch Distance");
            this.ContextMenuStrip.Items.Add(item);

            item = new ToolStripMenuItem(
                CogLocalizer.GetString(
                    typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                    CogDisplayControlsResourceKeys.RkDecreaseTouchDist),
                null,
                new EventHandler(OnContextMenuItemDecreaseTouchDistanceClicked),
                "Decrease Touch Distance");
            this.ContextMenuStrip.Items.Add(item);
        }

        #region Property wrappers (non-event related methods)
        /// <summary>
        /// The background color of the display.
        /// </summary>
        /// <remarks>
        /// <para>This property indicates the background color behind the image portion of the window.</para>
        /// </remarks>        
        /// <value>
        /// The specified background color.
        /// </value>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(-501)]
        [ComAliasName("System.UInt32")]
        public override System.Drawing.Color BackColor
        {
            get
            {
                // The control's value is used only when its properties are valid; otherwise the
                // base value is returned.
                if (ocx != null && PropsValid()) return GetColorFromOleColor(ocx.BackColor);
                else
                    return base.BackColor;
            }
            set
            {
                // The value is stored in the base class first, so it is still returned while the
                // control is not attached.
                base.BackColor = value;
                if (ocx != null)
                {
                    try
                    {
                        ocx.BackColor = GetOleColorFromColor(value);
                    }
                    catch (System.Exception e)
                    {
                        throw CogInteropMarshal.GetExceptionForInteropException(e);
                    }
                }
            }
        }


        /// <summary>
        /// ColorMapPredefined is a predefined ColorMap.
        /// </summary>
        public virtual CogDisplayColorMapPredefinedConstants ColorMapPredefined
        {
            get { return this.mColorMapPredefined; }
            set
            {
                // Setting the current value again neither rebuilds the list nor raises Changed.
                if (value != this.mColorMapPredefined)
                {
                    this.mColorMapPredefined = value;
                    ColormapSetupPredefined();
                    ColormapRecalculateSet();
                    RaiseOnChanged(this, new CogChangedEventArgs(SfColorMapPredefined));
                }
            }
        }


        /// <summary>
        /// Gets or sets the Lower ROI limit of the ColorMap.
        /// </summary>
        /// <remarks>
        /// The lower ROI limit represents a value of a pixel. Any pixel of the image below this value will be clipped and displayed as the lower color defined in the colormap (default is Black).
        /// </remarks>
        public virtual double ColorMapLowerRoiLimit
        {
            get { return this.mColorMapLowerRoiLimit; }
            set
            {
                if (value < 0.0 || value > 1.0)
                    throw new ArgumentOutOfRangeException(
                    CogLocalizer.GetString(
                    typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                    CogDisplayControlsResourceKeys.RkInvalidColormapRoiLimit1));

                // The lower limit may equal the upper limit but never exceed it. Use
                // SetColorMapRoiLimits to move both limits past each other in one call.
                if (value > this.mColorMapUpperRoiLimit)
                    throw new ArgumentOutOfRangeException(
                    CogLocalizer.GetString(
                    typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                    CogDisplayControlsResourceKeys.RkInvalidColormapRoiLimit2));

                if (value != this.mColorMapLowerRoiLimit)
                {
                    mColorMapLowerRoiLimit = value;
                    ColormapRecalculateSet();
                    RaiseOnChanged(this, new CogChangedEventArgs(SfColorMapLowerRoiLimit));
                }
            }
        }


        /// <summary>
        /// Gets or sets the Upper ROI limit of the ColorMap.
        /// </summary>
        /// <remarks>
        /// The upper ROI limit represents a value of a pixel. Any pixel of the image above this value will be clipped and displayed as the upper color defined in the colormap (default is Black).
        /// </remarks>
        public virtual double ColorMapUpperRoiLimit
        {
            get { return this.mColorMapUpperRoiLimit; }
            set
            {
                if (value < 0.0 || value > 1.0)
                    throw new ArgumentOutOfRangeException(
                    CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                    CogDisplayControlsResourceKeys.RkInvalidColormapRoiLimit1));

                // The upper limit may equal the lower limit but never fall below it.
                if (value < this.mColorMapLowerRoiLimit)
                    throw new ArgumentOutOfRangeException(
                    CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                    CogDisplayControlsResourceKeys.RkInvalidColormapRoiLimit3));

                if (value != this.mColorMapUpperRoiLimit)
                {
                    mColorMapUpperRoiLimit = value;
                    ColormapRecalculateSet();
                    RaiseOnChanged(this, new CogChangedEventArgs(SfColorMapUpperRoiLimit));
                }
            }
        }

        /// <summary>
        /// Sets the lower and upper ROI limits of the ColorMap simultaneously.
        /// </summary>
        public void SetColorMapRoiLimits(double lowerLimit, double upperLimit)
        {
            if (lowerLimit < 0.0 || lowerLimit > 1.0)
                throw new ArgumentOutOfRangeException(
                    CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                    CogDisplayControlsResourceKeys.RkInvalidColormapRoiLimit1));

            if (upperLimit < 0.0 || upperLimit > 1.0)
                throw new ArgumentOutOfRangeException(
                    CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                    CogDisplayControlsResourceKeys.RkInvalidColormapRoiLimit1));

            if (lowerLimit > upperLimit)
                throw new ArgumentOutOfRangeException(
                    CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                    CogDisplayControlsResourceKeys.RkInvalidColormapRoiLimit4));

            // Each limit is set only if it differs, and one event carries the flags of both. If
            // neither limit changes, no event is raised.
            System.Int64 changedFlags = 0;
            bool runRecalc = false;
            if (lowerLimit != mColorMapLowerRoiLimit)
            {
                mColorMapLowerRoiLimit = lowerLimit;
                changedFlags = SfColorMapLowerRoiLimit;
                runRecalc = true;
            }


            if (upperLimit != mColorMapUpperRoiLimit)
            {
                mColorMapUpperRoiLimit = upperLimit;
                changedFlags |= SfColorMapUpperRoiLimit;
                runRecalc = true;
            }

            if (runRecalc)
            {
                ColormapRecalculateSet();
                RaiseOnChanged(this, new CogChangedEventArgs(changedFlags));
            }
        }

        /// <summary>
        /// Gets or sets the color to use below the ROI of the ColorMap.
        /// </summary>
        public virtual System.Drawing.Color ColorMapLowerClipColor
        {
            get { return this.mColorMapLowerClipColor; }
            set
            {
                if (value != this.mColorMapLowerClipColor)
                {
                    mColorMapLowerClipColor = value;
                    ColormapRecalculateSet();
                    RaiseOnChanged(this, new CogChangedEventArgs(SfColorMapLowerClipColor));
                }
            }
        }

        /// <summary>
        /// Gets or sets the color to use above the ROI of the ColorMap.
        /// </summary>
        public virtual System.Drawing.Color ColorMapUpperClipColor
        {
            get { return this.mColorMapUpperClipColor; }
            set
            {
                if (value != this.mColorMapUpperClipColor)
                {
                    mColorMapUpperClipColor = value;
                    ColormapRecalculateSet();
                    RaiseOnChanged(this, new CogChangedEventArgs(SfColorMapUpperClipColor));
                }
            }
        }

        /// <summary>
        /// Sets the lower and upper clip colors of the ColorMap simultaneously.
        /// </summary>
        public void SetColorMapClipColors(System.Drawing.Color lowerColor, System.Drawing.Color upperColor)
        {
            // Both colours are compared first, so a single event reports exactly the colours that
            // changed.
            System.Int64 changedFlags = 0;
            bool runRecalc = false;

            if (lowerColor != mColorMapLowerClipColor)
            {
                mColorMapLowerClipColor = lowerColor;
                changedFlags = SfColorMapLowerClipColor;
                runRecalc = true;
            }

            if (upperColor != mColorMapUpperClipColor)
            {
                mColorMapUpperClipColor = upperColor;
                changedFlags |= SfColorMapUpperClipColor;
                runRecalc = true;
            }

            if (runRecalc)
            {
                ColormapRecalculateSet();
                RaiseOnChanged(this, new CogChangedEventArgs(changedFlags));
            }
        }


        /// <summary>
        /// Read a ColorMap from an XML file.
        /// </summary>
        /// <param name="filename">The name of the XML file containing the ColorMap.</param>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public void ColorMapLoad(string filename)
        {
            // Loading and saving need an image with a colour map: 8-bit grey, 16-bit grey or
            // range. Without one they throw before any file is touched.
            if (mImage == null)
                throw new InvalidOperationException(
                       CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                       CogDisplayControlsResourceKeys.RkNoImageException));

            CogImageTypeEncoding imgType = CalculateImageTypeEncoding(mImage);
            if (imgType == CogImageTypeEncoding.Color24Planar ||
                imgType == CogImageTypeEncoding.None ||
                imgType == CogImageTypeEncoding.Unknown)
                throw new InvalidOperationException(
                       CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                       CogDisplayControlsResourceKeys.RkUnsupportedImageException));

            string savedcolormapString = "";
            try
            {
                savedcolormapString = File.ReadAllText(filename);
            }
            catch (Exception e)
            {
                // File errors are rethrown with the localized message and the system message
                // appended.
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                CogDisplayControlsResourceKeys.RkErrorLoadingColormap) + Environment.NewLine + e.Message);
            }

            ColorMapFromString(savedcolormapString);
        }


        /// <summary>
        /// Save a ColorMap to an XML file.
        /// </summary>
        /// <param name="filename">The name of the XML file to save.</param>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public void ColorMapSave(string filename)
        {
            if (mImage == null)
                throw new InvalidOperationException(
               CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
               CogDisplayControlsResourceKeys.RkNoImageException));

            CogImageTypeEncoding imgType = CalculateImageTypeEncoding(mImage);
            if (imgType == CogImageTypeEncoding.Color24Planar ||
                imgType == CogImageTypeEncoding.None ||
                imgType == CogImageTypeEncoding.Unknown)
                throw new InvalidOperationException(
                       CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                       CogDisplayControlsResourceKeys.RkUnsupportedImageException));

            String colormapString = ColorMapToString();

            try
            {
                File.WriteAllText(filename, colormapString);
            }
            catch (Exception e)
            {
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                CogDisplayControlsResourceKeys.RkErrorSavingColormap) + Environment.NewLine + e.Message);
            }
        }


        /// <summary>
        /// Writes the current ColorMap to an XML string.
        /// </summary>
        /// <returns>A string containing the ColorMap XML.</returns>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string ColorMapToString()
        {
            CogImageTypeEncoding imgType = CalculateImageTypeEncoding(mImage);

            string colormapString = @"<?xml version=""1.0"" encoding=""utf-8"" ?>" + Environment.NewLine;
            colormapString += "<CogDisplayColormap>" + Environment.NewLine;
            colormapString += @"  <Version>1.0</Version>" + Environment.NewLine;
            colormapString += @"  <ColorMapPredefined>" + mColorMapPredefined.ToString() + "</ColorMapPredefined>" + Environment.NewLine;
            // The limits are written with the current culture, and ColorMapFromString parses them
            // with the current culture too. A file therefore reads back correctly under the same
            // culture settings.
            colormapString += @"  <ColorMapLowerRoiLimit>" + mColorMapLowerRoiLimit.ToString() + "</ColorMapLowerRoiLimit>" + Environment.NewLine;
            colormapString += @"  <ColorMapUpperRoiLimit>" + mColorMapUpperRoiLimit.ToString() + "</ColorMapUpperRoiLimit>" + Environment.NewLine;
            // ColorTranslator writes named colours by name and others as #RRGGBB. FromHtml accepts
            // both forms on load. Alpha is not kept.
            colormapString += @"  <ColorMapLowerClipColor>" + ColorTranslator.ToHtml(mColorMapLowerClipColor) + "</ColorMapLowerClipColor>" + Environment.NewLine;
            colormapString += @"  <ColorMapUpperClipColor>" + ColorTranslator.ToHtml(mColorMapUpperClipColor) + "</ColorMapUpperClipColor>" + Environment.NewLine;
            colormapString += @"  <VisiblePixelMaskEnable>" + mVisiblePixelMaskEnable.ToString() + "</VisiblePixelMaskEnable>" + Environment.NewLine;
            colormapString += @"  <VisiblePixelMaskColor>" + ColorTranslator.ToHtml(mVisiblePixelMaskColor) + "</VisiblePixelMaskColor>" + Environment.NewLine;
            // Only Custom maps store their colour table. Predefined maps are rebuilt from their
            // name on load.
            if (mColorMapPredefined == CogDisplayColorMapPredefinedConstants.Custom)
            {
                ArrayList colorMap;
                // The table read matches the image type, in the same order that ColorMapFromString
                // uses when it applies it.
                if (imgType == CogImageTypeEncoding.Grey8)
                    colorMap = GetImage8GreyColorMap();
                else if (Image != null && Image.GetType() == typeof(CogImage16Range))
                    colorMap = GetImage16RangeColorMap();
                else
                    colorMap = GetImage16GreyColorMap();

                if (colorMap != null)
                {
                    colormapString += @"  <Colors>" + Environment.NewLine;
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < colorMap.Count; i++)
                    {
                        System.Drawing.Color color = (System.Drawing.Color)colorMap[i];
                        sb.Append(@"    <Color>");
                        sb.Append(ColorTranslator.ToHtml(color));
                        sb.Append(@"</Color> ");
                        sb.Append(Environment.NewLine);
                    }
                    colormapString += sb.ToString();
                    colormapString += @"  </Colors>" + Environment.NewLine;
                }
            }
            colormapString += "</CogDisplayColormap>" + Environment.NewLine;
            return colormapString;
        }

        /// <summary>
        /// Read a ColorMap from an XML string.
        /// </summary>
        /// <param name="xmlString">A string containing the ColorMap XML.</param>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public void ColorMapFromString(string xmlString)
        {
            CogImageTypeEncoding imgType = CalculateImageTypeEncoding(mImage);

            StringReader stream = new StringReader(xmlString);
            XmlTextReader reader = new XmlTextReader(stream);
            // DTDs are ignored and no resolver is set, so no external entities or files are
            // fetched while parsing.
            reader.DtdProcessing = DtdProcessing.Ignore;
            reader.XmlResolver = null;

            bool doParseColorMapPredefined = false;
            bool doParseColorMapLowerRoiLimit = false;
            bool doParseColorMapUpperRoiLimit = false;
            bool doParseColorMapLowerClipColor = false;
            bool doParseColorMapUpperClipColor = false;
            bool doParseVisiblePixelMaskEnable = false;
            bool doParseVisiblePixelMaskColor = false;
            bool doParseColor = false;
            ArrayList newColorMap = new ArrayList();

            try
            {
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            if (reader.Name == "ColorMapPredefined")
                                doParseColorMapPredefined = true;

                            if (reader.Name == "ColorMapLowerRoiLimit")
                                doParseColorMapLowerRoiLimit = true;

                            if (reader.Name == "ColorMapUpperRoiLimit")
                                doParseColorMapUpperRoiLimit = true;

                            if (reader.Name == "ColorMapLowerClipColor")
                                doParseColorMapLowerClipColor = true;

                            if (reader.Name == "ColorMapUpperClipColor")
                                doParseColorMapUpperClipColor = true;

                            // A Colors element discards any colours collected earlier in the same
                            // document.
                            if (reader.Name == "Colors")
                                newColorMap.Clear();

                            if (reader.Name == "Color")
                                doParseColor = true;

                            if (reader.Name == "VisiblePixelMaskEnable")
                                doParseVisiblePixelMaskEnable = true;

                            if (reader.Name == "VisiblePixelMaskColor")
                                doParseVisiblePixelMaskColor = true;

                            break;

                        case XmlNodeType.Text:
                            // Enum.Parse throws for a name that is not a member of
                            // CogDisplayColorMapPredefinedConstants.
                            if (doParseColorMapPredefined)
                                this.mColorMapPredefined = (CogDisplayColorMapPredefinedConstants)Enum.Parse(typeof(CogDisplayColorMapPredefinedConstants), reader.Value);

                            // A text value is only taken between the matching start and end
                            // element. Whitespace between elements comes as a different node type
                            // and is ignored.
                            if (doParseColorMapLowerRoiLimit)
                            {
                                double d;
                                // An unparsable lower limit falls back to 0 and an unparsable
                                // upper limit to 1. Both are clamped to the range 0..1. The order
                                // of the two limits is not checked here.
                                if (!double.TryParse(reader.Value, out d))
                                    d = 0.0;

                                if (d > 1.0)
                                    d = 1.0;

                                if (d < 0.0)
                                    d = 0.0;

                                // Fields are written directly, not through the property setters,
                                // so the recalculation and the single Changed event run once at
                                // the end.
                                this.mColorMapLowerRoiLimit = d;
                            }

                            if (doParseColorMapUpperRoiLimit)
                            {
                                double d;
                                if (!double.TryParse(reader.Value, out d))
                                    d = 1.0;

                                if (d > 1.0)
                                    d = 1.0;

                                if (d < 0.0)
                                    d = 0.0;

                                this.mColorMapUpperRoiLimit = d;
                            }

                            if (doParseColorMapLowerClipColor)
                                this.mColorMapLowerClipColor = ColorTranslator.FromHtml(reader.Value);

                            if (doParseColorMapUpperClipColor)
                                this.mColorMapUpperClipColor = ColorTranslator.FromHtml(reader.Value);

                            if (doParseColor)
                                newColorMap.Add(ColorTranslator.FromHtml(reader.Value));

                            // These go through the properties and so are forwarded to the control
                            // immediately.
                            if (doParseVisiblePixelMaskEnable)
                                this.VisiblePixelMaskEnable = bool.Parse(reader.Value);

                            if (doParseVisiblePixelMaskColor)
                                this.VisiblePixelMaskColor = ColorTranslator.FromHtml(reader.Value);

                            break;

                        case XmlNodeType.EndElement:
                            if (reader.Name == "ColorMapPredefined")
                                doParseColorMapPredefined = false;

                            if (reader.Name == "ColorMapLowerRoiLimit")
                                doParseColorMapLowerRoiLimit = false;

                            if (reader.Name == "ColorMapUpperRoiLimit")
                                doParseColorMapUpperRoiLimit = false;

                            if (reader.Name == "ColorMapLowerClipColor")
                                doParseColorMapLowerClipColor = false;

                            if (reader.Name == "ColorMapUpperClipColor")
                                doParseColorMapUpperClipColor = false;

                            if (reader.Name == "Color")
                                doParseColor = false;

                            if (reader.Name == "VisiblePixelMaskEnable")
                                doParseVisiblePixelMaskEnable = false;

                            if (reader.Name == "VisiblePixelMaskColor")
                                doParseVisiblePixelMaskColor = false;

                            break;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }


            // The colour list is rebuilt from ColorMapPredefined only after the whole document has
            // been read. Its element order therefore does not matter.
            if (this.mColorMapPredefined != CogDisplayColorMapPredefinedConstants.Custom)
                ColormapSetupPredefined();
            else if (imgType == CogImageTypeEncoding.Grey8)
                SetImage8GreyColorMapInternal(newColorMap);
            else if (Image != null && Image.GetType() == typeof(CogImage16Range))
                SetImage16RangeColorMap(newColorMap);
            else
                SetImage16GreyColorMapInternal(newColorMap);

            // The predefined map is rebuilt and applied to the image only after all fields are
            // set.
            ColormapRecalculateSet();

            // One event reports every field the document may have changed, whether or not each
            // value really changed.
            RaiseOnChanged(this, new CogChangedEventArgs(CogDisplay.SfColorMapPredefined |
                            CogDisplay.SfColorMapLowerRoiLimit |
                            CogDisplay.SfColorMapUpperRoiLimit |
                            CogDisplay.SfColorMapLowerClipColor |
                            CogDisplay.SfColorMapUpperClipColor |
                            CogDisplay.SfShowVisiblePixelMask |
                            CogDisplay.SfVisiblePixelMaskColor));
        }

        /// <summary>
        /// Interpolate from the supplied start color to end color to fill the new color map.
        /// </summary>
        private void ColormapInteropolateColors(ArrayList newColorMap, System.Drawing.Color startColor, System.Drawing.Color endColor, int start, int end)
        {
            // Deltas may be negative. The truncating cast keeps every channel between the two end
            // values, so FromArgb receives values in 0..255.
            int dr = endColor.R - startColor.R;//delta red
            int dg = endColor.G - startColor.G;//delta green
            int db = endColor.B - startColor.B;//delta blue

            double cnt = (double)(end - start);//length of color map fragment to be filled in
            int s = start;//real colormap buf start index

            // i / cnt stays below 1, so a segment never reaches endColor itself; the next segment
            // starts with it. For example, black to white over 64 entries gives red 127 at i = 32
            // (255 * 0.5, truncated).
            for (int i = 0; i < cnt; i++)
            {
                int r = startColor.R + (int)((dr) * (i / cnt));
                int g = startColor.G + (int)((dg) * (i / cnt));
                int b = startColor.B + (int)((db) * (i / cnt));

                newColorMap[s + i] = System.Drawing.Color.FromArgb(r, g, b);
            }
        }

        /// <summary>
        /// Create the color map form the current parameter settings
        /// </summary>
        private void ColormapCreate(ArrayList newColorMap, ArrayList colors, System.Drawing.Color clipLowerColor, System.Drawing.Color clipHigherColor, int start, int end)
        {
            // At least two colours are needed, because the blending path always reads colours[i]
            // and colours[i + 1].
            if (colors.Count < 2)
                throw new InvalidOperationException(
                CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                CogDisplayControlsResourceKeys.RkNeedTwoColorsException));

            // The table always has one entry per possible pixel value of the current image, for
            // example 4096 for a 12-bit encoding. With no image or an unsupported type the size is
            // 0 and newColorMap is left untouched.
            int colormapSize = MaxPelValueFromImageType(mImage);
            if (colormapSize == 0)
                return;

            // Every entry starts as black, so any entry no segment reaches stays black rather than
            // being left unset.
            newColorMap.Clear();
            for (int i = 0; i < colormapSize; i++)
                newColorMap.Add(System.Drawing.Color.Black);

            // Entries below the ROI take the lower clip colour. Entries above it take the upper
            // clip colour at the end of the method.
            for (int i = 0; i < start; i++)
                newColorMap[i] = clipLowerColor;

            // The ROI is inclusive at both ends. For example, start 0 and end 255 cover 256
            // entries.
            int length = end - start + 1;

            // Segment length per colour pair, rounded up by adding 0.5 before rounding. Math.Round
            // rounds halves to even, so with a full 256-entry ROI and five colours this gives
            // Round(256 / 4 + 0.5) = Round(64.5) = 64, not 65.
            int clen = (int)Math.Round((double)length / ((double)colors.Count - 1) + 0.5);
            if (clen == 0)
                clen = 1;//ATT: This may lead to wrong color mapping

            int colorStart = start;
            int colorEnd = start + clen;
            if (colorEnd > colormapSize)
                colorEnd = colormapSize;

            int colorMapLength = (int)Math.Round((double)length / (double)clen);
            // When a segment is shorter than the number of colours, the ROI is too short to blend.
            // Each segment then gets one flat colour from the list, in order. For example, ROI
            // 100..102 with five colours gives length 3 and clen Round(1.25) = 1, so entries 100,
            // 101 and 102 take colours 0, 1 and 2.
            if (clen < colors.Count) ///Interpolate only for a short ROI
            {
                if (colorMapLength > colors.Count)
                    colorMapLength = colors.Count;

                for (int i = 0; i < colorMapLength; i++)
                {
                    for (int j = colorStart; j < colorEnd; j++)
                        newColorMap[j] = colors[i];

                    colorStart = colorEnd;
                    colorEnd = colorStart + clen;
                    if (colorEnd > colormapSize)
                        colorEnd = colormapSize;
                }
            }
            else //Create full colormap
            {

                // With a full ROI of 256 entries and five colours, clen is 64 and colorMapLength
                // is Round(256 / 64) = 4. Pair i is blended over [start + 64i, start + 64(i + 1)),
                // so colours[i + 1] is always read from inside the list.
                for (int i = 0; i < colorMapLength; i++)
                {
                    System.Drawing.Color startColor = (System.Drawing.Color)colors[i];
                    System.Drawing.Color endColor = (System.Drawing.Color)colors[i + 1];

                    ColormapInteropolateColors(newColorMap, startColor, endColor, colorStart, colorEnd);
                    colorStart = colorEnd;
                    colorEnd = colorStart + clen;
                    if (colorEnd > colormapSize)
                        colorEnd = colormapSize;
                }
            }

            // The upper clip region starts just after the inclusive ROI end.
            for (int i = end + 1; i < colormapSize; i++)
                newColorMap[i] = clipHigherColor;
        }

        /// <summary>
        /// Returns the number of entries present in the colormap appropriate for the image type provided.
        /// </summary>
        internal static int MaxPelValueFromImageType(ICogImage image)
        {
            // Number of colour map entries for an image: 256 for 8-bit, 2^bits for the 16-bit
            // encodings, 65536 for an unlisted encoding, and 0 when there is no map.
            if (image == null)
                return 0;

            CogImage16Grey img16grey = image as CogImage16Grey;
            if (img16grey != null)
            {
                CogImage16EncodingConstants encoding = img16grey.Encoding;
                if (encoding == CogImage16EncodingConstants.Normal8Bit)
                {
                    return 256;
                }
                else if (encoding == CogImage16EncodingConstants.Dicom10bit)
                {
                    return 1024;
                }
                else if (encoding == CogImage16EncodingConstants.Dicom12bit)
                {
                    return 4096;
                }
                else if (encoding == CogImage16EncodingConstants.Dicom14bit)
                {
                    return 16384;
                }
                else if (encoding == CogImage16EncodingConstants.Dicom16bit)
                {
                    return 65536;
                }
                else
                {
                    // default
                    return 65536;
                }
            }

            CogImage8Grey img8grey = image as CogImage8Grey;
            if (img8grey != null)
                return 256;

            CogImage16Range imgrange = image as CogImage16Range;
            // Range images use the size for their grey pixel data's encoding.
            if (imgrange != null)
                return MaxPelValueFromImageType(imgrange.GetPixelData());

            return 0;
        }

        /// <summary>
        /// Returns the type and pixel encoding of the image provided.
        /// </summary>
        internal static CogImageTypeEncoding CalculateImageTypeEncoding(ICogImage image)
        {
            // Classifies the image by type and encoding. None means there is no image; Unknown
            // means an unsupported type.
            if (image == null)
                return CogImageTypeEncoding.None;

            CogImage8Grey img8grey = image as CogImage8Grey;
            if (img8grey != null)
                return CogImageTypeEncoding.Grey8;

            CogImage16Grey img16grey = image as CogImage16Grey;
            if (img16grey != null)
            {
                switch (img16grey.Encoding)
                {
                    case CogImage16EncodingConstants.Normal8Bit:
                        return CogImageTypeEncoding.Grey16_8bit;
                    case CogImage16EncodingConstants.Dicom10bit:
                        return CogImageTypeEncoding.Grey16_10bit;
                    case CogImage16EncodingConstants.Dicom12bit:
                        return CogImageTypeEncoding.Grey16_12bit;
                    case CogImage16EncodingConstants.Dicom14bit:
                        return CogImageTypeEncoding.Grey16_14bit;
                    case CogImage16EncodingConstants.Dicom16bit:
                        return CogImageTypeEncoding.Grey16_16bit;
                    default:
                        return CogImageTypeEncoding.Grey16_16bit;
                }
            }

            CogImage16Range img16rg = image as CogImage16Range;
            if (img16rg != null)
            {
                CogImage16Grey g16g = img16rg.GetPixelData();
                switch (g16g.Encoding)
                {
                    case CogImage16EncodingConstants.Normal8Bit:
                        return CogImageTypeEncoding.Range16_8bit;
                    case CogImage16EncodingConstants.Dicom10bit:
                        return CogImageTypeEncoding.Range16_10bit;
                    case CogImage16EncodingConstants.Dicom12bit:
                        return CogImageTypeEncoding.Range16_12bit;
                    case CogImage16EncodingConstants.Dicom14bit:
                        return CogImageTypeEncoding.Range16_14bit;
                    case CogImage16EncodingConstants.Dicom16bit:
                        return CogImageTypeEncoding.Range16_16bit;
                    default:
                        return CogImageTypeEncoding.Range16_16bit;
                }
            }

            CogImage24PlanarColor img24p = image as CogImage24PlanarColor;
            if (img24p != null)
                return CogImageTypeEncoding.Color24Planar;

            return CogImageTypeEncoding.Unknown;
        }

        /// <summary>
        /// Sets up the list of colors for the active predefined colormap. This is invoked when the 
        /// selection is changed or when a colormap is loaded.
        /// </summary>
        private void ColormapSetupPredefined()
        {
            // Fills mColormapColors with the anchor colours that ColormapCreate blends between.
            // None and Custom leave the list empty.
            switch (this.mColorMapPredefined)
            {
                case CogDisplayColorMapPredefinedConstants.None:
                    mColormapColors.Clear();
                    break;

                case CogDisplayColorMapPredefinedConstants.Grey:
                    mColormapColors.Clear();
                    mColormapColors.Add(System.Drawing.Color.Black);
                    mColormapColors.Add(System.Drawing.Color.White);
                    break;

                case CogDisplayColorMapPredefinedConstants.Thermal:
                    mColormapColors.Clear();
                    mColormapColors.Add(System.Drawing.Color.Blue);
                    mColormapColors.Add(System.Drawing.Color.Purple);
                    mColormapColors.Add(System.Drawing.Color.Red);
                    mColormapColors.Add(System.Drawing.Color.Yellow);
                    mColormapColors.Add(System.Drawing.Color.White);
                    break;

                case CogDisplayColorMapPredefinedConstants.Height:
                    mColormapColors.Clear();
                    mColormapColors.Add(System.Drawing.Color.Blue);
                    mColormapColors.Add(System.Drawing.Color.Cyan);
                    mColormapColors.Add(System.Drawing.Color.Yellow);
                    mColormapColors.Add(System.Drawing.Color.Red);
                    break;

                case CogDisplayColorMapPredefinedConstants.Custom:
                    mColormapColors.Clear();
                    break;

                default:
                    break;
            }
        }

        private void ColormapRecalculateSet()
        {
            // Predefined maps are rebuilt from the colour list and pushed to the control. Custom
            // maps are left as the caller set them.
            if (mColorMapPredefined != CogDisplayColorMapPredefinedConstants.None &&
                mColorMapPredefined != CogDisplayColorMapPredefinedConstants.Custom)
            {

                int colormapSize = MaxPelValueFromImageType(mImage);
                if (colormapSize == 0)
                    return;

                ArrayList newColorMap = new ArrayList();

                // ROI limits are fractions from 0 to 1, scaled to table indices and rounded. For
                // example, 0.25 on a 256-entry table gives Round(63.75) = 64.
                int roiLowerLimit = (int)Math.Round(mColorMapLowerRoiLimit * (colormapSize - 1));
                int roiHigherLimit = (int)Math.Round(mColorMapUpperRoiLimit * (colormapSize - 1));
                ColormapCreate(newColorMap, mColormapColors, mColorMapLowerClipColor, mColorMapUpperClipColor, roiLowerLimit, roiHigherLimit);

                // The checks are not exclusive with else, so the image's runtime type decides
                // which map receives the table.
                if (mImage as CogImage16Grey != null)
                    SetImage16GreyColorMapInternal(newColorMap);
                if (mImage as CogImage16Range != null)
                    SetImage16RangeColorMapInternal(newColorMap);
                if (mImage as CogImage8Grey != null)
                    SetImage8GreyColorMapInternal(newColorMap);
            }

            // None removes any map from the control. The Clear methods set ColorMapPredefined only
            // when it is not already None, so calling them from here does not re-enter this
            // branch.
            if (mColorMapPredefined == CogDisplayColorMapPredefinedConstants.None)
            {
                if (mImage as CogImage16Grey != null)
                {
                    System.Collections.ArrayList currentColorMap = GetImage16GreyColorMap();
                    // A null map means the control holds no map, so nothing needs to be cleared.
                    if (currentColorMap != null)
                        ClearImage16GreyColorMap();
                }
                if (mImage as CogImage16Range != null)
                {
                    System.Collections.ArrayList currentColorMap = GetImage16RangeColorMap();
                    if (currentColorMap != null)
                        ClearImage16RangeColorMap();
                }

                if (mImage as CogImage8Grey != null)
                {
                    System.Collections.ArrayList currentColorMap = GetImage8GreyColorMap();
                    if (currentColorMap != null)
                        ClearImage8GreyColorMap();
                }
            }
        }



        /// <summary>
        /// Returns the 24-bit <see cref="System.Drawing.Color"/> for a specified gray value index.
        /// The index values of an Image8GreyColorMap also are called the CGrey values. 
        /// For example, CGrey = x FF (hex) represents white and is colored as defined by the image pixel[i] for a given image.
        /// Note that gray level 255 (hex FF) maps into the color value encoded with x00 (hex) in element 255 of the Image8GreyColormap array—it's denoted as hex 0
        /// to indicate that its true color comes from color value 0.
        /// </summary>
        /// <seealso cref="CogColorConstants"/>
        /// <seealso cref="System.Drawing.Color"/>
        public virtual CogColorConstants GetImage8GreyColorMap(byte greyValue)
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("get_Image8GreyColorMap", ActiveXInvokeKind.MethodInvoke);
            try
            {
                return (CogColorConstants)ocx.get_Image8GreyColorMap(greyValue);
            }
            catch (Exception e)
            {
                throw CogInteropMarshal.GetExceptionForInteropException(e);
            }
        }

        /// <summary>
        /// Gets the <see cref="ArrayList">colors</see> of the 8-bit grayscale color map.
        /// </summary>
        /// <seealso cref="ArrayList"/>
        /// <seealso cref="System.Drawing.Color"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public ArrayList GetImage8GreyColorMap()
        {
            if (ocx != null)
            {
                ArrayList colorMap = new ArrayList();
                int[] temp = null;

                // Returns null instead of an empty list when the control has no map.
                try
                {
                    // Do not use 'get_Image8GreyColorMap' because it will extend CMap to 256 entries (and raise events).
                    // Hence it is not a const function!!!
                    temp = ocx.get_Image8GreyWholeColorMap();
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
                // An empty array from the control means no map is set.
                if (temp.Length == 0) // empty colormap query, return value should be null
                    return null;
                for (int i = 0; i < temp.Length; i++)
                    colorMap.Add(System.Drawing.Color.FromArgb(temp[i]));

                return colorMap;
            }
            else
            {
                throw new InvalidActiveXStateException("GetImage16GreyColormap", ActiveXInvokeKind.PropertyGet);
            }
        }

        /// <summary>
        /// Assigns the specified <see cref="CogColorConstants">color</see> to the specified 8-bit color map index.
        /// </summary>
        /// <seealso cref="CogColorConstants"/>
        /// <seealso cref="System.Drawing.Color"/>
        public virtual void SetImage8GreyColorMap(byte greyValue, CogColorConstants pColor)
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("set_Image8GreyColorMap", ActiveXInvokeKind.MethodInvoke);
            try
            {
                ocx.set_Image8GreyColorMap(greyValue, (Cognex.VisionPro.Interop.CogColorConstants)pColor);
            }
            catch (Exception e)
            {
                throw CogInteropMarshal.GetExceptionForInteropException(e);
            }
        }

        /// <summary>
        /// Sets the 256 grayscale colors of the 8-bit color map.
        /// </summary>
        /// <seealso cref="ArrayList"/>
        /// <seealso cref="System.Drawing.Color"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public void SetImage8GreyColorMap(ArrayList colorMap)
        {
            // Switching to Custom first clears the predefined colour list. Recalculation leaves a
            // Custom map alone, so the map set next is not overwritten.
            ColorMapPredefined = CogDisplayColorMapPredefinedConstants.Custom;
            SetImage8GreyColorMapInternal(colorMap);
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
        /// Clears the color array for 8-bit color maps. 
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public void ClearImage8GreyColorMap()
        {
            if (ocx != null)
            {
                try
                {
                    ocx.ClearImage8GreyColorMap();

                    // Clearing also sets ColorMapPredefined to None. That setter recalculates and
                    // finds the map already empty, so the call does not repeat.
                    if (mColorMapPredefined != CogDisplayColorMapPredefinedConstants.None)
                        ColorMapPredefined = CogDisplayColorMapPredefinedConstants.None;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
            else
            {
                throw new InvalidActiveXStateException("ClearImage8GreyColormap", ActiveXInvokeKind.PropertyGet);
            }
        }


        /// <summary>
        /// Sets the 65536 entry grayscale color map of the 16-bit color map.
        /// </summary>
        /// <seealso cref="ArrayList"/>
        /// <seealso cref="System.Drawing.Color"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public void SetImage16GreyColorMap(ArrayList colorMap)
        {
            ColorMapPredefined = CogDisplayColorMapPredefinedConstants.Custom;
            SetImage16GreyColorMapInternal(colorMap);
        }


        /// <summary>
        /// Gets the <see cref="System.Collections.ArrayList">colors</see> of the 16-bit grayscale ColormapArray colormap.
        /// </summary>
        /// <seealso cref="ArrayList"/>
        /// <seealso cref="System.Drawing.Color"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public ArrayList GetImage16GreyColorMap()
        {
            if (ocx != null)
            {
                ArrayList colorMap = new ArrayList();
                int[] temp = null;
                try
                {
                    temp = ocx.get_Image16GreyColorMap();
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
                if (temp.Length == 0) // empty colormap query, return value should be null
                    return null;
                for (int i = 0; i < temp.Length; i++)
                    colorMap.Add(System.Drawing.Color.FromArgb(temp[i]));

                return colorMap;
            }
            else
            {
                throw new InvalidActiveXStateException("GetImage16GreyColormap", ActiveXInvokeKind.PropertyGet);
            }
        }

        /// <summary>
        /// Clears the <see cref="System.Collections.ArrayList">color</see> array for 16-bit colormaps. 
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public void ClearImage16GreyColorMap()
        {
            if (ocx != null)
            {
                try
                {
                    ocx.ClearImage16GreyColorMap();

                    if (this.mColorMapPredefined != CogDisplayColorMapPredefinedConstants.None)
                        ColorMapPredefined = CogDisplayColorMapPredefinedConstants.None;

                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
            else
            {
                throw new InvalidActiveXStateException("ClearImage16GreyColormap", ActiveXInvokeKind.PropertyGet);
            }
        }



        /// <summary>
        /// Sets the <see cref="System.Collections.ArrayList">colors</see> of the 16-bit colormap which is designed to work with CogImage16Range images.
        /// </summary>
        /// <seealso cref="ArrayList"/>
        /// <seealso cref="System.Drawing.Color"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public void SetImage16RangeColorMap(ArrayList colorMap)
        {
            ColorMapPredefined = CogDisplayColorMapPredefinedConstants.Custom;
            SetImage16RangeColorMapInternal(colorMap);
        }


        /// <summary>
        /// Gets the <see cref="System.Collections.ArrayList">colors</see> of the 16-bit colormap which is designed to work with CogImage16Range images.
        /// </summary>
        /// <seealso cref="ArrayList"/>
        /// <seealso cref="System.Drawing.Color"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public ArrayList GetImage16RangeColorMap()
        {
            if (ocx != null)
            {
                ArrayList colorMap = new ArrayList();
                int[] temp = null;
                try
                {
                    temp = ocx.get_Image16RangeColorMap();
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
                if (temp.Length == 0) // empty colormap query, return value should be null
                    return null;
                for (int i = 0; i < temp.Length; i++)
                    colorMap.Add(System.Drawing.Color.FromArgb(temp[i]));

                return colorMap;
            }
            else
            {
                throw new InvalidActiveXStateException("GetImage16RangeColormap", ActiveXInvokeKind.PropertyGet);
            }
        }

        /// <summary>
        /// Clears the 16-bit <see cref="System.Collections.ArrayList">color</see> map which is designed to work with CogImage16Range images.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public void ClearImage16RangeColorMap()
        {
            if (ocx != null)
            {
                try
                {
                    ocx.ClearImage16RangeColorMap();

                    if (this.mColorMapPredefined != CogDisplayColorMapPredefinedConstants.None)
                        ColorMapPredefined = CogDisplayColorMapPredefinedConstants.None;

                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
            else
            {
                throw new InvalidActiveXStateException("ClearImage16GreyColormap", ActiveXInvokeKind.PropertyGet);
            }
        }


        /// <summary>
        /// The image the display control displays.
        /// </summary>
        /// <value>
        /// <para>The <see cref="ICogImage">image</see> to display.</para>
        /// </value>
        /// <seealso cref="ICogImage"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        [DispId(16859140)]
        public virtual ICogImage Image
        {
            get
            {
                // Returns the cached managed object, not a new wrapper around the control's
                // interop image.
                if (ocx == null)
                    throw new InvalidActiveXStateException("Image", ActiveXInvokeKind.PropertyGet);

                // return cached object rather than an equivalent wrapper created from the interop object.
                return mImage;
            }
            set
            {
                // The image is cached before the control check, so the Image getter returns this
                // value even if forwarding it throws.
                mImage = value;

                if (ocx == null)
                    throw new InvalidActiveXStateException("Image", ActiveXInvokeKind.PropertySet);

                // If the ocx has not yet had an image set in it, don't raise exceptions for display
                // base on no image.
                Cognex.VisionPro.Interop.ICogDisplayNoImageReference_Disp ocxNoImageReference = (Cognex.VisionPro.Interop.ICogDisplayNoImageReference_Disp)ocx;
                // Enabled before the first image is forwarded, so that displaying with no image
                // set does not raise errors.
                if (!ocxNoImageReference.NoImageReferenceEnabled)
                    ocxNoImageReference.NoImageReferenceEnabled = true;

                try
                {
                    ocx.Image = (Cognex.VisionPro.Interop.ICogImage)CogInteropMarshal.GetInteropInterfaceForObject(value);
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }

                // Colour maps are recomputed only when the image type or encoding changes, because
                // the table size and target map depend on them. COM errors from this recomputation
                // are swallowed so that setting the image still succeeds.
                if (mImage != null && (mLastImageType != mImage.GetType() || mLastImageTypeEncoding != CalculateImageTypeEncoding(mImage)))
                {
                    try
                    {
                        ColormapRecalculateSet();
                    }
                    catch (System.Runtime.InteropServices.COMException)
                    {
                    }
                    mLastImageType = mImage.GetType();
                    mLastImageTypeEncoding = CalculateImageTypeEncoding(mImage);
                }

                // Clearing the type makes the next non-null image of any type recompute the map.
                if (mImage == null)
                    mLastImageType = null;
            }
        }


        /// <summary>
        /// Determines whether or not the control displays horizontal scroll bar.
        /// </summary>
        /// <value><p>Specifies whether the control displays a horizontal scroll bar.</p>
        /// <p>Set this property to <strong>true</strong> if the control is to display the horizontal scroll bar.
        /// Set this property to <strong>false</strong> if the control is to not display the horizontal scroll bar.</p></value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(16859141)]
        [DefaultValue(true)]
        public virtual bool HorizontalScrollBar
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("HorizontalScrollBar", ActiveXInvokeKind.PropertyGet);
                try
                {
                    return ocx.HorizontalScrollBar;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }

            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("HorizontalScrollBar", ActiveXInvokeKind.PropertySet);
                try
                {
                    ocx.HorizontalScrollBar = value;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        /// <summary>
        /// Determines whether or not the control displays a vertical scroll bar.
        /// </summary>
        /// <value><p>Specifies whether the control displays a vertical scroll bar.</p>
        /// <p>Set this property to <strong>true</strong> if the control is to display the vertical scroll bar.
        /// Set this property to <strong>false</strong> if the control is not to display the vertical scroll bar.</p></value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(16859142)]
        [DefaultValue(true)]
        public virtual bool VerticalScrollBar
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("VerticalScrollBar", ActiveXInvokeKind.PropertyGet);
                try
                {
                    return ocx.VerticalScrollBar;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }

            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("VerticalScrollBar", ActiveXInvokeKind.PropertySet);
                try
                {
                    ocx.VerticalScrollBar = value;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }


        /// <summary>
        /// Determines whether or not the control displays a context menu.
        /// </summary>
        /// <value><p>Specifies whether the control displays a context menu.</p>
        /// <p>Set this property to <strong>true</strong> if the control is to display the context menu.
        /// Set this property to <strong>false</strong> if the control is to not display the context menu.</p></value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(16859143)]
        public virtual bool PopupMenu
        {
            get
            {
                return mPopupMenu;
            }

            set
            {
                if (mPopupMenu != value)
                {
                    mPopupMenu = value;
                    RaiseOnChanged(this, new CogChangedEventArgs(SfPopupMenu));
                }
            }
        }

        /// <summary>
        /// The horizontal coordinate of the image pan anchor in user units.
        /// </summary>
        /// <value><p>The horizontal coordinate of the image pan anchor in user units.</p></value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false),
        DispId(16859154)]
        public virtual double PanX
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("PanX", ActiveXInvokeKind.PropertyGet);
                try
                {
                    return ocx.PanX;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }

            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("PanX", ActiveXInvokeKind.PropertySet);
                try
                {
                    ocx.PanX = value;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        /// <summary>
        /// The vertical coordinate of the image pan anchor in user units.
        /// </summary>
        /// <value><p>The vertical coordinate of the image pan anchor in user units.</p></value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false),
        DispId(16859155)]
        public virtual double PanY
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("PanY", ActiveXInvokeKind.PropertyGet);
                try
                {
                    return ocx.PanY;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }

            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("PanY", ActiveXInvokeKind.PropertySet);
                try
                {
                    ocx.PanY = value;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        /// <summary>
        /// The ratio of the screen distance traveled to that of the image traveled.
        /// </summary>
        /// <remarks>
        /// <p>This property indicates the ratio of screen X and Y distance to image X and Y distance, respectively.
        /// When it is set to 1, an image pixel maps to a pixel on the display.</p>
        /// <p>The zoom value must be greater than 1.0e-6.</p>
        /// </remarks>
        /// <value><p>The display zoom factor.</p></value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false),
        DispId(16859156)]
        public virtual double Zoom
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("Zoom", ActiveXInvokeKind.PropertyGet);
                try
                {
                    return ocx.Zoom;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }

            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("Zoom", ActiveXInvokeKind.PropertySet);
                try
                {
                    ocx.Zoom = value;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        /// <summary>
        /// Specifies the image interpolation method.
        /// </summary>
        /// <value><p class ="body">Specifies whether pixels are displayed as collections of pixels (replicated)
        /// or are interpolated.</p>
        /// <p class="body">For example, if <b>zoom</b> is set to 2.0, the pixels are each drawn twice as wide and twice
        /// as high as "normal" when replicating.</p></value>
        /// <seealso cref="CogDisplayScalingMethodConstants"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(16859168)]
        public virtual CogDisplayScalingMethodConstants ScalingMethod
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("ScalingMethod", ActiveXInvokeKind.PropertyGet);
                try
                {
                    return (CogDisplayScalingMethodConstants)ocx.ScalingMethod;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }

            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("ScalingMethod", ActiveXInvokeKind.PropertySet);
                try
                {
                    ocx.ScalingMethod = (Cognex.VisionPro.Interop.CogDisplayScalingMethodConstants)value;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        /// <summary>
        /// Whether or not the control can draw backgrounds.
        /// </summary>
        /// <remarks>
        /// <p>The images are not affected by this command. Also, any display processing already in progress is
        /// not interrupted, but any ensuing display commands are ignored while <b>DrawingEnabled</b>
        /// is set to <b>false</b>. </p>
        /// </remarks>
        /// <value><p>Whether or not the control can draw backgrounds.</p></value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false),
        DispId(16859150)]
        public virtual bool DrawingEnabled
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("DrawingEnabled", ActiveXInvokeKind.PropertyGet);
                try
                {
                    return ocx.DrawingEnabled;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }

            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("DrawingEnabled", ActiveXInvokeKind.PropertySet);
                try
                {
                    ocx.DrawingEnabled = value;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        /// <summary>
        /// Indicates the mode for mouse interaction with the display.
        /// </summary>
        /// <remarks>
        /// Indicates the mode for mouse interaction with the display
        /// <p>The <strong>MouseMode</strong> property may be set to one of the following to indicate
        /// the mode for mouse interaction with the display.</p>
        /// <p>Choose <strong>Pointing Mode</strong> to enable the mouse to select a graphic
        /// or to change the selected graphic.</p>
        /// <p>Choose <strong>Pan mode</strong> to enable the mouse to pan within the window.</p>
        /// <p>Choose <strong>Zoom-In Mode</strong> to enable the mouse to zoom into images inside the window.</p>
        /// <p>Choose <strong>Zoom-Out Mode</strong> to enable the mouse to zoom out onto images within the window.</p>
        /// <p>Choose <strong>Touch Mode</strong> to enable the mouse to pan or zoom, depending on the motion;
        /// a single click pans the image, and a double-click zooms in by the current X and Y scales
        /// using the <b>TouchDistance</b> property.</p>
        /// <p>The region below the mouse pointer in the window is used for the zoom and pan tools. The anchor point does not change if
        /// the mouse is held down while moving the mouse because the anchor point is defined to be the place the mouse was clicked.
        /// Multiple zooms also may be acquired by rapidly successively clicking on the zoom tool.</p>
        /// </remarks>
        /// <value><p>Indicates the mouse mode.</p></value>
        /// <seealso cref="CogDisplayMouseModeConstants"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false),
        DispId(16859165)]
        public virtual CogDisplayMouseModeConstants MouseMode
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("MouseMode", ActiveXInvokeKind.PropertyGet);
                return (CogDisplayMouseModeConstants)ocx.MouseMode;
            }

            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("MouseMode", ActiveXInvokeKind.PropertySet);
                try
                {
                    ocx.MouseMode = (Cognex.VisionPro.Interop.CogDisplayMouseModeConstants)value;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        /// <summary>
        /// Indicates how the mouse scroll wheel interacts with the display.
        /// </summary>
        /// <value><p>Indicates how the mouse scroll wheel interacts with the display.</p></value>
        public virtual CogDisplayMouseWheelModeConstants MouseWheelMode
        {
            get
            {
                return mMouseWheelMode;
            }

            set
            {
                if (value != mMouseWheelMode)
                {
                    mMouseWheelMode = value;
                    RaiseOnChanged(this, new CogChangedEventArgs(SfMouseWheelMode));
                }
            }
        }

        /// <summary>
        /// Specifies the mouse scroll wheel sensitivity.
        /// </summary>
        /// <value><p>Specifies the mouse scroll wheel sensitivity.</p></value>
        public virtual double MouseWheelSensitivity
        {
            get
            {
                return mMouseWheelSensitivity;
            }

            set
            {
                // Zero is allowed and makes the wheel factor 1, so the wheel does not zoom.
                if (value < 0)
                    throw new ArgumentOutOfRangeException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                                                          CogDisplayControlsResourceKeys.RkInvalidSensitivity));
                if (value != mMouseWheelSensitivity)
                {
                    mMouseWheelSensitivity = value;
                    RaiseOnChanged(this, new CogChangedEventArgs(SfMouseWheelSensitivity));
                }
            }
        }


        /// <summary>
        /// Specifies the double tap zoom sensitivity.
        /// </summary>
        /// <value><p>Specifies the double tap zoom sensitivity.</p></value>
        public virtual double DoubleTapZoomSensitivity
        {
            get
            {
                return mDblTapZoomSensitivity;
            }

            set
            {
                // Values of 1 or less would not zoom in, so they are rejected.
                if (value <= 1.0)
                    throw new ArgumentOutOfRangeException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                                                          CogDisplayControlsResourceKeys.RkInvalidDoubleTapZoomSensitivity));
                if (value != mDblTapZoomSensitivity)
                {
                    mDblTapZoomSensitivity = value;
                    RaiseOnChanged(this, new CogChangedEventArgs(SfDoubleTapZoomSensitivity));
                }
            }
        }

        /// <summary>
        /// Specifies the double tap zoom cycle length.
        /// </summary>
        /// <value><p>Specifies the double tap zoom cycle length.</p></value>
        public virtual int DoubleTapZoomCycleLength
        {
            get
            {
                return mDblTapZoomCycleLength;
            }

            set
            {
                // The cycle needs at least one zoom step before the restore.
                if (value < 1)
                    throw new ArgumentOutOfRangeException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                                                          CogDisplayControlsResourceKeys.RkInvalidDoubleTapZoomCycleLength));
                if (value != mDblTapZoomCycleLength)
                {
                    mDblTapZoomCycleLength = value;
                    RaiseOnChanged(this, new CogChangedEventArgs(SfDoubleTapZoomCycleLength));
                }
            }
        }


        /// <summary>
        /// Whether or not the display is in the midst of displaying a Live Source.
        /// </summary>
        /// <remarks>
        /// <p> This state remains until the display has finished processing and all images
        /// in the stack have been completely drawn on the screen. If it is true and you attempt to stop the
        /// search, processing terminates but the image currently being drawn will not be interrupted. Note that
        /// you should only rely on the value of this flag from within the same thread/context as where the
        /// <b>LiveDisplayStart</b> call was made.</p>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false),
        DispId(16859178)]
        public virtual bool LiveDisplayRunning
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("LiveDisplayRunning", ActiveXInvokeKind.PropertyGet);
                try
                {
                    return ocx.LiveDisplayRunning;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        /// <summary>
        /// Specifies the minimum pan value allowed.
        /// </summary>
        /// <value><p>Specifies the minimum pan value allowed.</p></value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false),
        DispId(16859187)]
        public virtual double PanXMin
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("PanXMin", ActiveXInvokeKind.PropertyGet);
                try
                {
                    return ocx.PanXMin;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        /// <summary>
        /// Specifies the maximum pan value allowed.
        /// </summary>
        /// <value><p>Specifies the maximum pan value allowed.</p></value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false),
        DispId(16859189)]
        public virtual double PanXMax
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("PanXMax", ActiveXInvokeKind.PropertyGet);
                try
                {
                    return ocx.PanXMax;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        /// <summary>
        /// Specifies the minimum pan value allowed.
        /// </summary>
        /// <value><p>Specifies the minimum pan value allowed.</p></value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false),
        DispId(16859190)]
        public virtual double PanYMin
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("PanYMin", ActiveXInvokeKind.PropertyGet);
                try
                {
                    return ocx.PanYMin;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        /// <summary>
        /// Specifies the maximum pan value allowed.
        /// </summary>
        /// <value><p>Specifies the maximum pan value allowed.</p></value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false),
        DispId(16859191)]
        public virtual double PanYMax
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("PanYMax", ActiveXInvokeKind.PropertyGet);
                try
                {
                    return ocx.PanYMax;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        /// <summary>
        /// Indicates the render engine to use.
        /// </summary>
        /// <value><p>Indicates the render engine to use.</p></value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false),
        DispId(16859174)]
        public virtual CogRenderEngineConstants RenderEngine
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("RenderEngine", ActiveXInvokeKind.PropertyGet);
                try
                {
                    string prog = ocx.RenderEngine;
                    // Both the plain and the ".1" ProgID are accepted on read, but the setter
                    // always writes the ".1" form.
                    if (prog == "Cognex.CogGDIRenderEngine" || prog == "Cognex.CogGDIRenderEngine.1")
                    {
                        return CogRenderEngineConstants.CogGDIRenderEngine;
                    }
                    else if (prog == "Cognex.CogRenderEngine" || prog == "Cognex.CogRenderEngine.1")
                    {
                        return CogRenderEngineConstants.CogRenderEngine;
                    }
                    else
                    {
                        throw new System.MissingFieldException("Invalid return value: " + prog);
                    }
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }

            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("RenderEngine", ActiveXInvokeKind.PropertySet);
                try
                {
                    if (value == CogRenderEngineConstants.CogGDIRenderEngine)
                    {
                        ocx.RenderEngine = "Cognex.CogGDIRenderEngine.1";
                    }
                    else if (value == CogRenderEngineConstants.CogRenderEngine)
                    {
                        ocx.RenderEngine = "Cognex.CogRenderEngine.1";
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("Invalid argument");
                    }
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="CogCoordinateSpaceTree">UserDisplayTree</see>.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false),
        DispId(16859258)]
        public virtual CogCoordinateSpaceTree UserDisplayTree
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("UserDisplayTree", ActiveXInvokeKind.PropertyGet);
                try
                {
                    return (CogCoordinateSpaceTree)CogInteropMarshal.GetObjectForInteropInterface(ocx.UserDisplayTree);
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="CogCoordinateSpaceTree">UserPixelTree</see>.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false),
        DispId(16859259)]
        public virtual CogCoordinateSpaceTree UserPixelTree
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("UserPixelTree", ActiveXInvokeKind.PropertyGet);
                try
                {
                    return (CogCoordinateSpaceTree)CogInteropMarshal.GetObjectForInteropInterface(ocx.UserPixelTree);
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        /// <summary>
        /// Whether or not the control shows a grid.
        /// </summary>
        /// <remarks>
        /// <p>This grid is only displayed when <b>GridColor</b> is visible over the BackColor (not equal to
        /// <b>BackColor</b>). This grid is an XY grid with interval 1.0 that originates at the XY origin of the
        /// user space.</p>
        /// </remarks>
        /// <value><p>Whether or not the control shows a grid.</p></value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(16859183)]
        public virtual bool GridEnabled
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("GridEnabled", ActiveXInvokeKind.PropertyGet);
                try
                {
                    return ocx.GridEnabled;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }

            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("GridEnabled", ActiveXInvokeKind.PropertySet);
                try
                {
                    ocx.GridEnabled = value;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        /// <summary>
        /// The color of the grid (if enabled).
        /// </summary>
        /// <value><p>The color of the grid (if enabled).</p></value>
        /// <seealso cref="System.Drawing.Color"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(16859181)]
        [ComAliasName("System.UInt32")]
        public virtual System.Drawing.Color GridColor
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("GridColor", ActiveXInvokeKind.PropertyGet);
                try
                {
                    return GetColorFromOleColor(ocx.GridColor);
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }

            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("GridColor", ActiveXInvokeKind.PropertySet);
                try
                {
                    ocx.GridColor = GetOleColorFromColor(value);
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        /// <summary>
        /// Whether or not the control shows a subpixel grid.
        /// </summary>
        /// <remarks>
        /// This sub-pixel grid is only displayed when <strong>SubPixelGridColor</strong> is visible over
        /// the BackColor (not equal to <strong>BackColor</strong>). The topmost sub-pixel horizontal line
        /// and vertical line below the image display origin take their definitions from
        /// the <strong>ScalingRatio</strong> and <strong>UprightMagX</strong> and <strong>UprightMagY</strong>
        /// properties of the coordinate system for which the controls origin is transformed to the root systems origin.
        /// The sub-pixel grid originates at the X and Y origin of the CogGraphicCollection
        /// of the Image for imaging
        /// device data in relative standard units.
        /// </remarks>
        /// <value><p>Whether or not the control shows a subpixel grid.</p></value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(16859184)]
        public virtual bool SubPixelGridEnabled
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("SubPixelGridEnabled", ActiveXInvokeKind.PropertyGet);
                try
                {
                    return ocx.SubPixelGridEnabled;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }

            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("SubPixelGridEnabled", ActiveXInvokeKind.PropertySet);
                try
                {
                    ocx.SubPixelGridEnabled = value;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        /// <summary>
        /// The color of the subpixel grid (if enabled).
        /// </summary>
        /// <value><p>The color of the subpixel grid (if enabled).</p></value>
        /// <seealso cref="System.Drawing.Color"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(16859182)]
        [ComAliasName("System.UInt32")]
        public virtual System.Drawing.Color SubPixelGridColor
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("SubPixelGridColor", ActiveXInvokeKind.PropertyGet);
                try
                {
                    return GetColorFromOleColor(ocx.SubPixelGridColor);
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }

            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("SubPixelGridColor", ActiveXInvokeKind.PropertySet);
                try
                {
                    ocx.SubPixelGridColor = GetOleColorFromColor(value);
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        /// <summary>
        /// Gets the container of static graphics in the display.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false),
        DispId(16859193)]
        public virtual CogStaticGraphicsContainer StaticGraphics
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("StaticGraphics", ActiveXInvokeKind.PropertyGet);
                try
                {
                    // Determine if our private object is valid (Usually, it is...)
                    // Then return with it...
                    if (mStaticContainer == null)
                        mStaticContainer = new CogStaticGraphicsContainer((CogStaticGraphicsContainerClass)(ocx.StaticGraphics));
                    return (CogStaticGraphicsContainer)mStaticContainer;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        /// <summary>
        /// Gets the container of interactive graphics in the display.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false),
        DispId(16859192)]
        public virtual CogInteractiveGraphicsContainer InteractiveGraphics
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("InteractiveGraphics", ActiveXInvokeKind.PropertyGet);
                try
                {
                    if (mInterActiveContainer == null)
                        mInterActiveContainer = new CogInteractiveGraphicsContainer((CogInteractiveGraphicsContainerClass)(ocx.InteractiveGraphics));
                    return (CogInteractiveGraphicsContainer)mInterActiveContainer;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the distance in pixels from an item that the mouse need to move when the mouse button is pressed.
        /// </summary>
        /// <value><p>The distance for an item to travel when touched.</p></value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(16859171)]
        public virtual int TouchDistance
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("TouchDistance", ActiveXInvokeKind.PropertyGet);
                try
                {
                    return ocx.TouchDistance;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }

            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("TouchDistance", ActiveXInvokeKind.PropertySet);
                try
                {
                    ocx.TouchDistance = value;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        /// <summary>
        /// Specifies whether or not the display provides information about an interactive
        /// graphic when the mouse button is held over the graphic.
        /// </summary>
        /// <remarks>
        /// <p>This does <b>NOT</b> drive whether the tip is displayed. Instead, it will
        /// merely enable or disable the "reason" given by the user to enable tips to be
        /// displayed.</p>
        /// </remarks>
        /// <value><p>Whether or not the display provides information when appropriate.</p></value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(16859196)]
        public virtual bool InteractiveGraphicTipsEnabled
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("InteractiveGraphicTipsEnabled", ActiveXInvokeKind.PropertyGet);
                try
                {
                    return ocx.InteractiveGraphicTipsEnabled;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }

            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("InteractiveGraphicTipsEnabled", ActiveXInvokeKind.PropertySet);
                try
                {
                    ocx.InteractiveGraphicTipsEnabled = value;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        /// <summary>
        /// Determines if more than one graphic may be selected at any given time.
        /// </summary>
        /// <remarks>
        /// <p>Determines if the display can permit multiple selections or if only one graphic may be
        /// selected at any given time.</p>
        /// </remarks>
        /// <value><p>Specifies whether or not the display allows more than one graphic to be selected.</p></value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(16859172)]
        public virtual bool MultiSelectionEnabled
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("MultiSelectionEnabled", ActiveXInvokeKind.PropertyGet);
                try
                {
                    return ocx.MultiSelectionEnabled;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }

            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("MultiSelectionEnabled", ActiveXInvokeKind.PropertySet);
                try
                {
                    ocx.MultiSelectionEnabled = value;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        /// <summary>
        /// Returns a collection of graphics that were last passed to the control but are not now being displayed.
        /// </summary>
        /// <remarks>
        /// <p>Returns a collection of graphics that were last displayed but are not currently being displayed.
        /// This might happen if the same graphic is passed to different displays.</p>
        /// <p>If a graphic is added to a display, and then it is later deleted from the specified collection,
        /// the graphic will not be removed from the display. When it is identified in the <b>LostAndFound</b> collection,
        /// it may be readded to that collection and be displayed there again.</p>
        /// <p>The graphics that are lost should be drawn when <b>Display.Draw</b> is executed, if any not disabled.
        /// The candidates should also not be pointing. If they are pointing when they are dropped,
        /// they may no longer be. Hence, it is necessary to evaluate whether or not these graphics are
        /// solely displayed on the control.</p></remarks>
        /// <value><p>The array of lost graphics.</p></value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false),
        DispId(16859195)]
        public virtual CogGraphicCollection LostAndFound
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("LostAndFound", ActiveXInvokeKind.PropertyGet);
                try
                {
                    return (CogGraphicCollection)CogInteropMarshal.GetObjectForInteropInterface(ocx.LostAndFound);
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        /// <summary>
        /// Returns the collection of selected graphics.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false),
        DispId(16859214)]
        public virtual CogGraphicInteractiveCollection Selection
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("Selection", ActiveXInvokeKind.PropertyGet);
                try
                {
                    return (CogGraphicInteractiveCollection)CogInteropMarshal.GetObjectForInteropInterface(ocx.Selection);
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        #region Attention Graphic
        /// <summary>
        /// A reserved graphic pointer.
        /// </summary>
        /// <remarks>
        /// Upon image deletion and invalidation, the results are cleared.
        /// </remarks>
        /// <value>The active attention graphic.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false),
        DispId(16859241)]
        public virtual ICogGraphicInteractive AttentionGraphic
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("AttentionGraphic", ActiveXInvokeKind.PropertyGet);
                try
                {
                    return (ICogGraphicInteractive)CogInteropMarshal.GetObjectForInteropInterface(ocx.AttentionGraphic);
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }
        #endregion

        #region Methods wrappers (standard stuff)
        /// <summary>
        /// Determines the enabling method for the control.
        /// </summary>
        /// <value><p class="body">When <strong>True</strong>, the control is fully active and responds
        /// to the user. When <strong>false</strong>, the control does not respond to the user.</p>
        /// </value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(16859267)]
        public override bool Enabled
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("CtlEnabled", ActiveXInvokeKind.PropertyGet);
                try
                {
                    return ocx.Enabled;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }

            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("CtlEnabled", ActiveXInvokeKind.PropertySet);
                try
                {
                    ocx.Enabled = value;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }
        #endregion

        /// <summary>
        /// If this is true then a user drag pan or zoom will auto fit the image
        /// </summary>
        /// <HowTo>
        /// True: Enables auto panning and zooming when (re)drawing an image.
        /// False: Does not auto pan and zoom when drawing the image
        /// </HowTo>
        /// <remarks>
        /// This is used for maintaining a pan and zoom level that has been adusted by the user.
        /// </remarks>
        /// <value>
        /// <p class="body">
        /// True: Enables auto panning and zooming when (re)drawing an image.
        /// False: Does not auto pan and zoom when drawing the image.
        /// </p>
        /// </value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(16859268)]
        public virtual bool AutoFit
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("AutoFit", ActiveXInvokeKind.PropertyGet);
                try
                {
                    return ocx.AutoFit;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }

            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("AutoFit", ActiveXInvokeKind.PropertySet);
                try
                {
                    ocx.AutoFit = value;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }


        /// <summary>
        /// Whether or not to 'auto fit' the display contents to render the image and graphics
        /// </summary>
        /// <value>
        /// True: it will 'auto fit' the display contents to render the image and graphics
        /// False: it will not fit the display contents to render the image and graphics.
        /// </value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(16859281)]
        public virtual bool AutoFitWithGraphics
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("AutoFitWithGraphics", ActiveXInvokeKind.PropertyGet);
                try
                {
                    return ocx.AutoFitWithGraphics;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }

            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("AutoFitWithGraphics", ActiveXInvokeKind.PropertySet);
                try
                {
                    ocx.AutoFitWithGraphics = value;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        /// <summary>
        /// Whether or not to preserve the image's zoom while drawing the display
        /// </summary>
		/// <value>
        /// True: it will preserve the image's zoomwhile drawing the display
        /// False: it will not preserve the image's zoom while drawing the display.
        /// </value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(16859282)]
        public virtual bool MaintainImageRegion
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("MaintainZoom", ActiveXInvokeKind.PropertyGet);
                try
                {
                    return ocx.MaintainZoom;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }

            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("MaintainZoom", ActiveXInvokeKind.PropertySet);
                try
                {
                    ocx.MaintainZoom = value;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        /// <summary>
        /// Sets the cursor used by the display when in CogDisplayMouseModeConstants.UserDefined
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Cursor UserDefinedMouseCursor
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("get_MouseCursor", ActiveXInvokeKind.MethodInvoke);
                try
                {
                    return mUserDefinedMouseCursor;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("set_MouseCursor", ActiveXInvokeKind.MethodInvoke);
                try
                {
                    // The field is updated only after the control accepts the cursor.
                    ocx[CogDisplayMouseCursorConstants.cogDisplayMouseCursorUserDefined] = CogInteropMarshal.GetPictureForCursor(value);
                    mUserDefinedMouseCursor = value;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }


        /// <summary>
        /// Shows the visiblepixelmask after computing the colormap. 
        /// </summary>
        /// <value>
        /// True: Shows the visiblepixelmask after computing the colormap. 
        /// False: Does not show the visiblepixelmask.
        /// </value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool VisiblePixelMaskEnable
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowVisiblePixelMask", ActiveXInvokeKind.PropertyGet);

                try
                {
                    return ocx.VisiblePixelMaskEnable;
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }

            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowVisiblePixelMask", ActiveXInvokeKind.PropertySet);

                try
                {
                    // Only changes are forwarded. The field starts at true and is not read back
                    // from the control.
                    if (mVisiblePixelMaskEnable != value)
                    {
                        mVisiblePixelMaskEnable = value;
                        ocx.VisiblePixelMaskEnable = mVisiblePixelMaskEnable;
                    }
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        /// <summary>
        /// Sets the color used to show the visible pixel mask. 
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.Drawing.Color VisiblePixelMaskColor
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("VisiblePixelMaskColor", ActiveXInvokeKind.PropertyGet);

                try
                {
                    return Uint2Color(ocx.VisiblePixelMaskColor);
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }

            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("VisiblePixelMaskColor", ActiveXInvokeKind.PropertySet);

                try
                {
                    if (mVisiblePixelMaskColor != value)
                    {
                        mVisiblePixelMaskColor = value;
                        ocx.VisiblePixelMaskColor = Color2Uint(mVisiblePixelMaskColor);
                    }
                }
                catch (Exception e)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }

        #endregion

        #region Events
        /// <summary>
        /// Fires when a user clicks on the Key.
        /// </summary>
        /// <param name="sender"><strong>System.Object</strong></param>
        /// <param name="e"><strong>System.Windows.Forms.KeyEventArgs</strong></param>
        [Category("Key"), Description("Occurs when a key is first pressed.")]
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public event System.Windows.Forms.KeyEventHandler KeyDown;

        /// <summary>
        /// Fires when a user releases the Key.
        /// </summary>
        /// <param name="sender"><strong>System.Object</strong></param>
        /// <param name="e"><strong>System.Windows.Forms.KeyEventArgs</strong></param>
        [Category("Key"), Description("Occurs when a key is released.")]
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public new event System.Windows.Forms.KeyEventHandler KeyUp;

        /// <summary>
        /// Fires when a user completes the pressing of the Key.
        /// </summary>
        /// <param name="sender"><strong>System.Object</strong></param>
        /// <param name="e"><strong>System.Windows.Forms.KeyPressEventArgs</strong></param>
        [Category("Key"), Description("Occurs after the user is finished pressing a key.")]
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public new event System.Windows.Forms.KeyPressEventHandler KeyPress;

        /// <summary>
        /// Indicate that an interactive graphic that was being stretched or moved has finished that operation.
        /// </summary>
        /// <remarks>
        /// <p>This event is FIRED__after__the stretching or moving operation has been completed.</p>
        /// </remarks>
        /// <param name="sender"><strong>System.Object</strong></param>
        /// <param name="e"><strong>System.EventArgs</strong></param>
        [Category("Action"), Description("Occurs when the selection is dropped after a drag.")]
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public event System.EventHandler DraggingStopped;

        /// <summary>
        /// Fires when a user double clicks a Mouse button.
        /// </summary>
        /// <param name="sender"><strong>System.Object</strong></param>
        /// <param name="e"><strong>System.EventArgs</strong></param>
        [Category("Action"), Description("Occurs when the control is double-clicked.")]
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public new event System.EventHandler DoubleClick;

        /// <summary>
        /// Fires when a user completes a Mouse-button click.
        /// </summary>
        /// <param name="sender"><strong>System.Object</strong></param>
        /// <param name="e"><strong>System.EventArgs</strong></param>
        [Category("Action"), Description("Occurs when the control is clicked.")]
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public new event System.EventHandler Click;

        /// <summary>
        /// Fires when a user holds down the Mouse button.
        /// </summary>
        /// <param name="sender"><strong>System.Object</strong></param>
        /// <param name="e"><strong>System.Windows.Forms.MouseEventArgs</strong></param>
        [Category("Mouse"), Description("Occurs when a mouse button is pressed.")]
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public new event System.Windows.Forms.MouseEventHandler MouseDown;

        /// <summary>
        /// Fires when a user releases a Mouse button.
        /// </summary>
        /// <param name="sender"><strong>System.Object</strong></param>
        /// <param name="e"><strong>System.Windows.Forms.MouseEventArgs</strong></param>
        ///
        [Category("Mouse"), Description("Occurs when a mouse button is released.")]
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public new event System.Windows.Forms.MouseEventHandler MouseUp;

        /// <summary>
        /// Fires when a user moves a Mouse.
        /// </summary>
        /// <param name="sender"><strong>System.Object</strong></param>
        /// <param name="e"><strong>System.Windows.Forms.MouseEventArgs</strong></param>
        [Category("Mouse"), Description("Occurs when the mouse is moved.")]
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public new event System.Windows.Forms.MouseEventHandler MouseMove;

        /// <summary>
        /// Fires when a property value has changed.
        /// </summary>
        /// <param name="sender"><strong>System.Object</strong></param>
        /// <param name="e"><strong>Cognex.CogChangedEventArgs</strong></param>
        [Category("Cognex"), Description("Occurs when a property value is changed.")]
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public new event CogChangedEventHandler Changed;
        #endregion

        #region Central methods
        /// <summary>
        /// Create a Windows Forms bitmap from the display contents.
        /// </summary>
        /// <param name="content">Decides whether you want just the image bitmap or the image bitmap plus the graphics.</param>
        /// <param name="contentRect">Rectangle describing the specific region in user space to render into the bitmap.</param>
        /// <param name="bitmapSize">The size of the bounding square bitmap to create (in pixels).</param>
        /// <returns>An System.Drawing.Bitmap object created with pixels from the display.</returns>
        public virtual System.Drawing.Image CreateContentBitmap(
            CogDisplayContentBitmapConstants content, 
            [Optional]CogRectangle contentRect, 
            [Optional]int bitmapSize)
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("CreateContentBitmap", ActiveXInvokeKind.MethodInvoke);
            try
            {
                return (System.Drawing.Image)(CogInteropMarshal.GetObjectForInteropInterface(
                        ocx.CreateContentBitmap((Cognex.VisionPro.Interop.CogDisplayContentBitmapConstants)content, 
                                                (Cognex.VisionPro.Interop.CogRectangle)CogInteropMarshal.GetInteropInterfaceForObject(contentRect), 
                                                bitmapSize)));
            }
            catch (Exception e)
            {
                throw CogInteropMarshal.GetExceptionForInteropException(e);
            }
        }

        /// <summary>
        /// Gets the transform between two coordinate spaces of the display.
        /// </summary>
        /// <param name="toSpace">The name of the space to map to.</param>
        /// <param name="fromSpace">The name of the space to map from.</param>
        /// <returns>The transform from <paramref name="fromSpace"/> to <paramref name="toSpace"/>.</returns>
        public virtual ICogTransform2D GetTransform(string toSpace, string fromSpace)
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("GetTransform", ActiveXInvokeKind.MethodInvoke);
            try
            {
                return (ICogTransform2D)CogInteropMarshal.GetObjectForInteropInterface(ocx.GetTransform(toSpace, fromSpace));
            }
            catch (Exception e)
            {
                throw CogInteropMarshal.GetExceptionForInteropException(e);
            }
        }

        /// <summary>
        /// Queries a capability of the render engine.
        /// </summary>
        /// <param name="renderCapability">The name of the capability to query.</param>
        /// <returns>The value of the queried capability.</returns>
        public virtual object QueryRenderCaps(string renderCapability)
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("QueryRenderCaps", ActiveXInvokeKind.MethodInvoke);
            try
            {
                return ocx.QueryRenderCaps(renderCapability);
            }
            catch (Exception e)
            {
                throw CogInteropMarshal.GetExceptionForInteropException(e);
            }
        }

        /// <summary>
        /// Set the display to pan to a specified point on the image.
        /// </summary>
        /// <param name="x">X-coordinate to pan to.</param>
        /// <param name="y">Y-coordinate to pan to.</param>
        /// <param name="method">Specifies whether to pan to the CogImage16RangeConstants.Center
        /// of the CogImage16RangeConstants.Display or the TopLeftCorner.</param>
        public virtual void SetImagePanAnchor(
            double x, 
            double y, 
            CogDisplayPanAnchorConstants method)
        {

            if (ocx == null)
                throw new InvalidActiveXStateException("SetImagePanAnchor", ActiveXInvokeKind.MethodInvoke);
            try
            {
                ocx.SetImagePanAnchor(
                    x, 
                    y, 
                    (Cognex.VisionPro.Interop.CogDisplayPanAnchorConstants)method);
            }
            catch (Exception e)
            {
                throw CogInteropMarshal.GetExceptionForInteropException(e);
            }
        }

        /// <summary>
        /// Gets the display's pan anchor and the method under which it was set.
        /// </summary>
        /// <param name="x">The pan X-coordinate.</param>
        /// <param name="y">The pan Y-coordinate.</param>
        /// <param name="method">The pan method under which the coordinates were set.</param>
        public virtual void GetImagePanAnchor(
            [Optional]out double x, 
            [Optional]out double y, 
            [Optional]out CogDisplayPanAnchorConstants method)
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("GetImagePanAnchor", ActiveXInvokeKind.MethodInvoke);
            try
            {
                Cognex.VisionPro.Interop.CogDisplayPanAnchorConstants interopMethod;
                ocx.GetImagePanAnchor(out x, out y, out interopMethod);
                method = (CogDisplayPanAnchorConstants)interopMethod;
            }
            catch (Exception e)
            {
                throw CogInteropMarshal.GetExceptionForInteropException(e);
            }
        }

        /// <summary>
        /// Sets the screen pan anchor for a cognex display control
        /// </summary>
        public virtual void SetScreenPanAnchor(
            double x, 
            double y, 
            CogDisplayPanAnchorConstants method)
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("SetScreenPanAnchor", ActiveXInvokeKind.MethodInvoke);
            try
            {
                ocx.SetScreenPanAnchor(
                    x, 
                    y, 
                    (Cognex.VisionPro.Interop.CogDisplayPanAnchorConstants)method);
            }
            catch (Exception e)
            {
                throw CogInteropMarshal.GetExceptionForInteropException(e);
            }
        }

        /// <summary>
        /// Returns the screen pan anchor informaion and the method under which it was set 
        /// </summary>
        public virtual void GetScreenPanAnchor(
            [Optional]out double x, 
            [Optional]out double y, 
            [Optional]out CogDisplayPanAnchorConstants method)
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("GetScreenPanAnchor", ActiveXInvokeKind.MethodInvoke);
            try
            {
                Cognex.VisionPro.Interop.CogDisplayPanAnchorConstants interopMethod;
                ocx.GetScreenPanAnchor(out x, out y, out interopMethod);
                method = (CogDisplayPanAnchorConstants)interopMethod;
            }
            catch (Exception e)
            {
                throw CogInteropMarshal.GetExceptionForInteropException(e);
            }
        }

        /// <summary>
        /// Start a live display loop of the given acquisition fifo (part 222's live display window calls it);
        /// <paramref name="own"/> hands the fifo to the display.
        /// </summary>
        public virtual void StartLiveDisplay(object acqFifo, bool own)
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("StartLiveDisplay", ActiveXInvokeKind.MethodInvoke);
            try
            {
                ocx.StartLiveDisplay(CogInteropMarshal.GetInteropInterfaceForObject(acqFifo), own);
            }
            catch (Exception e)
            {
                throw CogInteropMarshal.GetExceptionForInteropException(e);
            }
        }

        /// <summary>
        /// Stop an already-running live display loop.
        /// </summary>
        /// <remarks>
        /// <p>This call has no effect if no Live Source is in the process of being displayed. If it is stopped,
        /// all of the images will have been displayed. If an acquire is taking place prior to stopping the loop --
        /// in other words, it is still filling a queue -- it receives no further requests from this display.</p>
        /// </remarks>
        public virtual void StopLiveDisplay()
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("StopLiveDisplay", ActiveXInvokeKind.MethodInvoke);
            try
            {
                ocx.StopLiveDisplay();
            }
            catch (Exception e)
            {
                throw CogInteropMarshal.GetExceptionForInteropException(e);
            }
        }

        /// <summary>
        /// Fits the image, and optionally the graphics, into the display.
        /// </summary>
        /// <param name="graphicsToo">Specifies whether or not the displayed graphics should also be fitted to the display.</param>
        public virtual void Fit(
            [Optional] bool graphicsToo)
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("Fit", ActiveXInvokeKind.MethodInvoke);
            try
            {
                // MaintainZoom is switched off so that Fit can change the zoom. The caller's
                // setting is put back afterwards.
                bool prevMaintain = ocx.MaintainZoom;
                ocx.MaintainZoom = false;
                ocx.Fit(graphicsToo);
                ocx.MaintainZoom = prevMaintain ;
            }
            catch (Exception e)
            {
                throw CogInteropMarshal.GetExceptionForInteropException(e);
            }
        }

        /// <summary>
        /// Creates an instance of the event-handling class and attaches it to the underlying control, then
        /// subscribes the consumer's event handlers to the events exposed by the MultiCaster.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                // Create an instance of our event handler class (that implements the
                // DEvents interface).
                eventMulticaster = new CogDisplayEventMulticaster(this);

                // create the query interface for the OCX's source interface
                // and set our event handler as the delegate on the source interface.
                cookie = new ConnectionPointCookie((ocx), eventMulticaster, typeof(Cognex.VisionPro.Interop.ICogDisplayEvents));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Detaches the event-handling delegate and releases the reference to the event-handling object.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Hook up the COM interface object to its corresponding programming-accessible wrapper(s).
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // If the cast fails, ocx stays null and the members that need it throw
                // InvalidActiveXStateException.
                ocx = (Cognex.VisionPro.Interop.ICogDisplay_Disp)GetOcx();
            }
            catch (Exception)
            {
            }
        }
        #endregion


        /// <summary>
        /// Overriding the OnLostFocus for CogDisplay when the parent control is in design mode
        /// This will prevent crash while switching designing from ActiveX mode to native .NET mode
        /// </summary>
        /// <param name="e">Event generation arguments.</param>
        protected override void OnLostFocus(EventArgs e)
        {

            // if the site is null, and any of the parent controls has a valid
            // site we need to check if the parent of the display control is in design mode
            // if it is then return without calling the base on lost focus
            if (this.Site == null)
            {
                // When any ancestor is in design mode, the base handler is skipped while focus is
                // lost.
                Control ctrl = this.Parent;
                while (ctrl != null)
                {
                    if ((ctrl.Site != null && ctrl.Site.DesignMode))
                    {
                        return;
                    }
                    else
                    {
                        ctrl = ctrl.Parent;
                    }
                }
                
            }
            // Call the base class else where

            base.OnLostFocus(e);
        }

        /// <summary>
        /// Refreshes teh checked state of the context menu prior to showing it.
        /// </summary>
        protected virtual void RefreshContextMenu()
        {
            // Keys must match the item names given in InitializeContextMenuStrip. A missing key is
            // skipped, so derived menus may drop items.
            SetContextMenuStripItemChecked("Pointer", (this.MouseMode == CogDisplayMouseModeConstants.Pointer));
            SetContextMenuStripItemChecked("Pan", (this.MouseMode == CogDisplayMouseModeConstants.Pan));
            SetContextMenuStripItemChecked("Zoom In", (this.MouseMode == CogDisplayMouseModeConstants.ZoomIn));
            SetContextMenuStripItemChecked("Zoom Out", (this.MouseMode == CogDisplayMouseModeConstants.ZoomOut));
            SetContextMenuStripItemChecked("Touch", (this.MouseMode == CogDisplayMouseModeConstants.Touch));

            SetContextMenuStripItemChecked("Pixel Grid", this.GridEnabled);
            SetContextMenuStripItemChecked("Subpixel Grid", this.SubPixelGridEnabled);
            SetContextMenuStripItemChecked("Show Tool Tips", this.InteractiveGraphicTipsEnabled);

            SetContextMenuStripItemChecked("Zoom Wheel", (this.MouseWheelMode == CogDisplayMouseWheelModeConstants.Zoom1));

            SetContextMenuStripItemChecked("Maintain Image Region", this.MaintainImageRegion);

            // Saving needs an image, so the item is disabled when there is none.
            if (this.ContextMenuStrip.Items.ContainsKey("Save Image to File..."))
                ((ToolStripMenuItem)(this.ContextMenuStrip.Items["Save Image to File..."])).Enabled = (this.Image != null);

        }

        private void SetContextMenuStripItemChecked(string key, bool isChecked)
        {
            if (this.ContextMenuStrip.Items.ContainsKey(key))
                ((ToolStripMenuItem)(this.ContextMenuStrip.Items[key])).Checked = isChecked;
        }

        #region Event Handling

        /// <summary>
        /// Mouse wheel zoom handling
        /// </summary>
        /// <param name="e">Mouse event arguments.</param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (mMouseWheelMode == CogDisplayMouseWheelModeConstants.Zoom1 ||
                mMouseWheelMode == CogDisplayMouseWheelModeConstants.Zoom2)
            {
                // Wheel events from outside the control's client area are ignored.
                if (e.X < 0 || e.Y < 0 || e.X > this.Width || e.Y > this.Height)
                    return;
                try
                {
                    double p1X = 0.0;
                    double p1Y = 0.0;

                    // Each wheel notch has a Delta of 120. With sensitivity 1.0 the factor is
                    // 2^(120 / 240) ≈ 1.414 for one notch in and ≈ 0.707 for one notch out. A
                    // sensitivity of 0 gives a factor of 1, so the zoom does not change.
                    double log = Math.Pow((1 + mMouseWheelSensitivity), (double)e.Delta / 240.0);

                    // The image point under the cursor is recorded before zooming and again
                    // afterwards. The pan is shifted by the difference so that point stays under
                    // the cursor. In Zoom1 this happens only when zooming in; zooming out keeps
                    // the current pan anchor.
                    if (e.Delta > 0 || mMouseWheelMode == CogDisplayMouseWheelModeConstants.Zoom2)
                        this.GetTransform("#", "*").MapPoint((double)e.X, (double)e.Y, out p1X, out p1Y);

                    this.Zoom = this.Zoom * log;

                    if (e.Delta > 0 || mMouseWheelMode == CogDisplayMouseWheelModeConstants.Zoom2)
                    {
                        double p2X, p2Y;
                        this.GetTransform("#", "*").MapPoint((double)e.X, (double)e.Y, out p2X, out p2Y);

                        this.PanX = this.PanX + (p2X - p1X);
                        this.PanY = this.PanY + (p2Y - p1Y);
                    }
                }
                catch { }
            }
        }


        /// <summary>
        /// Double click handling
        /// </summary>
        /// <param name="e">Event generation arguments.</param>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
        }

        /// <summary>
        /// Double click handling
        /// </summary>
        /// <param name="e">Mouse event arguments.</param>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
        }

        /// <summary>
        /// Context menu 'Pointer' clicked handling.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event generation arguments.</param>
        protected virtual void OnContextMenuItemPointerClicked(object sender, System.EventArgs e)
        {
            this.MouseMode = CogDisplayMouseModeConstants.Pointer;
        }

        /// <summary>
        /// Context menu 'Pan' clicked handling.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event generation arguments.</param>
        protected virtual void OnContextMenuItemPanClicked(object sender, System.EventArgs e)
        {
            this.MouseMode = CogDisplayMouseModeConstants.Pan;
        }

        /// <summary>
        /// Context menu 'Zoom-In' clicked handling.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event generation arguments.</param>
        protected virtual void OnContextMenuItemZoomInClicked(object sender, System.EventArgs e)
        {
            this.MouseMode = CogDisplayMouseModeConstants.ZoomIn;
        }

        /// <summary>
        /// Context menu 'Zoom-Out' clicked handling.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event generation arguments.</param>
        protected virtual void OnContextMenuItemZoomOutClicked(object sender, System.EventArgs e)
        {
            this.MouseMode = CogDisplayMouseModeConstants.ZoomOut;
        }

        /// <summary>
        /// Context menu 'Touch' clicked handling.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event generation arguments.</param>
        protected virtual void OnContextMenuItemTouchClicked(object sender, System.EventArgs e)
        {
            this.MouseMode = CogDisplayMouseModeConstants.Touch;
        }

        /// <summary>
        /// Context menu 'Pixel Grid' clicked handling.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event generation arguments.</param>
        protected virtual void OnContextMenuItemPixelGridClicked(object sender, System.EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            this.GridEnabled = item.Checked;
        }

        /// <summary>
        /// Context menu 'Subpixel Grid' clicked handling.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event generation arguments.</param>
        protected virtual void OnContextMenuItemSubpixelGridClicked(object sender, System.EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            this.SubPixelGridEnabled = item.Checked;
        }

        /// <summary>
        /// Context menu 'Show Tool Tips' clicked handling.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event generation arguments.</param>
        protected virtual void OnContextMenuItemShowToolTipsClicked(object sender, System.EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            this.InteractiveGraphicTipsEnabled = item.Checked;
        }

        /// <summary>
        /// Context menu 'Zoom Wheel' clicked handling.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event generation arguments.</param>
        protected virtual void OnContextMenuItemZoomWheelClicked(object sender, System.EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            // Unchecking turns wheel handling off altogether. Checking always selects Zoom1, even
            // if Zoom2 was set before.
            this.MouseWheelMode = (item.Checked) ? CogDisplayMouseWheelModeConstants.Zoom1 : CogDisplayMouseWheelModeConstants.None;
        }

        /// <summary>
        /// Context menu 'Auto Fit' clicked handling.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event generation arguments.</param>
        protected virtual void OnContextMenuItemAutoFitClicked(object sender, System.EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            bool value = item.Checked;

            // The three fit options are exclusive in the menu only. Checking one unchecks the
            // other two items, but their properties are not changed here.
            if (value)
            {
                this.mAutoFitWithGraphics.Checked = false;
                this.mMaintainImageRegion.Checked = false;
            }

            this.AutoFit = item.Checked;
        }

        /// <summary>
        /// Context menu 'Auto Fit Image With Graphics' clicked handling.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event generation arguments.</param>
        protected virtual void OnContextMenuItemAutoFitWithGraphicsClicked(object sender, System.EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            bool value = item.Checked;

            if (value)
            {
                this.mAutoFit.Checked = false;
                this.mMaintainImageRegion.Checked = false;
            }

            this.AutoFitWithGraphics = item.Checked;
        }

        /// <summary>
        /// Context menu 'Maintain Image Region' clicked handling.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event generation arguments.</param>
        protected virtual void OnContextMenuItemMaintainImageRegionClicked(object sender, System.EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            bool value = item.Checked;
            if (value)
            {
                this.mAutoFitWithGraphics.Checked = false;
                this.mAutoFit.Checked = false;
            }

            this.MaintainImageRegion = item.Checked;
        }

        /// <summary>
        /// Context menu 'Fit Image' clicked hanlding.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event generation arguments.</param>
        protected virtual void OnContextMenuItemFitImageClicked(object sender, System.EventArgs e)
        {
            Fit(false);
        }

        /// <summary>
        /// Context menu 'Fit Image And Graphics' clicked hanlding.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event generation arguments.</param>
        protected virtual void OnContextMenuItemFitImageGraphicsClicked(object sender, System.EventArgs e)
        {
            Fit(true);
        }

        /// <summary>
        /// Context menu 'Zoom 100%' hanlding.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event generation arguments.</param>
        protected virtual void OnContextMenuItemZoom100(object sender, System.EventArgs e)
        {
            Zoom = 1.0;
        }

        /// <summary>
        /// Context menu 'Save Image To File...' clicked handling.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event generation arguments.</param>
        protected virtual void OnContextMenuItemSaveImageClicked(object sender, System.EventArgs e)
        {
            SaveFileDialog saves = new SaveFileDialog();
            saves.CheckPathExists = true;
            saves.OverwritePrompt = true;
            // The resource string holds two filters as four '|'-separated parts, a description and
            // a pattern for each. Parts 0–1 are treated as the 8-bit choice and parts 2–3 as the
            // other. Both parts of a pair must stay together.
            string[] filters = CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                                            CogDisplayControlsResourceKeys.RkSaveDialogFilter).Split('|');
            ICogImage img = this.Image;
            bool firstIs8Bit;
            if (img is CogImage8Grey)
            {
                // Grey 8-bit images list the 8-bit choice first. All other supported types list it
                // second.
                saves.Filter = filters[0] + "|" + filters[1] + "|" + filters[2] + "|" + filters[3];
                firstIs8Bit = true;
            }
            else if (img is CogImage24PlanarColor)
            {
                saves.Filter = filters[2] + "|" + filters[3] + "|" + filters[0] + "|" + filters[1];
                firstIs8Bit = false;
            }
            else if (img is CogImage16Grey)
            {
                saves.Filter = filters[2] + "|" + filters[3] + "|" + filters[0] + "|" + filters[1];
                firstIs8Bit = false;
            }
            else if (img is CogImage16Range)
            {
                saves.Filter = filters[2] + "|" + filters[3] + "|" + filters[0] + "|" + filters[1];
                firstIs8Bit = false;
            }
            else
            {
                MessageBox.Show("Unknown image type");
                saves.Dispose();
                return;
            }

            if (DialogResult.OK == saves.ShowDialog())
            {
                if (img == null)
                {
                    MessageBox.Show(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                        CogDisplayControlsResourceKeys.RkNullImage));
                    saves.Dispose();
                    return;
                }

                Bitmap image = null;
                Bitmap image8 = null;
                try
                {
                    // FilterIndex is 1-based, so this picks whichever position holds the 8-bit
                    // choice for the current type.
                    if (((saves.FilterIndex == 1) && firstIs8Bit) || ((saves.FilterIndex == 2) && (!firstIs8Bit)))
                    {
                        // Only the image is rendered; graphics are not included.
                        image = (Bitmap)this.CreateContentBitmap(CogDisplayContentBitmapConstants.Image, null, 0);
                        image8 = Create8BitBitmap(image);
                        image8.Save(saves.FileName, ImageFormat.Bmp);
                    }
                    else
                    {
                        image = (Bitmap)this.CreateContentBitmap(CogDisplayContentBitmapConstants.Image, null, 0);
                        image.Save(saves.FileName, ImageFormat.Bmp);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(CogLocalizer.GetString(typeof(Cognex.VisionPro.Display.Implementation.Resources.CogDisplayControlsResourceKeys),
                        CogDisplayControlsResourceKeys.RkErrorSaving) + ex.Message);
                }
                finally
                {
                    if (image8 != null)
                        image8.Dispose();
                    if (image != null)
                        image.Dispose();
                }
            }
            saves.Dispose();
        }

        /// <summary>
        /// Context menu 'Increase Touch Distance' clicked handling.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event generation arguments.</param>
        protected virtual void OnContextMenuItemIncreaseTouchDistanceClicked(object sender, System.EventArgs e)
        {
            // There is no upper bound here; any limit is left to the control.
            TouchDistance += 5;
        }

        /// <summary>
        /// Context menu 'Decrease Touch Distance' clicked handling.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event generation arguments.</param>
        protected virtual void OnContextMenuItemDecreaseTouchDistanceClicked(object sender, System.EventArgs e)
        {
            // Touch distance never goes below 3. For example, 10 becomes 5 and 7 becomes 3.
            if (TouchDistance - 5 >= 3)
                TouchDistance -= 5;
            else
                TouchDistance = 3;
        }

        /// <summary>
        /// Context menu 'Colormap' handling.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event generation arguments.</param>
        protected virtual void OnContextMenuItemColormapClicked(object sender, System.EventArgs e)
        {
            // Only one colour map form is open per display; a second click brings it to the front.
            if (mColormapForm != null)
            {
                mColormapForm.BringToFront();
            }
            else
            {
                mColormapForm = new CogDisplayColormapForm();
                mColormapForm.FormClosed += new FormClosedEventHandler(mColormapForm_FormClosed);
                mColormapForm.cogDisplayColormap1.Display = this;

                mColormapForm.Show();
            }
        }

        void CogDisplay_Disposed(object sender, EventArgs e)
        {
            // The colour map form is closed with the display, and the menu built in the
            // constructor is disposed.
            if (mColormapForm != null && !mColormapForm.Disposing)
                mColormapForm.Close();

            if (this.ContextMenuStrip != null && !this.ContextMenuStrip.Disposing)
            {
                this.ContextMenuStrip.Items.Clear();
                this.ContextMenuStrip.Dispose();
                this.ContextMenuStrip = null;
            }
        }

        void mColormapForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Detaching and clearing the field lets the menu create a new form the next time.
            mColormapForm.FormClosed -= mColormapForm_FormClosed;
            mColormapForm.Dispose();
            mColormapForm = null;
        }

        /// <summary>
        /// Produces a grey 8-bit indexed bitmap. Each pixel is the truncated mean of R, G and B;
        /// for example, pure red (255, 0, 0) becomes 85.
        /// </summary>
        private Bitmap Create8BitBitmap(Bitmap src)
        {
            Bitmap bmp = new Bitmap(src.Width, src.Height, PixelFormat.Format8bppIndexed);
            ColorPalette pal = bmp.Palette;
            // Palette entry i is grey level i, so a pixel's byte value is its grey level.
            for (int i = 0; i < 256; i++)
                pal.Entries[i] = System.Drawing.Color.FromArgb(i, i, i);

            bmp.Palette = pal;

            Rectangle rect = new Rectangle(0, 0, src.Width, src.Height);
            BitmapData bmpData = bmp.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);

            unsafe
            {
                // Rows are padded to Stride bytes. This offset skips the padding after each row of
                // Width bytes.
                int offset = bmpData.Stride - bmpData.Width;
                byte* pBw = (byte*)(void*)bmpData.Scan0;
                for (int y = 0; y < src.Height; ++y)
                {
                    for (int x = 0; x < src.Width; ++x)
                    {
                        System.Drawing.Color ckey = src.GetPixel(x, y);
                        int pixel = (ckey.R + ckey.G + ckey.B) / 3;

                        *pBw = (byte)pixel;
                        ++pBw;
                    }
                    pBw += offset;
                }
            }
            bmp.UnlockBits(bmpData);

            return bmp;
        }


        private uint Color2Uint(System.Drawing.Color color)
        {
            // ToArgb keeps alpha in the top byte. For example, the default mask colour (255, 100,
            // 10, 10) becomes 0xFF640A0A.
            return (uint)color.ToArgb();
        }

        private System.Drawing.Color Uint2Color(uint color)
        {
            // Takes only the low 24 bits as red, green and blue. The alpha that Color2Uint writes
            // is not read back, so the result is always opaque.
            return System.Drawing.Color.FromArgb((int)((color & 0x00ff0000) >> 16), (int)((color & 0x0000ff00) >> 8), (int)(color & 0x000000ff));
        }


        // These methods called by the multicaster support the multicaster raising events to the consumer.
        internal void RaiseOnDraggingStopped(object sender, EventArgs e)
        {
            if (DraggingStopped != null)
                DraggingStopped(sender, e);
        }

        /// <summary>
        /// Raised key down event.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Key event arguments.</param>
        internal void RaiseOnKeyDown(object sender, KeyEventArgs e)
        {
            if (KeyDown != null)
                KeyDown(sender, e);
        }

        internal void RaiseOnKeyUpEvent(object sender, KeyEventArgs e)
        {
            if (KeyUp != null)
                KeyUp(sender, e);
        }

        internal void RaiseOnKeyPressEvent(object sender, KeyPressEventArgs e)
        {
            if (KeyPress != null)
                KeyPress(sender, e);
        }

        /// <summary>
        /// Raises mouse up event.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Mouse event arguments.</param>
        internal void RaiseOnMouseUpEvent(object sender, MouseEventArgs e)
        {
            if (MouseUp != null)
                MouseUp(sender, e);
        }

        /// <summary>
        /// Raises mouse down event.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Mouse event arguments.</param>
        internal void RaiseOnMouseDownEvent(object sender, MouseEventArgs e)
        {
            if (MouseDown != null)
                MouseDown(sender, e);

           // In Windows 7 the display will sometimes throw an OCX exception on WM_CONTEXTMENU.
           // So we define our own context menu functionality.
            if (e.Button == MouseButtons.Right)
            {
                // Set the 'PopupMenu' property directly on the underlying OCX.  This will prevent
                // the OCX from showing its version of the context menu again.
                if (ocx == null)
                    throw new InvalidActiveXStateException("PopupMenu", ActiveXInvokeKind.PropertySet);
                try
                {
                    ocx.PopupMenu = false;
                }
                catch (Exception eo)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(eo);
                }

                // Show the context menu, if appropriate
                if ((this.ContextMenuStrip != null) && (mPopupMenu))
                {
                    // Check marks are re-read from the current properties just before showing, so
                    // changes made in code are reflected.
                    RefreshContextMenu();
                    this.ContextMenuStrip.Show(Cursor.Position.X, Cursor.Position.Y);
                }
            }
        }
        
        /// <summary>
        /// Raises double click event.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        internal void RaiseOnDblClick(object sender, EventArgs e)
        {
            // raises dbl click event to whoever added its own evt handler on mouse dbl click 
            if (this.DoubleClick != null)
                this.DoubleClick(sender, e);

            //double click event handling from touch mode if we are in this mode
            if (this.MouseMode == CogDisplayMouseModeConstants.Touch)
            {
                try
                {
                    //disable ZOOM diaplay control event handling
                    mDblTapZoomFlag = true;

                    //do Touch mode only within mDblTapZoomCycleLength times	
                    if (mDblTapZoomCycle < mDblTapZoomCycleLength)
                    {
                        //cache pan XY and zoom at the current double click point
                        if (mDblTapZoomCycle == 0)
                        {
                            mDblTapCachedPanX = this.PanX;
                            mDblTapCachedPanY = this.PanY;
                            mDblTapCachedZoom = this.Zoom;
                        }

                        //click position should be client
                        Point clickPos = new Point(this.PointToClient(Control.MousePosition).X, this.PointToClient(Control.MousePosition).Y);
                        // A tap outside the client area leaves both the cycle and the view
                        // unchanged. The finally block still clears the flag.
                        if (clickPos.X < 0 || clickPos.Y < 0 || clickPos.X > this.Width || clickPos.Y > this.Height)
                            return;

                        //Zooming operation (X down, Y down)
                        double p1X = 0.0;
                        double p1Y = 0.0;
                        // Same anchoring as the wheel: the point under the tap is kept fixed
                        // across the zoom by shifting the pan.
                        this.GetTransform("#", "*").MapPoint((double)clickPos.X, (double)clickPos.Y, out p1X, out p1Y);
                        this.Zoom = this.Zoom * this.mDblTapZoomSensitivity;
                        double p2X, p2Y;
                        this.GetTransform("#", "*").MapPoint((double)clickPos.X, (double)clickPos.Y, out p2X, out p2Y);

                        //Panning operation (Y up)
                        this.PanX = this.PanX + (p2X - p1X);
                        this.PanY = this.PanY + (p2Y - p1Y);

                        //increment cycle
                        mDblTapZoomCycle++;
                    }
                    else if (mDblTapZoomCycle >= mDblTapZoomCycleLength)
                    {
                        //restore pan XY and zoom from the cache
                        this.PanX = mDblTapCachedPanX;
                        this.PanY = mDblTapCachedPanY;
                        this.Zoom = mDblTapCachedZoom;
                        mDblTapZoomCycle = 0;
                    }
                }
                catch
                {
                }
                finally
                {
                    //enable display control Zoom event handling
                    mDblTapZoomFlag = false;
                }
            }
        }

        /// <summary>
        /// Raise click event.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event generation arguments.</param>
        internal void RaiseOnClickEvent(object sender, EventArgs e)
        {
            if (Click != null)
                Click(sender, e);
        }

        /// <summary>
        /// Raises mouse move event.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event generation arguments.</param>
        internal void RaiseOnMouseMoveEvent(object sender, MouseEventArgs e)
        {
            if (MouseMove != null)
                MouseMove(sender, e);
        }

        /// <summary>
        /// Raises changed event.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Cog changed event arguments.</param>
        internal void RaiseOnChanged(object sender, CogChangedEventArgs e)
        {
            // reset double tap zoom cycle in case the display zoom has changed externally
            if (((e.StateFlags & SfZoom) > 0) && !mDblTapZoomFlag)
            {
                mDblTapZoomCycle = 0;
            }


            // Consumers see the event after the cycle state is updated.
            if (Changed != null)
                Changed(sender, e);
        }
        #endregion
    }
}
