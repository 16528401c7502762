/*
 * A WPF user control that shows 3D vision data and geometry graphics by handing every public call
 * to one private Cog3DDisplayV2Impl. The constructor first builds the XAML tree, then lets the
 * impl set up its 3D view inside displayGrid, then subscribes to mouse coordinate updates and
 * localizes the context menu. Bindable settings are dependency properties whose callbacks push
 * each new value into the impl. Mouse coordinates flow the other way: an impl event is moved to
 * the UI thread, stored in a read-only dependency property and raised again as this control's own
 * event. Dispose unsubscribes and then releases the impl.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Cognex.VisionPro3D.DisplayImpl;
using System.Windows.Threading;

namespace Cognex.VisionPro3D
{
    [System.ComponentModel.ToolboxItem(true)]
    [System.Drawing.ToolboxBitmap(typeof(Cog3DDisplayV2), "Cog3DDisplayHost.bmp")]
    public partial class Cog3DDisplayV2 : UserControl, ICog3DDisplayV2, IDisposable
    {
        #region Error Handling
        /// <summary>
        /// Shows the exception message as white wrapped text on top of the grid, so a failed setup
        /// leaves a visible message instead of a blank control.
        /// </summary>
        private void ShowException(Exception e)
        {
            // Setup error message display panel:
            TextBlock errorPanel = new TextBlock();
            errorPanel.Text = e.Message;
            errorPanel.TextWrapping = TextWrapping.Wrap;
            errorPanel.HorizontalAlignment = HorizontalAlignment.Center;
            errorPanel.VerticalAlignment = VerticalAlignment.Center;
            // Copies the control's own Width and Height; when these were never set they are NaN,
            // which WPF treats as auto size.
            errorPanel.Width = this.Width;
            errorPanel.Height = this.Height;
            errorPanel.Margin = new Thickness(3);
            errorPanel.Foreground = new SolidColorBrush(Colors.White);

            // Only the red, green and blue parts of BackColor are used, so the error background is
            // always opaque.
            this.Background = new SolidColorBrush(Color.FromRgb(BackColor.R, BackColor.G, BackColor.B));
            displayGrid.Children.Add(errorPanel);

            // Erase options:
            contextMenu.Items.Clear();
            // Clears the menu items and then detaches the menu, so view commands cannot be reached
            // on a display that failed to initialize.
            this.ContextMenu = null;
        }
        #endregion

        /// <summary>
        /// Created together with the control, before InitializeComponent runs. It holds the whole
        /// display state, and each public member forwards to it.
        /// </summary>
        private Cog3DDisplayV2Impl mICog3DDisplayV2Impl = new Cog3DDisplayV2Impl();

        public Cog3DDisplayV2()
        {
            // Must run first, because displayGrid and the menu items it creates are used by the
            // steps in the try block.
            InitializeComponent();
            // Any failure in the setup steps is caught and displayed, so constructing the control
            // does not throw. Later calls still go to the impl even if it never initialized.
            try
            {
                mICog3DDisplayV2Impl.Initialize3D(displayGrid);
                mICog3DDisplayV2Impl.MouseCoordinatesChanged += mICog3DDisplayV2Impl_MouseCoordinatesChanged;
                LocalizeStrings();
                UpdateDisplayModeUI();
            }
            catch (Exception e)
            {
                ShowException(e);
            }
        }

        private void mICog3DDisplayV2Impl_MouseCoordinatesChanged(object sender, EventArgs e)
        {
            // The impl may raise this event on another thread, and WPF dependency properties can
            // only be set on the dispatcher thread.
            if (!this.Dispatcher.CheckAccess())
            {
                // Invoke is synchronous: it runs this same handler again on the UI thread and
                // waits for it, so the work below happens once, on that thread.
                this.Dispatcher.Invoke(() => { this.mICog3DDisplayV2Impl_MouseCoordinatesChanged(sender, e); });
                return;
            }

            // A read-only dependency property can only be written through its private key. It is
            // updated before the event is raised, so handlers reading MouseCoordinates see the new
            // point.
            this.SetValue(MouseCoordinatesPropertyKey, mICog3DDisplayV2Impl.MouseCoordinates);
            if (MouseCoordinatesChanged != null)
            {
                MouseCoordinatesChanged(this, e);
            }
        }

        public void Dispose()
        {
            DisposeDisplay();
        }

        private void DisposeDisplay()
        {
            // Unsubscribes before disposing, so no coordinate event reaches this control while the
            // impl is being released.
            mICog3DDisplayV2Impl.MouseCoordinatesChanged -= mICog3DDisplayV2Impl_MouseCoordinatesChanged;
            mICog3DDisplayV2Impl.DisposeDisplayImpl();
        }

        #region Public API
        public event EventHandler MouseCoordinatesChanged;

        /// <summary>
        /// Not a dependency property: it reads and writes the impl directly and sends no change
        /// notification.
        /// </summary>
        public System.Drawing.Color BackColor
        {
            get { return mICog3DDisplayV2Impl.BackColor; }
            set { mICog3DDisplayV2Impl.BackColor = value; }
        }

        public void ResetView()
        {
            mICog3DDisplayV2Impl.ResetView();
        }

        public void FitView()
        {
            mICog3DDisplayV2Impl.FitView();
        }

        public void Clear()
        {
            mICog3DDisplayV2Impl.Clear();
        }

        public static readonly DependencyProperty EnableDrawingProperty =
            DependencyProperty.Register("EnableDrawing", typeof(bool), typeof(Cog3DDisplayV2), new UIPropertyMetadata(true, OnEnableDrawingChanged));
        public bool EnableDrawing
        {
            get { return (bool)GetValue(EnableDrawingProperty); }
            set { SetValue(EnableDrawingProperty, value); }
        }
        private static void OnEnableDrawingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Cog3DDisplayV2 instance = d as Cog3DDisplayV2;
            if (instance != null)
            {
                instance.mICog3DDisplayV2Impl.EnableDrawing = (bool)e.NewValue;
            }
        }

        public static readonly DependencyProperty DisplaySpaceName3DProperty =
            DependencyProperty.Register("DisplaySpaceName3D", typeof(string), typeof(Cog3DDisplayV2), new UIPropertyMetadata(Cog3DDisplayV2Impl.DEFAULT_DISPLAY_SPACE_NAME_3D, null, OnCoerceDisplaySpaceName3D));
        public string DisplaySpaceName3D
        {
            get { return (string)GetValue(DisplaySpaceName3DProperty); }
            set { SetValue(DisplaySpaceName3DProperty, value); }
        }
        /// <summary>
        /// Writes the requested name into the impl and returns what the impl then reports. The
        /// stored property value therefore mirrors the impl's value rather than the raw input.
        /// </summary>
        private static object OnCoerceDisplaySpaceName3D(DependencyObject sender, object data)
        {
            Cog3DDisplayV2 instance = sender as Cog3DDisplayV2;
            if (instance != null)
            {
                instance.mICog3DDisplayV2Impl.DisplaySpaceName3D = (string)data;
            }
            return instance.mICog3DDisplayV2Impl.DisplaySpaceName3D;
        }

        public void SaveAsImage(string fileName)
        {
            // ActualWidth and ActualHeight are truncated by the cast; for example, a width of
            // 640.7 gives a 640-pixel image.
            SaveAsImage((int)ActualWidth, (int)ActualHeight, fileName);
        }
        public void SaveAsImage(int width, int height, string fileName)
        {
            mICog3DDisplayV2Impl.SaveAsImage(width, height, fileName);
        }

        /// <summary>
        /// Stays at its default of null until the first mouse coordinate event arrives.
        /// </summary>
        private static readonly DependencyPropertyKey MouseCoordinatesPropertyKey = DependencyProperty.RegisterReadOnly("MouseCoordinates", typeof(Cog3DPoint), typeof(Cog3DDisplayV2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MouseCoordinatesProperty = MouseCoordinatesPropertyKey.DependencyProperty;
        public Cog3DPoint MouseCoordinates
        {
            get { return (Cog3DPoint)GetValue(MouseCoordinatesProperty); }
        }

        public static readonly DependencyProperty AutoResolutionProperty =
            DependencyProperty.Register("AutoResolution", typeof(bool), typeof(Cog3DDisplayV2), new UIPropertyMetadata(Cog3DDisplayV2Impl.DEFAULT_AUTO_RESOLUTION, OnAutoResolutionChanged));
        public bool AutoResolution
        {
            get { return (bool)GetValue(AutoResolutionProperty); }
            set { SetValue(AutoResolutionProperty, value);}
        }
        private static void OnAutoResolutionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Cog3DDisplayV2 instance = d as Cog3DDisplayV2;
            if (instance != null)
            {
                instance.mICog3DDisplayV2Impl.AutoResolution = (bool)e.NewValue;
            }
        }

        public static readonly DependencyProperty ResolutionProperty =
            DependencyProperty.Register("Resolution", typeof(double), typeof(Cog3DDisplayV2), new UIPropertyMetadata(Cog3DDisplayV2Impl.DEFAULT_RESOLUTION, null, OnCoerceResolution));
        public double Resolution {
            get { return (double)GetValue(ResolutionProperty); }
            set { SetValue(ResolutionProperty, value); }
        }
        /// <summary>
        /// Same forwarding pattern as the display space name: the impl receives the value first,
        /// and the property keeps whatever the impl holds afterwards.
        /// </summary>
        private static object OnCoerceResolution(DependencyObject sender, object data)
        {
            Cog3DDisplayV2 instance = sender as Cog3DDisplayV2;
            if (instance != null)
            {
                instance.mICog3DDisplayV2Impl.Resolution = (double)data;
            }
            return instance.mICog3DDisplayV2Impl.Resolution;
        }

        /// <summary>
        /// The three camera properties below read the view back from the impl. They are plain
        /// properties, so bindings are not told when the camera moves.
        /// </summary>
        public void SetView(Cog3DVect3 position, Cog3DVect3 target, Cog3DVect3 upDirection)
        {
            mICog3DDisplayV2Impl.SetView(position, target, upDirection);
        }

        public Cog3DVect3 CameraPosition
        {
            get { return mICog3DDisplayV2Impl.CameraPosition; }
        }

        public Cog3DVect3 CameraTarget
        {
            get { return mICog3DDisplayV2Impl.CameraTarget; }
        }

        public Cog3DVect3 CameraUpDirection
        {
            get { return mICog3DDisplayV2Impl.CameraUpDirection; }
        }

        public static readonly DependencyProperty DisplayModeProperty =
            DependencyProperty.Register("DisplayMode", typeof(DisplayModes), typeof(Cog3DDisplayV2), new UIPropertyMetadata(DisplayModes.SurfaceAndVertices, OnDisplayModeChanged));
        public DisplayModes DisplayMode
        {
            get { return (DisplayModes)GetValue(DisplayModeProperty); }
            set { SetValue(DisplayModeProperty, value);}
        }
        private static void OnDisplayModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Cog3DDisplayV2 instance = d as Cog3DDisplayV2;
            if (instance != null)
            {
                instance.mICog3DDisplayV2Impl.DisplayMode = (DisplayModes)e.NewValue;
            }
        }

        /// <summary>
        /// Items added without a group name go into the "__default" group; Remove(string) later
        /// removes a whole group by that name.
        /// </summary>
        public void Add(Cog3DVisionDataGraphicBase item, string groupName = "__default")
        {
            mICog3DDisplayV2Impl.Add(item, groupName);
        }

        public int VisionDataGraphicsCount
        {
            get { return mICog3DDisplayV2Impl.VisionDataGraphicsCount; }
        }

        public Cog3DVisionDataGraphicBase GetVisionDataGraphic(int index)
        {
            return mICog3DDisplayV2Impl.GetVisionDataGraphic(index);
        }

        public List<Cog3DVisionDataGraphicBase> GetVisionDataGraphics()
        {
            return mICog3DDisplayV2Impl.GetVisionDataGraphics();
        }

        public List<Cog3DVisionDataGraphicBase> GetLostAndFoundVisionDataGraphics()
        {
            return mICog3DDisplayV2Impl.GetLostAndFoundVisionDataGraphics();
        }

        public List<Cog3DVisionDataGraphicBase> GetVisionDataGraphics(string groupName)
        {
            return mICog3DDisplayV2Impl.GetVisionDataGraphics(groupName);
        }

        public void Remove(Cog3DVisionDataGraphicBase visionDataGraphic)
        {
            mICog3DDisplayV2Impl.Remove(visionDataGraphic);
        }

        public void RemoveVisionDataGraphicByIndex(int index)
        {
            mICog3DDisplayV2Impl.RemoveVisionDataGraphicByIndex(index);
        }

        /// <summary>
        /// Each geometry graphic is added together with a vision data graphic and a group name,
        /// both passed unchanged to the impl.
        /// </summary>
        public void Add(Cog3DGeometryGraphicBase geometryGraphic, Cog3DVisionDataGraphicBase visionDataGraphic, string groupName = "__default")
        {
            mICog3DDisplayV2Impl.Add(geometryGraphic, visionDataGraphic, groupName);
        }

        public int GeometryGraphicsCount
        {
            get { return mICog3DDisplayV2Impl.GeometryGraphicsCount; }
        }

        public Cog3DGeometryGraphicBase GetGeometryGraphic(int index)
        {
            return mICog3DDisplayV2Impl.GetGeometryGraphic(index);
        }

        public List<Cog3DGeometryGraphicBase> GetGeometryGraphics()
        {
            return mICog3DDisplayV2Impl.GetGeometryGraphics();
        }

        public List<Cog3DGeometryGraphicBase> GetLostAndFoundGeometryGraphics()
        {
            return mICog3DDisplayV2Impl.GetLostAndFoundGeometryGraphics();
        }

        public List<Cog3DGeometryGraphicBase> GetGeometryGraphics(string groupName)
        {
            return mICog3DDisplayV2Impl.GetGeometryGraphics(groupName);
        }

        public void Remove(Cog3DGeometryGraphicBase geometryGraphic)
        {
            mICog3DDisplayV2Impl.Remove(geometryGraphic);
        }

        public void RemoveGeometryGraphicByIndex(int index)
        {
            mICog3DDisplayV2Impl.RemoveGeometryGraphicByIndex(index);
        }

        public void Remove(string groupName)
        {
            mICog3DDisplayV2Impl.Remove(groupName);
        }
        #endregion

        #region Event Handlers
        private void miSaveAsImage_Click(object sender, RoutedEventArgs e)
        {
            // Calls the one-argument overload, so the image takes the control's current rendered
            // size, and null is passed on as the file name.
            SaveAsImage(null);
        }

        private void miResetView_Click(object sender, RoutedEventArgs e)
        {
            ResetView();
        }

        private void miFitView_Click(object sender, RoutedEventArgs e)
        {
            FitView();
        }

        private void miDisplayMode_Surface_Click(object sender, RoutedEventArgs e)
        {
            setDisplayMode(DisplayModes.SurfaceAndVertices);
        }

        private void miDisplayMode_Vertices_Click(object sender, RoutedEventArgs e)
        {
            setDisplayMode(DisplayModes.Vertices);
        }
        #endregion

        #region Localization

        private static string LocalizeString(string key)
        {
            // Looks up the key in the localized resources identified by the Cog3DResourceKeys
            // type.
            return Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Display.Controls.Resources.Cog3DResourceKeys), key);
        }

        private void LocalizeStrings()
        {
            // Only these three menu headers are localized; the display mode items keep the text
            // they were given in XAML.
            this.miFitView.Header = LocalizeString("RkFitView");
            this.miResetView.Header = LocalizeString("RkResetView");
            this.miSaveAsImage.Header = LocalizeString("RkSaveAsImage");
        }

        #endregion

        private void setDisplayMode(DisplayModes displayMode)
        {
        }

        private void UpdateDisplayModeUI()
        {
            setDisplayMode(DisplayMode);
        }
    }
}
