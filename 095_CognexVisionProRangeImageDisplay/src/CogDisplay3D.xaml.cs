/*
 * Shows a 3D model in a WPF viewport, lets the mouse orbit, pan and zoom the camera, and reports
 * the model coordinates under the cursor. Setting Model rebuilds the scene through RefreshDisplay:
 * both groups are emptied, the optional light goes to index 0 of modelGroup, the model's children
 * are copied in, and the axis arrows with letter markers are drawn into axisGroup when ShowAxes is
 * true. Only then does _loaded become true, which the mouse press and move handlers wait for. Each
 * drag step builds a new transform around the camera's current transform and stores the flattened
 * matrix back on the camera; the step's kind comes from the button, the Shift or Control key and
 * the context-menu mode. Rotation projects successive cursor points onto a virtual trackball and
 * writes the resulting axis and angle into one shared rotation object, while ResetView throws away
 * all accumulated motion and places the camera from the model's bounding box.
 */
namespace Cognex.VisionPro.RangeImageDisplay
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Media3D;
    using System.Windows.Shapes;
    
    /// <summary>
    /// This is a VisionPro Display control that shows a 3D model with a colormap
    /// </summary>
    partial class CogDisplay3D:UserControl
    {
        #region Member Variables
        /// <summary>
        /// False until RefreshDisplay has finished building the scene; mouse press and move events
        /// are ignored while it is false, and the LightingSetup setter only touches the scene when
        /// it is true.
        /// </summary>
        private bool _loaded;
        /// <summary>
        /// Drag flags, set from the live button state at mouse-down and cleared on mouse-up or when
        /// the cursor leaves the grid; while either is set, MouseMove moves the camera instead of
        /// updating the coordinate readout.
        /// </summary>
        private bool _leftDown;
        private bool _middleDown;
        /// <summary>
        /// Changed only by the context-menu items and decides what a left-button drag does; in
        /// Pointer mode a left drag matches no branch in MouseMove and leaves the camera alone.
        /// </summary>
        private CogDisplay3DMouseModeConstants _mouseMode;

        /// <summary>
        /// Cursor position in viewport pixels at the last mouse-down or the last applied drag step;
        /// pan and zoom deltas are measured from it.
        /// </summary>
        private Point _previousPosition2D;
        /// <summary>
        /// Last trackball point; it starts at (0,0,1), the point that the viewport centre projects
        /// to, and is overwritten by every press and every Track call.
        /// </summary>
        private Vector3D _previousPosition3D = new Vector3D(0, 0, 1);
        /// <summary>
        /// One rotation object reused for every rotate step: Track rewrites its axis and angle, and
        /// MouseMove wraps it in a new RotateTransform3D each time.
        /// </summary>
        private AxisAngleRotation3D _rotation = new AxisAngleRotation3D();
        /// <summary>
        /// Its content, bounding box and transform signs are read by the rebuild, the lighting, the
        /// axes, the coordinate readout and ResetView, so a model has to be set before any of them
        /// runs.
        /// </summary>
        private Cog3DModel _model;
        /// <summary>
        /// Null means the control adds no light of its own and index 0 of modelGroup then holds
        /// model content rather than a light.
        /// </summary>
        private Cog3DLighting _lightingSetup;
        /// <summary>
        /// Defaults to true and is read only by DrawAxes during a rebuild.
        /// </summary>
        private bool _showAxes = true;
        /// <summary>
        /// Backing flags for the coordinate label and the status bar; MouseMove hit-tests the scene
        /// only when at least one of them is true.
        /// </summary>
        private bool _showCoordinates;
        private bool _showStatusBar;
        #endregion

        #region Constructors

        public CogDisplay3D()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Internal Properties

        /// <summary>
        /// Assigning a model rebuilds the whole scene at once through RefreshDisplay.
        /// </summary>
        internal Cog3DModel Model
        {
            get
            {
                return this._model;
            }
            set
            {
                this._model = value;
                // The content of the new value must cast to Model3DGroup, because RefreshDisplay
                // copies that group's children.
                this.RefreshDisplay();
            }
        }

        internal Cog3DLighting LightingSetup
        {
            get
            {
                return this._lightingSetup;
            }
            set
            {
                // Captured before the assignment: if a light already existed it sits at index 0 of
                // modelGroup and can be swapped in place, otherwise index 0 holds model content
                // and a full rebuild is needed to make room for the light.
                bool hadLighting = this._lightingSetup != null;
                this._lightingSetup = value;
                // Before the first rebuild nothing happens here; RefreshDisplay picks up the
                // stored value once Model is set.
                if (_loaded)
                {
                    if (hadLighting)
                    {
                        RefreshLighting();
                    }
                    else
                    {
                        RefreshDisplay();
                    }
                }
            }
        }

        internal bool ShowCoordinates
        {
            get
            {
                return this._showCoordinates;
            }
            set
            {
                this._showCoordinates = value;
                // Hidden keeps the label's layout space, so showing or hiding it does not shift
                // the surrounding layout.
                if (this._showCoordinates)
                {
                    this.lblPosition.Visibility = Visibility.Visible;
                }
                else
                {
                    this.lblPosition.Visibility = Visibility.Hidden;
                }
            }
        }

        internal bool ShowStatusBar
        {
            get
            {
                return this._showStatusBar;
            }
            set
            {
                this._showStatusBar = value;
                // Same Hidden-versus-Visible switch as ShowCoordinates, here for the status bar.
                if (this._showStatusBar)
                {
                    this.statusBar1.Visibility = Visibility.Visible;
                }
                else
                {
                    this.statusBar1.Visibility = Visibility.Hidden;
                }
            }
        }

        internal bool ShowAxes
        {
            get
            {
                return this._showAxes;
            }
            set
            {
                // Only stored; the axes are added or left out the next time RefreshDisplay runs,
                // that is when Model is set again.
                this._showAxes = value;
            }
        }
        #endregion

        #region Event Handlers

        void Grid_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Releasing any button ends every drag, so the next move goes back to updating the
            // readout.
            this._middleDown = false;
            this._leftDown = false;
        }

        void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // With no scene built the flags stay false, so later moves keep doing nothing.
            if (!_loaded)
            {
                return;
            }

            // Both flags come from the live button state, so pressing one button while the other
            // is held can set both; MouseMove then tests the middle-button combinations before the
            // left-button modes.
            this._leftDown = e.LeftButton == MouseButtonState.Pressed;
            this._middleDown = e.MiddleButton == MouseButtonState.Pressed;
            // Records the anchor for both kinds of drag, the pixel position for pan and zoom
            // deltas and the trackball point for rotation, so the first move step starts from the
            // press point.
            this._previousPosition2D = e.GetPosition(this.viewport);
            this._previousPosition3D = ProjectToTrackball(this.viewport.ActualWidth, this.viewport.ActualHeight, this._previousPosition2D);
        }

        void Grid_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_loaded)
            {
                return;
            }

            // Zero by default; it is overwritten with the hit point or with NaN, which here marks
            // that there is nothing to show.
            Vector3D currentPosition = new Vector3D(0, 0, 0);
            Point currentPosition2D = e.GetPosition(this.viewport);
            // Centre used by drag zoom, with x and z at 0 and y at half of modelGroup's height,
            // for example (0, 100, 0) for a group 200 units tall.
            Point3D cameraPosition = new Point3D(0, this.modelGroup.Bounds.SizeY/2, 0);

            // With no button held the handler only refreshes the readout and returns without
            // touching the camera.
            if (!this._middleDown && !this._leftDown)
            {
                //Update coordinate labels
                if ((this._showCoordinates || this._showStatusBar) == true)
                {
                    PointHitTestParameters hitParams = new PointHitTestParameters(currentPosition2D);

                    // HitTest returns the topmost hit under the cursor; in a Viewport3D a hit on a
                    // mesh comes back as RayMeshGeometry3DHitTestResult, and any other result
                    // leaves the cast below null.
                    HitTestResult hitRes = VisualTreeHelper.HitTest(this.viewport, currentPosition2D);
                    RayMeshGeometry3DHitTestResult mesh3dHitTestResult = hitRes as RayMeshGeometry3DHitTestResult;

                    if (mesh3dHitTestResult != null)
                    {
                        // Each coordinate takes the sign of the matching Transform3D component, so
                        // a mirrored axis reads positive again; a component of exactly 0 makes
                        // that coordinate read 0.
                        currentPosition.X = mesh3dHitTestResult.PointHit.X*Math.Sign(_model.Transform3D.X);
                        // Y is measured down from the top of the model's bounding box, the height
                        // at which the axes meet: with SizeY 100, a hit at y 30 and a positive
                        // Transform3D.Y the readout is (30 − 100) × −1 = 70.
                        currentPosition.Y = (mesh3dHitTestResult.PointHit.Y - _model.BoundingBox.SizeY)*
                                            -Math.Sign(_model.Transform3D.Y);
                        currentPosition.Z = mesh3dHitTestResult.PointHit.Z*Math.Sign(_model.Transform3D.Z);
                        // A hit on an axis bar, arrowhead or letter is not a point on the model,
                        // so it blanks the readout exactly like a miss.
                        foreach (var axis in this.axisGroup.Children)
                        {
                            if (axis == mesh3dHitTestResult.ModelHit)
                            {
                                currentPosition = new Vector3D(double.NaN, double.NaN, double.NaN);
                                break;
                            }
                        }
                    }
                    else
                    {
                        currentPosition = new Vector3D(double.NaN, double.NaN, double.NaN);
                    }

                    // Testing X alone is enough because every no-result path sets all three
                    // components to NaN together.
                    if (!Double.IsNaN(currentPosition.X) && this._showCoordinates)
                    {
                        // Two decimals per value, one value per line in the overlay label.
                        this.lblPosition.Text = String.Format("X: {0:0.00}\nY: {1:0.00}\nZ: {2:0.00}", currentPosition.X,
                                                              currentPosition.Y, currentPosition.Z);
                    }
                    else
                    {
                        this.lblPosition.Text = string.Empty;
                    }

                    // The status bar shows the same values on a single line; each display is
                    // filled only when its own flag is on, so one can be blank while the other
                    // shows numbers.
                    if (!Double.IsNaN(currentPosition.X) && this._showStatusBar)
                    {
                        this.txtCursorPositioin.Text = String.Format("X: {0:0.00}, Y: {1:0.00}, Z:{2:0.00}", currentPosition.X,
                                                                     currentPosition.Y, currentPosition.Z);
                    }
                    else
                    {
                        this.txtCursorPositioin.Text = string.Empty;
                    }
                }
                return;
            }

            //Clear labels
            this.lblPosition.Text = string.Empty;
            // Both readouts are blanked while dragging, since the point under the cursor keeps
            // changing with the camera.
            this.txtCursorPositioin.Text = string.Empty;

            // deltaX is positive when the cursor moves left and deltaY is positive when it moves
            // down, both in viewport pixels.
            double deltaX = this._previousPosition2D.X - currentPosition2D.X;
            double deltaY = currentPosition2D.Y - this._previousPosition2D.Y;

            // Transform3DGroup applies its children in order, so putting the new step before the
            // camera's current transform makes it act in the camera's own frame, and putting it
            // after makes it act in world space.
            Transform3DGroup transform = new Transform3DGroup();
            // Shift with the middle button, or the left button in Zoom mode, zooms; this test
            // comes first, so Shift wins when both Shift and Control are held.
            if ((this._middleDown && (Keyboard.Modifiers & ModifierKeys.Shift) > 0) ||
                (this._leftDown && this._mouseMode == CogDisplay3DMouseModeConstants.Zoom))
            {
                // The factor is |1 + deltaY/100| on all three axes about the point above: dragging
                // 10 px down gives 1.1 and 10 px up gives 0.9, and Math.Abs keeps a long upward
                // drag from going negative, so 150 px up gives 0.5.
                var scaleTransform = new ScaleTransform3D(Math.Abs(1 + (deltaY / 100)),
                                                          Math.Abs(1 + (deltaY / 100)),
                                                          Math.Abs(1 + (deltaY / 100)), 
                                                          cameraPosition.X, cameraPosition.Y, cameraPosition.Z);
                // Placed after the existing camera transform, so the scale is taken about a fixed
                // world point and not about one that moves with the camera.
                transform.Children.Add(this.camera.Transform);
                transform.Children.Add(scaleTransform);
            }
            else if ((this._middleDown && (Keyboard.Modifiers & ModifierKeys.Control) > 0) ||
                     (this._leftDown && this._mouseMode == CogDisplay3DMouseModeConstants.Pan))
            {
                // Pan moves one unit per five pixels, so a 10 px move to the left gives +2 in X;
                // placed before the camera transform, it shifts the camera along its own current
                // axes.
                var translateTransform = new TranslateTransform3D(deltaX / 5, deltaY / 5, 0);
                transform.Children.Add(translateTransform);
                transform.Children.Add(this.camera.Transform);
            }
            else if (this._middleDown || (this._leftDown && this._mouseMode == CogDisplay3DMouseModeConstants.Rotate))
            {
                // Track turns the cursor move into the axis and angle stored in _rotation and
                // advances _previousPosition3D.
                Track(currentPosition2D);
                // Placed before the camera transform, so the rotation is taken in the camera's
                // current frame.
                var transform3D = new RotateTransform3D(this._rotation);
                transform.Children.Add(transform3D);
                transform.Children.Add(this.camera.Transform);
            }
            else
            {
                // Left button in Pointer mode: the camera is not changed and the pixel anchor is
                // not advanced.
                return;
            }

            // apply the mouse transformation
            Matrix3D m = transform.Value;
            // The group is flattened to one matrix before it is stored, so the camera always holds
            // a single MatrixTransform3D instead of a group that nests the previous one on every
            // move.
            this.camera.Transform = new MatrixTransform3D(m);

            // Advanced only after a step has been applied, so each step's deltas are relative to
            // the previous step and not to the press point.
            this._previousPosition2D = currentPosition2D;
        }

        void Grid_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Same zoom centre as the drag zoom, half of modelGroup's height on the y axis.
            Point3D cameraPosition = new Point3D(0, this.modelGroup.Bounds.SizeY/2, 0);
            // Wheel delta is signed; a standard notch of ±120 with the 0.0025 factor gives a scale
            // of 1.3 or 0.7, and Math.Abs only matters for very large deltas. This handler runs
            // whether or not a scene has been loaded.
            double deltaY = e.Delta;
            double compressionFactor = 0.0025;

            Transform3DGroup transform = new Transform3DGroup();
            var scaleTransform = new ScaleTransform3D(Math.Abs(1 + (deltaY * compressionFactor)),
                                                          Math.Abs(1 + (deltaY * compressionFactor)),
                                                          Math.Abs(1 + (deltaY * compressionFactor)), 
                                                          cameraPosition.X, cameraPosition.Y, cameraPosition.Z);
            // As with the drag zoom, the scale follows the existing camera transform and the
            // result is flattened back onto the camera.
            transform.Children.Add(this.camera.Transform);
            transform.Children.Add(scaleTransform);
            // apply the mouse transformation
            Matrix3D m = transform.Value;
            this.camera.Transform = new MatrixTransform3D(m);
        }

        void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving the grid ends the drags, because the button release may then happen outside
            // and never reach Grid_MouseUp.
            this._leftDown = false;
            this._middleDown = false;
        }

        void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Keeps gPositionHolder at one sixth of the control's width and height, for example
            // 100 × 50 for a 600 × 300 control.
            gPositionHolder.Width = this.ActualWidth / 6;
            gPositionHolder.Height = this.ActualHeight / 6;
        }

        void miPointer_Click(object sender, RoutedEventArgs e)
        {
            // Each mode item sets the mode and then resyncs every check mark, so exactly one of
            // the four mode items ends up checked.
            this._mouseMode = CogDisplay3DMouseModeConstants.Pointer;
            UpdateContextMenu();
        }

        void miPan_Click(object sender, RoutedEventArgs e)
        {
            this._mouseMode = CogDisplay3DMouseModeConstants.Pan;
            UpdateContextMenu();
        }

        void miZoom_Click(object sender, RoutedEventArgs e)
        {
            this._mouseMode = CogDisplay3DMouseModeConstants.Zoom;
            UpdateContextMenu();
        }

        void miRotate_Click(object sender, RoutedEventArgs e)
        {
            this._mouseMode = CogDisplay3DMouseModeConstants.Rotate;
            UpdateContextMenu();
        }

        void miShowStatusBar_Click(object sender, RoutedEventArgs e)
        {
            // Goes through the property rather than the field, so the status bar's visibility
            // changes along with the flag before the menu is resynced.
            this.ShowStatusBar = !this.ShowStatusBar;
            UpdateContextMenu();
        }

        void miShowCoordinates_Click(object sender, RoutedEventArgs e)
        {
            this.ShowCoordinates = !this.ShowCoordinates;
            UpdateContextMenu();
        }

        void miResetView_Click(object sender, RoutedEventArgs e)
        {
            // Discards all panning, zooming and rotation done so far.
            this.ResetView();
        }
        #endregion

        #region Private methods
        private void UpdateContextMenu()
        {
            // Check marks are derived from state instead of being toggled, so the menu cannot
            // drift away from _mouseMode or the two Show flags.
            this.miPointer.IsChecked = this._mouseMode == CogDisplay3DMouseModeConstants.Pointer;
            this.miPan.IsChecked = this._mouseMode == CogDisplay3DMouseModeConstants.Pan;
            this.miZoom.IsChecked = this._mouseMode == CogDisplay3DMouseModeConstants.Zoom;
            this.miRotate.IsChecked = this._mouseMode == CogDisplay3DMouseModeConstants.Rotate;
            this.miShowStatusBar.IsChecked = this.ShowStatusBar;
            this.miShowCoordinates.IsChecked = this.ShowCoordinates;
        }

        private Vector3D ProjectToTrackball(double width, double height, Point point)
        {
            double x = point.X / (width / 2);    // Scale so bounds map to [0,0] - [2,2]
            double y = point.Y / (height / 2);
            x = x - 1;                           // Translate 0,0 to the center
            y = 1 - y;                           // Flip so +Y is up instead of down

            double z2 = 1 - x*x - y*y;           // z^2 = 1 - x^2 - y^2
            // Points outside the unit circle get z = 0 and are not normalized, so they can be
            // longer than 1. For a 200 × 100 viewport, (150, 25) maps to x 0.5, y 0.5 and z √0.5 ≈
            // 0.707, while the corner (0, 0) maps to (−1, 1, 0).
            double z = z2 > 0 ? Math.Sqrt(z2) : 0;

            return new Vector3D(x, y, z);
        }

        private void Track(Point currentPosition)
        {
            // Projects with the viewport's current size, the same mapping Grid_MouseDown used for
            // the first trackball point.
            Vector3D currentPosition3D = ProjectToTrackball(this.viewport.ActualWidth, this.viewport.ActualHeight,
                                                            currentPosition);
            // Identical vectors would give a zero cross product and no usable axis. In that case
            // the previous axis is kept and the angle is set to zero.
            if (this._previousPosition3D != currentPosition3D)
            {
                // The cross product of the two trackball points is perpendicular to both, which
                // makes it the axis that turns one into the other.
                Vector3D axis = Vector3D.CrossProduct(this._previousPosition3D, currentPosition3D);
                // AngleBetween returns degrees, the unit that AxisAngleRotation3D.Angle expects,
                // and the value is stored negated.
                double angle = Vector3D.AngleBetween(this._previousPosition3D, currentPosition3D);
                Quaternion deltaRotation = new Quaternion(axis, -angle);
                this._rotation.Axis = axis;
                this._rotation.Angle = -angle;
            }
            else
            {
                this._rotation.Angle = 0;
            }
            // Stored after every call, so the next step measures only the newest segment of the
            // drag.
            this._previousPosition3D = currentPosition3D;
        }

        private void ClearDisplay()
        {
            // Both groups lose their children and their transforms, but the camera transform is
            // not touched, so the current view carries over to a new model until ResetView runs.
            this.modelGroup.Children.Clear();
            this.axisGroup.Children.Clear();
            this.modelGroup.Transform = null;
            this.axisGroup.Transform = null;
            // Clears _loaded as well, so the press and move handlers stay off until RefreshDisplay
            // finishes.
            this._loaded = false;
        }

        private void RefreshLighting()
        {
            // Index 0 is used as the light slot: the old light is removed and the new one inserted
            // in its place, so the model children keep their order behind it; during a rebuild the
            // group has just been cleared, so nothing is removed.
            if (this.modelGroup.Children.Count>0)
            {
                this.modelGroup.Children.RemoveAt(0);
            }
            // Direction and Position are copied component by component into WPF vector and point
            // types.
            Vector3D lightingDirection = new Vector3D(this._lightingSetup.Direction.X, this._lightingSetup.Direction.Y,
                                                      this._lightingSetup.Direction.Z);
            // The light is raised by the model's height, the same offset at which the axes start:
            // Position (0, 10, 0) with SizeY 200 becomes (0, 210, 0); this reads _model, so a
            // model must already be set.
            Point3D lightingPosition = new Point3D(this._lightingSetup.Position.X,
                                                   this._lightingSetup.Position.Y + this._model.BoundingBox.SizeY,
                                                   this._lightingSetup.Position.Z);
            switch (_lightingSetup.LightingType)
            {
                // An ambient light uses only the colour, so direction and position are ignored.
                case Cog3DLightingTypeConstants.Ambient:
                    this.modelGroup.Children.Insert(0,
                                                    new AmbientLight(this._lightingSetup.Color));
                    break;
                case Cog3DLightingTypeConstants.Directional:
                    this.modelGroup.Children.Insert(0,
                                                    new DirectionalLight(this._lightingSetup.Color,
                                                                         lightingDirection));
                    break;
                // Point and spot lights also take Range, which is set after insertion by casting
                // the new child back out of index 0.
                case Cog3DLightingTypeConstants.Point:
                    this.modelGroup.Children.Insert(0,
                                                    new PointLight(this._lightingSetup.Color,
                                                                   lightingPosition));
                    ((PointLight)this.modelGroup.Children[0]).Range = this._lightingSetup.Range;
                    break;
                case Cog3DLightingTypeConstants.Spot:
                    this.modelGroup.Children.Insert(0,
                                                    new SpotLight(this._lightingSetup.Color,
                                                                  lightingPosition,
                                                                  lightingDirection,
                                                                  this._lightingSetup.OuterCone,
                                                                  this._lightingSetup.InnerCone));
                    ((SpotLight)this.modelGroup.Children[0]).Range = this._lightingSetup.Range;
                    break;
                // Any other lighting type adds no light.
                default:
                    break;
            }
        }

        private void RefreshDisplay()
        {
            // Interaction is switched off first so that no mouse event works on a half-built
            // scene.
            this._loaded = false;

            //Clear out previous results
            ClearDisplay();

            //Setup lighting
            if (this._lightingSetup != null)
            {
                // The light is added before the model children so that it lands at index 0, the
                // slot RefreshLighting later replaces.
                this.RefreshLighting();
            }

            //Add the model contents
            for (int i = 0; i < ((Model3DGroup) this._model.GetContent()).Children.Count; i++)
            {
                // GetContent's result is cast to Model3DGroup on every pass, so content of another
                // type throws InvalidCastException; its children are added to modelGroup one by
                // one in order, and the axes are drawn into axisGroup afterwards.
                this.modelGroup.Children.Add(((Model3DGroup) this._model.GetContent()).Children[i]);
            }

            //Draw axies
            this.DrawAxes();

            //Allow interaction.
            this._loaded = true;
            // The context menu is made visible once a model has been loaded.
            this.contextMenu.Visibility = Visibility.Visible;
        }

        internal void ResetView()
        {
            Transform3DGroup transform = new Transform3DGroup();            
            // Translation of ((X + SizeX)/2, (Y + SizeY)/2, 0) taken from modelGroup's bounds; for
            // bounds starting at X 0 and Y 0 with a size of 400 × 300 that is (200, 150, 0).
            TranslateTransform3D translate = new TranslateTransform3D((this.modelGroup.Bounds.X + this.modelGroup.Bounds.SizeX) / 2, (this.modelGroup.Bounds.Y + this.modelGroup.Bounds.SizeY) / 2, 0);
            transform.Children.Add(translate);

            //Move camera to reasonable position
            var bounds = this._model.BoundingBox;
            double height = bounds.SizeY;
            double width = bounds.SizeX;
            // Distance is max(width, height) / (2 sin(FieldOfView/2)) plus the model's depth, with
            // the angle converted from degrees to radians: width 400, height 300 and a 45° field
            // of view give 400 / (2 × 0.3827) ≈ 522.6, and SizeZ 50 makes it ≈ 572.6.
            double dist = Math.Max(width, height) /(2 * Math.Sin((Math.PI / 180) * (this.camera.FieldOfView / 2))) + this._model.BoundingBox.SizeZ;
            // The camera sits on the +Z axis at 1.5 times that distance, about 858.9 in the
            // example.
            this.camera.Position = new Point3D(0, 0, dist * 1.5);
            Matrix3D m = transform.Value;
            // Replaces the camera transform outright, dropping every pan, zoom and rotation made
            // so far.
            this.camera.Transform = new MatrixTransform3D(m);
        }

        private void DrawAxisX(double width, double opacity)
        {
            // Vertices 0–7 are the corners of a square bar of half-thickness width running from x
            // = width to x = 50, vertices 8–11 are the wider arrowhead base (half-size 3 × width)
            // at x = 50, and vertex 12 is the tip.
            MeshGeometry3D mesh = new MeshGeometry3D();
            // Fixed length of 50 units whatever the model's size; the arrowhead adds another 8 ×
            // width beyond it.
            double length = 50;
            // All three axes meet at height SizeY, the top of the model's bounding box, which is
            // also where the Y readout in MouseMove reads 0.
            double yPos = this._model.BoundingBox.SizeY;
            //Line X-axe
            mesh.Positions.Add(new Point3D(width, yPos - width, -width));
            mesh.Positions.Add(new Point3D(width, yPos + width, -width));
            mesh.Positions.Add(new Point3D(width, yPos - width, width));
            mesh.Positions.Add(new Point3D(width, yPos + width, width));
            mesh.Positions.Add(new Point3D(length, yPos - width, -width));
            mesh.Positions.Add(new Point3D(length, yPos + width, -width));
            mesh.Positions.Add(new Point3D(length, yPos - width, width));
            mesh.Positions.Add(new Point3D(length, yPos + width, width));
            mesh.Positions.Add(new Point3D(length, yPos - 3 * width, -3 * width));
            mesh.Positions.Add(new Point3D(length, yPos + 3 * width, -3 * width));
            mesh.Positions.Add(new Point3D(length, yPos - 3 * width, 3 * width));
            mesh.Positions.Add(new Point3D(length, yPos + 3 * width, 3 * width));
            // The tip sits at x = 50 + 8 × width, x 58 for width 1, and is also the anchor passed
            // to DrawXMarker.
            mesh.Positions.Add(new Point3D(length + 8 * width, yPos, 0));
            //Origo
            mesh.TriangleIndices.Add(0);
            // Ten triangles cover five faces of the bar, the two z faces, the two y faces and the
            // end cap at x = width; the end at x = 50 is left open because the arrowhead base
            // covers it.
            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(5);
            mesh.TriangleIndices.Add(5);
            mesh.TriangleIndices.Add(4);
            mesh.TriangleIndices.Add(0);
            mesh.TriangleIndices.Add(3);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(7);
            mesh.TriangleIndices.Add(3);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(0);
            mesh.TriangleIndices.Add(4);
            mesh.TriangleIndices.Add(4);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(3);
            mesh.TriangleIndices.Add(7);
            mesh.TriangleIndices.Add(7);
            mesh.TriangleIndices.Add(5);
            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(3);
            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(0);
            mesh.TriangleIndices.Add(2);
            //Triangle X-axe
            mesh.TriangleIndices.Add(9);
            // Two triangles close the arrowhead's base square and four join its edges to the tip,
            // which forms a pyramid.
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(11);
            mesh.TriangleIndices.Add(11);
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(10);
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(9);
            mesh.TriangleIndices.Add(12);
            mesh.TriangleIndices.Add(11);
            mesh.TriangleIndices.Add(10);
            mesh.TriangleIndices.Add(12);
            mesh.TriangleIndices.Add(10);
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(12);
            mesh.TriangleIndices.Add(9);
            mesh.TriangleIndices.Add(11);
            mesh.TriangleIndices.Add(12);

            //Color X-axe
            SolidColorBrush brushX = new SolidColorBrush();
            brushX.Color = Colors.Yellow;
            brushX.Opacity = opacity;
            // A DiffuseMaterial is shaded by the scene's lights, so how bright the axis looks
            // depends on LightingSetup.
            GeometryModel3D geomX = new GeometryModel3D(mesh, new DiffuseMaterial(brushX));

            // Every axis part goes into axisGroup, the group MouseMove checks to keep axis hits
            // out of the coordinate readout.
            this.axisGroup.Children.Add(geomX);
            DrawXMarker(width, opacity, new Point3D(length + 8 * width, yPos, 0));
        }

        private void DrawXMarker(double w, double opacity, Point3D origo)
        {
            // The axis width is used as the unit, so the letter grows with the bar thickness.
            double scale = w;
            MeshGeometry3D mesh = new MeshGeometry3D();
            // The letter is centred 6 × scale back along X and 8 × scale out along Z from the tip:
            // for width 1 and a tip at (58, SizeY, 0) the centre is (52, SizeY, 8).
            double x0 = origo.X - 6*scale;
            double y0 = origo.Y;
            double z0 = origo.Z + 8*scale;
            // Vertices 0–11 are the corners of the letter X in the XZ plane at y − scale/2, and
            // 12–23 repeat them at y + scale/2, which gives a slab one scale unit thick.
            mesh.Positions.Add(new Point3D(x0 - 3 * scale, y0 - scale / 2, z0 + 4 * scale));
            mesh.Positions.Add(new Point3D(x0 - 2 * scale, y0 - scale / 2, z0 + 4 * scale));
            mesh.Positions.Add(new Point3D(x0 - 1 * scale, y0 - scale / 2, z0 + 0 * scale));
            mesh.Positions.Add(new Point3D(x0 + 0 * scale, y0 - scale / 2, z0 + 1 * scale));
            mesh.Positions.Add(new Point3D(x0 + 2 * scale, y0 - scale / 2, z0 + 4 * scale));
            mesh.Positions.Add(new Point3D(x0 + 3 * scale, y0 - scale / 2, z0 + 4 * scale));
            mesh.Positions.Add(new Point3D(x0 + 1 * scale, y0 - scale / 2, z0 + 0 * scale));
            mesh.Positions.Add(new Point3D(x0 + 3 * scale, y0 - scale / 2, z0 + -4 * scale));
            mesh.Positions.Add(new Point3D(x0 + 2 * scale, y0 - scale / 2, z0 + -4 * scale));
            mesh.Positions.Add(new Point3D(x0 + 0 * scale, y0 - scale / 2, z0 + -1 * scale));
            mesh.Positions.Add(new Point3D(x0 - 2 * scale, y0 - scale / 2, z0 + -4 * scale));
            mesh.Positions.Add(new Point3D(x0 - 3 * scale, y0 - scale / 2, z0 + -4 * scale));
            mesh.Positions.Add(new Point3D(x0 - 3 * scale, y0 + scale / 2, z0 + 4 * scale));
            mesh.Positions.Add(new Point3D(x0 - 2 * scale, y0 + scale / 2, z0 + 4 * scale));
            mesh.Positions.Add(new Point3D(x0 - 1 * scale, y0 + scale / 2, z0 + 0 * scale));
            mesh.Positions.Add(new Point3D(x0 + 0 * scale, y0 + scale / 2, z0 + 1 * scale));
            mesh.Positions.Add(new Point3D(x0 + 2 * scale, y0 + scale / 2, z0 + 4 * scale));
            mesh.Positions.Add(new Point3D(x0 + 3 * scale, y0 + scale / 2, z0 + 4 * scale));
            mesh.Positions.Add(new Point3D(x0 + 1 * scale, y0 + scale / 2, z0 + 0 * scale));
            mesh.Positions.Add(new Point3D(x0 + 3 * scale, y0 + scale / 2, z0 + -4 * scale));
            mesh.Positions.Add(new Point3D(x0 + 2 * scale, y0 + scale / 2, z0 + -4 * scale));
            mesh.Positions.Add(new Point3D(x0 + 0 * scale, y0 + scale / 2, z0 + -1 * scale));
            mesh.Positions.Add(new Point3D(x0 - 2 * scale, y0 + scale / 2, z0 + -4 * scale));
            mesh.Positions.Add(new Point3D(x0 - 3 * scale, y0 + scale / 2, z0 + -4 * scale));
            //Left surface
            mesh.TriangleIndices.Add(0);
            // Ten triangles over indices 0–11 fill the lower outline: four arms and the centre
            // quad 2-3-6-9.
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(3);
            mesh.TriangleIndices.Add(1);
            //Right surface
            mesh.TriangleIndices.Add(3);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(4);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(5);
            mesh.TriangleIndices.Add(4);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(7);
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(9);
            mesh.TriangleIndices.Add(9);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(10);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(11);
            mesh.TriangleIndices.Add(10);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(3);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(9);
            //Back surface
            mesh.TriangleIndices.Add(12);
            // The same fill on the upper layer, indices 12 higher and with the vertex order
            // reversed so those triangles face the other way.
            mesh.TriangleIndices.Add(13);
            mesh.TriangleIndices.Add(14);
            mesh.TriangleIndices.Add(14);
            mesh.TriangleIndices.Add(13);
            mesh.TriangleIndices.Add(15);
            mesh.TriangleIndices.Add(15);
            mesh.TriangleIndices.Add(16);
            mesh.TriangleIndices.Add(18);
            mesh.TriangleIndices.Add(16);
            mesh.TriangleIndices.Add(17);
            mesh.TriangleIndices.Add(18);
            mesh.TriangleIndices.Add(18);
            mesh.TriangleIndices.Add(19);
            mesh.TriangleIndices.Add(20);
            mesh.TriangleIndices.Add(20);
            mesh.TriangleIndices.Add(21);
            mesh.TriangleIndices.Add(18);
            mesh.TriangleIndices.Add(21);
            mesh.TriangleIndices.Add(22);
            mesh.TriangleIndices.Add(14);
            mesh.TriangleIndices.Add(14);
            mesh.TriangleIndices.Add(22);
            mesh.TriangleIndices.Add(23);
            mesh.TriangleIndices.Add(14);
            mesh.TriangleIndices.Add(15);
            mesh.TriangleIndices.Add(18);
            mesh.TriangleIndices.Add(18);
            mesh.TriangleIndices.Add(21);
            mesh.TriangleIndices.Add(14);
            //Top surface
            mesh.TriangleIndices.Add(0);
            // Rim walls: each edge of the lower outline is joined to the same edge on the upper
            // layer, 12 indices higher, by two triangles, which closes the slab all round.
            mesh.TriangleIndices.Add(13);
            mesh.TriangleIndices.Add(12);
            mesh.TriangleIndices.Add(13);
            mesh.TriangleIndices.Add(0);
            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(15);
            mesh.TriangleIndices.Add(13);
            mesh.TriangleIndices.Add(15);
            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(3);
            mesh.TriangleIndices.Add(3);
            mesh.TriangleIndices.Add(4);
            mesh.TriangleIndices.Add(16);
            mesh.TriangleIndices.Add(16);
            mesh.TriangleIndices.Add(15);
            mesh.TriangleIndices.Add(3);
            mesh.TriangleIndices.Add(4);
            mesh.TriangleIndices.Add(17);
            mesh.TriangleIndices.Add(16);
            mesh.TriangleIndices.Add(17);
            mesh.TriangleIndices.Add(4);
            mesh.TriangleIndices.Add(5); 
            mesh.TriangleIndices.Add(5);
            mesh.TriangleIndices.Add(18);
            mesh.TriangleIndices.Add(17);
            mesh.TriangleIndices.Add(18);
            mesh.TriangleIndices.Add(5);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(19);
            mesh.TriangleIndices.Add(18);
            mesh.TriangleIndices.Add(19);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(7);
            mesh.TriangleIndices.Add(7);
            mesh.TriangleIndices.Add(20);
            mesh.TriangleIndices.Add(19);
            mesh.TriangleIndices.Add(20);
            mesh.TriangleIndices.Add(7);
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(9);
            mesh.TriangleIndices.Add(21);
            mesh.TriangleIndices.Add(21);
            mesh.TriangleIndices.Add(20);
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(9);
            mesh.TriangleIndices.Add(22);
            mesh.TriangleIndices.Add(21);
            mesh.TriangleIndices.Add(22);
            mesh.TriangleIndices.Add(9);
            mesh.TriangleIndices.Add(10);
            mesh.TriangleIndices.Add(10);
            mesh.TriangleIndices.Add(23);
            mesh.TriangleIndices.Add(22);
            mesh.TriangleIndices.Add(23);
            mesh.TriangleIndices.Add(10);
            mesh.TriangleIndices.Add(11);
            mesh.TriangleIndices.Add(11);
            mesh.TriangleIndices.Add(14);
            mesh.TriangleIndices.Add(23);
            mesh.TriangleIndices.Add(14);
            mesh.TriangleIndices.Add(11);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(0);
            mesh.TriangleIndices.Add(12);
            mesh.TriangleIndices.Add(12);
            mesh.TriangleIndices.Add(14);
            mesh.TriangleIndices.Add(2);
            // Same yellow and opacity as the X bar, so the letter matches its axis.
            SolidColorBrush brushX = new SolidColorBrush();
            brushX.Color = Colors.Yellow;
            brushX.Opacity = opacity;
            GeometryModel3D geomX = new GeometryModel3D(mesh, new DiffuseMaterial(brushX));
            this.axisGroup.Children.Add(geomX);
        }

        private void DrawAxisY(double width, double opacity)
        {
            // Same vertex order as the X axis turned to point along +Y: 0–3 at the bottom end, 4–7
            // at the top of the bar, 8–11 the arrowhead base and 12 the tip.
            MeshGeometry3D mesh = new MeshGeometry3D();

            //Line Y-axe
            double yStart = this._model.BoundingBox.SizeY;
            // The bar runs from yStart + width to yStart + 50, so it starts at the model's top and
            // has the same 50-unit reach as the other axes.
            double length = yStart + 50;
            double zPos = 0;
            //Line
            mesh.Positions.Add(new Point3D(-width, yStart + width, zPos - width));
            mesh.Positions.Add(new Point3D(width, yStart + width, zPos - width));
            mesh.Positions.Add(new Point3D(-width, yStart + width, zPos + width));
            mesh.Positions.Add(new Point3D(width, yStart + width, zPos + width));
            mesh.Positions.Add(new Point3D(-width, length, zPos - width));
            mesh.Positions.Add(new Point3D(width, length, zPos - width));
            mesh.Positions.Add(new Point3D(-width, length, zPos + width));
            mesh.Positions.Add(new Point3D(width, length, zPos + width));
            mesh.Positions.Add(new Point3D(-3 * width, length, zPos - 3 * width));
            mesh.Positions.Add(new Point3D(3 * width, length, zPos - 3 * width));
            mesh.Positions.Add(new Point3D(-3 * width, length, zPos + 3 * width));
            mesh.Positions.Add(new Point3D(3 * width, length, zPos + 3 * width));
            // The tip sits at yStart + 50 + 8 × width.
            mesh.Positions.Add(new Point3D(0, length + 8 * width, zPos));
            //Line surface
            mesh.TriangleIndices.Add(0);
            // The bar and arrowhead index lists are identical to DrawAxisX's, which works only
            // because the vertices are laid out in the same order.
            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(5);
            mesh.TriangleIndices.Add(5);
            mesh.TriangleIndices.Add(4);
            mesh.TriangleIndices.Add(0);
            mesh.TriangleIndices.Add(3);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(7);
            mesh.TriangleIndices.Add(3);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(0);
            mesh.TriangleIndices.Add(4);
            mesh.TriangleIndices.Add(4);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(3);
            mesh.TriangleIndices.Add(7);
            mesh.TriangleIndices.Add(7);
            mesh.TriangleIndices.Add(5);
            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(3);
            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(0);
            mesh.TriangleIndices.Add(2);
            //Triangle surface
            mesh.TriangleIndices.Add(9);
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(11);
            mesh.TriangleIndices.Add(11);
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(10);
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(9);
            mesh.TriangleIndices.Add(12);
            mesh.TriangleIndices.Add(11);
            mesh.TriangleIndices.Add(10);
            mesh.TriangleIndices.Add(12);
            mesh.TriangleIndices.Add(10);
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(12);
            mesh.TriangleIndices.Add(9);
            mesh.TriangleIndices.Add(11);
            mesh.TriangleIndices.Add(12);

            //Color Y-axe
            SolidColorBrush brushY = new SolidColorBrush();
            brushY.Color = Colors.Red;
            brushY.Opacity = opacity;
            GeometryModel3D geomY = new GeometryModel3D(mesh, new DiffuseMaterial(brushY));

            this.axisGroup.Children.Add(geomY);
            // The Y marker is anchored 4 × width below the top of the bar and not at the tip: for
            // width 1 and yStart 200 the anchor is (0, 246, 0).
            DrawYMarker(width, opacity, new Point3D(0, length - 4*width, 0));
        }

        private void DrawYMarker(double w, double opacity, Point3D origo)
        {
            double scale = w;
            MeshGeometry3D mesh = new MeshGeometry3D();
            double x0 = origo.X;
            // The letter is centred 6 × scale above the anchor and 8 × scale out along Z, which is
            // (0, 252, 8) in that example.
            double y0 = origo.Y + 6 * scale;
            double z0 = origo.Z + 8 * scale;
            // Vertices 0–8 are the corners of the letter Y in the YZ plane at x + scale/2, and
            // 9–17 repeat them at x − scale/2, which gives a slab one scale unit thick.
            mesh.Positions.Add(new Point3D(x0 + scale / 2, y0 - 3 * scale, z0 + 4 * scale));
            mesh.Positions.Add(new Point3D(x0 + scale / 2, y0 - 2 * scale, z0 + 4 * scale));
            mesh.Positions.Add(new Point3D(x0 + scale / 2, y0 - 0 * scale, z0 + 0.6 * scale));
            mesh.Positions.Add(new Point3D(x0 + scale / 2, y0 + 2 * scale, z0 + 4 * scale));
            mesh.Positions.Add(new Point3D(x0 + scale / 2, y0 + 3 * scale, z0 + 4 * scale));
            mesh.Positions.Add(new Point3D(x0 + scale / 2, y0 + 0.5 * scale, z0 + -0.3 * scale));
            mesh.Positions.Add(new Point3D(x0 + scale / 2, y0 + 0.5 * scale, z0 + -4 * scale));
            mesh.Positions.Add(new Point3D(x0 + scale / 2, y0 - 0.5 * scale, z0 + -4 * scale));
            mesh.Positions.Add(new Point3D(x0 + scale / 2, y0 - 0.5 * scale, z0 + -0.3 * scale));
            mesh.Positions.Add(new Point3D(x0 - scale / 2, y0 - 3 * scale, z0 + 4 * scale));
            mesh.Positions.Add(new Point3D(x0 - scale / 2, y0 - 2 * scale, z0 + 4 * scale));
            mesh.Positions.Add(new Point3D(x0 - scale / 2, y0 - 0 * scale, z0 + 0.6 * scale));
            mesh.Positions.Add(new Point3D(x0 - scale / 2, y0 + 2 * scale, z0 + 4 * scale));
            mesh.Positions.Add(new Point3D(x0 - scale / 2, y0 + 3 * scale, z0 + 4 * scale));
            mesh.Positions.Add(new Point3D(x0 - scale / 2, y0 + 0.5 * scale, z0 + -0.3 * scale));
            mesh.Positions.Add(new Point3D(x0 - scale / 2, y0 + 0.5 * scale, z0 + -4 * scale));
            mesh.Positions.Add(new Point3D(x0 - scale / 2, y0 - 0.5 * scale, z0 + -4 * scale));
            mesh.Positions.Add(new Point3D(x0 - scale / 2, y0 - 0.5 * scale, z0 + -0.3 * scale));
            //Green surface
            mesh.TriangleIndices.Add(0);
            // Seven triangles fill the x + scale/2 outline (0–8), and the next seven fill the x −
            // scale/2 outline (9–17).
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(3);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(4);
            mesh.TriangleIndices.Add(4);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(5);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(5);
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(7);
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(5);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(9);
            mesh.TriangleIndices.Add(10);
            mesh.TriangleIndices.Add(17);
            mesh.TriangleIndices.Add(17);
            mesh.TriangleIndices.Add(10);
            mesh.TriangleIndices.Add(11);
            mesh.TriangleIndices.Add(12);
            mesh.TriangleIndices.Add(13);
            mesh.TriangleIndices.Add(11);
            mesh.TriangleIndices.Add(13);
            mesh.TriangleIndices.Add(14);
            mesh.TriangleIndices.Add(11);
            mesh.TriangleIndices.Add(15);
            mesh.TriangleIndices.Add(17);
            mesh.TriangleIndices.Add(14);
            mesh.TriangleIndices.Add(15);
            mesh.TriangleIndices.Add(16);
            mesh.TriangleIndices.Add(17);
            mesh.TriangleIndices.Add(17);
            mesh.TriangleIndices.Add(11);
            mesh.TriangleIndices.Add(14);
            //Red surface
            mesh.TriangleIndices.Add(9);
            // Rim walls join each edge of one outline to the same edge on the other layer, 9
            // indices higher, two triangles per edge.
            mesh.TriangleIndices.Add(0);
            mesh.TriangleIndices.Add(10);
            mesh.TriangleIndices.Add(0);
            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(10);
            mesh.TriangleIndices.Add(10);
            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(11);
            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(11);
            mesh.TriangleIndices.Add(11);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(12);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(3);
            mesh.TriangleIndices.Add(12);
            mesh.TriangleIndices.Add(12);
            mesh.TriangleIndices.Add(3);
            mesh.TriangleIndices.Add(13);
            mesh.TriangleIndices.Add(3);
            mesh.TriangleIndices.Add(4);
            mesh.TriangleIndices.Add(13);
            mesh.TriangleIndices.Add(5);
            mesh.TriangleIndices.Add(13);
            mesh.TriangleIndices.Add(4);
            mesh.TriangleIndices.Add(13);
            mesh.TriangleIndices.Add(5);
            mesh.TriangleIndices.Add(14);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(14);
            mesh.TriangleIndices.Add(5);
            mesh.TriangleIndices.Add(14);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(15);
            mesh.TriangleIndices.Add(7);
            mesh.TriangleIndices.Add(15);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(15);
            mesh.TriangleIndices.Add(7);
            mesh.TriangleIndices.Add(16);
            mesh.TriangleIndices.Add(7);
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(17);
            mesh.TriangleIndices.Add(17);
            mesh.TriangleIndices.Add(16);
            mesh.TriangleIndices.Add(7);
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(0);
            mesh.TriangleIndices.Add(9);
            mesh.TriangleIndices.Add(9);
            mesh.TriangleIndices.Add(17);
            mesh.TriangleIndices.Add(8);
            // Same red and opacity as the Y bar.
            SolidColorBrush brushY = new SolidColorBrush();
            brushY.Color = Colors.Red;
            brushY.Opacity = opacity;
            GeometryModel3D geomY = new GeometryModel3D(mesh, new DiffuseMaterial(brushY));
            this.axisGroup.Children.Add(geomY);
        }

        private void DrawAxisZ(double width, double opacity)
        {
            MeshGeometry3D mesh = new MeshGeometry3D();
            
            //Line Z-axe
            double length = 50;
            // The Z bar runs along +Z from z = −width to z = 50 at height yStart; its vertex order
            // and index lists are the same as the other two axes.
            double yStart = this._model.BoundingBox.SizeY;
            double zPos = 0;
            //Line
            mesh.Positions.Add(new Point3D(-width, yStart + width, zPos - width));
            mesh.Positions.Add(new Point3D(width, yStart + width, zPos - width));
            mesh.Positions.Add(new Point3D(-width, yStart - width, zPos - width));
            mesh.Positions.Add(new Point3D(width, yStart - width, zPos - width));
            mesh.Positions.Add(new Point3D(-width, yStart + width, length));
            mesh.Positions.Add(new Point3D(width, yStart + width, length));
            mesh.Positions.Add(new Point3D(-width, yStart - width, length));
            mesh.Positions.Add(new Point3D(width, yStart - width, length));
            mesh.Positions.Add(new Point3D(-3 * width, yStart + 3 * width, length));
            mesh.Positions.Add(new Point3D(3 * width, yStart + 3 * width, length));
            mesh.Positions.Add(new Point3D(-3 * width, yStart - 3 * width, length));
            mesh.Positions.Add(new Point3D(3 * width, yStart - 3 * width, length));
            // The tip sits at z = 50 + 8 × width.
            mesh.Positions.Add(new Point3D(0, yStart, length + 8 * width));
            //Line surface
            mesh.TriangleIndices.Add(0);
            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(5);
            mesh.TriangleIndices.Add(5);
            mesh.TriangleIndices.Add(4);
            mesh.TriangleIndices.Add(0);
            mesh.TriangleIndices.Add(3);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(7);
            mesh.TriangleIndices.Add(3);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(0);
            mesh.TriangleIndices.Add(4);
            mesh.TriangleIndices.Add(4);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(3);
            mesh.TriangleIndices.Add(7);
            mesh.TriangleIndices.Add(7);
            mesh.TriangleIndices.Add(5);
            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(3);
            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(0);
            mesh.TriangleIndices.Add(2);
            //Triangle surface
            mesh.TriangleIndices.Add(9);
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(11);
            mesh.TriangleIndices.Add(11);
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(10);
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(9);
            mesh.TriangleIndices.Add(12);
            mesh.TriangleIndices.Add(11);
            mesh.TriangleIndices.Add(10);
            mesh.TriangleIndices.Add(12);
            mesh.TriangleIndices.Add(10);
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(12);
            mesh.TriangleIndices.Add(9);
            mesh.TriangleIndices.Add(11);
            mesh.TriangleIndices.Add(12);

            //Color Z-axe
            SolidColorBrush brushZ = new SolidColorBrush();
            // Green for Z, next to yellow for X and red for Y.
            brushZ.Color = Colors.Green;
            brushZ.Opacity = opacity;
            GeometryModel3D geomZ = new GeometryModel3D(mesh, new DiffuseMaterial(brushZ));

            this.axisGroup.Children.Add(geomZ);
            // The anchor is the tip, (0, yStart, 58) for width 1.
            DrawZMarker(width, opacity, new Point3D(0, yStart, length + 8 * width));
        }

        private void DrawZMarker(double w, double opacity, Point3D origo)
        {
            double scale = w;
            MeshGeometry3D mesh = new MeshGeometry3D();
            // The letter is centred 8 × scale out along X and 6 × scale back along Z from the tip,
            // which is (8, yStart, 52) for width 1.
            double x0 = origo.X + 8 * scale;
            double y0 = origo.Y;
            double z0 = origo.Z - 6 * scale;
            // Vertices 0–9 are the corners of the letter Z in the XZ plane at y − scale/2, and
            // 10–19 repeat them at y + scale/2.
            mesh.Positions.Add(new Point3D(x0 + 3 * scale, y0 - scale / 2, z0 + -4 * scale));
            mesh.Positions.Add(new Point3D(x0 + -3 * scale, y0 - scale / 2, z0 + -4 * scale));
            mesh.Positions.Add(new Point3D(x0 + -3 * scale, y0 - scale / 2, z0 + -3 * scale));
            mesh.Positions.Add(new Point3D(x0 + 2 * scale, y0 - scale / 2, z0 + 3 * scale));
            mesh.Positions.Add(new Point3D(x0 + -3 * scale, y0 - scale / 2, z0 + 3 * scale));
            mesh.Positions.Add(new Point3D(x0 + -3 * scale, y0 - scale / 2, z0 + 4 * scale));
            mesh.Positions.Add(new Point3D(x0 + 3 * scale, y0 - scale / 2, z0 + 4 * scale));
            mesh.Positions.Add(new Point3D(x0 + 3 * scale, y0 - scale / 2, z0 + 3 * scale));
            mesh.Positions.Add(new Point3D(x0 + -2 * scale, y0 - scale / 2, z0 + -3 * scale));
            mesh.Positions.Add(new Point3D(x0 + 3 * scale, y0 - scale / 2, z0 + -3 * scale));

            mesh.Positions.Add(new Point3D(x0 + 3 * scale, y0 + scale / 2, z0 + -4 * scale));
            mesh.Positions.Add(new Point3D(x0 + -3 * scale, y0 + scale / 2, z0 + -4 * scale));
            mesh.Positions.Add(new Point3D(x0 + -3 * scale, y0 + scale / 2, z0 + -3 * scale));
            mesh.Positions.Add(new Point3D(x0 + 2 * scale, y0 + scale / 2, z0 + 3 * scale));
            mesh.Positions.Add(new Point3D(x0 + -3 * scale, y0 + scale / 2, z0 + 3 * scale));
            mesh.Positions.Add(new Point3D(x0 + -3 * scale, y0 + scale / 2, z0 + 4 * scale));
            mesh.Positions.Add(new Point3D(x0 + 3 * scale, y0 + scale / 2, z0 + 4 * scale));
            mesh.Positions.Add(new Point3D(x0 + 3 * scale, y0 + scale / 2, z0 + 3 * scale));
            mesh.Positions.Add(new Point3D(x0 + -2 * scale, y0 + scale / 2, z0 + -3 * scale));
            mesh.Positions.Add(new Point3D(x0 + 3 * scale, y0 + scale / 2, z0 + -3 * scale));
            //Green surface
            //Left side
            mesh.TriangleIndices.Add(1);
            // Six triangles fill the lower outline: the bar at z0 − 4 to −3, the diagonal, and the
            // bar at z0 + 3 to +4.
            mesh.TriangleIndices.Add(0);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(9);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(0);
            mesh.TriangleIndices.Add(3);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(7);
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(7);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(4);
            mesh.TriangleIndices.Add(7);
            mesh.TriangleIndices.Add(5);
            mesh.TriangleIndices.Add(4);
            mesh.TriangleIndices.Add(6);
            //Right side
            mesh.TriangleIndices.Add(12);
            // The same six triangles on the upper layer, indices 10 higher and with the vertex
            // order reversed so they face the other way.
            mesh.TriangleIndices.Add(10);
            mesh.TriangleIndices.Add(11);
            mesh.TriangleIndices.Add(10);
            mesh.TriangleIndices.Add(12);
            mesh.TriangleIndices.Add(19);
            mesh.TriangleIndices.Add(17);
            mesh.TriangleIndices.Add(12);
            mesh.TriangleIndices.Add(13);
            mesh.TriangleIndices.Add(12);
            mesh.TriangleIndices.Add(17);
            mesh.TriangleIndices.Add(18);
            mesh.TriangleIndices.Add(17);
            mesh.TriangleIndices.Add(14);
            mesh.TriangleIndices.Add(16);
            mesh.TriangleIndices.Add(16);
            mesh.TriangleIndices.Add(14);
            mesh.TriangleIndices.Add(15);
            //Top surface
            mesh.TriangleIndices.Add(10);
            // Rim walls join each edge of the lower outline to the same edge 10 indices higher,
            // two triangles per edge, ending with the edge from 9 back to 0.
            mesh.TriangleIndices.Add(0);
            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(11);
            mesh.TriangleIndices.Add(10);
            mesh.TriangleIndices.Add(11);
            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(12);
            mesh.TriangleIndices.Add(11);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(13);
            mesh.TriangleIndices.Add(12);
            mesh.TriangleIndices.Add(3);
            mesh.TriangleIndices.Add(13);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(3);
            mesh.TriangleIndices.Add(4);
            mesh.TriangleIndices.Add(13);
            mesh.TriangleIndices.Add(4);
            mesh.TriangleIndices.Add(14);
            mesh.TriangleIndices.Add(13);
            mesh.TriangleIndices.Add(4);
            mesh.TriangleIndices.Add(5);
            mesh.TriangleIndices.Add(14);
            mesh.TriangleIndices.Add(5);
            mesh.TriangleIndices.Add(15);
            mesh.TriangleIndices.Add(14);
            mesh.TriangleIndices.Add(5);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(16);
            mesh.TriangleIndices.Add(16);
            mesh.TriangleIndices.Add(15);
            mesh.TriangleIndices.Add(5);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(17);
            mesh.TriangleIndices.Add(16);
            mesh.TriangleIndices.Add(17);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(7);
            mesh.TriangleIndices.Add(7);
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(17);
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(18);
            mesh.TriangleIndices.Add(17);
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(9);
            mesh.TriangleIndices.Add(19);
            mesh.TriangleIndices.Add(18);
            mesh.TriangleIndices.Add(8);
            mesh.TriangleIndices.Add(19);
            mesh.TriangleIndices.Add(0);
            mesh.TriangleIndices.Add(19);
            mesh.TriangleIndices.Add(9);
            mesh.TriangleIndices.Add(19);
            mesh.TriangleIndices.Add(0);
            mesh.TriangleIndices.Add(10);
            SolidColorBrush brushZ = new SolidColorBrush();
            brushZ.Color = Colors.Green;
            brushZ.Opacity = opacity;
            GeometryModel3D geomZ = new GeometryModel3D(mesh, new DiffuseMaterial(brushZ));
            // The letter goes into axisGroup, so hits on it are also kept out of the readout.
            this.axisGroup.Children.Add(geomZ);
        }

        private void DrawAxes()
        {
            // Tested only here, during a rebuild; when it is false axisGroup stays empty.
            if (this._showAxes == true)
            {
                // Bar half-thickness 1 and full opacity; the width also scales the arrowheads (3×
                // and 8×) and the letters, so this one value sizes all axis geometry.
                double width = 1;
                double opacity = 1;
                //Add Axis X
                DrawAxisX(width, opacity);
                //Add Axis Y
                DrawAxisY(width, opacity);
                //Add Axis Z
                DrawAxisZ(width, opacity);
            }
        }
        #endregion
    }
}
