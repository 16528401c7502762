using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS.UI.WPF
{
    /// <summary>
    /// D3DImage that shows the Direct3D surface rendered by a HOOPS driver.
    /// </summary>
    abstract class HD3DImage : D3DImage, IDisposable
    {
        #region Data
        /// <summary>
        /// Segment holding the image that serves as the driver's offscreen window.
        /// </summary>
        private const string IMAGE_DRIVER_SEGMENT = "/image/hd3dimage";

        private string _driverSegment;
        private bool _requestUpdate;
        private bool _requestSizeChange;
        private int _requestedWidth;
        private int _requestedHeight;
        /// <summary>
        /// Coalesces resize requests to one surface rebuild per tick.
        /// </summary>
        private readonly System.Windows.Threading.DispatcherTimer _sizeTimer;
        private TimeSpan _lastRender;
        private System.Windows.Int32Rect _updateRect;
        #endregion

        #region Properties

        protected IDirect3DDevice9 device;

        protected abstract void InitDriverSegment();
        protected abstract void UpdateDriver();

        internal virtual string DriverType { get { return "dx9"; } }
        internal string DriverSegment
        {
            get { return _driverSegment; }
            // The setter always adds the "/driver/{DriverType}/" prefix, e.g. "window1" is stored
            // as "/driver/dx9/window1"; Update checks for that prefix.
            set { _driverSegment = String.Format("/driver/{0}/{1}", DriverType, value); }
        }
        protected bool SurfaceInitialized { get; private set; }
        protected long WindowID { get; private set; }
        protected bool IsDisposed { get; private set; }
        #endregion

        #region Device Events
        /// <summary>
        /// Static, and every instance subscribes in its constructor, so a lost device detected by
        /// one image makes all live instances drop and rebuild their surfaces.
        /// </summary>
        private static event EventHandler<EventArgs> DeviceResetting;
        private static event EventHandler<EventArgs> DeviceReset;
        #endregion

        internal HD3DImage()
        {
            // -1 until Init; 0 means no image window exists.
            WindowID = -1;

            // Subscribe to Events
            IsFrontBufferAvailableChanged += OnIsFrontBufferAvailableChanged;

            // Timer to Make sure resizes aren't TOO fast
            _sizeTimer = new System.Windows.Threading.DispatcherTimer(System.Windows.Threading.DispatcherPriority.Render);
            _sizeTimer.Tick += _sizeTimer_Tick;
            // 200 ms between checks, so rapid size changes cause at most five rebuilds per second.
            _sizeTimer.Interval = new TimeSpan(0, 0, 0, 0, 200);
            _sizeTimer.Start();

            // Find if this control is the one that handles losing the device
            DeviceResetting += HD3DImage_DeviceResetting;
            DeviceReset += HD3DImage_DeviceReset;
        }
        /// <summary>
        /// Drops the back buffer before the reset so the D3DImage holds no surface from the lost
        /// device.
        /// </summary>
        void HD3DImage_DeviceResetting(object sender, EventArgs e)
        {
            Lock();
            SetBackBuffer(D3DResourceType.IDirect3DSurface9, System.IntPtr.Zero);
            Unlock();
        }
        void HD3DImage_DeviceReset(object sender, EventArgs e)
        {
            // Cleared first so the result of InitializeSurface decides the state; if it fails, a
            // redraw is requested so the next rendering tick tries again.
            SurfaceInitialized = false;
            InitializeSurface();

            // Refresh the image if the last time it was bad
            if (SurfaceInitialized == false)
            {
                _requestUpdate = true;
            }
        }

        /// <summary>
        /// Always true, so every caller takes the front-buffer-available path.
        /// </summary>
        private bool CheckFrontBuffer
        {
            get
            {
                // Event was removed if traying to check if event has subscribers, this is the workaround
                return true;
            }
        }

        #region Request Resize Timer
        void _sizeTimer_Tick(object sender, EventArgs e)
        {
            if (_requestSizeChange)
            {
                InternalSizeChange();
                _requestSizeChange = false;
            }
        }
        #endregion

        #region Disposal
        /// <summary>
        /// IsDisposed makes repeated calls, including the finalizer's, release only once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                ReleaseScene();

                DeviceResetting -= HD3DImage_DeviceResetting;
                DeviceReset -= HD3DImage_DeviceReset;

                // Release Managed Objects
                if (disposing)
                {
                    _sizeTimer.Stop();
                    System.Windows.Media.CompositionTarget.Rendering -= OnRendering;
                }
                IsDisposed = true;
            }
        }

        /// <summary>
        /// This object does not contain any expensive unmanaged state
        /// but it may allocate significant structures while it is
        /// being processed.  This will ensure that if the object is
        /// collected that final steps are taken.
        /// </summary>
        ~HD3DImage()
        {
            Dispose(false);
        }

        /// <summary>
        /// Actually clean up unmanaged and managed data
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #region Core Functions
        /// <summary>
        /// Order matters: the image window must exist before InitDriverSegment configures the
        /// driver, and the surface is fetched only after both.
        /// </summary>
        internal virtual void Init()
        {
            if (string.IsNullOrEmpty(DriverSegment))
                DriverSegment = "window1";
            // 0 so the first InitImageDriverImage has no old window to delete.
            WindowID = 0;
            _requestedWidth = _requestedHeight = 800;

            InitImageDriverImage();

            InitDriverSegment();
            OnIsFrontBufferAvailableChanged(this, new DependencyPropertyChangedEventArgs());
            Invalidate();
        }

        internal void Update()
        {
            if (CheckFrontBuffer && SurfaceInitialized)
            {
                // Catch the Device Lost Event
                if (device != null)
                {
                    // The device is checked only when DriverSegment belongs to this image's driver
                    // type.
                    if (DriverSegment.Contains("/driver/" + DriverType + "/"))
                    {
                        if (device != null)
                        {
                            int result = device.TestCooperativeLevel();
                            // Any result other than D3D_OK means the device cannot be used as is,
                            // so all instances release and reacquire their surfaces before
                            // drawing.
                            if (result != MethodReturns.D3D_OK)
                            {
                                if (DeviceResetting != null)
                                    DeviceResetting(this, EventArgs.Empty);
                                if (DeviceReset != null)
                                    DeviceReset(this, EventArgs.Empty);
                            }
                        }
                    }
                }

                // Update the Update Rect and Set it
                _updateRect.X = _updateRect.Y = 0;
                // The whole surface is marked dirty on each update.
                _updateRect.Width = PixelWidth;
                _updateRect.Height = PixelHeight;

                // Lock the Surface and Update the Driver
                Lock();
                // Drawing happens between Lock and Unlock, while WPF does not read the back
                // buffer.
                UpdateDriver();
                AddDirtyRect(_updateRect);
                Unlock();
                _requestUpdate = false;
            }
            else
            {
                // Deferred; OnRendering retries while the flag is set.
                _requestUpdate = true;
            }
        }
        internal void ForceUpdate()
        {
            Update();
            // An empty delegate invoked at Background priority returns only after the dispatcher
            // has run queued work of higher priority, including rendering, so the new frame is
            // presented before ForceUpdate returns.
            Dispatcher.Invoke(
                System.Windows.Threading.DispatcherPriority.Background,
                new Action(delegate { }));
        }
        #endregion

        #region Callbacks Functions
        internal void OnRendering(object sender, EventArgs e)
        {
            System.Windows.Media.RenderingEventArgs re = (System.Windows.Media.RenderingEventArgs)e;

            // It's happening too fast, slow it down
            double delta = re.RenderingTime.TotalMilliseconds - _lastRender.TotalMilliseconds;
            // Throttles redraws to about 30 per second; with a 60 Hz rendering callback only every
            // other tick draws. _lastRender moves only when a draw happens.
            if (_requestUpdate && delta > 33.3)
            {
                Update();
                this._lastRender = re.RenderingTime;
            }
        }
        #endregion
        #region Control Functions
        internal void Invalidate()
        {
            _requestUpdate = true;
        }

        void InternalSizeChange()
        {
            // A new image window at the requested size comes first, then the surface taken from
            // it, then a redraw.
            InitImageDriverImage();
            InitializeSurface();
            Invalidate();
        }

        internal virtual void OnSizeChanged(object sender, SizeChangedEventArgs e, bool doResize)
        {
            // Fractional sizes are truncated; zero or negative sizes are ignored, so the last
            // usable size is kept.
            int newW = (int)e.NewSize.Width;
            int newH = (int)e.NewSize.Height;

            if (newW > 0 && newH > 0)
            {
                _requestedWidth = newW;
                _requestedHeight = newH;

                // With doResize false the size is only recorded and used by the next rebuild.
                if (doResize)
                    _requestSizeChange = true;
            }
        }

        internal void SetSize(int width, int height)
        {
            if (width > 0 && height > 0)
            {
                _requestedWidth = width;
                _requestedHeight = height;
                RequestResize();
            }
        }
        internal virtual void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            OnSizeChanged(sender, e, true);
        }

        internal void RequestResize()
        {
            // Without a surface the request is dropped, but the stored size still applies to the
            // next image window created.
            if (CheckFrontBuffer && this.SurfaceInitialized)
            {
                _requestSizeChange = true;
            }
        }
        #endregion

        #region Surface Events
        private readonly object _initSurfaceLock = new object();

        /// <summary>
        /// Looks at whether there is an available front buffer and initializes
        /// the surface to be used appropriately
        /// </summary>
        private void InitializeSurface()
        {
            lock (_initSurfaceLock)
            {
                IntPtr DX9Surface;

                if (CheckFrontBuffer)
                {
                    // WindowID 0 means the image window was released, so a new one is created
                    // before asking for a surface.
                    if (WindowID == 0)
                        InitImageDriverImage();

                    // Setting the Backbuffer to 0 delete the old surface properly
                    Lock();
                    SetBackBuffer(D3DResourceType.IDirect3DSurface9, IntPtr.Zero);
                    Unlock();


                    // Open the segment to get the new surface
                    HCS.Open_Segment(DriverSegment);

                    // Get the Surface from the HOOPS Driver
                    if (device != null)
                        Marshal.ReleaseComObject(device);
                    // The old device reference is released before GetDX9Surface replaces it.
                    DX9Surface = DX9IMCallback.GetDX9Surface(out device);


                    // Close the segment we are done with it
                    HCS.Close_Segment();

                    // Set it to the back buffer and we're done if possible
                    if (DX9Surface != IntPtr.Zero)
                    {
                        Lock();
                        try
                        {
                            // Software fallback is enabled only while the front buffer is
                            // unavailable.
                            SetBackBuffer(D3DResourceType.IDirect3DSurface9, DX9Surface, !IsFrontBufferAvailable);
                            SurfaceInitialized = true;
                        }
                        catch (ArgumentException)
                        {
                            // This can happen if the surface isn't setup right wait for an idle and try again
                            Dispatcher.BeginInvoke(new Action(InitializeSurface), null);
                            // Retried later on the dispatcher; returning here skips Invalidate,
                            // and finally still unlocks.
                            return;
                        }
                        finally
                        {
                            Unlock();
                        }
                    }
                }
                else
                {
                    ReleaseScene();
                }
                Invalidate();
            }
        }

        /// <summary>
        /// Initialize the HOOPS 3DG Image driver and get the Window ID from the driver
        /// </summary>
        private void InitImageDriverImage()
        {
            // Create the seperate 3D Window from HOOPS 3DG
            HCS.Open_Segment(IMAGE_DRIVER_SEGMENT);
            // The image size sets the surface size; its key becomes the window id handed to the
            // driver.
            long new_window_id = HCS.Insert_Image(0, 0, 0, "rgb", _requestedWidth, _requestedHeight, null);
            HCS.Close_Segment();

            // Attach the new window to the driver
            HCS.Open_Segment(DriverSegment);
            // The driver is pointed at the image by its key, written in hex.
            HCS.Set_Driver_Options("isolated, gpu resident, debug = 0x0100000, use window id = 0x" + new_window_id.ToString("x"));
            HCS.Close_Segment();

            // Delete the old Window
            deleteWindowID();
            // The old image is deleted only after the driver points at the new one.
            WindowID = new_window_id;
        }

        /// <summary>
        /// Order: detach the back buffer from WPF before releasing the device and deleting the
        /// driver segment and the image it draws into.
        /// </summary>
        private void ReleaseScene()
        {
            Lock();
            SetBackBuffer(D3DResourceType.IDirect3DSurface9, IntPtr.Zero);
            Unlock();
            SurfaceInitialized = false;

            // Release the device
            if(device != null)
            {
                Marshal.ReleaseComObject(device);
            }
            device = null;

            // Release the driver segment
            HCS.Delete_Segment(DriverSegment);

            deleteWindowID();

            WindowID = 0;
        }
        #endregion

        #region Events
        private void OnIsFrontBufferAvailableChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (CheckFrontBuffer)
            {
                System.Windows.Media.CompositionTarget.Rendering -= OnRendering;
                System.Windows.Media.CompositionTarget.Rendering += OnRendering;
                InitializeSurface();
            }
            else
            {
                System.Windows.Media.CompositionTarget.Rendering -= OnRendering;
                deleteWindowID();
                WindowID = 0;
            }
        }
        #endregion

        private void deleteWindowID()
        {
            // 0 means there is no image window to delete.
            if (WindowID != 0)
                HCS.Delete_By_Key(WindowID);
        }

        /// <summary>
        /// Obtains the driver's surface and device by installing a draw callback and forcing
        /// display updates; the callback records both pointers while the driver draws.
        /// </summary>
        private static class DX9IMCallback
        {
            /// <summary>
            /// Gets a DX9 Surface from the drivers colback initialization
            /// </summary>
            /// <returns>A DX9 Surface</returns>
            public static IntPtr GetDX9Surface(out IDirect3DDevice9 device)
            {
                // Force an update to make sure we have a window
                HCS.Update_One_Display(".");

                // Create the Geometry Segment and the Callback Creating the DX9 Surface
                long segment_key = HCS.Create_Segment(".");
                // Relies on DriverSegment being open, as InitializeSurface ensures, so the
                // callback segment is created under it.
                draw_segment_callback DX9Callback = new draw_segment_callback(segment_key);

                // Force an update for the driver to enable the Surface
                HCS.Update_One_Display(".");

                // Get the surface from the driver
                IntPtr ptr = DX9Callback.surface;
                // A zero pointer yields a null device rather than a wrapper.
                if (DX9Callback.device == IntPtr.Zero)
                    device = null;
                else
                    device = (IDirect3DDevice9)Marshal.GetObjectForIUnknown(DX9Callback.device);

                // Remove the callbacks and the created segment
                DX9Callback.Dispose();

                // Move the driver image out of protect mode
                HCS.Update_One_Display(".");

                return ptr;
            }

            /// <summary>
            /// Class to facilitate Driver initialize callbacks
            /// </summary>
            private class draw_segment_callback : Draw_Segment
            {
                /// <summary>
                /// The DX9 Surface
                /// </summary>
                public IntPtr surface;

                /// <summary>
                /// The DX9 Device
                /// </summary>
                public IntPtr device;

                /// <summary>
                /// default segment initializer
                /// </summary>
                /// <param name="key">HOOPS Segment Key</param>
                public draw_segment_callback(long key)
                    :
                    base(key, "draw_segment_callback")
                {
                    ;
                }

                /// <summary>
                /// Virtual function to draw the scene
                /// </summary>
                /// <param name="nr">HOOPS RenderingNode</param>
                /// <param name="si">HOOPS SegmentInfo</param>
                public override void draw_segment(HIC_Rendition nr, HIC_Segment_Info si)
                {
                    // Get the Surface and DX9 device from the Driver
                    surface = new IntPtr(HICS.HIC_Driver_Get_Surface(nr));
                    // Raw pointers only; GetDX9Surface wraps the device as a COM object, which is
                    // later released with ReleaseComObject.
                    device = new IntPtr(HICS.HIC_Driver_Get_Graphics_Context(nr));
                }
            }
        }
    }
}
