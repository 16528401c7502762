/*
 * Shows a 3D model built from an ICogImage in a HelixToolkit viewport, with axes, coordinate
 * labels and a context menu. Setting Image builds a Cog3DModel from the image and the current
 * Brush, SamplingRate and RenderNonVisiblePixels, and RenderModel copies the model's first
 * geometry into the scene. Later changes to the sampling rate or to non-visible pixels update that
 * same model and render it again. Each dependency property's change callback raises a matching
 * bubbling routed event through a protected virtual method. Mouse moves hit-test the scene into
 * MousePosition, and the menu handlers swap left-click gestures, reset the view or save a rendered
 * bitmap.
 */
namespace Cognex.VisionPro3D
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using Cognex.VisionPro;
    using Cognex.VisionPro3D.Implementation.Internal;
    using HelixToolkit.Wpf;

    using Microsoft.Win32;
    using System.IO;
    using System.Windows.Media.Media3D;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// This class is obsolete.
    /// Please use Cog3DDisplayV2 instead.
    /// </summary>
    [Obsolete("Please use Cog3DDisplayV2 instead.")]
    public partial class Cog3DDisplay : UserControl
    {
        /// <summary>
        /// Model built from the current Image, and null whenever Image is null. OnImageChanged
        /// replaces it, the brush, sampling rate and non-visible pixel callbacks change it in
        /// place, and RenderModel and the mouse handler read its handedness.
        /// </summary>
        Cog3DModel _model = null;

        /// <summary>
        /// InitializeComponent must run first because SetDefaultGestures and the two assignments
        /// below use the viewport element it creates. The two around-mouse-down flags are copied to
        /// the viewport only here; their change callbacks only raise events, so a later change made
        /// in code does not reach the viewport.
        /// </summary>
        public Cog3DDisplay()
        {
            InitializeComponent();

            SetDefaultGestures();

            viewport.RotateAroundMouseDownPoint = this.RotateAroundMouseDown;
            viewport.ZoomAroundMouseDownPoint = this.ZoomAroundMouseDown;
        }

        #region Properties
        /// <summary>
        /// No change callback is registered, so setting this raises no event and touches no model
        /// state.
        /// </summary>
        public static readonly DependencyProperty MouseCoordinatesVisibleProperty =
            DependencyProperty.Register("MouseCoordinatesVisible", typeof(bool), typeof(Cog3DDisplay), new UIPropertyMetadata(false));
        public bool MouseCoordinatesVisible
        {
            get { return (bool)GetValue(MouseCoordinatesVisibleProperty); }
            set { this.SetValue(MouseCoordinatesVisibleProperty, value); }
        }

        /// <summary>
        /// Like MouseCoordinatesVisible, this registers no callback and raises no event.
        /// </summary>
        public static readonly DependencyProperty StatusBarVisibleProperty =
            DependencyProperty.Register("StatusBarVisible", typeof(bool), typeof(Cog3DDisplay), new UIPropertyMetadata(false));
        public bool StatusBarVisible
        {
            get { return (bool)GetValue(StatusBarVisibleProperty); }
            set { this.SetValue(StatusBarVisibleProperty, value); }
        }

        /// <summary>
        /// The light gray default is a single brush instance held in the metadata and shared by
        /// every control that keeps the default.
        /// </summary>
        public static readonly DependencyProperty BrushProperty =
            DependencyProperty.Register("Brush", typeof(Brush), typeof(Cog3DDisplay), new UIPropertyMetadata(new SolidColorBrush(Colors.LightGray), new PropertyChangedCallback(OnBrushChanged)));


        public Brush Brush
        {
            get { return (Brush)GetValue(BrushProperty); }
            set { this.SetValue(BrushProperty, value); }
        }

        public static readonly RoutedEvent BrushChangedEvent =
            EventManager.RegisterRoutedEvent("BrushChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<Brush>), typeof(Cog3DDisplay));

        public event RoutedPropertyChangedEventHandler<Brush> BrushChanged
        {
            add { AddHandler(BrushChangedEvent, value); }
            remove { RemoveHandler(BrushChangedEvent, value); }
        }

        /// <summary>
        /// With an image loaded, the new brush is assigned to the existing model without calling
        /// Update or RenderModel. Without an image the brush is only stored, and the next Image
        /// picks it up when it builds its model. BrushChanged is raised in both cases.
        /// </summary>
        private static void OnBrushChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Cog3DDisplay uce = d as Cog3DDisplay;
            if (uce != null)
            {
                if (uce.Image != null)
                {
                    uce._model.Brush = e.NewValue as Brush;
                }

                RoutedPropertyChangedEventArgs<Brush> args = new RoutedPropertyChangedEventArgs<Brush>((Brush)e.OldValue, (Brush)e.NewValue, Cog3DDisplay.BrushChangedEvent);
                uce.OnBrushChanged(args);
            }
        }

        /// <summary>
        /// An override that skips the base call stops BrushChanged from being raised; the same
        /// holds for every protected On...Changed method below.
        /// </summary>
        protected virtual void OnBrushChanged(RoutedPropertyChangedEventArgs<Brush> args)
        {
            this.RaiseEvent(args);
        }

        public static readonly DependencyProperty ImageProperty =
            DependencyProperty.Register("Image", typeof(ICogImage), typeof(Cog3DDisplay), new UIPropertyMetadata(new PropertyChangedCallback(OnImageChanged)));

        public ICogImage Image
        {
            get { return (ICogImage)GetValue(ImageProperty); }
            set { this.SetValue(ImageProperty, value); }
        }

        public static readonly RoutedEvent ImageChangedEvent =
            EventManager.RegisterRoutedEvent("ImageChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<ICogImage>), typeof(Cog3DDisplay));

        public event RoutedPropertyChangedEventHandler<ICogImage> ImageChanged
        {
            add { AddHandler(ImageChangedEvent, value); }
            remove { RemoveHandler(ImageChangedEvent, value); }
        }

        /// <summary>
        /// Builds a fresh Cog3DModel for every new image instead of updating the old one, so it
        /// takes the Brush, SamplingRate and RenderNonVisiblePixels values current at that moment.
        /// A null image clears the model, and RenderModel then empties the scene. ImageChanged is
        /// raised only after rendering, so handlers see the new scene.
        /// </summary>
        private static void OnImageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Cog3DDisplay uce = d as Cog3DDisplay;
            if (uce != null)
            {
                if(e.NewValue == null)
                {
                    uce._model = null;
                }
                else
                {
                    uce._model = new Cog3DModel(e.NewValue as ICogImage, uce.Brush, uce.SamplingRate, uce.RenderNonVisiblePixels);
                }
                uce.RenderModel();

                RoutedPropertyChangedEventArgs<ICogImage> args = new RoutedPropertyChangedEventArgs<ICogImage>((ICogImage)e.OldValue, (ICogImage)e.NewValue, Cog3DDisplay.ImageChangedEvent);
                uce.OnImageChanged(args);
            }
        }

        protected virtual void OnImageChanged(RoutedPropertyChangedEventArgs<ICogImage> args)
        {
            this.RaiseEvent(args);
        }

        /// <summary>
        /// The Pointer default matches the gestures that SetDefaultGestures installs in the
        /// constructor.
        /// </summary>
        public static readonly DependencyProperty MouseModeProperty =
            DependencyProperty.Register("MouseMode", typeof(Cog3DDisplayMouseModeConstants), typeof(Cog3DDisplay), new UIPropertyMetadata(Cog3DDisplayMouseModeConstants.Pointer, new PropertyChangedCallback(OnMouseModeChanged)));

        public Cog3DDisplayMouseModeConstants MouseMode
        {
            get { return (Cog3DDisplayMouseModeConstants)GetValue(MouseModeProperty); }
            set { this.SetValue(MouseModeProperty, value); }
        }

        public static readonly RoutedEvent MouseModeChangedEvent =
            EventManager.RegisterRoutedEvent("MouseModeChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<Cog3DDisplayMouseModeConstants>), typeof(Cog3DDisplay));

        public event RoutedPropertyChangedEventHandler<Cog3DDisplayMouseModeConstants> MouseModeChanged
        {
            add { AddHandler(MouseModeChangedEvent, value); }
            remove { RemoveHandler(MouseModeChangedEvent, value); }
        }

        /// <summary>
        /// Only raises MouseModeChanged. Gestures and menu check marks change only in the menu
        /// click handlers, so setting MouseMode from code leaves mouse behavior unchanged.
        /// </summary>
        private static void OnMouseModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Cog3DDisplay uce = d as Cog3DDisplay;
            if (uce != null)
            {
                RoutedPropertyChangedEventArgs<Cog3DDisplayMouseModeConstants> args = new RoutedPropertyChangedEventArgs<Cog3DDisplayMouseModeConstants>((Cog3DDisplayMouseModeConstants)e.OldValue, (Cog3DDisplayMouseModeConstants)e.NewValue, Cog3DDisplay.MouseModeChangedEvent);
                uce.OnMouseModeChanged(args);
            }
        }

        protected virtual void OnMouseModeChanged(RoutedPropertyChangedEventArgs<Cog3DDisplayMouseModeConstants> args)
        {
            this.RaiseEvent(args);
        }

        /// <summary>
        /// The all-NaN default means the cursor is not over the model; the mouse handler writes the
        /// same value whenever its hit test misses. The setter is private, so only that handler
        /// changes it.
        /// </summary>
        public static readonly DependencyProperty MousePositionProperty =
            DependencyProperty.Register("MousePosition", typeof(Cog3DVect3), typeof(Cog3DDisplay), new UIPropertyMetadata(new Cog3DVect3(double.NaN, double.NaN, double.NaN), new PropertyChangedCallback(OnMousePositionChanged)));

        public Cog3DVect3 MousePosition
        {
            get { return (Cog3DVect3)GetValue(MousePositionProperty); }
            private set { this.SetValue(MousePositionProperty, value); }
        }

        public static readonly RoutedEvent MousePositionChangedEvent =
            EventManager.RegisterRoutedEvent("MousePositionChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<Cog3DVect3>), typeof(Cog3DDisplay));

        public event RoutedPropertyChangedEventHandler<Cog3DVect3> MousePositionChanged
        {
            add { AddHandler(MousePositionChangedEvent, value); }
            remove { RemoveHandler(MousePositionChangedEvent, value); }
        }

        private static void OnMousePositionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Cog3DDisplay uce = d as Cog3DDisplay;
            if (uce != null)
            {
                RoutedPropertyChangedEventArgs<Cog3DVect3> args = new RoutedPropertyChangedEventArgs<Cog3DVect3>((Cog3DVect3)e.OldValue, (Cog3DVect3)e.NewValue, Cog3DDisplay.MousePositionChangedEvent);
                uce.OnMousePositionChanged(args);
            }
        }

        protected virtual void OnMousePositionChanged(RoutedPropertyChangedEventArgs<Cog3DVect3> args)
        {
            this.RaiseEvent(args);
        }

        /// <summary>
        /// Defaults to true, and OnImageChanged passes this value to each newly built model.
        /// </summary>
        public static readonly DependencyProperty RenderNonVisiblePixelsProperty =
            DependencyProperty.Register("RenderNonVisiblePixels", typeof(bool), typeof(Cog3DDisplay), new UIPropertyMetadata(true, new PropertyChangedCallback(OnRenderNonVisiblePixelsChanged)));
        public bool RenderNonVisiblePixels
        {
            get { return (bool)GetValue(RenderNonVisiblePixelsProperty); }
            set { this.SetValue(RenderNonVisiblePixelsProperty, value); }
        }

        public static readonly RoutedEvent RenderNonVisiblePixelsChangedEvent =
            EventManager.RegisterRoutedEvent("RenderNonVisiblePixelsChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<Boolean>), typeof(Cog3DDisplay));

        public event RoutedPropertyChangedEventHandler<Boolean> RenderNonVisiblePixelsChanged
        {
            add { AddHandler(RenderNonVisiblePixelsChangedEvent, value); }
            remove { RemoveHandler(RenderNonVisiblePixelsChangedEvent, value); }
        }

        /// <summary>
        /// With an image, copies the flag to the model's RenderMissingPixels, then calls Update
        /// before RenderModel, so GetContent is read only after the model has been updated. Without
        /// an image the value is only stored for the next model.
        /// </summary>
        private static void OnRenderNonVisiblePixelsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Cog3DDisplay uce = d as Cog3DDisplay;
            if (uce != null)
            {
                if (uce.Image != null)
                {
                    uce._model.RenderMissingPixels = (bool)e.NewValue;
                    uce._model.Update();
                    uce.RenderModel();
                }

                RoutedPropertyChangedEventArgs<bool> args = new RoutedPropertyChangedEventArgs<bool>((bool)e.OldValue, (bool)e.NewValue, Cog3DDisplay.RenderNonVisiblePixelsChangedEvent);
                uce.OnRenderNonVisiblePixelsChanged(args);
            }
        }

        protected virtual void OnRenderNonVisiblePixelsChanged(RoutedPropertyChangedEventArgs<bool> args)
        {
            this.RaiseEvent(args);
        }

        /// <summary>
        /// Defaults to true and is copied to the viewport in the constructor; later changes only
        /// raise the event unless they come through the context menu handler.
        /// </summary>
        public static readonly DependencyProperty RotateAroundMouseDownProperty =
            DependencyProperty.Register("RotateAroundMouseDown", typeof(bool), typeof(Cog3DDisplay), new UIPropertyMetadata(true, new PropertyChangedCallback(OnRotateAroundMouseDownChanged)));
        public bool RotateAroundMouseDown
        {
            get { return (bool)GetValue(RotateAroundMouseDownProperty); }
            set { this.SetValue(RotateAroundMouseDownProperty, value); }
        }

        public static readonly RoutedEvent RotateAroundMouseDownChangedEvent =
            EventManager.RegisterRoutedEvent("RotateAroundMouseDownChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<bool>), typeof(Cog3DDisplay));

        public event RoutedPropertyChangedEventHandler<bool> RotateAroundMouseDownChanged
        {
            add { AddHandler(RotateAroundMouseDownChangedEvent, value); }
            remove { RemoveHandler(RotateAroundMouseDownChangedEvent, value); }
        }

        private static void OnRotateAroundMouseDownChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Cog3DDisplay uce = d as Cog3DDisplay;
            if (uce != null)
            {
                RoutedPropertyChangedEventArgs<bool> args = new RoutedPropertyChangedEventArgs<bool>((bool)e.OldValue, (bool)e.NewValue, Cog3DDisplay.RotateAroundMouseDownChangedEvent);
                uce.OnRotateAroundMouseDownChanged(args);
            }
        }

        protected virtual void OnRotateAroundMouseDownChanged(RoutedPropertyChangedEventArgs<bool> args)
        {
            this.RaiseEvent(args);
        }

        public static readonly DependencyProperty SamplingRateProperty =
            DependencyProperty.Register("SamplingRate", typeof(int), typeof(Cog3DDisplay), new UIPropertyMetadata(0, new PropertyChangedCallback(OnSamplingRateChanged)), new ValidateValueCallback(IsValidSamplingRate));

        /// <summary>
        /// Also runs for the default 0 at registration. It throws ArgumentOutOfRangeException
        /// itself instead of returning false, so setting -1 fails with that exception and the
        /// stored value stays as it was; every other value returns true.
        /// </summary>
        private static bool IsValidSamplingRate(object value)
        {
            if ((int)value < 0)
                throw new ArgumentOutOfRangeException("SamplingRate", value, "Sampling rate can't be smaller than 0");
            return true;
        }
        public int SamplingRate
        {
            get { return (int)GetValue(SamplingRateProperty); }
            set { this.SetValue(SamplingRateProperty, value); }
        }

        public static readonly RoutedEvent SamplingRateChangedEvent =
            EventManager.RegisterRoutedEvent("SamplingRateChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<int>), typeof(Cog3DDisplay));

        public event RoutedPropertyChangedEventHandler<int> SamplingRateChanged
        {
            add { AddHandler(SamplingRateChangedEvent, value); }
            remove { RemoveHandler(SamplingRateChangedEvent, value); }
        }

        private static void OnSamplingRateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Cog3DDisplay uce = d as Cog3DDisplay;
            if (uce != null)
            {
                // Negative rates are refused by IsValidSamplingRate before they are stored. Zero is
                // the default and is passed to the model as is.

                if(uce.Image != null)
                {
                    // The model's Resolution takes the sampling rate. The same
                    // Update-then-RenderModel order as for non-visible pixels means each accepted
                    // change rebuilds the geometry that is shown.
                    uce._model.Resolution = (int)e.NewValue;
                    uce._model.Update();
                    uce.RenderModel();
                }

                RoutedPropertyChangedEventArgs<int> args = new RoutedPropertyChangedEventArgs<int>((int)e.OldValue, (int)e.NewValue, Cog3DDisplay.SamplingRateChangedEvent);
                uce.OnSamplingRateChanged(args);
            }
        }

        protected virtual void OnSamplingRateChanged(RoutedPropertyChangedEventArgs<int> args)
        {
            this.RaiseEvent(args);
        }

        /// <summary>
        /// Defaults to true and, like RotateAroundMouseDown, reaches the viewport only in the
        /// constructor and through the menu handler.
        /// </summary>
        public static readonly DependencyProperty ZoomAroundMouseDownProperty =
            DependencyProperty.Register("ZoomAroundMouseDown", typeof(bool), typeof(Cog3DDisplay), new UIPropertyMetadata(true, new PropertyChangedCallback(OnZoomAroundMouseDownChanged)));
        public bool ZoomAroundMouseDown
        {
            get { return (bool)GetValue(ZoomAroundMouseDownProperty); }
            set { this.SetValue(ZoomAroundMouseDownProperty, value); }
        }

        public static readonly RoutedEvent ZoomAroundMouseDownChangedEvent =
            EventManager.RegisterRoutedEvent("ZoomAroundMouseDownChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<bool>), typeof(Cog3DDisplay));

        public event RoutedPropertyChangedEventHandler<bool> ZoomAroundMouseDownChanged
        {
            add { AddHandler(ZoomAroundMouseDownChangedEvent, value); }
            remove { RemoveHandler(ZoomAroundMouseDownChangedEvent, value); }
        }

        private static void OnZoomAroundMouseDownChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Cog3DDisplay uce = d as Cog3DDisplay;
            if (uce != null)
            {
                RoutedPropertyChangedEventArgs<bool> args = new RoutedPropertyChangedEventArgs<bool>((bool)e.OldValue, (bool)e.NewValue, Cog3DDisplay.ZoomAroundMouseDownChangedEvent);
                uce.OnZoomAroundMouseDownChanged(args);
            }
        }

        protected virtual void OnZoomAroundMouseDownChanged(RoutedPropertyChangedEventArgs<bool> args)
        {
            this.RaiseEvent(args);
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Automatically fits the model in the view. If resetView is true first performs ResetView method.
        /// </summary>
        /// <param name="resetView"></param>
        public void Fit(bool resetView)
        {
            // Resetting first means ZoomExtents frames the model from the default camera
            // orientation rather than the current one.
            if (resetView)
            {
                viewport.ResetCamera();
            }
            viewport.ZoomExtents();
        }

        /// <summary>
        /// Renders the current scene with background directly to BitmapSource.
        /// </summary>
        public BitmapSource RenderScene()
        {
            // Pixel size comes from truncating the viewport's layout size, for example 640.7 by
            // 480.2 becomes 640 by 480.
            return RenderScene((int)viewport.ActualWidth, (int)viewport.ActualHeight);
        }

        /// <summary>
        /// Renders the current scene with background directly to BitmapSource. Dimensions are determined by passed parameters.
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public BitmapSource RenderScene(int width, int height)
        {
            // Uses this control's Background, not the viewport's, as the fill behind the scene.
            return HelixToolkit.Wpf.Viewport3DHelper.RenderBitmap(viewport.Viewport, width, height, this.Background);
        }

        /// <summary>
        /// Sets camera position, direction and up vector.
        /// </summary>
        /// <param name="newPosition"></param>
        /// <param name="newDirection"></param>
        /// <param name="upDirection"></param>
        public void SetView(Cog3DVect3 newPosition, Cog3DVect3 newDirection, Cog3DVect3 upDirection)
        {
            // Cog3DVect3 values are copied field by field into WPF types: the position as a point,
            // the two directions as vectors.
            viewport.SetView(Cog3DVect3ToPoint3D(newPosition), Cog3DVect3ToVector3D(newDirection), Cog3DVect3ToVector3D(upDirection));
        }

        #endregion Methods

        #region Helper funtions
        private Point3D Cog3DVect3ToPoint3D(Cog3DVect3 point)
        {
            return new Point3D(point.X, point.Y, point.Z);
        }

        private Vector3D Cog3DVect3ToVector3D(Cog3DVect3 vector)
        {
            return new Vector3D(vector.X, vector.Y, vector.Z);
        }

        /// <summary>
        /// Right-click rotates and Ctrl+right-click pans. Every other gesture gets an empty
        /// MouseGesture, which disables it, so the mode handlers can each enable just one
        /// left-click gesture on top of this baseline.
        /// </summary>
        private void SetDefaultGestures()
        {
            viewport.RotateGesture = new MouseGesture(MouseAction.RightClick, ModifierKeys.None);
            viewport.PanGesture = new MouseGesture(MouseAction.RightClick, ModifierKeys.Control);
            viewport.ZoomGesture = new MouseGesture();
            viewport.RotateGesture2 = new MouseGesture();
            viewport.PanGesture2 = new MouseGesture();
            viewport.ZoomGesture2 = new MouseGesture();
            viewport.ZoomRectangleGesture = new MouseGesture();
            viewport.ChangeFieldOfViewGesture = new MouseGesture();
            viewport.ChangeLookAtGesture = new MouseGesture();
        }

        /// <summary>
        /// Each item compares against a different constant, so at most one mode item is checked.
        /// </summary>
        private void UpdateContextMenu()
        {
            miPointer.IsChecked = (MouseMode == Cog3DDisplayMouseModeConstants.Pointer);
            miPan.IsChecked = (MouseMode == Cog3DDisplayMouseModeConstants.Pan);
            miZoom.IsChecked = (MouseMode == Cog3DDisplayMouseModeConstants.Zoom);
            miRotate.IsChecked = (MouseMode == Cog3DDisplayMouseModeConstants.Rotate);
        }

        /// <summary>
        /// Clears the scene first, so a null model leaves it empty instead of showing the previous
        /// geometry.
        /// </summary>
        private void RenderModel()
        {
            model.Content = null;
            model.Children.Clear();

            if (_model == null)
                return;

            // Only the first child is shown, and the as cast yields null if that child is not a
            // GeometryModel3D, which leaves the scene empty.
            var content = _model.GetContent();
            if(content != null && content.Children.Count > 0)
            {
                model.Content = content.Children[0] as GeometryModel3D;
            }

            // A left-handed model mirrors the axes along Y (scale -1), so they match the geometry;
            // otherwise the scale is the identity.
            axes.Transform = new ScaleTransform3D(1, _model.IsModelLeftHanded ? -1 : 1, 1);
        }
        #endregion Helper funtions

        #region Event Handlers

        /// <summary>
        /// Hit-tests the point under the cursor and publishes it through MousePosition, which
        /// raises MousePositionChanged when the value changes.
        /// </summary>
        private void viewport_MouseMove(object sender, MouseEventArgs e)
        {
            Point3D pos;
            Vector3D normal;
            DependencyObject obj;

            viewport.FindNearest(e.GetPosition(viewport), out pos, out normal, out obj);

            // The exact type comparison excludes subclasses of ModelVisual3D. Y is negated for
            // left-handed models, the same flip applied to the axes, so a hit at scene Y 2.5
            // reports -2.5.
            if(obj != null && obj.GetType() == typeof(ModelVisual3D) && _model != null)
                MousePosition = new Cog3DVect3(pos.X, (_model.IsModelLeftHanded ? -1 : 1)*pos.Y, pos.Z);
            else
                MousePosition = new Cog3DVect3(double.NaN, double.NaN, double.NaN);

            // Forces an immediate layout pass on the three coordinate labels instead of waiting
            // for the next scheduled one.
            xCoordLbl.UpdateLayout();
            yCoordLbl.UpdateLayout();
            zCoordLbl.UpdateLayout();
        }

        /// <summary>
        /// Each mode handler sets MouseMode, restores the default gestures and only then adds its
        /// own left-click gesture, so switching from Pan to Zoom clears PanGesture2 before
        /// ZoomGesture2 is set.
        /// </summary>
        private void miPointer_Click(object sender, RoutedEventArgs e)
        {
            MouseMode = Cog3DDisplayMouseModeConstants.Pointer;
            SetDefaultGestures();
            UpdateContextMenu();
        }

        /// <summary>
        /// Left-click drag pans; Ctrl+right-click panning from the defaults stays active.
        /// </summary>
        private void miPan_Click(object sender, RoutedEventArgs e)
        {
            MouseMode = Cog3DDisplayMouseModeConstants.Pan;
            SetDefaultGestures();
            viewport.PanGesture2 = new MouseGesture(MouseAction.LeftClick, ModifierKeys.None);
            UpdateContextMenu();
        }

        /// <summary>
        /// Left-click drag zooms through the secondary zoom gesture.
        /// </summary>
        private void miZoom_Click(object sender, RoutedEventArgs e)
        {
            MouseMode = Cog3DDisplayMouseModeConstants.Zoom;
            SetDefaultGestures();
            viewport.ZoomGesture2 = new MouseGesture(MouseAction.LeftClick, ModifierKeys.None);
            UpdateContextMenu();
        }

        /// <summary>
        /// Left-click drag rotates, alongside the default right-click rotation.
        /// </summary>
        private void miRotate_Click(object sender, RoutedEventArgs e)
        {
            MouseMode = Cog3DDisplayMouseModeConstants.Rotate;
            SetDefaultGestures();
            viewport.RotateGesture2 = new MouseGesture(MouseAction.LeftClick, ModifierKeys.None);
            UpdateContextMenu();
        }

        /// <summary>
        /// Resets the camera and then zooms to fit the model.
        /// </summary>
        private void miResetView_Click(object sender, RoutedEventArgs e)
        {
            Fit(true);
        }

        /// <summary>
        /// Toggles from the property's value, not the viewport's, then mirrors the result into the
        /// menu check mark and back into the property, which raises RotateAroundMouseDownChanged.
        /// </summary>
        private void miRotateAroundMouseDown_Click(object sender, RoutedEventArgs e)
        {
            viewport.RotateAroundMouseDownPoint = !this.RotateAroundMouseDown;
            miRotateAroundMouseDown.IsChecked = viewport.RotateAroundMouseDownPoint;
            this.RotateAroundMouseDown = viewport.RotateAroundMouseDownPoint;
        }

        /// <summary>
        /// Same toggle sequence as for rotation, applied to zooming.
        /// </summary>
        private void miZoomAroundMouseDown_Click(object sender, RoutedEventArgs e)
        {
            viewport.ZoomAroundMouseDownPoint = !this.ZoomAroundMouseDown;
            miZoomAroundMouseDown.IsChecked = viewport.ZoomAroundMouseDownPoint;
            this.ZoomAroundMouseDown = viewport.ZoomAroundMouseDownPoint;
        }

        /// <summary>
        /// Asks for a file name and renders the scene at the viewport's current size. The file is
        /// created before encoding, so it already exists when the encoder writes to it.
        /// </summary>
        private void miSaveContent_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "BMP (*.bmp)|*.bmp|PNG (*.png)|*.png|JPEG (*.jpg)|*.jpg";
            sfd.FilterIndex = 0;
            

            var result = sfd.ShowDialog();
            if(result.HasValue && result.Value == true)
            {
                using (FileStream fs = new FileStream(sfd.FileName, FileMode.Create))
                {
                BitmapSource bmpSource = this.RenderScene();
                // The cases follow the filter order: 1 BMP, 2 PNG, 3 JPEG. Any other index writes
                // no bytes, so the created file stays empty.
                switch (sfd.FilterIndex)
                {
                    case 1:
                        BmpBitmapEncoder bmpEncoder = new System.Windows.Media.Imaging.BmpBitmapEncoder();
                        bmpEncoder.Frames.Add(BitmapFrame.Create(bmpSource));
                        bmpEncoder.Save(fs);
                        break;
                    case 2:
                        PngBitmapEncoder pngEncoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
                        pngEncoder.Frames.Add(BitmapFrame.Create(bmpSource));
                        pngEncoder.Save(fs);
                        break;
                    case 3:
                        JpegBitmapEncoder jpgEncoder = new System.Windows.Media.Imaging.JpegBitmapEncoder();
                        // JPEG quality runs from 1 to 100; 80 trades some detail for a smaller
                        // file.
                        jpgEncoder.QualityLevel = 80;
                        jpgEncoder.Frames.Add(BitmapFrame.Create(bmpSource));
                        jpgEncoder.Save(fs);
                        break;
                    default:
                        break;
                }
                fs.Close();
                }
            }
        }

        /// <summary>
        /// Once the viewport is loaded, the camera target is set to the origin, since a default
        /// Point3D is (0, 0, 0). The null check skips this when the viewport has no camera
        /// controller.
        /// </summary>
        private void viewport_Loaded(object sender, RoutedEventArgs e)
        {
            if (viewport.CameraController != null)
                viewport.CameraController.CameraTarget = new System.Windows.Media.Media3D.Point3D();
            
        }
        #endregion Event Handlers

        /// <summary>
        /// These three getters read the camera controller's live state on each call, so they
        /// reflect mouse navigation as well as SetView and Fit.
        /// </summary>
        public Cog3DVect3 CamraPosition
        {
            get { return ToCog3DVect3(viewport.CameraController.CameraPosition); }
        }
        public Cog3DVect3 LookDirection
        {
            get { return ToCog3DVect3(viewport.CameraController.CameraLookDirection); }
        }
        public Cog3DVect3 UpDirection
        {
            get { return ToCog3DVect3(viewport.CameraController.CameraUpDirection); }
        }
        /// <summary>
        /// Overloads that copy X, Y and Z from WPF points and vectors into Cog3DVect3.
        /// </summary>
        private Cog3DVect3 ToCog3DVect3(Point3D p) { return new Cog3DVect3(p.X, p.Y, p.Z); }
        private Cog3DVect3 ToCog3DVect3(Vector3D v) { return new Cog3DVect3(v.X, v.Y, v.Z); }
    }
}
