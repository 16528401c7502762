/*
 * Wraps one AxDisplayHost child control in a UserControl so that the rest of the program can work
 * with the display through this class instead of the hosted control itself. InitializeComponent
 * builds the child, docks it to fill the control and loads its saved state from resources. The
 * constructor then subscribes private forwarders to eleven of its events, and Dispose removes
 * those same handlers. Each forwarder re-raises the event from this class, and every property and
 * method below it passes straight through to the one shared axDisplayHost field.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Cognex.VisionPro;
using Cognex.VisionPro.Display;

namespace Cognex.SelteVik.Display
{
    /// <summary>
    /// ToolboxItem(false) keeps this control off the designer toolbox, so it is only created from
    /// code or from forms that already reference it.
    /// </summary>
    [ToolboxItem(false)]
    internal class AxDisplayHostLeakMitigator : UserControl
    {
        #region Designer

        /// <summary>
        /// Designer container released in Dispose; InitializeComponent creates it, but the child
        /// display is added to Controls rather than to this container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The single hosted display that every forwarding member reads and writes; it is assigned
        /// once in InitializeComponent and must exist before any other member is used.
        /// </summary>
        private AxDisplayHost axDisplayHost;

        /// <summary>
        /// Creates the child, sets its colour map, zoom and mouse-wheel defaults and restores its
        /// OcxState from the resource manager. All of this runs between BeginInit and EndInit, so
        /// the hosted control receives its settings as one batch. Layout stays suspended until the
        /// child is added to Controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AxDisplayHostLeakMitigator));
            this.axDisplayHost = new AxDisplayHost();
            ((System.ComponentModel.ISupportInitialize)(this.axDisplayHost)).BeginInit();
            this.SuspendLayout();
            // 
            // axDisplayHost
            // 
            this.axDisplayHost.ColorMapLowerClipColor = System.Drawing.Color.Black;
            this.axDisplayHost.ColorMapLowerRoiLimit = 0D;
            this.axDisplayHost.ColorMapPredefined = CogDisplayColorMapPredefinedConstants.None;
            this.axDisplayHost.ColorMapUpperClipColor = System.Drawing.Color.Black;
            this.axDisplayHost.ColorMapUpperRoiLimit = 1D;
            this.axDisplayHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axDisplayHost.DoubleTapZoomCycleLength = 2;
            this.axDisplayHost.DoubleTapZoomSensitivity = 2.5D;
            this.axDisplayHost.Location = new System.Drawing.Point(0, 0);
            this.axDisplayHost.Margin = new System.Windows.Forms.Padding(0);
            this.axDisplayHost.MouseWheelMode = CogDisplayMouseWheelModeConstants.Zoom1;
            this.axDisplayHost.MouseWheelSensitivity = 1D;
            this.axDisplayHost.Name = "axDisplayHost";
            this.axDisplayHost.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axDisplayHost.OcxState")));
            this.axDisplayHost.Size = new System.Drawing.Size(150, 150);
            this.axDisplayHost.TabIndex = 0;
            // 
            // AxDisplayHostLeakMitigator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.axDisplayHost);
            this.Name = "AxDisplayHostLeakMitigator";
            ((System.ComponentModel.ISupportInitialize)(this.axDisplayHost)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Constructor

        /// <summary>
        /// Builds the child first and only then attaches the forwarders, because every subscription
        /// dereferences axDisplayHost, which is null until InitializeComponent has run.
        /// </summary>
        public AxDisplayHostLeakMitigator() : base()
        {
            // Must stay the first statement; moving any subscription above it would throw on the
            // null field.
            InitializeComponent();

            // Each subscription pairs one inner event with one private forwarder. The same eleven
            // pairs are removed in Dispose, so a new forwarded event needs a matching line in both
            // places.
            axDisplayHost.ContextMenuItemColormapClicked += new System.EventHandler(this.AxDisplayHost_ContextMenuItemColormapClicked);
            axDisplayHost.KeyDown += new System.Windows.Forms.KeyEventHandler(AxDisplayHost_KeyDown);
            axDisplayHost.KeyUp += new KeyEventHandler(AxDisplayHost_KeyUp);
            axDisplayHost.KeyPress += new KeyPressEventHandler(AxDisplayHost_KeyPress);
            axDisplayHost.DraggingStopped += new System.EventHandler(this.AxDisplayHost_DraggingStopped);
            axDisplayHost.DoubleClick += new System.EventHandler(this.AxDisplayHost_DoubleClick);
            axDisplayHost.Click += new System.EventHandler(this.AxDisplayHost_Click);
            axDisplayHost.MouseDown += new MouseEventHandler(AxDisplayHost_MouseDown);
            axDisplayHost.MouseUp += new MouseEventHandler(AxDisplayHost_MouseUp);
            axDisplayHost.MouseMove += new MouseEventHandler(AxDisplayHost_MouseMove);
            axDisplayHost.Changed += new CogChangedEventHandler(AxDisplayHost_Changed);
        }

        /// <summary>
        /// Detaches the forwarders before the base class tears the control down, so the child keeps
        /// no delegates that point back at this instance.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Handlers are removed and the container disposed only on an explicit Dispose; on the
            // finalizer path (disposing false), only the base call runs.
            if (disposing)
            {
                // Removal works with a fresh delegate because delegate equality compares target
                // and method, so this matches the instance added in the constructor.
                axDisplayHost.ContextMenuItemColormapClicked -= new System.EventHandler(this.AxDisplayHost_ContextMenuItemColormapClicked);
                axDisplayHost.KeyDown -= new System.Windows.Forms.KeyEventHandler(AxDisplayHost_KeyDown);
                axDisplayHost.KeyUp -= new KeyEventHandler(AxDisplayHost_KeyUp);
                axDisplayHost.KeyPress -= new KeyPressEventHandler(AxDisplayHost_KeyPress);
                axDisplayHost.DraggingStopped -= new System.EventHandler(this.AxDisplayHost_DraggingStopped);
                axDisplayHost.DoubleClick -= new System.EventHandler(this.AxDisplayHost_DoubleClick);
                axDisplayHost.Click -= new System.EventHandler(this.AxDisplayHost_Click);
                axDisplayHost.MouseDown -= new MouseEventHandler(AxDisplayHost_MouseDown);
                axDisplayHost.MouseUp -= new MouseEventHandler(AxDisplayHost_MouseUp);
                axDisplayHost.MouseMove -= new MouseEventHandler(AxDisplayHost_MouseMove);
                axDisplayHost.Changed -= new CogChangedEventHandler(AxDisplayHost_Changed);

                // The container may still be null if construction failed before
                // InitializeComponent assigned it.
                if (components != null)
                    components.Dispose();
            }
            // The base call runs last, after the handlers are gone; WinForms Control.Dispose also
            // disposes the child controls held in Controls, which includes axDisplayHost.
            base.Dispose(disposing);
        }

        #endregion

        #region Event Handling
        /// <summary>
        /// Re-raised from the child's colour map context menu event, with no attributes, so it uses
        /// the default designer category.
        /// </summary>
        public event EventHandler ContextMenuItemColormapClicked;
        /// <summary>
        /// Reads and writes go to the child's menu rather than this control's own, so a menu
        /// assigned here appears where the child fills the surface.
        /// </summary>
        public override ContextMenuStrip ContextMenuStrip
        {

            get { return this.axDisplayHost.ContextMenuStrip; }
            set { this.axDisplayHost.ContextMenuStrip = value; }
        }

        /// <summary>
        /// Unlike every other forwarder here, this one passes the original sender through, so
        /// handlers receive the hosted display rather than this wrapper. If nothing is subscribed,
        /// the inner event is simply dropped.
        /// </summary>
        private void AxDisplayHost_ContextMenuItemColormapClicked(object sender, System.EventArgs e)
        {
            if (ContextMenuItemColormapClicked != null)
                ContextMenuItemColormapClicked(sender, e);
        }

        #region Keyboard Event
        /// <summary>
        /// Declared with new, so this hides Control.KeyDown. Code holding the object as a Control
        /// or UserControl attaches to the base event instead, which these forwarders never raise.
        /// The Browsable and EditorBrowsable attributes keep the hiding events visible in the
        /// property grid and in IntelliSense.
        /// </summary>
        [Category("Key")]
        [Description("Occurs when a key is first pressed.")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        new public event KeyEventHandler KeyDown;

        [Category("Key")]
        [Description("Occurs when a key is released.")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        new public event KeyEventHandler KeyUp;

        [Category("Key")]
        [Description("Occurs after the user is finished pressing a key.")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        new public event KeyPressEventHandler KeyPress;

        /// <summary>
        /// Raises the hiding KeyDown with this wrapper as sender and the child's own KeyEventArgs,
        /// so setting Handled or SuppressKeyPress in a subscriber changes the same args object the
        /// child raised.
        /// </summary>
        private void AxDisplayHost_KeyDown(object sender, KeyEventArgs e)
        {
            if (KeyDown != null)
                KeyDown(this, e);
        }

        /// <summary>
        /// Same pattern as KeyDown for key release: sender becomes this wrapper, args are passed
        /// unchanged.
        /// </summary>
        private void AxDisplayHost_KeyUp(object sender, KeyEventArgs e)
        {
            if (KeyUp != null)
                KeyUp(this, e);
        }

        /// <summary>
        /// Passes the child's KeyPressEventArgs through unchanged, so a subscriber that sets
        /// Handled changes the object the child raised.
        /// </summary>
        private void AxDisplayHost_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (KeyPress != null)
                KeyPress(this, e);
        }
        #endregion

        #region Mouse Events
        /// <summary>
        /// New event rather than a hidden one; Control has no DraggingStopped, so only this
        /// declaration carries it.
        /// </summary>
        [Category("Action")]
        [Description("Occurs when the selection is dropped after a drag.")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public event EventHandler DraggingStopped;

        /// <summary>
        /// Hides Control.DoubleClick; as with the key events, only subscribers that see this
        /// class's type receive the forwarded call.
        /// </summary>
        [Category("Action")]
        [Description("Occurs when the control is double-clicked.")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        new public event EventHandler DoubleClick;
        
        [Category("Action")]
        [Description("Occurs when the control is clicked.")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        new public event EventHandler Click;

        /// <summary>
        /// The three mouse events hide their Control counterparts and receive the child's
        /// MouseEventArgs. Coordinates in those args are whatever the child reports; they are not
        /// translated here.
        /// </summary>
        [Category("Mouse")]
        [Description("Occurs when a mouse button is pressed.")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        new public event MouseEventHandler MouseDown;

        [Category("Mouse")]
        [Description("Occurs when a mouse button is released.")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        new public event MouseEventHandler MouseUp;

        [Category("Mouse")]
        [Description("Occurs when the mouse is moved.")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        new public event MouseEventHandler MouseMove;

        /// <summary>
        /// Declared as a new event (Control has none named Changed) for the child's
        /// CogChangedEventHandler notifications.
        /// </summary>
        [Category("Cognex")]
        [Description("Occurs when a property value is changed.")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public event CogChangedEventHandler Changed;
        
        /// <summary>
        /// Each of the remaining forwarders checks for subscribers, then raises with this wrapper
        /// as sender and the child's args object.
        /// </summary>
        private void AxDisplayHost_DraggingStopped(object sender, EventArgs e)
        {
            if (DraggingStopped != null)
                DraggingStopped(this, e);
        }

        private void AxDisplayHost_DoubleClick(object sender, EventArgs e)
        {
            if (DoubleClick != null)
                DoubleClick(this, e);
        }

        private void AxDisplayHost_Click(object sender, EventArgs e)
        {
            if (Click != null)
                Click(this, e);
        }

        private void AxDisplayHost_MouseDown(object sender, MouseEventArgs e)
        {
            if (MouseDown != null)
                MouseDown(this, e);
        }

        private void AxDisplayHost_MouseUp(object sender, MouseEventArgs e)
        {
            if (MouseUp != null)
                MouseUp(this, e);
        }

        private void AxDisplayHost_MouseMove(object sender, MouseEventArgs e)
        {
            if (MouseMove != null)
                MouseMove(this, e);
        }

        /// <summary>
        /// The CogChangedEventArgs instance from the child is passed on unchanged, so subscribers
        /// see exactly what the child reported.
        /// </summary>
        private void AxDisplayHost_Changed(object sender, CogChangedEventArgs e)
        {
            if (Changed != null)
                Changed(this, e);
        }
        #endregion
        #endregion

        #region Functions
        /// <summary>
        /// Returns whatever object the child exposes from GetOcx; no wrapping or caching happens
        /// here.
        /// </summary>
        public object GetOcx()
        {
            return this.axDisplayHost.GetOcx();
        }

        /// <summary>
        /// Parameterless overload; the internal overload near the end of the class takes a colormap
        /// size and also forwards to the child.
        /// </summary>
        public void Tune()
        {
            this.axDisplayHost.Tune();
        }

        /// <summary>
        /// The optional arguments default to a null rectangle and a size of 0. These defaults reach
        /// the child unchanged, so how null and 0 are handled is decided there.
        /// </summary>
        public virtual System.Drawing.Image CreateContentBitmap(CogDisplayContentBitmapConstants content, CogRectangle contentRect = null, int bitmapSize = 0)
        {
            return this.axDisplayHost.CreateContentBitmap(content, contentRect, bitmapSize);
        }

        /// <summary>
        /// Space names go to the child as given, with no checking here; the returned transform
        /// comes straight from the child.
        /// </summary>
        public virtual ICogTransform2D GetTransform(string toSpace, string fromSpace)
        {
            return this.axDisplayHost.GetTransform(toSpace, fromSpace);
        }

        public virtual object QueryRenderCaps(string renderCapability)
        {
            return this.axDisplayHost.QueryRenderCaps(renderCapability);
        }

        public virtual void SetImagePanAnchor(double x, double y, CogDisplayPanAnchorConstants method)
        {
            this.axDisplayHost.SetImagePanAnchor(x, y, method);
        }

        /// <summary>
        /// The OptionalAttribute markers matter only to interop callers; from C#, all three out
        /// arguments must still be supplied. Each is filled by the child's own out values.
        /// </summary>
        public virtual void GetImagePanAnchor([System.Runtime.InteropServices.OptionalAttribute()] out double x, [System.Runtime.InteropServices.OptionalAttribute()] out double y, [System.Runtime.InteropServices.OptionalAttribute()] out CogDisplayPanAnchorConstants method)
        {
            this.axDisplayHost.GetImagePanAnchor(out x, out y, out method);
        }

        /// <summary>
        /// Same pass-through as the image pan anchor, but for the screen-space anchor.
        /// </summary>
        public virtual void SetScreenPanAnchor(double x, double y, CogDisplayPanAnchorConstants method)
        {
            this.axDisplayHost.SetScreenPanAnchor(x, y, method);
        }

        public virtual void GetScreenPanAnchor([System.Runtime.InteropServices.OptionalAttribute()] out double x, [System.Runtime.InteropServices.OptionalAttribute()] out double y, [System.Runtime.InteropServices.OptionalAttribute()] out CogDisplayPanAnchorConstants method)
        {
            this.axDisplayHost.GetScreenPanAnchor(out x, out y, out method);
        }
        #endregion

        #region properties
        /// <summary>
        /// Exposed as Color? and passed both ways to the child, so a null value and its meaning are
        /// handled by the child's property. Hidden serialization means the designer never writes it
        /// into form code.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color? BackColor
        {
            get
            {
                return this.axDisplayHost.BackColor;
            }
            set
            {
                this.axDisplayHost.BackColor = value;
            }
        }
        
        #region CogDisplayColorMapController

        /// <summary>
        /// The colour map methods in this region forward straight to the child; Browsable(false)
        /// and Hidden only affect designer display, not behaviour.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public void SetImage16GreyColorMap(System.Collections.ArrayList colorMap)
        {
            this.axDisplayHost.SetImage16GreyColorMap(colorMap);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Collections.ArrayList GetImage16GreyColorMap()
        {
            return this.axDisplayHost.GetImage16GreyColorMap();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public void ClearImage16GreyColorMap()
        {
            this.axDisplayHost.ClearImage16GreyColorMap();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public void SetImage16RangeColorMap(System.Collections.ArrayList colorMap)
        {
            this.axDisplayHost.SetImage16RangeColorMap(colorMap);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Collections.ArrayList GetImage16RangeColorMap()
        {
            return this.axDisplayHost.GetImage16RangeColorMap();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public void ClearImage16RangeColorMap()
        {
            this.axDisplayHost.ClearImage16RangeColorMap();
        }
        
        /// <summary>
        /// Hidden serialization means the value set in this class's InitializeComponent on the
        /// child, None, is what a designer-created instance starts with; forms do not persist their
        /// own value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CogDisplayColorMapPredefinedConstants ColorMapPredefined
        {
            get
            {
                return this.axDisplayHost.ColorMapPredefined;
            }
            set
            {
                this.axDisplayHost.ColorMapPredefined = value;
            }
        }

        /// <summary>
        /// The lower limit starts at 0 and the upper at 1 from InitializeComponent. Setting one
        /// limit at a time leaves the other as it was; any range check happens in the child.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double ColorMapLowerRoiLimit
        {
            get
            {
                return this.axDisplayHost.ColorMapLowerRoiLimit;
            }
            set
            {
                this.axDisplayHost.ColorMapLowerRoiLimit = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double ColorMapUpperRoiLimit
        {
            get
            {
                return this.axDisplayHost.ColorMapUpperRoiLimit;
            }
            set
            {
                this.axDisplayHost.ColorMapUpperRoiLimit = value;
            }
        }

        /// <summary>
        /// Sets both ROI limits in one call to the child, which avoids an intermediate state where
        /// only one limit has changed.
        /// </summary>
        public void SetColorMapRoiLimits(double lowerLimit, double upperLimit)
        {
            this.axDisplayHost.SetColorMapRoiLimits(lowerLimit, upperLimit);
        }
        
        /// <summary>
        /// The clip colours start as Black from InitializeComponent; like the other Hidden
        /// properties, forms do not serialize them.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.Drawing.Color ColorMapLowerClipColor
        {
            get
            {
                return this.axDisplayHost.ColorMapLowerClipColor;
            }
            set
            {
                this.axDisplayHost.ColorMapLowerClipColor = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.Drawing.Color ColorMapUpperClipColor
        {
            get
            {
                
                return this.axDisplayHost.ColorMapUpperClipColor;
            }
            set
            {
                this.axDisplayHost.ColorMapUpperClipColor = value;
            }
        }

        /// <summary>
        /// Sets both clip colours in one child call, mirroring SetColorMapRoiLimits.
        /// </summary>
        public void SetColorMapClipColors(System.Drawing.Color lowerColor, System.Drawing.Color upperColor)
        {
            this.axDisplayHost.SetColorMapClipColors(lowerColor, upperColor);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Collections.ArrayList GetImage8GreyColorMap()
        {
            return this.axDisplayHost.GetImage8GreyColorMap();
        }

        /// <summary>
        /// Per-entry overloads for the 8-bit grey map; a byte index covers 0 to 255, and the colour
        /// is read or written through the child.
        /// </summary>
        public virtual CogColorConstants GetImage8GreyColorMap(byte greyValue)
        {
            return this.axDisplayHost.GetImage8GreyColorMap(greyValue);
        }

        public virtual void SetImage8GreyColorMap(byte greyValue, CogColorConstants pColor)
        {
            this.axDisplayHost.SetImage8GreyColorMap(greyValue, pColor);
        }

        /// <summary>
        /// Whole-map overload taking an ArrayList; its expected length and element type are defined
        /// by the child.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public void SetImage8GreyColorMap(System.Collections.ArrayList colorMap)
        {
            this.axDisplayHost.SetImage8GreyColorMap(colorMap);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public void ClearImage8GreyColorMap()
        {
            this.axDisplayHost.ClearImage8GreyColorMap();
        }

        /// <summary>
        /// File name goes to the child unchanged, so any path or IO exception comes from the
        /// child's own call.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public void ColorMapLoad(string filename)
        {
            this.axDisplayHost.ColorMapLoad(filename);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public void ColorMapSave(string filename)
        {
            this.axDisplayHost.ColorMapSave(filename);
        }

        /// <summary>
        /// ColorMapToString and ColorMapFromString form a pair. The string produced by one is what
        /// the other expects, and the parameter name marks it as XML.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ColorMapToString()
        {
            return this.axDisplayHost.ColorMapToString();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public void ColorMapFromString(string xmlString)
        {
            this.axDisplayHost.ColorMapFromString(xmlString);
        }
        #endregion

        #region CogDisplay
        /// <summary>
        /// Reading or assigning the image goes straight to the child; nothing is copied or held by
        /// this wrapper.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual ICogImage Image
        {
            get
            {
                return this.axDisplayHost.Image;
            }
            set
            {
                this.axDisplayHost.Image = value;
            }
        }

        /// <summary>
        /// DefaultValue(true) tells the designer what reset means; with Hidden serialization, the
        /// value is still never written to form code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(true)]
        public virtual bool HorizontalScrollBar
        {
            get
            {
                return this.axDisplayHost.HorizontalScrollBar;
            }
            set
            {
                this.axDisplayHost.HorizontalScrollBar = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(true)]
        public virtual bool VerticalScrollBar
        {
            get
            {
                return this.axDisplayHost.VerticalScrollBar;
            }
            set
            {
                this.axDisplayHost.VerticalScrollBar = value;
            }
        }

        /// <summary>
        /// Forwarded like the rest. The ContextMenuStrip property above targets the child's menu as
        /// well.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool PopupMenu
        {
            get
            {
                return this.axDisplayHost.PopupMenu;
            }
            set
            {
                this.axDisplayHost.PopupMenu = value;
            }
        }

        /// <summary>
        /// Pan and zoom are read and written on the child with no clamping here; PanXMin, PanXMax,
        /// PanYMin and PanYMax further down are read-only values from the child.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double PanX
        {
            get
            {
                return this.axDisplayHost.PanX;
            }
            set
            {
                this.axDisplayHost.PanX = value;
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double PanY
        {
            get
            {
                return this.axDisplayHost.PanY;
            }
            set
            {
                this.axDisplayHost.PanY = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double Zoom
        {
            get
            {
                return this.axDisplayHost.Zoom;
            }
            set
            {
                this.axDisplayHost.Zoom = value;
            }
        }

        /// <summary>
        /// Scaling method goes both ways to the child, like the other display settings.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CogDisplayScalingMethodConstants ScalingMethod
        {
            get
            {
                return this.axDisplayHost.ScalingMethod;
            }
            set
            {
                this.axDisplayHost.ScalingMethod = value;
            }
        }

        /// <summary>
        /// DrawingEnabled is a plain pass-through; turning it off and on again is done through the
        /// child's own property.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool DrawingEnabled
        {
            get
            {
                return this.axDisplayHost.DrawingEnabled;
            }
            set
            {
                this.axDisplayHost.DrawingEnabled = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CogDisplayMouseModeConstants MouseMode
        {
            get
            {
                return this.axDisplayHost.MouseMode;
            }
            set
            {
                this.axDisplayHost.MouseMode = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CogDisplayMouseWheelModeConstants MouseWheelMode
        {
            get
            {
                return this.axDisplayHost.MouseWheelMode;
            }
            set
            {
                this.axDisplayHost.MouseWheelMode = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double MouseWheelSensitivity
        {
            get
            {
                return this.axDisplayHost.MouseWheelSensitivity;
            }
            set
            {
                this.axDisplayHost.MouseWheelSensitivity = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double DoubleTapZoomSensitivity
        {
            get
            {
                return this.axDisplayHost.DoubleTapZoomSensitivity;
            }
            set
            {
                this.axDisplayHost.DoubleTapZoomSensitivity = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int DoubleTapZoomCycleLength
        {
            get
            {
                return this.axDisplayHost.DoubleTapZoomCycleLength;
            }
            set
            {
                this.axDisplayHost.DoubleTapZoomCycleLength = value;
            }
        }

        /// <summary>
        /// Read-only; reports the child's state after StartLiveDisplay or StopLiveDisplay.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool LiveDisplayRunning
        {
            get
            {
                return this.axDisplayHost.LiveDisplayRunning;
            }
        }

        public virtual void StopLiveDisplay()
        {
            this.axDisplayHost.StopLiveDisplay();
        }

        /// <summary>
        /// The acquisition object is typed as object and passed as given. The own flag defaults to
        /// false, and both values reach the child unchanged.
        /// </summary>
        public virtual void StartLiveDisplay(object acqFifo, bool own = false)
        {
            this.axDisplayHost.StartLiveDisplay(acqFifo, own);
        }

        /// <summary>
        /// graphicsToo defaults to false and is forwarded as is.
        /// </summary>
        public virtual void Fit(bool graphicsToo = false)
        {
            this.axDisplayHost.Fit(graphicsToo);
        }

        /// <summary>
        /// Read-only bounds from the child; compare them with PanX and PanY before setting those if
        /// you need the pan to stay in range, since no limit is enforced here.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double PanXMin
        {
            get
            {
                return this.axDisplayHost.PanXMin;
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double PanXMax
        {
            get
            {
                return this.axDisplayHost.PanXMax;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double PanYMin
        {
            get
            {
                return this.axDisplayHost.PanYMin;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double PanYMax
        {
            get
            {
                return this.axDisplayHost.PanYMax;
            }
        }
        
        /// <summary>
        /// Render engine is read and written on the child; QueryRenderCaps above asks the child
        /// about capabilities by name.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CogRenderEngineConstants RenderEngine
        {
            get
            {
                return this.axDisplayHost.RenderEngine;
            }
            set
            {
                this.axDisplayHost.RenderEngine = value;
            }
        }

        /// <summary>
        /// Returns the child's coordinate space tree object; changes made to it are changes to the
        /// child's tree.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CogCoordinateSpaceTree UserDisplayTree
        {
            get
            {
                return this.axDisplayHost.UserDisplayTree;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CogCoordinateSpaceTree UserPixelTree
        {
            get
            {
                return this.axDisplayHost.UserPixelTree;
            }
        }

        /// <summary>
        /// Grid and sub-pixel grid settings each have an enable flag and a colour, all forwarded
        /// one for one.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool GridEnabled
        {
            get
            {
                return this.axDisplayHost.GridEnabled;
            }
            set
            {
                this.axDisplayHost.GridEnabled = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Color GridColor
        {
            get
            {
                return this.axDisplayHost.GridColor;
            }
            set
            {
                this.axDisplayHost.GridColor = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool SubPixelGridEnabled
        {
            get
            {
                return this.axDisplayHost.SubPixelGridEnabled;
            }
            set
            {
                this.axDisplayHost.SubPixelGridEnabled = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Color SubPixelGridColor
        {
            get
            {
                return this.axDisplayHost.SubPixelGridColor;
            }
            set
            {
                this.axDisplayHost.SubPixelGridColor = value;
            }
        }
        
        /// <summary>
        /// Graphics containers are returned from the child, so adding or removing graphics through
        /// them changes what the child shows.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CogStaticGraphicsContainer StaticGraphics
        {
            get
            {
                return this.axDisplayHost.StaticGraphics;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CogInteractiveGraphicsContainer InteractiveGraphics
        {
            get
            {
                return this.axDisplayHost.InteractiveGraphics;
            }
        }

        /// <summary>
        /// Plain integer pass-through; any range is enforced by the child.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int TouchDistance
        {
            get
            {
                return this.axDisplayHost.TouchDistance;
            }
            set
            {
                this.axDisplayHost.TouchDistance = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool InteractiveGraphicTipsEnabled
        {
            get
            {
                return this.axDisplayHost.InteractiveGraphicTipsEnabled;
            }
            set
            {
                this.axDisplayHost.InteractiveGraphicTipsEnabled = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool MultiSelectionEnabled
        {
            get
            {
                return this.axDisplayHost.MultiSelectionEnabled;
            }
            set
            {
                this.axDisplayHost.MultiSelectionEnabled = value;
            }
        }

        /// <summary>
        /// Read-only collections and the attention graphic come from the child on each read;
        /// nothing is stored here.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CogGraphicCollection LostAndFound
        {
            get
            {
                return this.axDisplayHost.LostAndFound;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CogGraphicInteractiveCollection Selection
        {
            get
            {
                return this.axDisplayHost.Selection;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual ICogGraphicInteractive AttentionGraphic
        {
            get
            {
                return this.axDisplayHost.AttentionGraphic;
            }
        }

        /// <summary>
        /// Declared without new, so this hides Control.Enabled. Through this class's type it only
        /// toggles the child, while code holding the object as a Control changes this wrapper's own
        /// Enabled.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Enabled
        {
            get
            {
                return this.axDisplayHost.Enabled;
            }
            set
            {
                this.axDisplayHost.Enabled = value;
            }
        }

        /// <summary>
        /// AutoFit and AutoFitWithGraphics are separate flags on the child, set independently from
        /// here.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool AutoFit
        {
            get
            {
                return this.axDisplayHost.AutoFit;
            }
            set
            {
                this.axDisplayHost.AutoFit = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool AutoFitWithGraphics
        {
            get
            {
                return this.axDisplayHost.AutoFitWithGraphics;
            }
            set
            {
                this.axDisplayHost.AutoFitWithGraphics = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool MaintainImageRegion
        {
            get
            {
                return this.axDisplayHost.MaintainImageRegion;
            }
            set
            {
                this.axDisplayHost.MaintainImageRegion = value;
            }
        }

        /// <summary>
        /// Cursor assigned to the child, not to this wrapper's own Cursor property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.Windows.Forms.Cursor UserDefinedMouseCursor
        {
            get
            {
                return this.axDisplayHost.UserDefinedMouseCursor;
            }

            set
            {
                this.axDisplayHost.UserDefinedMouseCursor = value;
            }
        }

        /// <summary>
        /// The visible pixel mask flag and colour are separate pass-throughs, each set on its own.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool VisiblePixelMaskEnable
        {
            get
            {
                return this.axDisplayHost.VisiblePixelMaskEnable;
            }
            set
            {
                this.axDisplayHost.VisiblePixelMaskEnable = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.Drawing.Color VisiblePixelMaskColor
        {
            get
            {
                return this.axDisplayHost.VisiblePixelMaskColor;
            }
            set
            {
                this.axDisplayHost.VisiblePixelMaskColor = value;
            }
        }

        /// <summary>
        /// Internal overload of Tune; it passes colormapSize through, while the public Tune passes
        /// no arguments.
        /// </summary>
        internal void Tune(int colormapSize)
        {
            this.axDisplayHost.Tune(colormapSize);
        }
        #endregion

        #endregion
    }
}
