/*
 * A HOOPS view used by the 3D display: Init runs the base setup, records the driver type, and then
 * configures the scene segment, lights, selection set, camera operator and orientation axis.
 * Update either renders through the base view or, when the view was built with a WPF D3D image,
 * hands the render to that image, and it times the outer call under one key. Camera members read
 * or replace the HOOPS camera, GetMouseCoordinates picks a world point under a pixel, and
 * SaveAsImage writes the view through the model. Dispose runs once and releases the operator,
 * selection set and D3D image before the base.
 */
using System;
using System.Text;

using Cognex.VisionPro;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS
{
    internal class CogHView : HBaseView
    {
        /// <summary>
        /// These are the same indices that InitScene passes as literals: 9 for faces, and 1 for
        /// text, lights, edges, lines, markers and vertices.
        /// </summary>
        public const int DEFAULT_FACE_COLOR_INDEX = 9;
        public const int DEFAULT_VERTEX_COLOR_INDEX = 1;

        /// <summary>
        /// Filled by DetectDriver during Init; not set before Init has run.
        /// </summary>
        private string mDriver;
        /// <summary>
        /// Taken with an as-cast, so it is null when the model is not a CogHModel; SaveAsImage
        /// calls through it.
        /// </summary>
        private CogHModel mModel;
        private HSelectionSet m_pHSelection;
        private HBaseOperator m_pHOperator;

        public string Driver
        {
            get
            {
                return mDriver;
            }
        }

        public CogHView(HBaseModel model, string alias, string driver_type, string instance_name, IntPtr window_handle)
            : base(model, alias, driver_type, instance_name, window_handle)
        {
            mModel = model as CogHModel;
        }

        private Cognex.VisionPro3D.DisplayImpl.HOOPS.UI.WPF.CogHD3DImage mCogHD3DImage;
        private bool _isDisposeCalled = false;
        /// <summary>
        /// This constructor passes a driver path and zero handles to the base and takes over the
        /// D3D image, which Update then renders through and Dispose releases.
        /// </summary>
        public CogHView(HBaseModel model, string driver_type, string driver_path, IntPtr window_handle, Cognex.VisionPro3D.DisplayImpl.HOOPS.UI.WPF.CogHD3DImage cogHD3DImage)
            : base(model, "", driver_type, "", window_handle, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, driver_path)
        {
            mModel = model as CogHModel;
            mCogHD3DImage = cogHD3DImage;
        }

        static internal string TIMER_KEY_UPDATE_TOTAL        = "CogHView.Update";
        public override void Init()
        {
            base.Init();
            DetectDriver();
            InitScene();
        }
        public override void Dispose()
        {
            // The flag makes a second Dispose return at once, so nothing is released twice.
            if (_isDisposeCalled) return;
            _isDisposeCalled = true;
            if (m_pHOperator != null)
            {
                m_pHOperator.Dispose();
                m_pHOperator = null;
            }
            if (m_pHSelection != null)
            {
                m_pHSelection.Dispose();
                m_pHSelection = null;
                // Clears the base view's reference so it does not keep the disposed selection set.
                SetSelection(null);
            }
            if (mCogHD3DImage != null)
            {
                mCogHD3DImage.Dispose();
                mCogHD3DImage = null;
            }

            base.Dispose();
        }
        internal void ResetCamera()
        {
            float[] center = new float[3];
            float radius;
            HCS.Compute_Circumsphere_By_Key(GetSceneKey(), center, out radius);

            // Workaround: Webview does not detect Hoops Zero-Sphere. So set the radius to 1 (which is wrong) if its 0, to at least avoid crashes
            if (radius == 0)
            {
                radius = 1;
            }

            float[] mins = new float[3];
            float[] maxes = new float[3];
            HCS.Compute_Circumcuboid_By_Key(GetSceneKey(), mins, maxes);

            center[0] = (maxes[0] + mins[0]) / 2;
            center[1] = (maxes[1] + mins[1]) / 2;
            center[2] = (maxes[2] + mins[2]) / 2;
            // Worked example: a box from (0,0,0) to (4,2,1) gives centre (2,1,0.5), largest extent
            // 4 and radius 4 / 2 * 1.1 = 2.2, where the factor 1.1 adds a 10% margin.
            radius =  Math.Abs(Math.Max(maxes[2] - mins[2], Math.Max(maxes[0] - mins[0], maxes[1] - mins[1]))) / 2 * 1.1f;
            // A box with no extent along any axis gives radius 0, and radius 1 keeps the camera
            // field from being zero.
            if (radius == 0)
            {
                radius = 1;
            }

            HPoint target = new HPoint(center[0], center[1], center[2]);

            float diameter = 2.0f * radius;
            // The eye sits 2.5 diameters along +Z from the centre, looking back at it with +Y up;
            // in the example it is at z = 0.5 + 2.5 * 4.4 = 11.5 with a 4.4 by 4.4 field.
            HPoint hpos = new HPoint(center[0], center[1], center[2]+2.5f*diameter);

            SetCamera(hpos,
                      target,
                      new HPoint(0, 1, 0), //up
                      diameter,
                      diameter,
                      "perspective"
                      );
        }

        public override void Update()
        {
            // Without a D3D image the base view draws directly.
            if (mCogHD3DImage == null)
            {
                CogHTimer.StartTimer(TIMER_KEY_UPDATE_TOTAL, false);
                base.Update();
                double t = CogHTimer.StopTimer(TIMER_KEY_UPDATE_TOTAL, false);
                CogStats.AddTime(TIMER_KEY_UPDATE_TOTAL, t);
            }
            else
            {
                // mD3DImageUpdating catches a re-entrant Update made while the D3D image is
                // updating: the nested call renders through the base view instead of calling the
                // image again.
                if (!mD3DImageUpdating)
                {
                    mD3DImageUpdating = true;
                    CogHTimer.StartTimer(TIMER_KEY_UPDATE_TOTAL, false);
                    mCogHD3DImage.Update();
                    double t = CogHTimer.StopTimer(TIMER_KEY_UPDATE_TOTAL, false);
                    CogStats.AddTime(TIMER_KEY_UPDATE_TOTAL, t);
                    mD3DImageUpdating = false;
                }
                else
                {
                    base.Update();
                }
            }
        }

        private bool mD3DImageUpdating = false;
        internal void UpdateScene()
        {
            Update();
        }

        private void DetectDriver()
        {
            StringBuilder sb = new StringBuilder();
            // The driver type is written into the StringBuilder and kept in mDriver for the Driver
            // property.
            HCS.Show_Device_Info_By_Key(GetViewKey(),
                                        "driver type", // choose to query this
                                        sb); // pass this to the function to retrieve

            mDriver = sb.ToString();
        }

        private static string DEFAULT_MARKER_SYMBOL = "(*)";
        private void InitScene()
        {
            // Attributes go on the scene segment, so geometry inserted below it inherits them
            // unless it sets its own.
            HCS.Open_Segment_By_Key(GetSceneKey());
            HCS.Set_Color_By_Index("faces", 9);
            HCS.Set_Color_By_Index("text, lights", 1);
            HCS.Set_Color_By_Index("edges, lines", 1);
            HCS.Set_Color_By_Index("markers", 1);
            HCS.Set_Color_By_Index("vertices", 1);
            HCS.Set_Color("geometry = (specular=gray)");
            HCS.Set_Rendering_Options("color interpolation, color index interpolation");
            // Only geometry can be selected, and GetMouseCoordinates picks against it.
            HCS.Set_Selectability("everything = off, geometry = on");

            HCS.Set_Heuristics("polygon handedness = right");

            HCS.Set_Marker_Symbol(DEFAULT_MARKER_SYMBOL);
            HCS.Set_Text_Font("transforms = off,size=10px");

            HCS.Set_Heuristics("backplane cull = off");

            HCS.Set_Heuristics("polygon handedness=right");
            // Transparency, such as that set by SetOpacity, is blended using depth peeling with
            // one layer.
            HCS.Set_Rendering_Options("transparency options=(style=blending,hsr algorithm=depth peeling,depth peeling options=(layers=1),zsort options=nicest,no depth writing)");

            HCS.Close_Segment(); // scene Segment

            // Marker drawing is a driver option, so it is set on the driver segment rather than on
            // the scene.
            HCS.Open_Segment(GetDriverPath());
            HCS.Set_Driver_Options("marker drawing=fastest");

            HCS.Close_Segment();

            SetSelectionProximity(0.1);

            SetupSceneLights();

            // The selection set and camera operator are kept in fields so Dispose can release
            // them.
            m_pHSelection = new CogHSelectionSet(this);
            SetSelection(m_pHSelection);
            GetSelection().Init();

            // Default operator: passive pick/selection/camera manipulate
            m_pHOperator = new HOpCameraManipulate(this);
            SetCurrentOperator(m_pHOperator);

            SetInvertMouseWheelZoom(true);
            CameraPositionChanged(true);
            RenderGouraud();
            SetHandedness(HandednessMode.HandednessRight);
            InitHOOPSOrientationAxis();

            SetWindowColor(new HPoint(0, 0, 0));
        }

        private void SetupSceneLights()
        {

            System.Collections.Generic.List<HPoint> lightDirections = new System.Collections.Generic.List<HPoint>();
            System.Collections.Generic.List<CogColor4F> lightColors = new System.Collections.Generic.List<CogColor4F>();

            HCS.Open_Segment_By_Key(GetSceneKey());
            HCS.Open_Segment("overwrite");
            HCS.Open_Segment("lights");
            if (lightDirections.Count > 0)
            {
                HCS.Flush_Contents(".", "lights");
                for (Int32 i = 0; i < lightDirections.Count; ++i)
                {
                    HPoint dir = lightDirections[i];
                    CogColor4F color = lightColors[i];

                    HCS.Open_Segment(null);
                    long lightKey = HCS.Insert_Distant_Light(dir.x, dir.y, dir.z);
                    HCS.Set_Geometry_Options(lightKey, "no camera relative");
                    HCS.Set_Color_By_Value("lights", "RGB", color.Red, color.Green, color.Blue);
                    HCS.Close_Segment();
                }
            }
            HCS.Close_Segment();
            HCS.Close_Segment();
            // After the lights and overwrite segments close, the scene segment is still open, so
            // the grey light colour 150,150,150 is set on the scene itself before its final close.
            CogColor4F lightColor = new CogColor4F(150, 150, 150);
            HCS.Set_Color_By_Value("lights", "RGB", lightColor.Red, lightColor.Green, lightColor.Blue);
            HCS.Close_Segment();
        }

        internal void InitHOOPSOrientationAxis()
        {
            // Each plane segment under scene/axis gets its axis subsegment coloured: x reddish in
            // yzplane, y greenish in xzplane, z bluish in xyplane. Every Open has a matching
            // Close, so the open-segment state is unchanged on return.
            SetAxisMode(AxisMode.XY_XZ_YZ);

            AdjustAxisWindow();

            //Assign axis segments corresponding to each plane
            long scene_key = GetSceneKey();

            HCS.Open_Segment_By_Key(scene_key);
            HCS.Open_Segment("axis");

            HCS.Open_Segment("yzplane");
            HCS.Open_Segment("x");
            CogHRendererHelper.SetColor(new CogColor4F(160, 80, 80));
            HCS.Close_Segment();
            HCS.Close_Segment();

            HCS.Open_Segment("xzplane");
            HCS.Open_Segment("y");
            CogHRendererHelper.SetColor(new CogColor4F(80, 160, 80));
            HCS.Close_Segment();
            HCS.Close_Segment();

            HCS.Open_Segment("xyplane");
            HCS.Open_Segment("z");
            CogHRendererHelper.SetColor(new CogColor4F(80, 80, 160));
            HCS.Close_Segment();
            HCS.Close_Segment();

            HCS.Close_Segment();
            HCS.Close_Segment();
        }

        private void SetSelectionProximity(double radius)
        {
            HCS.Open_Segment_By_Key(GetViewKey());
            // The invariant culture keeps the decimal point a dot in the option string.
            HCS.Set_Driver_Options("selection proximity = " + radius.ToString(System.Globalization.CultureInfo.InvariantCulture));
            HCS.Close_Segment();
        }

        internal void DisplayStatistics(bool enabled)
        {
            // The statistics are driver options on the view segment and are switched on or off as
            // a group.
            HCS.Open_Segment_By_Key(GetViewKey());
            if (enabled)
            {
                HCS.Set_Driver_Options("display stats, display time stats, display memory stats");
            }
            else
            {
                HCS.Set_Driver_Options("display stats = off, display time stats=off, display memory stats=off");
            }

            HCS.Close_Segment();
        }

        protected override void UpdateInternal(bool antialias, bool force_update)
        {
            base.UpdateInternal(antialias, force_update);
        }

        //not exactly thread safe, but in vision world probably won't be an issue
        internal Cog3DPoint GetMouseCoordinates(int x, int y)
        {
            // The pixel position is first converted to outer-window coordinates, which are then
            // passed to Compute_Selection.
            HPoint mouse_window_pos = GetMouseWindowPos(x, y);
            int res = 0;

            if (res == 0)
            {
                HCS.Open_Segment_By_Key(GetViewKey());
                // Selection runs from the view segment over ./scene/overwrite, with sorting on and
                // no selection limits.
                res = HCS.Compute_Selection(
                    ".", "./scene/overwrite",
                    "v, selection level = entity, related selection limit = 0, selection sorting, internal selection limit = 0",
                    mouse_window_pos.x, mouse_window_pos.y);
                HCS.Close_Segment();
            }

            // A non-zero result means something was hit; the second triple from
            // Show_Selection_Position becomes the returned point, and a miss returns null.
            if (res != 0)
            {
                float vx, vy, vz, wx, wy, wz;
                HCS.Show_Selection_Position(out vx, out vy, out vz,
                                            out wx, out wy, out wz);
                return new Cog3DPoint(wx, wy, wz);
            }
            return null;
        }

        private HPoint GetMouseWindowPos(int x, int y)
        {
            float[] xy = new float[] { x, y };
            float[] outer = new float[2];

            HCS.Open_Segment_By_Key(GetSceneKey());
            HCS.Compute_Coordinates(".", "local pixels", xy, "outer window", outer);
            HCS.Close_Segment();

            return new HPoint(outer[0], outer[1]);
        }

        internal void SaveAsImage(int width, int height, string fileName)
        {
            // Sizes are converted to inches at 100 dpi so the output keeps the requested pixel
            // size: 800 by 600 becomes 8.0 by 6.0 at 100 dpi.
            HOutputHandlerOptions options = new HOutputHandlerOptions();
            options.WindowWidth(width / 100.0f);
            options.WindowHeight(height / 100.0f);
            options.ImageDpi(100);

            mModel.WriteWithOptions(fileName, this, options);
        }

        internal void SetView(Cog3DVect3 position, Cog3DVect3 target, Cog3DVect3 upDirection)
        {
            HPoint pos = new HPoint((float)position.X, (float)position.Y, (float)position.Z);
            HPoint tar = new HPoint((float)target.X, (float)target.Y, (float)target.Z);
            HPoint up = new HPoint((float)upDirection.X, (float)upDirection.Y, (float)upDirection.Z);

            // get the original view distance to preserve it (zoom level doesnt change when only orientation changes)
            HCamera camera = new HCamera();
            // Only the field width and height are read from the current camera; the projection is
            // always set to perspective.
            GetCamera(camera);

            SetCamera(pos,
                      tar,
                      up,
                      camera.field_width,
                      camera.field_height,
                      "perspective"); //if the original projection was orthographic, it will not zoom
        }

        public Cog3DVect3 CameraPosition
        {
            get
            {
                // Each camera property reads a fresh copy of the current camera, so reading all
                // three makes three GetCamera calls.
                HCamera camera = new HCamera();
                GetCamera(camera);

                return new Cog3DVect3(camera.position.x, camera.position.y, camera.position.z);
            }
        }

        public Cog3DVect3 CameraTarget
        {
            get
            {
                HCamera camera = new HCamera();
                GetCamera(camera);

                return new Cog3DVect3(camera.target.x, camera.target.y, camera.target.z);
            }
        }

        public Cog3DVect3 CameraUpDirection
        {
            get
            {
                HCamera camera = new HCamera();
                GetCamera(camera);

                return new Cog3DVect3(camera.up_vector.x, camera.up_vector.y, camera.up_vector.z);
            }
        }

        internal void SetDisplayMode(DisplayModes displayMode)
        {
            // Wireframe also sets marker size 0.3 and the default marker symbol on the scene
            // segment and removes its attribute lock. Any other mode changes nothing, but the
            // scene is still redrawn through UpdateScene.
            switch (displayMode)
            {
                case DisplayModes.shaded:
                    SetRenderMode(HRenderMode.SHADED);
                    break;
                case DisplayModes.wireframe:
                    SetRenderMode(HRenderMode.SHADED_WITH_EDGES);
                    HCS.Open_Segment_By_Key(GetSceneKey());
                    HCS.Set_Marker_Size(0.3);
                    HCS.Set_Marker_Symbol(DEFAULT_MARKER_SYMBOL);
                    HCS.UnSet_One_Rendering_Option("attribute lock");
                    HCS.Close_Segment();
                    break;
            }

            UpdateScene();
        }

    }


}
