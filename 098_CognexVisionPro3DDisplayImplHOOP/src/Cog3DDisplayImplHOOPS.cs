/*
 * Implements the HOOPS-backed 3D display control for either a WinForms control or a WPF grid. Each
 * constructor first initializes the HOOPS core (system options, the HDB and the CogHModel that
 * holds all graphic segments). It then builds the matching UI wrapper, takes its view and
 * registers the view and model with CogHBenchmarkHelper. Graphic add, update, remove and clear
 * calls are forwarded to the model, and camera and image calls to the view. Redraws go through
 * Update, which a nested DisableDrawing/EnableDrawing counter can hold back until the last
 * EnableDrawing.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro3D.Implementation.Internal;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Controls;
using System.Windows.Forms;
using Cognex.VisionPro3D.DisplayImpl.HOOPS.UI.WinForms;
using System.Linq;
using Cognex.VisionPro3D.DisplayImpl.HOOPS.UI.WPF;
using Cognex.VisionPro3D.DisplayImpl.HOOPS.UI;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS
{
    /// <summary>
    /// This class implements the Control portion of our 3D display based on Tech Soft 3DÂ´s HOOPS technology.
    /// Graphics are send down to the HOOPS renderer and we use HOOPS implementation of windows OpenGL control for rendering.
    /// </summary> 

    public class Cog3DDisplayImplHOOPS : ICog3DDisplayV2Impl, IDisposable
    {
        /// <summary>
        /// Raised by the MouseCoordinates setter only when the tracked point changes; the event
        /// args are null.
        /// </summary>
        public event EventHandler MouseCoordinatesChanged;

        #region Private variables
        /// <summary>
        ///  DRIVER spec: We limit the driver support to directx9, DirectX11 and OpenGL, and fall back
        ///  to "3ddriver" as AUTO selection. The DRIVER Options to pick are: dx9,dx11,opengl2.
        /// </summary>
        internal const string DRIVER_TYPE_DX9 = "dx9";
        internal const string DRIVER_TYPE_DX11 = "dx11";
        internal const string DRIVER_TYPE_AUTO_DETECT = "3ddriver";
        internal const string DRIVER_TYPE_OPENGL2 = "opengl2";

        private static int mInstance = 0;

        /// <summary>
        /// Returns the counter before incrementing it, so the first call gives 0 and the next gives
        /// 1; the count is shared by all instances.
        /// </summary>
        internal static int GetInstance()
        {
            return mInstance++;
        }

        /// <summary>
        /// Every instance starts with the DirectX 11 driver, which both constructors pass to the UI
        /// wrapper.
        /// </summary>
        private string DEFAULT_DRIVER_TYPE = DRIVER_TYPE_DX11;

        private IHOOPSUI mHOOPSUI = null;

        /// <summary>
        /// True for anything that is not a HOOPSWPFUI, including a null mHOOPSUI.
        /// </summary>
        private bool IsWinForms
        {
            get { return (mHOOPSUI as HOOPSWPFUI == null); }
        }

        private bool mMouseCoordinatesTracked = false;

        private Cog3DPoint mMouseCoordinates = null;

        private DisplayModes mDisplayMode = DisplayModes.ShadedWireframe;

        private HDB mHDB = null;

        private CogHModel mModel = null;

        private CogHView mView = null;

        /// <summary>
        /// Nesting depth of DisableDrawing calls; drawing is enabled only at zero.
        /// </summary>
        private int mDisableDrawingCounter = 0;
        #endregion

        internal CogHView View
        {
            get { return mView; }
        }

        internal CogHModel Model
        {
            get { return mModel; }
        }

        #region  Constructor
        /// <summary>
        /// Constructor initializes the HOOPS core.
        /// We are creating the HOOPS window in this constructor.
        /// </summary>
        public Cog3DDisplayImplHOOPS(System.Windows.Forms.Control displayCtrl)
        {
            // The core must come first because it creates mModel, so the model exists before the
            // UI wrapper receives this instance.
            InitHOOPSCore();
            mHOOPSUI = new HOOPSWinFormsUI(displayCtrl, this, DEFAULT_DRIVER_TYPE);
            mView = mHOOPSUI.View;

            // Runs after mView is taken from the UI; otherwise the helper would receive a null
            // view.
            setupBenchmarkHelper();
        }

        /// <summary>
        /// Constructor initializes the HOOPS core. It´s used to create the HOPPS display attached
        /// to a Windows WPF Grid element.
        /// </summary>
        public Cog3DDisplayImplHOOPS(Grid wpfGrid)
        {
            InitHOOPSCore();
            mHOOPSUI = new HOOPSWPFUI(wpfGrid, this, DEFAULT_DRIVER_TYPE);
            mView = mHOOPSUI.View;

            setupBenchmarkHelper();
        }

        private void setupBenchmarkHelper()
        {
            // These are static properties, so the most recently constructed display replaces
            // earlier ones.
            CogHBenchmarkHelper.View = mView;
            CogHBenchmarkHelper.Model = mModel;
        }

        /// <summary>
        /// Initialize the core parts of HOOPS.
        /// </summary>
        private void InitHOOPSCore()
        {
            try
            {
                Cog3DGraphicBuffer.InitializeStreamBuffer1();
                HCS.Define_System_Options("errors = on, warnings = on, multi-threading = full");
                // If SystemRoot is unset, Path.Combine throws on the null argument, and the catch
                // below rethrows that exception.
                var path = System.IO.Path.Combine(System.Environment.GetEnvironmentVariable("SystemRoot"), "Fonts");
                HCS.Define_System_Options(String.Format("font directory = {0}", path));

                mHDB = new HDB();
                mHDB.Init();
                mModel = new CogHModel();
                mModel.Init();
            }
            catch (Exception exception)
            {
                var ex = exception;
                // Walks the inner-exception chain and throws the first DllNotFoundException found,
                // so callers see it unwrapped. For example, a wrapper exception around a
                // DllNotFoundException throws the inner one; with no such exception the original
                // is rethrown.
                while (ex != null)
                {
                    if (ex is DllNotFoundException)
                    {
                        throw ex;
                    }
                    ex = ex.InnerException;
                }

                throw exception;
            }
        }

        /// <summary>
        /// Dispose the HOOPS display. Clean up
        /// </summary>
        private void DisposeHOOPSDisplay()
        {
            // Releases the view, model and HDB in that order, the reverse of their creation, and
            // nulls each so a second Dispose does nothing.
            if (mView != null)
            {
                mView.Dispose();
                mView = null;
            }

            if (mModel != null)
            {
                mModel.Dispose();
                mModel = null;
            }

            if (mHDB != null)
            {
                mHDB.Dispose();
                mHDB = null;
            }
        }
        #endregion

        #region Coordinate System Control

        internal void Show3DMouseCoordinatesAt(int x, int y)
        {
            if (mMouseCoordinatesTracked)
            {
                // Acts only when tracking is on; the setter raises MouseCoordinatesChanged if the
                // point moved.
                MouseCoordinates = mView.GetMouseCoordinates(x, y);
            }
        }

        #endregion

        #region Drivertype Management

        /// <summary>
        /// Since we want to limit the different kinds of Drivertypes that we 
        /// allow. This methods checks if the incoming driver type is
        /// supported from our internal mapping table and returns it if it is.
        /// </summary>
        /// <returns>The driver type for this platform</returns>
        internal static string CheckDriverType(string driverType, List<string> supportedDriverTypes)
        {
            // Uses List.Contains, so matching is ordinal and case-sensitive. For example, "dx12"
            // against {"dx11", "opengl2"} returns "dx11", and an empty list throws
            // ArgumentOutOfRangeException at index 0.
            if (supportedDriverTypes.Contains(driverType))
            {
                return driverType;
            }

            //ok, use the first one we support.
            return supportedDriverTypes[0];
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// IDispose Member. For clean closing of the window.
        /// </summary>
        public void Dispose()
        {
            DisposeHOOPSDisplay();
        }

        #endregion

        #region ICog3DDisplayV2Impl Members
        public void SetBackgroundColor(System.Drawing.Color color)
        {
            CogColor4F convertedColor = new CogColor4F(color.A, color.R, color.G, color.B);
            // Only red, green and blue reach the window color; alpha is dropped.
            View.SetWindowColor(new HPoint(convertedColor.Red, convertedColor.Green, convertedColor.Blue));
            Update();
        }

        public void Update()
        {
            // Set even while drawing is disabled, so the final EnableDrawing knows a redraw was
            // asked for.
            drawReq = true;
            if (!this.IsDrawingEnabled)
            {
                return;
            }

            // Now use the OpenGL 2 or DirectX 11 renderer
            View.UpdateScene();
        }

        public void ResetView()
        {
            // Unlike FitView, this does not redraw the scene itself.
            View.ResetCamera();
        }

        /// <summary>
        /// Only DisableDrawing and EnableDrawing take this lock around the counter and drawReq.
        /// </summary>
        object lockObject = new object();
        private bool drawReq;

        public void DisableDrawing()
        {
            lock (lockObject)
            {
                // Clearing here means only Update calls made while disabled trigger the redraw on
                // re-enable.
                drawReq = false;
                mDisableDrawingCounter++;
            }
        }

        public void EnableDrawing()
        {
            lock (lockObject)
            {
                // Unmatched EnableDrawing calls are ignored, so the counter never drops below
                // zero.
                if (mDisableDrawingCounter > 0)
                {
                    mDisableDrawingCounter--;
                    // Example: Disable, Disable, Update (skipped), then Enable leaves the counter
                    // at 1, and the second Enable reaches 0 and redraws. Without the Update, no
                    // redraw happens.
                    if (mDisableDrawingCounter == 0 && drawReq)
                    {
                        Update();
                    }
                }
            }
        }

        public bool IsDrawingEnabled
        {
            get { return mDisableDrawingCounter == 0; }
        }

        public void FitView()
        {
            // Fits the camera to the world and redraws directly, even when drawing is disabled.
            View.FitWorldExact();

            View.UpdateScene();
        }

        public void Clear()
        {
            // The default arguments clear both the vision data segment and the geometry graphics
            // segment.
            Model.Clear();
            Update();
        }

        public void DebugDump(string filePostFix)
        {
            // Writes model and view metafiles, with filePostFix as an optional name postfix.
            CogHHelper.SaveMetaFileModelView(Model, View, filePostFix);
        }

        public long CreateVisionDataGraphicsGroup(string groupName)
        {
            // The group is a new segment under the model's vision data segment; pass its key to
            // AddVisionDataGraphic.
            return Model.CreateVisionDataGraphicsGroup(groupName);
        }

        public long CreateGeometryGraphicsGroup(string groupName)
        {
            // Same for geometry graphics, under the model's graphics segment.
            return Model.CreateGeometryGraphicsGroup(groupName);
        }

        public long AddVisionDataGraphic(long groupKey, Cog3DVisionDataGraphicBase item, String displaySpaceName3D, double resolution)
        {
            return Model.AddVisionDataGraphic(groupKey, item, displaySpaceName3D, resolution);
        }

        public void UpdateVisionDataGraphic(long graphicKey, Cog3DVisionDataGraphicBase item, String displaySpaceName3D, double resolution, bool updateGeometry)
        {
            Model.UpdateVisionDataGraphic(graphicKey, item, displaySpaceName3D, resolution, updateGeometry);
        }

        public long AddGeometryGraphic(long groupKey, Cog3DGeometryGraphicBase item, ICog3DTransform shapeTransform)
        {
            // Returns the key of the rendered graphic, which UpdateGeometryGraphic and
            // RemoveGraphic take.
            return Model.AddGeometryGraphic(groupKey, item, shapeTransform);
        }

        public void UpdateGeometryGraphic(long graphicKey, Cog3DGeometryGraphicBase item, ICog3DTransform shapeTransform)
        {
            Model.UpdateGeometryGraphic(graphicKey, item, shapeTransform);
        }

        public void RemoveGraphic(long graphicKey)
        {
            // Deletes the segment for that key.
            Model.RemoveGraphic(graphicKey);
        }

        public void SaveAsImage(int width, int height, string fileName)
        {
            View.SaveAsImage(width, height, fileName);
        }
        public bool MouseCoordinatesTracked
        {
            get
            {
                return mMouseCoordinatesTracked;
            }
            set
            {
                mMouseCoordinatesTracked = value;
            }
        }

        public Cog3DPoint MouseCoordinates
        {
            get
            {
                return mMouseCoordinates;
            }
            private set
            {
                Cog3DPoint newMouseCoordinates = value;
                // Uses a 1e-10 tolerance, so changes below it raise no event.
                if (!Cog3DPoint.RealEqual(mMouseCoordinates, newMouseCoordinates, 1e-10))
                {
                    mMouseCoordinates = newMouseCoordinates;
                    if (MouseCoordinatesChanged != null)
                    {
                        MouseCoordinatesChanged(this, null);
                    }
                }
            }
        }
        public void SetView(Cog3DVect3 position, Cog3DVect3 target, Cog3DVect3 upDirection)
        {
            View.SetView(position, target, upDirection);
        }

        public Cog3DVect3 CameraPosition
        {
            get
            {
                return View.CameraPosition;
            }
        }

        public Cog3DVect3 CameraTarget
        {
            get
            {
                return View.CameraTarget;
            }
        }
        public Cog3DVect3 CameraUpDirection
        {
            get { return View.CameraUpDirection; }
        }

        public DisplayModes DisplayMode
        {
            get
            {
                return mDisplayMode;
            }
            set
            {
                // Setting the same mode again does not call the view.
                if (mDisplayMode != value)
                {
                    mDisplayMode = value;
                    View.SetDisplayMode(mDisplayMode);
                }
            }
        }
        #endregion

    }
}
