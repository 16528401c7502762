using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro3D.Display.Controls.Resources;

namespace Cognex.VisionPro3D
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(Cog3DDisplayV2WF), "Cog3DDisplayHost.bmp")]
    public partial class Cog3DDisplayV2WF : UserControl, ICog3DDisplayV2
    {
        /// <summary>
        /// Replaces the display with the error text when 3D setup fails, so the control still shows
        /// something in a designer or host instead of throwing out of its constructor.
        /// </summary>
        private void ShowException(Exception e)
        {
            // The label is docked to fill the control and drawn in white, so its message is
            // readable over the display background.
            Label lbl = new Label();
            lbl.Text = e.Message;
            lbl.AutoSize = false;
            lbl.Dock = DockStyle.Fill;
            lbl.ForeColor = Color.White;
            lbl.Margin = new Padding(3);
            lbl.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(lbl);

            // The menu items would act on a display that never initialized, so they are cleared
            // and the menu is detached from the control.
            contextMenuStrip.Items.Clear();
            ContextMenuStrip = null;
        }

        /// <summary>
        /// Every public member of this control forwards to this instance; it is created before the
        /// constructor body runs, so it exists even when Initialize3D throws.
        /// </summary>
        private Cog3DDisplayV2Impl mICog3DDisplayV2Impl = new Cog3DDisplayV2Impl();

        public Cog3DDisplayV2WF()
        {
            // The menu items must exist before LocalizeStrings and UpdateDisplayModeUI set their
            // text and check marks.
            InitializeComponent();
            try
            {
                // Any exception from here on is caught below, so event wiring, localization and
                // the display mode check marks are skipped for a display that failed to start.
                mICog3DDisplayV2Impl.Initialize3D(this);

                mICog3DDisplayV2Impl.MouseCoordinatesChanged += mICog3DDisplayV2Impl_MouseCoordinatesChanged;
                LocalizeStrings();
                UpdateDisplayModeUI();
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }


        /// <summary>
        /// The impl may raise this event off the UI thread; it is re-raised on the control's thread
        /// so subscribers can touch controls directly.
        /// </summary>
        private void mICog3DDisplayV2Impl_MouseCoordinatesChanged(object sender, EventArgs e)
        {
            if( this.InvokeRequired )
            {
                // Invoke is synchronous, so the raising thread waits until UI subscribers have
                // run.
                this.Invoke((MethodInvoker)delegate
                            {
                                mICog3DDisplayV2Impl_MouseCoordinatesChanged(sender, e);
                            });
                return;
            }
            // Sender is replaced by this control, while the original event args are passed
            // through.
            if ( this.MouseCoordinatesChanged != null )
            {
                this.MouseCoordinatesChanged(this, e);
            }
        }

        public event EventHandler MouseCoordinatesChanged;

        #region Cog3DDisplayV2Impl inherited properties/methods

        #region BackColor
        /// <summary>
        /// Colour is stored by the impl, not by the UserControl, so ambient colour inheritance from
        /// the parent does not apply through this property.
        /// </summary>
        public override Color BackColor
        {
            get => mICog3DDisplayV2Impl.BackColor;

            set { mICog3DDisplayV2Impl.BackColor = value; }
        }

        #endregion

        #region ResetView
        /// <summary>
        /// Resets the camera back to its default position. (Looks down the z-axis toward the origin with an 
        /// up-vector of (0,1,0).
        /// <para>
        /// The camera distance is increased such that all collected data is visible.
        /// </para>
        /// </summary>
        public void ResetView()
        {
            mICog3DDisplayV2Impl.ResetView();
        }

        #endregion

        #region FitView

        /// <summary>
        /// Changes the camera view so that all vision data is visible within the frame.  When no data is stored in the 3D display,
        /// this method has no effect.  It does not modify the camera orientation, the direction of the up vector, and the height
        /// of the frustum.
        /// </summary>
        public void FitView()
        {
            mICog3DDisplayV2Impl.FitView();
        }

        #endregion

        #region Clear

        /// <summary>
        /// Clears all displayed data from the scene and clears the data buffer.
        /// </summary>
        public void Clear()
        {
            mICog3DDisplayV2Impl.Clear();
        }

        #endregion

        #region EnableDrawing

        /// <summary>
        /// EnableDrawing is used to enable/disable the rendering of the 3D scene.
        /// <para>
        ///true  -  The display will automatically render data that is stored in the local vision data buffer. Rendering works in a separate thread.
        /// </para>
        /// <para>
        ///false -  The display will show no data even if the vision tool to display new data
        ///         (Cog3DAccumulatePcd and Cog3DClickAndFind) has a valid result. Rendering is stopped.
        /// </para>
        /// </summary>
        public bool EnableDrawing
        {
            get => mICog3DDisplayV2Impl.EnableDrawing;

            set
            {
                mICog3DDisplayV2Impl.EnableDrawing = value;
            }
        }

        #endregion

        #region DisplaySpaceName3D

        /// <summary>
        /// DisplaySpaceName3D is used to set the coordinate space name as mentioned in a 3D based tool eg. Cog3DClickAndFind/Cog3DAccumulatePcd.
        /// It is possible to visulaize all data in one display independent of the acuisition pose. The Impl.Add method will transform the given data into this space.
        /// </summary>
        public string DisplaySpaceName3D
        {
            get => mICog3DDisplayV2Impl.DisplaySpaceName3D;

            set
            {
                mICog3DDisplayV2Impl.DisplaySpaceName3D = value;
            }
        }

        #endregion

        #region SaveAsImage
        public void SaveAsImage(string fileName)
        {
            // Saves at the control's current pixel size; a control with zero width or height
            // passes zero to the impl.
            SaveAsImage(this.Width, this.Height, fileName);
        }

        public void SaveAsImage(int width, int height, string fileName)
        {
            mICog3DDisplayV2Impl.SaveAsImage(width, height, fileName);
        }

        #endregion

        #region MouseCoordinates
        public Cog3DPoint MouseCoordinates
        {
            get => mICog3DDisplayV2Impl.MouseCoordinates;
        }
        #endregion

        #region AutoResolution
        public bool AutoResolution
        {
            get => mICog3DDisplayV2Impl.AutoResolution;

            set { mICog3DDisplayV2Impl.AutoResolution = value; }
        }

        #endregion

        #region Resolution
        public double Resolution
        {
            get => mICog3DDisplayV2Impl.Resolution;

            set { mICog3DDisplayV2Impl.Resolution = value; }
        }

        #endregion
        #region Camera Configuration
        /// <summary>
        /// This method lets you control the position and orientation of the camera from which we are viewing the vision data.
        /// <para>
        /// 1.  This method has no effect on the position or orientation of the actual sensor from which the 3D data was acquired.
        /// </para>
        /// <para>
        /// 2.  Under normal circumstances (before this method is called), the 3D display defines all camera parameters on its own.  The user is free
        /// to change the camera orientation freely by using the right mouse button.  This method changes 
        /// this camera behavior to "programmed camera control" mode.  The camera is postioned in the 3D scene according to the given parameters.
        /// Mouse configurable rotation is still possible with this mode.
        /// </para>
        /// </summary>
        /// <param name="position">
        /// The 3D position to which the camera will be moved.  This and the target parameter defines the direction in which the camera
        /// looks.
        /// </param>
        /// <param name="target">
        /// This and the position parameter defines the direction in which the camera
        /// looks
        /// </param>
        /// <param name="upDirection">
        /// When viewing the 3D scene, this parameter defines which direction (in the 3D scene) is up with respect to the camera.
        /// <para>This parameter defines the "roll" of the camera.</para>
        /// </param>
        public void SetView(Cog3DVect3 position, Cog3DVect3 target, Cog3DVect3 upDirection)
        {
            mICog3DDisplayV2Impl.SetView(position, target, upDirection);
        }
        #endregion

        #region Camera interrogation
        /// <summary>
        /// This method returns the position of the viewing camera relative to the display space
        /// </summary>
        public Cog3DVect3 CameraPosition
        {
            get => mICog3DDisplayV2Impl.CameraPosition;
        }

        /// <summary>
        /// This method returns the position of the viewing camera target relative to the display space
        /// </summary>
        public Cog3DVect3 CameraTarget
        {
            get => mICog3DDisplayV2Impl.CameraTarget;
        }

        /// <summary>
        /// This method returns the up direction of the viewing camera 
        /// </summary>
        public Cog3DVect3 CameraUpDirection
        {
            get => mICog3DDisplayV2Impl.CameraUpDirection;
        }


        #endregion

        #region DisplayMode

        public DisplayModes DisplayMode
        {
            get => mICog3DDisplayV2Impl.DisplayMode;

            set
            {
                mICog3DDisplayV2Impl.DisplayMode = value;
            }
        }

        #endregion

        #region Vision Data Graphics Management

        /// <summary>
        /// Items added without a group go into the "__default" group, which Remove(string) can also
        /// clear by that name.
        /// </summary>
        public void Add(Cog3DVisionDataGraphicBase item, string groupName = "__default")
        {
            mICog3DDisplayV2Impl.Add(item,groupName);
        }

        public int VisionDataGraphicsCount
        {
            get => mICog3DDisplayV2Impl.VisionDataGraphicsCount;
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

        #endregion

        #region Geometry Graphics Management
        /// <summary>
        /// The geometry graphic is added together with a vision data graphic; both are forwarded
        /// unchanged to the impl.
        /// </summary>
        public void Add(Cog3DGeometryGraphicBase geometryGraphic, Cog3DVisionDataGraphicBase visionDataGraphic, string groupName = "__default")
        {
            mICog3DDisplayV2Impl.Add(geometryGraphic,visionDataGraphic,groupName);
        }

        public int GeometryGraphicsCount
        {
            get => mICog3DDisplayV2Impl.GeometryGraphicsCount;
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

        /// <summary>
        /// Removes by group name; this overload is separate from the graphic-object overloads, so a
        /// string argument always selects it.
        /// </summary>
        public void Remove(string groupName)
        {
            mICog3DDisplayV2Impl.Remove(groupName);
        }
        #endregion

        #endregion
        private void miFitView_Click(object sender, EventArgs e)
        {
            FitView();
        }

        private void miResetView_Click(object sender, EventArgs e)
        {
            ResetView();
        }

        private void miSaveAsImage_Click(object sender, EventArgs e)
        {
            // The menu path passes a null file name; what happens then is decided by the impl.
            SaveAsImage(null);
        }

        private void miDisplayMode_Vertices_Click(object sender, EventArgs e)
        {
            setDisplayMode(DisplayModes.Vertices);
        }

        private void miDisplayMode_Surface_Click(object sender, EventArgs e)
        {
            setDisplayMode(DisplayModes.Surface);
        }

        private static string LocalizeString(string key)
        {
            return CogLocalizer.GetString(typeof(Cog3DResourceKeys), key);
        }

        private void LocalizeStrings()
        {
            // Designer texts with a leading underscore are placeholders overwritten here, so menu
            // text shows those placeholders only when localization did not run.
            miFitView.Text = LocalizeString("RkFitView");
            miResetView.Text = LocalizeString("RkResetView");
            miSaveAsImage.Text = LocalizeString("RkSaveAsImage");

            miDisplayMode.Text = LocalizeString("RkDisplayMode");
            miDisplayMode_Surface.Text = LocalizeString("RkDisplayMode_Surface");
            miDisplayMode_Vertices.Text = LocalizeString("RkDisplayMode_Vertices");
        }

        /// <summary>
        /// Both check marks are cleared first so that exactly one is set for Surface or Vertices,
        /// and none for any other mode.
        /// </summary>
        private void setDisplayMode(VisionPro3D.DisplayModes displayMode)
        {
            miDisplayMode_Surface.Checked = false;
            miDisplayMode_Vertices.Checked = false;
            switch (displayMode)
            {
                case VisionPro3D.DisplayModes.Surface:
                    miDisplayMode_Surface.Checked = true;
                    break;
                case VisionPro3D.DisplayModes.Vertices:
                    miDisplayMode_Vertices.Checked = true;
                    break;
            }

            // The mode is assigned after the menu update, so the check marks change even if the
            // impl rejects the value.
            DisplayMode = displayMode;
        }

        /// <summary>
        /// Syncs the check marks with the impl's current mode at startup; it also writes that same
        /// mode back to the impl.
        /// </summary>
        private void UpdateDisplayModeUI()
        {
            setDisplayMode(DisplayMode);
        }
    }
}
