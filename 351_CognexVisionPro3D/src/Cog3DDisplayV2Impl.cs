using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro3D;
using Cognex.VisionPro3D.Implementation.Internal;
using Cognex.VisionPro3D.DisplayImpl.Tako;
using System.Windows.Controls;
using System.Drawing;
using System.Windows.Forms;
using UserControl = System.Windows.Forms.UserControl;
using Control = System.Windows.Forms.Control;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// Cog3DDisplayV2Impl class inherited from ICog3DDisplayV2.
    /// mDisplayImpl is a concrete object, implementing drawing methods and properties
    /// for a backend API.
    /// </summary>
    internal class Cog3DDisplayV2Impl : ICog3DDisplayV2
    {
        // Concrete object, implementing drawing methods for a 3D backend API.
        Cognex.VisionPro3D.Implementation.Internal.ICog3DDisplayV2Impl mDisplayImpl;

        // VisionData3D graphics container
        Cog3DVisionDataGraphicContainer mVisionDataGraphicContainer;
        // Geometry graphics container
        Cog3DGeometryGraphicContainer mGeometryGraphicContainer;

        // Value used in the implementation. Depends on the Resolution, AutoResolution and the units of the 3D points
        internal double ResolutionInternal { get { return mResolutionInternal; } }
        /// <summary>
        /// Starts at the auto value, matching the default AutoResolution of true. It is only
        /// changed through updateResolutionInternal, which does nothing before initialization, so
        /// Resolution or AutoResolution set before Initialize3D do not reach this field until one
        /// of them changes again.
        /// </summary>
        double mResolutionInternal = AUTO_SUBSAMPLE_RESOLUTION_VALUE;

        // Display resolution/quality
        internal static int AUTO_SUBSAMPLE_RESOLUTION_VALUE = 0; // .Net static
        /// <summary>
        /// The default names the root frame. Any name set later must pass the same syntax check
        /// with the root frame required.
        /// </summary>
        internal static string DEFAULT_DISPLAY_SPACE_NAME_3D = ".";
        /// <summary>
        /// These defaults are mutable statics, so changing one affects every later instance.
        /// </summary>
        internal static bool DEFAULT_AUTO_RESOLUTION = true;
        internal static double DEFAULT_RESOLUTION = 0.1;
        double mResolution = DEFAULT_RESOLUTION;
        bool mAutoResolution = DEFAULT_AUTO_RESOLUTION;

        // Background color
        Color mBackgroundColor = Color.FromArgb(255, 10, 10, 100);

        // Display space for 3D data
        string mDisplaySpaceName3D = DEFAULT_DISPLAY_SPACE_NAME_3D;

        // .Net event for controls
        public event EventHandler MouseCoordinatesChanged;

        // Constructor
        internal Cog3DDisplayV2Impl()
        {
            // Concrete object creation is postponed to the Initialization
        }

        // Initialization when UserControl is used
        internal void Initialize3D(UserControl windowsFormsUserControl)
        {
            // Check for null
            if (windowsFormsUserControl == null)
            {
                // The public overloads reject null here, so the private overload always receives
                // exactly one non-null host.
                throw new System.Exception("UserControl is null");
            }

            // Inits
            Initialize3D(windowsFormsUserControl, null);
        }

        // Initialization when a wpf grid is used
        internal void Initialize3D(Grid wpfGrid)
        {
            // Check for null
            if (wpfGrid == null)
            {
                throw new System.Exception("Grid is null");
            }

            // Inits
            Initialize3D(null, wpfGrid);
        }

        #region Public Functions

        public Color BackColor
        {
            get { return mBackgroundColor; }

            set
            {
                // Re-assigning the same colour does not call the backend again.
                if (mBackgroundColor != value)
                {
                    mBackgroundColor = value;
                    SetDisplayImplBackgroundColor();
                }
            }
        }

        /// <summary>
        /// Resets default display orientation of 3d graphics
        /// </summary>
        public void ResetView()
        {
            // Can not set the view before the concrete implementation has been created
            if (!isInitialized)
            {
                return;
            }

            mDisplayImpl.ResetView();
        }

        public void FitView()
        {
            // Can not set the view before the concrete implementation has been created
            if (!isInitialized)
            {
                return;
            }

            mDisplayImpl.FitView();
        }

        /// <summary>
        /// Clears the graphics containers and gui of the controls.
        /// </summary>
        public void Clear()
        {
            // Can not clear before the concrete implementation has been created
            if (!isInitialized)
            {
                return;
            }

            // Clear containers
            this.Graphics.Clear();
            // Geometry graphics are cleared before vision data graphics, and both containers are
            // cleared before the backend.
            this.VisionDataGraphics.Clear();

            // Clear Display
            mDisplayImpl.Clear();
        }

        /// <summary>
        /// Enables or disables updates of the 3d display.
        /// </summary>
        public bool EnableDrawing
        {
            get
            {
                // Can not EnableDrawing before the concrete implementation has been created
                if (!isInitialized)
                {
                    // Before initialization drawing reports as disabled, and setting it is
                    // ignored.
                    return false;
                }

                return mDisplayImpl.IsDrawingEnabled;
            }
            set
            {
                // Can not EnableDrawing before the concrete implementation has been created
                if (!isInitialized)
                {
                    return;
                }

                if (value)
                {
                    mDisplayImpl.EnableDrawing();
                }
                else
                {
                    mDisplayImpl.DisableDrawing();
                }
            }
        }

        public string DisplaySpaceName3D 
        { 
            get { return mDisplaySpaceName3D; }
            set 
            {
                // IsNullOrWhiteSpace already covers null and empty, so this rejects every blank
                // name.
                if (string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value))
                {
                    throw new CogSpaceTreeInvalidNameSyntaxException();
                }

                string reason = "";
                // SpaceName must start with '.' (if withRootFrame == true). Otherwise - exception will be thrown. 
                if (!CogMisc.CheckSpaceNameSyntax(value, true, out reason))
                {
                    throw new CogSpaceTreeInvalidNameSyntaxException(reason);
                }

                // The vision data graphics are only refreshed when the name actually changes, and
                // not at all before initialization.
                if (mDisplaySpaceName3D != value)
                {
                    mDisplaySpaceName3D = value;
                    OnDisplaySpaceName3DChanged();
                }
            }
        } // DisplaySpaceName3D

        /// <summary>
        /// Saves the 3d display to an image file using the default image size.
        /// </summary>
        /// <param name="fileName">File name and path to the image file.</param>
        public void SaveAsImage(string fileName)
        {
            // Use default values with pop up dialog to choose file name and path
            SaveAsImage(800, 600, fileName);
        }

        /// <summary>
        /// Saves the 3d display to an image file, rendering an off-screen image of the control.
        /// </summary>
        /// <param name="width">Horizontal image resolution.</param>
        /// <param name="height">Vertical image resolution.</param>
        /// <param name="fileName">File name and path to save image file.</param>
        public void SaveAsImage(int width, int height, string fileName)
        {
            // Can not saveimage the concrete implementation has been created
            if (!isInitialized)
            {
                // Before initialization this returns quietly, even for invalid sizes. Size checks
                // only apply once the backend exists.
                return;
            }

            // Check validity
            if (width <= 0)
            {
                throw new System.ArgumentException("Invalid valeu for 'Width', it has to be greater than 0.");
            }
            if (height <= 0)
            {
                throw new System.ArgumentException("Invalid valeu for 'Height', it has to be greater than 0.");
            }

            // Pop up dialog to choose file name and path
            if (string.IsNullOrEmpty(fileName))
            {
                // The dialog is only shown when no file name was given.
                SaveFileDialog saveCog3DDisplayV2FileDialog = new SaveFileDialog();
                saveCog3DDisplayV2FileDialog.Filter = "PNG (*.png)|*.png|BMP (*.bmp)|*.bmp|JPEG (*.jpg)|*.jpg";
                saveCog3DDisplayV2FileDialog.FilterIndex = 0;
                if (saveCog3DDisplayV2FileDialog.ShowDialog() == DialogResult.OK)
                {
                    fileName = saveCog3DDisplayV2FileDialog.FileName;
                }
            }
            // If the user cancels the dialog the name stays empty and nothing is saved.
            if (!string.IsNullOrEmpty(fileName))
            {
                mDisplayImpl.SaveAsImage(width, height, fileName);
            }
        }
        #endregion

        #region Public Properties

        public bool AutoResolution
        {
            get { return mAutoResolution; }
            set
            {
                if (mAutoResolution != value)
                {
                    mAutoResolution = value;
                    updateResolutionInternal();
                }
            }
        }

        public double Resolution
        {
            get { return mResolution; }
            set
            {
                if (value <= 0)
                {
                    // Keeping Resolution strictly positive leaves AUTO_SUBSAMPLE_RESOLUTION_VALUE
                    // (0) free to mean auto.
                    throw new System.ArgumentException("Resolution has to be greater than 0");
                }

                if (mResolution != value)
                {
                    mResolution = value;
                    updateResolutionInternal();
                }
            }
        }

        public Cog3DPoint MouseCoordinates
        {
            get
            {
                // Can not get MouseCoordinates until the concrete implementation has been created
                if (!isInitialized)
                {
                    // Callers get null until the backend exists.
                    return null;
                }

                return mDisplayImpl.MouseCoordinates;
            }
        }

        /// <summary>
        /// Sets manually the 3d view
        /// </summary>
        /// <param name="newPosition">New camera position</param>
        /// <param name="newDirection">New camera direction</param>
        /// <param name="upDirection">New camera up direction</param>
        public void SetView(Cog3DVect3 newPosition, Cog3DVect3 newDirection, Cog3DVect3 upDirection)
        {
            // Can not set the view until the concrete implementation has been created
            if (!isInitialized)
            {
                return;
            }

            // Call concrete implementation of SetView
            mDisplayImpl.SetView(newPosition, newDirection, upDirection);
        }

        /// <summary>
        /// Get the camera position
        /// </summary>
        public Cog3DVect3 CameraPosition
        {
            get
            {
                // Can not get the camera position until the concrete implementation has been created
                if (!isInitialized)
                {
                    // A default-constructed vector stands in for the camera values until the
                    // backend exists.
                    return new Cog3DVect3();
                }

                return mDisplayImpl.CameraPosition;
            }
        }

        /// <summary>
        /// Get the camera target
        /// </summary>
        public Cog3DVect3 CameraTarget
        {
            get
            {
                // Can not get the camera target until the concrete implementation has been created
                if (!isInitialized)
                {
                    return new Cog3DVect3();
                }

                return mDisplayImpl.CameraTarget;
            }
        }

        /// <summary>
        /// Get the camera up direction
        /// </summary>
        public Cog3DVect3 CameraUpDirection
        {
            get
            {
                // Can not CameraUpDirection before the concrete implementation has been created
                if (!isInitialized)
                {
                    return new Cog3DVect3();
                }

                return mDisplayImpl.CameraUpDirection;
            }
        }

        /// <summary>
        /// Set the camera mode between perspective and orthographic projection.
        /// </summary>
        public DisplayModes DisplayMode
        {
            get
            {
                if (!isInitialized)
                {
                    // Reports Perspective before initialization. A value set then is discarded,
                    // not stored for later.
                    return DisplayModes.Perspective;
                }

                return mDisplayImpl.DisplayMode;
            }
            set
            {
                // Can not set DisplayMode before the concrete implementation has been created
                if (!isInitialized)
                {
                    return;
                }

                mDisplayImpl.DisplayMode = value;
            }
        }

        #endregion

        #region Interfaces to Cog3DDisplayV2Impl

        internal Cog3DVisionDataGraphicContainer VisionDataGraphics
        {
            get { return mVisionDataGraphicContainer; }
        }

        /// <summary>
        /// Graphics added before initialization are dropped without error. Omitting the group puts
        /// the item in "__default".
        /// </summary>
        public void Add(Cog3DVisionDataGraphicBase item, string groupName = "__default")
        {
            // Can not add before the concrete implementation has been created
            if (!isInitialized)
            {
                return;
            }

            // Grouping and the lost-and-found lists are kept by the container, not by this class.
            mVisionDataGraphicContainer.Add(item, groupName);
        }

        public int VisionDataGraphicsCount
        {
            get
            {
                // Can not get count before the concrete implementation has been created
                if (!isInitialized)
                {
                    return 0;
                }

                return mVisionDataGraphicContainer.Count;
            }
        }

        public Cog3DVisionDataGraphicBase GetVisionDataGraphic(int index)
        {
            // Can not get by index before the concrete implementation has been created
            if (!isInitialized)
            {
                return null;
            }
            // Index checking is left to the container.
            return mVisionDataGraphicContainer[index];
        }

        public List<Cog3DVisionDataGraphicBase> GetVisionDataGraphics()
        {
            // Can not get visionData graphics before the concrete implementation has been created
            if (!isInitialized)
            {
                return new List<Cog3DVisionDataGraphicBase>();
            }

            return mVisionDataGraphicContainer.GetVisionDataGraphics();
        }

        public List<Cog3DVisionDataGraphicBase> GetLostAndFoundVisionDataGraphics()
        {
            // Can not get visionData graphics before the concrete implementation has been created
            if (!isInitialized)
            {
                return new List<Cog3DVisionDataGraphicBase>();
            }

            return mVisionDataGraphicContainer.GetLostAndFoundVisionDataGraphics();
        }

        public List<Cog3DVisionDataGraphicBase> GetVisionDataGraphics(string groupName)
        {
            // Can not get visionData graphics by group before the concrete implementation has been created
            if (!isInitialized)
            {
                return new List<Cog3DVisionDataGraphicBase>();
            }

            return mVisionDataGraphicContainer.GetVisionDataGraphicsByGroup(groupName);
        }

        public void Remove(Cog3DVisionDataGraphicBase visionDataGraphic)
        {
            // Can not remove before the concrete implementation has been created
            if (!isInitialized)
            {
                return;
            }

            mVisionDataGraphicContainer.Remove(visionDataGraphic);
        }

        public void RemoveVisionDataGraphicByIndex(int index)
        {
            // Can not remove before the concrete implementation has been created
            if (!isInitialized)
            {
                return;
            }

            mVisionDataGraphicContainer.RemoveByIndex(index);
        }

        internal Cog3DGeometryGraphicContainer Graphics
        {
            get { return mGeometryGraphicContainer; }
        }

        /// <summary>
        /// Each geometry graphic is added together with a vision data graphic, and with a group
        /// name that defaults to "__default".
        /// </summary>
        public void Add(Cog3DGeometryGraphicBase geometryGraphic, Cog3DVisionDataGraphicBase visionDataGraphic, string groupName = "__default")
        { 
            // Can not add before the concrete implementation has been created
            if (!isInitialized)
            {
                return;
            }

            mGeometryGraphicContainer.Add(geometryGraphic, visionDataGraphic, groupName);
        }

        public int GeometryGraphicsCount
        {
            get
            {
                // Can not get count before the concrete implementation has been created
                if (!isInitialized)
                {
                    return 0;
                }

                return mGeometryGraphicContainer.Count;
            }
        }

        public Cog3DGeometryGraphicBase GetGeometryGraphic(int index)
        {
            // Can not get by index before the concrete implementation has been created
            if (!isInitialized)
            {
                return null;
            }

            return mGeometryGraphicContainer[index];
        }

        public List<Cog3DGeometryGraphicBase> GetGeometryGraphics()
        {
            // Can not get geometry graphics before the concrete implementation has been created
            if (!isInitialized)
            {
                return new List<Cog3DGeometryGraphicBase>();
            }

            return mGeometryGraphicContainer.GetGeometryGraphics();
        }

        public List<Cog3DGeometryGraphicBase> GetLostAndFoundGeometryGraphics()
        {
            // Can not get geometry graphics before the concrete implementation has been created
            if (!isInitialized)
            {
                return new List<Cog3DGeometryGraphicBase>();
            }

            return mGeometryGraphicContainer.GetLostAndFoundGeometryGraphics();
        }

        public List<Cog3DGeometryGraphicBase> GetGeometryGraphics(string groupName)
        {
            // Can not get geometry graphics by name before the concrete implementation has been created
            if (!isInitialized)
            {
                return new List<Cog3DGeometryGraphicBase>();
            }

            return mGeometryGraphicContainer.GetGeometryGraphicsByGroup(groupName);
        }

        public void Remove(Cog3DGeometryGraphicBase geometryGraphic)
        {
            // Can not remove before the concrete implementation has been created
            if (!isInitialized)
            {
                return;
            }

            mGeometryGraphicContainer.Remove(geometryGraphic);
        }

        public void RemoveGeometryGraphicByIndex(int index)
        {
            // Can not remove before the concrete implementation has been created
            if (!isInitialized)
            {
                return;
            }

            mGeometryGraphicContainer.RemoveByIndex(index);
        }

        /// <summary>
        /// Removing by group affects both vision data and geometry graphics that share the name.
        /// </summary>
        public void Remove(string groupName)
        {
            // Can not remove before the concrete implementation has been created
            if (!isInitialized)
            {
                return;
            }

            // Disable display
            EnableDrawing = false;

            // Remove all the VisionData3D graphics in the group
            List<Cog3DVisionDataGraphicBase> visionDataGraphicBases = GetVisionDataGraphics(groupName);
            // The group's members are collected first and then removed one by one. An unknown or
            // empty group simply removes nothing.
            for(int i = 0; i < visionDataGraphicBases.Count; i++)
            {
                Remove(visionDataGraphicBases[i]);
            }

            // Remove all the Geometry graphics in the group
            List<Cog3DGeometryGraphicBase> geometryGraphicBases = GetGeometryGraphics(groupName);
            for (int i = 0; i < geometryGraphicBases.Count; i++)
            {
                Remove(geometryGraphicBases[i]);
            }

            // Enable display
            EnableDrawing = true;
        }

        #endregion

        #region Auxiliary functions

        /// <summary>
        /// The order matters. The backend must exist first, because InitializeDisplayProperties and
        /// ResetView do nothing while isInitialized is false. The containers are built last and
        /// receive this display. Until then isInitialized is already true but both containers are
        /// null, so nothing called in between may touch them.
        /// </summary>
        private void Initialize3D(UserControl windowsFormsUserControl, Grid wpfGrid)
        {
            // Create concrete display class, implementing drawing methods for a backend API
            InitializeDisplayImpl(windowsFormsUserControl, wpfGrid);

            // Visual properties and actions of the 3d view
            InitializeDisplayProperties();
            // Runs after the backend and its properties exist, otherwise it would return without
            // effect.
            ResetView();

            // Create the graphic containers.
            InitializeContainers();
        }

        internal Cognex.VisionPro3D.Implementation.Internal.ICog3DDisplayV2Impl DisplayImpl
        {
            get { return mDisplayImpl; }
        }

        private bool isInitialized
        {
            get
            {
                // Check for the existence of the concrete backend API (view) 
                if (mDisplayImpl != null)
                {
                    return true;
                }
                return false;
            }
        }

        private void InitializeDisplayImpl(Control windowsFormsControl, Grid wpfGrid)
        {
            if (wpfGrid != null)
            {
                // If both arguments are non-null the WPF grid wins. The public overloads always
                // pass exactly one.
                mDisplayImpl = new Cog3DDisplayV2ImplTako(wpfGrid);
            }
            else
            {
                mDisplayImpl = new Cog3DDisplayV2ImplTako(windowsFormsControl);
            }
        }

        /// <summary>
        /// Vision data graphics are cleared while the backend still exists, and only if it exists.
        /// Geometry graphics are cleared after it is gone, in either case.
        /// </summary>
        internal void DisposeDisplayImpl()
        {
            if (mDisplayImpl != null)
            {
                // Clear visionData graphics container
                if (mVisionDataGraphicContainer != null)
                {
                    mVisionDataGraphicContainer.Clear();
                }

                mDisplayImpl.Dispose();
                // Setting this to null makes isInitialized false, so every public member falls
                // back to its uninitialized no-op or default after disposal.
                mDisplayImpl = null;
            }

            // Clear geomety graphics container
            if (mGeometryGraphicContainer != null)
            {
                mGeometryGraphicContainer.Clear();
            }
        }

        private void InitializeDisplayProperties()
        {
            // Can not initialize the view until the concrete implementation has been created
            if (!isInitialized)
            {
                return;
            }

            // Add events
            mDisplayImpl.MouseCoordinatesChanged += new EventHandler(mDisplayImpl_MouseCoordinatesChanged);

            // Background color
            SetDisplayImplBackgroundColor();
        }

        private void mDisplayImpl_MouseCoordinatesChanged(object sender, EventArgs e)
        {
            // No subscribers means the event is silently dropped.
            if (MouseCoordinatesChanged != null)
                MouseCoordinatesChanged(this, e);
        }

        private void SetDisplayImplBackgroundColor()
        {
            if (!isInitialized)
            {
                return;
            }
            // Pushes the stored colour rather than a parameter, so the field is the single source
            // of the background colour.
            mDisplayImpl.SetBackgroundColor(mBackgroundColor);
        }

        private void OnDisplaySpaceName3DChanged()
        {
            // Can not set the display space name 3d until the concrete implementation has been created
            if (!isInitialized)
            {
                return;
            }

            // Update data
            mVisionDataGraphicContainer.UpdateAll(false, true);
        }

        private void InitializeContainers()
        {
            mVisionDataGraphicContainer = new Cog3DVisionDataGraphicContainer(this);
            mGeometryGraphicContainer = new Cog3DGeometryGraphicContainer(this);
        }

        private void updateResolutionInternal()
        {
            // Can not update data until the concrete implementation has been created
            if (!isInitialized)
            {
                return;
            }

            // Auto resolution uses the csharp specific reserved value AUTO_SUBSAMPLE_RESOLUTION_VALUE 
            // internally: mResolutionInternal value = AUTO_SUBSAMPLE_RESOLUTION_VALUE
            double valueToSet = mAutoResolution ? AUTO_SUBSAMPLE_RESOLUTION_VALUE : mResolution;

            // Only a real change refreshes the vision data graphics. Switching auto on and off
            // with nothing else changed still refreshes twice.
            if (mResolutionInternal != valueToSet)
            {
                mResolutionInternal = valueToSet;
                // Update all graphics the visionData graphics
                mVisionDataGraphicContainer.UpdateAll(true, false);
            }
        }

        #endregion

    }
}
