/*
 * Supplies the display context that graphics paint through when they are drawn onto a plain bitmap
 * rather than a live display. Client coordinates are bitmap pixels, and sensor coordinates are
 * those pixels offset by the image's StartColumn and StartRow. Scale, orientation, vectors and
 * angles are identity, and colours, line width and focus are fixed. Members that need an
 * interactive display throw NotSupportedException: cursor, invalidation, grid geometry, cell
 * editing, popups, controls, links and keyboard state. A graphic whose Paint uses any of them
 * fails the whole CreateImage call. The three objects passed to the constructor are only read
 * afterwards.
 */
using System;
using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Graphic;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.EZBuilder;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    class EasyBuilderPictureDisplayContext : ISolmetorDisplayContext
    {
        /// <summary>
        /// Its StartRow, StartColumn, Width and Height define the sensor window that the bitmap
        /// covers.
        /// </summary>
        SolmetorGraphicImage mImageGraphic;
        ISolmetorImageBuffer mBuffer;
        /// <summary>
        /// Used only to supply InSight, which is read on each access rather than cached.
        /// </summary>
        EasyBuilderSystem mSystem;
        public EasyBuilderPictureDisplayContext(SolmetorGraphicImage image, ISolmetorImageBuffer buffer, EasyBuilderSystem system)
        {


            mImageGraphic = image;
            mBuffer = buffer;
            mSystem = system;
        }

        #region ISolmetorDisplayContext Members

        public Rectangle DisplayBounds
        {
            // Bounds are in sensor coordinates; for example, StartColumn 100, StartRow 50 and a
            // 640x480 image give the rectangle (100, 50, 640, 480).
            get { return new Rectangle(mImageGraphic.Image.StartColumn,mImageGraphic.Image.StartRow, mImageGraphic.Image.Width, mImageGraphic.Image.Height);}
         }

        public SolmetorImageLocation ClientToSensor(System.Drawing.PointF pt)
        {
            // X maps to Column and Y to Row; client (10, 20) with StartColumn 100 and StartRow 50
            // gives Column 110, Row 70.
            return new SolmetorImageLocation(){ Row = mImageGraphic.Image.StartRow + pt.Y, Column =
                mImageGraphic.Image.StartColumn + pt.X };
        }

        public PointF SensorToClient(SolmetorImageLocation pt)
        {
            // This is the inverse of ClientToSensor, so Column 110, Row 70 returns to (10, 20).
            return new PointF() { X = pt.Column - mImageGraphic.Image.StartColumn, Y = pt.Row - mImageGraphic.Image.StartRow };
        }

        public RectangleF SensorToClient(RectangleF rect)
        {
            // Only the origin moves, with X treated as a column and Y as a row; width and height
            // are kept because the scale is 1.
            return new RectangleF(){ X  = rect.X - mImageGraphic.Image.StartColumn, Y = rect.Y - mImageGraphic.Image.StartRow, Width = rect.Width, Height = rect.Height};
        }

        public SolmetorImageOrientation ImageOrientation
        {
            get { return SolmetorImageOrientation.Normal; }
        }

        public PointF TransformClientVector(PointF pt)
        {
            // Client and sensor differ only by a translation, which leaves vectors unchanged, and
            // the two angle methods below likewise return their input.
            return pt;
        }

        public double TransformClientDirection(double angle)
        {
            return angle;
        }

        public double TransformClientSweep(double angle)
        {
            return angle;
        }

        public ISolmetorImageBuffer ImageBuffer
        {
            get { return mBuffer; }
        }

        public SolmetorImage Image
        {
            get { return mImageGraphic.Image; }
        }

        public double ImageScale
        {
            // One bitmap pixel stands for one sensor pixel, which matches the plain offsets used
            // in the coordinate conversions.
            get { return 1; }
        }

        public System.Drawing.Drawing2D.Matrix Transform
        {
            // A new identity matrix is built on every get, so a caller that modifies it does not
            // affect later calls.
            get { return new System.Drawing.Drawing2D.Matrix(); }
        }

        public SolmetorDisplayState State
        {
            get { return SolmetorDisplayState.Default; }
        }

        public Cognex.InSight.SolmetorInSight InSight
        {
            get { return mSystem.InSight; }
        }

        public bool Monochrome
        {
            get { return false; }
        }

        // The picture is drawn at sensor size (see ClientToSensor): neither cropped nor scaled.
        public Cognex.InSight.Controls.Display.Internal.SolmetorInSightDisplayCropScaleMode ActualCropScaleMode
        {
            get { return Cognex.InSight.Controls.Display.Internal.SolmetorInSightDisplayCropScaleMode.None; }
        }

        public Color SelectedColor
        {
            get { return Color.Blue; }
        }

        public Color UnselectedColor
        {
            get { return Color.Red; }
        }

        public bool Focused
        {
            get { return false; }
        }

        /// <summary>
        /// The bitmap is painted once and there is no live surface to repaint, so a graphic that
        /// calls this during Paint makes CreateImage throw.
        /// </summary>
        public void Invalidate()
        {
            throw new NotSupportedException();
        }

        public Cursor Cursor
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public Point PointToScreen(Point pt)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This grid group from here through GridToClient throws because no cell grid exists in
        /// this context.
        /// </summary>
        public int[] RowLocations
        {
            get { throw new NotSupportedException(); }
        }

        public int[] ColumnLocations
        {
            get { throw new NotSupportedException(); }
        }

        public int[] UnscaledRowHeights
        {
            get { throw new NotSupportedException(); }
        }

        public int[] UnscaledColumnWidths
        {
            get { throw new NotSupportedException(); }
        }

        public Rectangle CellsRectangle
        {
            get { throw new NotSupportedException(); }
        }

        public ISolmetorImageBuffer GridBuffer
        {
            get { throw new NotSupportedException(); }
        }

        public double GridScale
        {
            get { throw new NotSupportedException(); }
        }

        public Rectangle GridToClient(Rectangle rect)
        {
            throw new NotSupportedException();
        }

        public Point GridToClient(Point pt)
        {
            throw new NotSupportedException();
        }

        public void InvalidateGridBufferContents()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Cell editing, popups, hosted controls, links, dialogs, OPC tags and text scaling all
        /// need a live display and throw.
        /// </summary>
        public void EditCellValue(SolmetorCellLocation location, SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted)
        {
            throw new NotSupportedException();
        }

        public void EditCellGraphic(SolmetorCellLocation location, SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted)
        {
            throw new NotSupportedException();
        }

        public void EndEditCellValue()
        {
            throw new NotSupportedException();
        }

        public void ShowPopup(SolmetorCellLocation location, Form popupForm)
        {
            throw new NotSupportedException();
        }

        public void HidePopup(SolmetorCellLocation location, Form popupForm)
        {
            throw new NotSupportedException();
        }

        public void AddControl(SolmetorCellLocation cellLocation, Control control)
        {
            throw new NotSupportedException();
        }

        public void RemoveControl(SolmetorCellLocation cellLocation, Control control)
        {
            throw new NotSupportedException();
        }

        public void Link(string hostName, string destination, string cursorPosition)
        {
            throw new NotSupportedException();
        }

        public void BeginWaitingForDialog()
        {
            throw new NotSupportedException();
        }

        public string GetOpcTag(SolmetorCell cell)
        {
            throw new NotSupportedException();
        }

        public SolmetorCellFormat.TextScaleModeType GetTextScalingMode(SolmetorCellLocation cellLocation)
        {
            throw new NotSupportedException();
        }

        #endregion

        /// <summary>
        /// Every colour request ignores its arguments and returns blue, the SelectedColor, so cell
        /// and tag colours never reach the painted output.
        /// </summary>
        public Color GetColor(SolmetorDisplayColor color, SolmetorCellLocation location, SolmetorCellTag tag)
        {
            return Color.Blue;
        }

        public Color GetDrawColor(SolmetorCellLocation location, Color color)
        {
            return Color.Blue;            
        }


        /// <summary>
        /// No cell font is supplied for any location.
        /// </summary>
        public SolmetorFont GetGraphicCellFont(SolmetorCellLocation location)
        {
            return null;            
        }

        /// <summary>
        /// Every location draws with a line width of 1, whatever its cell settings.
        /// </summary>
        public int GetLineWidth(SolmetorCellLocation location)
        {
            return 1;
        }


        #region ISolmetorDisplayContext Members

        public Bitmap GetToolBitmap(bool selected, bool enabled)
        {
            // No tool bitmap is supplied in either the selected or the enabled state.
            return null;
        }

        #endregion

        #region ISolmetorDisplayContext Members


        /// <summary>
        /// There is no keyboard input for a bitmap, so this throws like the other interactive
        /// members.
        /// </summary>
        public SolmetorKeyboardState KeyboardState
        {
            get { throw new NotSupportedException(); }
        }

        #endregion
    }
}
