/*
 * Partial WinForms user control that edits a collection of shape models shown on a CogDisplay.
 * Each shape kind is drawn through a chain of SelectionMode values: each handler moves the fit
 * graphics (mFitPoint, mFitLine, mFitRectangle, mFitCircle, mFitEllipse, mFitEllipticalArc,
 * mFitContour), and a mode change is followed by UpdateCurrentModeHandler. A final click copies
 * the fit graphic into a new shape in "#" space, turns it into a shape model with MakeShapeModel
 * and MapShape, makes it the only selection and appends it, then returns the tool strip to its
 * default item. The Subject setter swaps the edited collection, copying it into mInternalSMC and
 * resetting the selection composite and undo history. The Image and Subject setters do nothing
 * unless mLicensedForModelMaker is true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro.PMAlign;
using Cognex.VisionPro;
using Cognex.VisionPro.Display;
using RIP = Cognex.VisionPro.PMAlign.Implementation.Internal;
using System.Collections.Generic;
using System.ComponentModel;
using Cognex.VisionPro.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// Summary description for CogSynthModelEditorV2.
    /// </summary>
    public partial class CogSynthModelEditorV2 : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Backing value for ShowToolTips; starts false, so tool tips stay off until the property
        /// is set to true.
        /// </summary>
        private bool mShowToolTips = false;

        private System.Windows.Forms.SplitContainer splitContainer1;
        private RIP.StackStrip stackStrip1;
        private CogDisplayStatusBarV2 cogDisplayStatusBarV21;

        private CogDisplayToolStrip cogDisplayToolStrip1;
        private CogDisplay cogDisplay1;
        private CogInfoBox cogInfoBox1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbUndo;
        private System.Windows.Forms.ToolStripButton tsbRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbPolarity;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsbSelectAll;
        private System.Windows.Forms.ToolStripButton tsbSelectUnknown;
        private System.Windows.Forms.ToolStripButton tsbProperties;
        private CogSelectedSpaceNameEditV2 cboSelectedSpaceName;
        private System.Windows.Forms.Label labelSSN;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsbPaste;
        private System.Windows.Forms.ToolStripButton tsbCopy;
        private System.Windows.Forms.ToolStripButton tsbCut;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tsbOpenImport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ContextMenuStrip ctxFileOpen;
        private System.Windows.Forms.ToolStripMenuItem tsmiFileOpen;
        private System.Windows.Forms.ToolStripMenuItem tsmiFileImport;
        private System.Windows.Forms.ContextMenuStrip ctxFileSaveAs;
        private System.Windows.Forms.ToolStripMenuItem tsmiFileSave;
        private System.Windows.Forms.ToolStripMenuItem tsmiFileExport;
        private System.Windows.Forms.ToolStripButton tsbFileSave;
        private System.Windows.Forms.ToolStripButton tsbFileSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton tsbHelp;
        private System.Windows.Forms.Label lblNotLicensed;

        /// <summary>
        /// Drawing state for the mouse handlers below; every handler that moves to the next drawing
        /// step sets this and then calls UpdateCurrentModeHandler.
        /// </summary>
        private SelectionMode _currentMode = SelectionMode.None;

        private const string INTERACTIVE_GROUP_NAME = "MODEL_MAKER_V2_EDIT";
        /// <summary>
        /// Time window in milliseconds, kept next to mClickTime, which the mouse-down handlers
        /// record for the mouse-up checks.
        /// </summary>
        private const double MOUSE_CLICK_DELTA_MILLISEC = 300.0;
        private const double MIN_DELTA = 1e-10;
        /// <summary>
        /// Starts at construction time and is reset by each first-point mouse-down and by each
        /// failed click check.
        /// </summary>
        private System.DateTime mClickTime = System.DateTime.Now;

        /// <summary>
        /// These five delegates hold the mouse, key and double-click handlers tied to the current
        /// drawing mode.
        /// </summary>
        private System.Windows.Forms.MouseEventHandler _currentModeMouseDownHandler;
        private System.Windows.Forms.MouseEventHandler _currentModeMouseMoveHandler;
        private System.Windows.Forms.MouseEventHandler _currentModeMouseUpHandler;
        private System.Windows.Forms.KeyEventHandler _currentModeKeyDownHandler;
        private System.EventHandler _currentModeMouseDoubleClickHandler;


        #region Mode Selection Members
        #region FitLine | Point Event Handlers

        /// <summary>
        /// Before the first point is placed, the fit point only follows the pointer; nothing is
        /// recorded.
        /// </summary>
        private void AddAffineRectanglePoPoint_MouseMoveHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PositionFitPoint(e.X, e.Y);
        }

        /// <summary>
        /// First click of an affine rectangle: pins the guide line start and moves to the
        /// AddAffineRectangle_PoppPoint step.
        /// </summary>
        private void AddAffineRectanglePoPoint_MouseDownHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PositionFitPoint(e.X, e.Y);
            // The start comes from mFitPoint after PositionFitPoint has placed it, not from the
            // raw pixel values in e.
            mFitLine.StartX = mFitPoint.X;
            mFitLine.StartY = mFitPoint.Y;

            // The press time is kept so the mouse-up of the next step can be checked against it.
            mClickTime = System.DateTime.Now;

            _currentMode = SelectionMode.AddAffineRectangle_PoppPoint;
            UpdateCurrentModeHandler();
        }

        /// <summary>
        /// While the second point is dragged, the guide line and mFitRectangle follow the pointer.
        /// </summary>
        private void AddAffineRectanglePoppPoint_MouseMoveHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Raw pixel coordinates are kept apart, because PositionPoppPoint takes the pointer
            // position and not the fitted point.
            int pX = e.X;
            int pY = e.Y;
            PositionFitPoint(e.X, e.Y);
            // The end takes only the fit point's X and keeps the start Y, so the guide stays
            // horizontal. For example, with start (10,40) and the fit point at (70,55), the line
            // runs from (10,40) to (70,40).
            mFitLine.SetStartEnd(mFitLine.StartX, mFitLine.StartY, mFitPoint.X, mFitLine.StartY);
            PositionPoppPoint(mFitRectangle, pX, pY);
        }

        /// <summary>
        /// Ends the affine rectangle drag: it updates the fit graphics once more and commits a
        /// rectangle only if the click check passes.
        /// </summary>
        private void AddAffineRectanglePoppPoint_MouseUpHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            System.DateTime ct = System.DateTime.Now;

            int pX = e.X;
            int pY = e.Y;
            PositionFitPoint(e.X, e.Y);
            mFitLine.SetStartEnd(mFitLine.StartX, mFitLine.StartY, mFitPoint.X, mFitLine.StartY);
            PositionPoppPoint(mFitRectangle, pX, pY);

            // When the check fails, no shape is made and the mode stays. The timer restarts, so
            // the next mouse-up is measured from this moment.
            if (MouseClickDeltaIsValid(ct, mClickTime))
            {
                CogRectangleAffine fittedRect = new CogRectangleAffine();
                fittedRect.SelectedSpaceName = "#";
                // Copies the origin and both corners of the fit rectangle, so the new shape
                // matches what was shown during the drag.
                fittedRect.SetOriginCornerXCornerY(mFitRectangle.CornerOriginX, mFitRectangle.CornerOriginY,
                                                   mFitRectangle.CornerXX, mFitRectangle.CornerXY,
                                                   mFitRectangle.CornerYX, mFitRectangle.CornerYY);

                // MapShape may return null, or a result that is not interactive, which the as cast
                // turns into null; both cases show the message.
                ICogGraphicInteractive finalRectangle = MapShape((ICogShape)fittedRect.MakeShapeModel(1.0, CogShapeModelPolarityConstants.Unknown, false), false) as ICogGraphicInteractive;
                if (finalRectangle == null)
                {
                    System.Windows.Forms.MessageBox.Show(Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkCouldNotCreateAffineRectangle"));
                }
                else
                {
                    finalRectangle.Interactive = true;
                    finalRectangle.GraphicDOFEnableBase = CogGraphicDOFConstants.All;
                    // All model graphics are deselected first, so the new shape ends up as the
                    // only selection.
                    SelectModelGraphics(false);
                    finalRectangle.Selected = true;

                    AppendToShapeModelCollection((ICogShapeModel)finalRectangle);
                }

                // Reached after success and after failure alike, which ends the drawing either
                // way.
                this.stackStrip1.SelecDefaultToolStripItem();
            }
            else
                mClickTime = System.DateTime.Now;
        }

        private void AddCircleStart_MouseMoveHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PositionFitPoint(e.X, e.Y);
        }

        /// <summary>
        /// First click of a circle: records the start on the guide line and moves to the
        /// AddCircle_EndPoint step.
        /// </summary>
        private void AddCircleStart_MouseDownHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PositionFitPoint(e.X, e.Y);
            mFitLine.StartX = mFitPoint.X;
            mFitLine.StartY = mFitPoint.Y;

            mClickTime = System.DateTime.Now;

            _currentMode = SelectionMode.AddCircle_EndPoint;
            UpdateCurrentModeHandler();
        }

        private void AddCircleEnd_MouseMoveHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // PositionCircularEndPoint updates mFitCircle from the pointer; the mouse-up reads its
            // center and radius.
            PositionCircularEndPoint(e.X, e.Y);
        }

        private void AddCircleEnd_MouseUpHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            System.DateTime ct = System.DateTime.Now;

            PositionCircularEndPoint(e.X, e.Y);
            if (MouseClickDeltaIsValid(ct, mClickTime))
            {
                CogCircle fittedCircle = new CogCircle();
                fittedCircle.SelectedSpaceName = "#";
                // Only the center and radius of mFitCircle are copied into the new circle, which
                // is placed in "#" space.
                fittedCircle.SetCenterRadius(mFitCircle.CenterX, mFitCircle.CenterY, mFitCircle.Radius);

                ICogGraphicInteractive finalCircle = MapShape((ICogShape)fittedCircle.MakeShapeModel(1.0, CogShapeModelPolarityConstants.Unknown, false), false) as ICogGraphicInteractive;
                if (finalCircle == null)
                {
                    System.Windows.Forms.MessageBox.Show(Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkCouldNotCreateCircle"));
                }
                else
                {
                    finalCircle.Interactive = true;
                    finalCircle.GraphicDOFEnableBase = CogGraphicDOFConstants.All;
                    SelectModelGraphics(false);
                    finalCircle.Selected = true;

                    AppendToShapeModelCollection((ICogShapeModel)finalCircle);
                }

                this.stackStrip1.SelecDefaultToolStripItem();
            }
            else
                mClickTime = System.DateTime.Now;
        }
        #endregion FitLine | Point Event Handlers

        #region Countour Event Handler

        private void AddCountour_Vertex0_MouseMoveHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PositionFitPoint(e.X, e.Y);
        }

        /// <summary>
        /// First contour click: the pinned start becomes the first vertex, and the next release
        /// places the second.
        /// </summary>
        private void AddCountour_Vertex0_MouseDownHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PositionFitPoint(e.X, e.Y);
            mFitLine.StartX = mFitPoint.X;
            mFitLine.StartY = mFitPoint.Y;

            mClickTime = System.DateTime.Now;

            _currentMode = SelectionMode.AddCountour_Vertex1;
            UpdateCurrentModeHandler();
        }

        /// <summary>
        /// A double-click before any segment exists reaches CommitCountour with zero segments. That
        /// only empties the fit contour and resets the tool, so no shape is added.
        /// </summary>
        private void AddCountour_Vertex0_MouseDoubleClickHandler(object sender, System.EventArgs e)
        {
            CommitCountour();
        }

        private void AddCountour_Vertex1_MouseMoveHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PositionFitLineEndPoint(e.X, e.Y);
        }

        /// <summary>
        /// Adds the first contour segment once the click check passes, then moves to the
        /// AddCountour_VertexN step.
        /// </summary>
        private void AddCountour_Vertex1_MouseUpHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            System.DateTime ct = System.DateTime.Now;

            PositionFitLineEndPoint(e.X, e.Y);
            if (MouseClickDeltaIsValid(ct, mClickTime))
            {
                try
                {
                    // The first segment is added with start flags 0, while later segments use
                    // Shared (see the VertexN handler).
                    mFitContour.AddLineSegment(null, 0, mFitLine.StartX, mFitLine.StartY, 0, mFitLine.EndX, mFitLine.EndY);
                    mFitLine.Visible = false;
                    // The guide line start moves to the end just placed, so the next segment
                    // begins where this one ended.
                    mFitLine.StartX = mFitLine.EndX;
                    mFitLine.StartY = mFitLine.EndY;
                    mFitLine.Visible = true;

                    _currentMode = SelectionMode.AddCountour_VertexN;
                    UpdateCurrentModeHandler();
                }
                catch (System.Exception)
                {
                    CommitCountour();
                }
            }
            else
                mClickTime = System.DateTime.Now;
        }

        /// <summary>
        /// A double-click at this step commits whatever mFitContour already holds.
        /// </summary>
        private void AddCountour_Vertex1_MouseDoubleClickHandler(object sender, System.EventArgs e)
        {
            CommitCountour();
        }

        /// <summary>
        /// PositionVertexNPoint places the next vertex, taking mFitContour into account as well as
        /// the pointer.
        /// </summary>
        private void AddCountour_VertexN_MouseMoveHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PositionVertexNPoint(mFitContour, e.X, e.Y);
        }

        /// <summary>
        /// Unlike the first segment, this step has no click-time check: every release adds one more
        /// segment.
        /// </summary>
        private void AddCountour_VertexN_MouseUpHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PositionVertexNPoint(mFitContour, e.X, e.Y);
            try
            {
                // The Shared start flag is passed for every segment after the first.
                mFitContour.AddLineSegment(null, CogGeneralContourVertexConstants.Shared, mFitLine.StartX, mFitLine.StartY, 0, mFitLine.EndX, mFitLine.EndY);
                mFitLine.Visible = false;
                mFitLine.StartX = mFitLine.EndX;
                mFitLine.StartY = mFitLine.EndY;
                mFitLine.Visible = true;
            }
            catch (System.Exception)
            {
                // A failed add ends the contour with the segments already in place.
                CommitCountour();
            }
        }

        private void AddCountour_VertexN_MouseDoubleClickHandler(object sender, System.EventArgs e)
        {
            CommitCountour();
        }

        /// <summary>
        /// Builds the final contour from mFitContour, adds it to the models, and then always
        /// empties mFitContour and resets the tool strip.
        /// </summary>
        private void CommitCountour()
        {
            CogGeneralContourSegmentIterator csi = new CogGeneralContourSegmentIterator();

            // The check needs more than one segment, so a sole segment is never dropped here.
            if (mFitContour.SegmentCount > 1)
            {
                // Examines the last segment, which can be a very short one, such as the one left
                // by the mouse-up of a closing double-click.
                csi = mFitContour.CreateSegmentIterator(mFitContour.SegmentCount - 1);

                DPoint v0 = new DPoint(), v1 = new DPoint();
                // Both ends are mapped from the contour's space into the display's "*" space, so
                // the length is measured in screen units.
                cogDisplay1.GetTransform("*", mFitContour.SelectedSpaceName).MapPoint(csi.StartX, csi.StartY, out v0.X, out v0.Y);
                cogDisplay1.GetTransform("*", mFitContour.SelectedSpaceName).MapPoint(csi.EndX, csi.EndY, out v1.X, out v1.Y);

                double angle = 0;
                // For example, ends that map to (100,100) and (102,101) give a distance of about
                // 2.24; if TouchDistance is that size or larger, the segment is removed.
                double distance = CogMath.DistancePointPoint(v0.X, v0.Y, v1.X, v1.Y, out angle);
                if (distance <= cogDisplay1.TouchDistance)
                {
                    mFitContour.RemoveSegment(csi);
                }
            }

            // If no segments are left, no shape is created, but the cleanup below still runs.
            if (mFitContour.SegmentCount > 0)
            {
                CogGeneralContour contour = new CogGeneralContour();
                contour.SelectedSpaceName = "#";

                // Segments are copied in order: the iterator is created at index 0 once and then
                // moved forward with MoveToNext.
                for (int j = 0; j < mFitContour.SegmentCount; j++)
                {
                    if (0 == j)
                    {
                        csi = mFitContour.CreateSegmentIterator(j);
                    }
                    else
                        csi.MoveToNext();

                    if (csi.SegmentType == CogGeneralContourSegmentTypeConstants.Line)
                    {
                        // Line segments keep their start flags and both end points.
                        contour.AddLineSegment(null, csi.StartFlags, csi.StartX, csi.StartY, 0, csi.EndX, csi.EndY);
                    }
                    else //Elliptical
                    {
                        // Elliptical arcs also keep their midpoint and ellipse fraction, so the
                        // curve is rebuilt with the same shape.
                        contour.AddEllipticalArcSegment(null, csi.StartFlags, csi.StartX, csi.StartY, csi.OwnedEllipticalArcSegmentIterator.MidpointX, csi.OwnedEllipticalArcSegmentIterator.MidpointY, 0, csi.EndX, csi.EndY, csi.OwnedEllipticalArcSegmentIterator.EllipseFraction);
                    }
                }

                ICogGraphicInteractive fittedContour = MapShape((ICogShape)contour.MakeShapeModel(1.0, CogShapeModelPolarityConstants.Unknown, false), false) as ICogGraphicInteractive;
                if (fittedContour == null)
                {
                    System.Windows.Forms.MessageBox.Show(Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkCouldNotCreateCountour"));
                }
                else
                {
                    fittedContour.Interactive = true;
                    fittedContour.GraphicDOFEnableBase = CogGraphicDOFConstants.All;
                    SelectModelGraphics(false);
                    fittedContour.Selected = true;

                    AppendToShapeModelCollection((ICogShapeModel)fittedContour);
                }
            }

            // mFitContour is emptied by always removing index 0 until SegmentCount reaches 0, so
            // the next contour starts fresh.
            while (mFitContour.SegmentCount > 0)
            {
                csi = mFitContour.CreateSegmentIterator(0);
                mFitContour.RemoveSegment(csi);
            }

            this.stackStrip1.SelecDefaultToolStripItem();
        }



        #endregion Countour Event Handler

        #region Ellipse Event Handlers

        private void AddEllipsePoPoint_MouseMoveHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PositionFitPoint(e.X, e.Y);
        }

        /// <summary>
        /// First click of an ellipse: pins the start and moves to the AddEllipse_PoppPoint step,
        /// which works like the rectangle drag.
        /// </summary>
        private void AddEllipsePoPoint_MouseDownHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PositionFitPoint(e.X, e.Y);
            mFitLine.StartX = mFitPoint.X;
            mFitLine.StartY = mFitPoint.Y;

            mClickTime = System.DateTime.Now;

            _currentMode = SelectionMode.AddEllipse_PoppPoint;
            UpdateCurrentModeHandler();
        }

        private void AddEllipsePoppPoint_MouseMoveHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int pX = e.X;
            int pY = e.Y;
            PositionFitPoint(e.X, e.Y);
            // The guide line is kept horizontal from the start point in the same way as the
            // rectangle drag.
            mFitLine.SetStartEnd(mFitLine.StartX, mFitLine.StartY, mFitPoint.X, mFitLine.StartY);
            PositionPoppPoint(mFitEllipse, pX, pY);
        }

        private void AddEllipsePoppPoint_MouseUpHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            System.DateTime ct = System.DateTime.Now;

            int pX = e.X;
            int pY = e.Y;
            PositionFitPoint(e.X, e.Y);
            mFitLine.SetStartEnd(mFitLine.StartX, mFitLine.StartY, mFitPoint.X, mFitLine.StartY);
            PositionPoppPoint(mFitEllipse, pX, pY);

            if (MouseClickDeltaIsValid(ct, mClickTime))
            {
                CogEllipse fittedEllipse = new CogEllipse();
                fittedEllipse.SelectedSpaceName = "#";
                // The new ellipse is built from the bounding affine rectangle of mFitEllipse, not
                // from separate radii.
                fittedEllipse.SetFromBoundingRectangleAffine(mFitEllipse.GetBoundingRectangleAffine(false));

                ICogGraphicInteractive finalEllipse = MapShape((ICogShape)fittedEllipse.MakeShapeModel(1.0, CogShapeModelPolarityConstants.Unknown, false), false) as ICogGraphicInteractive;
                if (finalEllipse == null)
                {
                    System.Windows.Forms.MessageBox.Show(Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkCouldNotCreateEllipse"));
                }
                else
                {
                    finalEllipse.Interactive = true;
                    finalEllipse.GraphicDOFEnableBase = CogGraphicDOFConstants.All;
                    SelectModelGraphics(false);
                    finalEllipse.Selected = true;

                    AppendToShapeModelCollection((ICogShapeModel)finalEllipse);
                }

                this.stackStrip1.SelecDefaultToolStripItem();
            }
            else
                mClickTime = System.DateTime.Now;
        }
        #endregion Ellipse Event Handlers

        #region EllipticalArc Event Handlers

        private void AddEllipticalArcStart_MouseMoveHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PositionFitPoint(e.X, e.Y);
        }

        /// <summary>
        /// An elliptical arc takes three steps: start point, then end point, then bend point.
        /// </summary>
        private void AddEllipticalArcStart_MouseDownHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PositionFitPoint(e.X, e.Y);
            mFitLine.StartX = mFitPoint.X;
            mFitLine.StartY = mFitPoint.Y;

            mClickTime = System.DateTime.Now;

            _currentMode = SelectionMode.AddEllipticalArc_EndPoint;
            UpdateCurrentModeHandler();
        }

        private void AddEllipticalArcEnd_MouseMoveHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PositionEllipArcEndPoint(e.X, e.Y);
        }

        /// <summary>
        /// A valid release only moves on to the bend step; no shape is created yet.
        /// </summary>
        private void AddEllipticalArcEnd_MouseUpHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            System.DateTime ct = System.DateTime.Now;

            PositionEllipArcEndPoint(e.X, e.Y);
            if (MouseClickDeltaIsValid(ct, mClickTime))
            {
                _currentMode = SelectionMode.AddEllipticalArc_BendPoint;
                UpdateCurrentModeHandler();
            }
            else
                mClickTime = System.DateTime.Now;
        }

        private void AddEllipticalArcBend_MouseMoveHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PositionEllipArcBendPoint(e.X, e.Y);
        }

        /// <summary>
        /// The arc is committed on mouse-down of the bend step, and this click has no time check.
        /// </summary>
        private void AddEllipticalArcBend_MouseDownHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PositionEllipArcBendPoint(e.X, e.Y);

            CogEllipticalArc fittedArc = new CogEllipticalArc();
            fittedArc.SelectedSpaceName = "#";
            double xCenter, yCenter;
            CogTransform2DLinear csXform;
            // The arc geometry is moved across as unit-circle parameters: the center plus a linear
            // transform.
            mFitEllipticalArc.GetUnitCircleParams(out xCenter, out yCenter, out csXform);
            fittedArc.SetFromUnitCircleParams(xCenter, yCenter, csXform);

            ICogGraphicInteractive finalArc = MapShape((ICogShape)fittedArc.MakeShapeModel(1.0, CogShapeModelPolarityConstants.Unknown, false), false) as ICogGraphicInteractive;
            if (finalArc == null)
            {
                System.Windows.Forms.MessageBox.Show(Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkCouldNotCreateEllipticalArc"));
            }
            else
            {
                finalArc.Interactive = true;
                finalArc.GraphicDOFEnableBase = CogGraphicDOFConstants.All;
                SelectModelGraphics(false);
                finalArc.Selected = true;

                AppendToShapeModelCollection((ICogShapeModel)finalArc);
            }

            this.stackStrip1.SelecDefaultToolStripItem();
        }

        #endregion EllipticalArc Event Handlers

        #region LineSeg Event Handlers

        private void AddLineSegStart_MouseMoveHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PositionFitPoint(e.X, e.Y);
        }

        /// <summary>
        /// First click of a line segment: pins the start and moves to the AddLineSeg_EndPoint step.
        /// </summary>
        private void AddLineSegStart_MouseDownHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PositionFitPoint(e.X, e.Y);
            mFitLine.StartX = mFitPoint.X;
            mFitLine.StartY = mFitPoint.Y;

            mClickTime = System.DateTime.Now;

            _currentMode = SelectionMode.AddLineSeg_EndPoint;
            UpdateCurrentModeHandler();
        }

        private void AddLineSegEnd_MouseMoveHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PositionFitLineEndPoint(e.X, e.Y);
        }

        private void AddLineSegEnd_MouseUpHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            System.DateTime ct = System.DateTime.Now;

            PositionFitLineEndPoint(e.X, e.Y);
            if (MouseClickDeltaIsValid(ct, mClickTime))
            {
                CogLineSegment fittedLine = new CogLineSegment();
                fittedLine.SelectedSpaceName = "#";
                // The new segment takes the guide line's start and end points as they are, placed
                // in "#" space.
                fittedLine.SetStartEnd(mFitLine.StartX, mFitLine.StartY, mFitLine.EndX, mFitLine.EndY);

                ICogGraphicInteractive finalLine = MapShape((ICogShape)fittedLine.MakeShapeModel(1.0, CogShapeModelPolarityConstants.Unknown, false), false) as ICogGraphicInteractive;
                if (finalLine == null)
                {
                    System.Windows.Forms.MessageBox.Show(Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkCouldNotCreateLineSegment"));
                }
                else
                {
                    finalLine.Interactive = true;
                    finalLine.GraphicDOFEnableBase = CogGraphicDOFConstants.All;
                    SelectModelGraphics(false);
                    finalLine.Selected = true;
                    AppendToShapeModelCollection((ICogShapeModel)finalLine);
                }

                this.stackStrip1.SelecDefaultToolStripItem();
            }
            else
                mClickTime = System.DateTime.Now;
        }

        #endregion
        #endregion Mode Selection Members


        /// <summary>
        /// A change is passed on to both the display tool strip and the stack strip; setting the
        /// same value again does nothing.
        /// </summary>
        public System.Boolean ShowToolTips
        {
            get { return this.mShowToolTips; }
            set
            {
                if (this.mShowToolTips != value)
                {
                    this.mShowToolTips = value;
                    ((System.Windows.Forms.ToolStrip)this.cogDisplayToolStrip1).ShowItemToolTips = this.mShowToolTips;
                    this.stackStrip1.ShowToolTips = this.mShowToolTips;
                }
            }
        }

        /// <summary>
        /// The getter always returns the display's image; the setter is ignored when the model
        /// maker is not licensed.
        /// </summary>
        public ICogImage Image
        {
            get { return cogDisplay1.Image; }
            set
            {
                if (mLicensedForModelMaker == false)
                    return;
                ICogImage img = value;
                if (img != null)
                {
                    // The space-name box is read-only for an image that is not allocated, and the
                    // shape models are then mapped to the "." space.
                    cboSelectedSpaceName.ReadOnly = !img.Allocated;
                    if (img.Allocated == false)
                    {
                        this.MapShapeModels(".", false);
                    }
                }
                this.cogDisplay1.Image = img;
                this.cboSelectedSpaceName.Image = img;
                this.IsValidSpace(img, this.ModelSSN);
            }
        }

        /// <summary>
        /// Replaces the edited collection. The order is: stop drawing, clear the interactive
        /// graphics and mInternalSMC, copy in the new models, release the old subject, reset the
        /// selection composite, then re-enable drawing.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICogShapeModelCollection Subject
        {
            get { return _subject; }
            set
            {
                if (mLicensedForModelMaker == false)
                    return;
                //stop rendering changes on the cogDisplay, since we're going
                //to mess with all of the underlying shapemodels.
                cogDisplay1.DrawingEnabled = false;

                //Nuke the editing groups..
                cogDisplay1.InteractiveGraphics.Clear();

                //clear the internal collection..
                this.mInternalSMC.Clear();

                // Each incoming model is deselected before it is copied into mInternalSMC.
                System.Collections.IEnumerator SCenum = value.GetEnumerator();

                while (SCenum.MoveNext())
                {
                    //turn off selection
                    ((ICogGraphicInteractive)SCenum.Current).Selected = false;

                    //then add it to our backstore
                    this.mInternalSMC.Add((ICogShapeModel)SCenum.Current);
                }

                //detach events from the old subject 
                System.Collections.IEnumerator OLDenum = _subject.GetEnumerator();
                // ShapeState_Changed is removed from every model in the old subject before the
                // subject is replaced.
                while (OLDenum.MoveNext())
                {
                    ((ICogShapeModel)OLDenum.Current).Changed -= new CogChangedEventHandler(this.ShapeState_Changed);
                }
                // Clearing is skipped when the same collection is assigned again, because it would
                // empty the value just copied from.
                if (!object.ReferenceEquals(_subject, value))
                    _subject.Clear();

                //replace the subject..
                _subject = value;

                //clear selection composite..
                mSelectionComposite_ComplexOperationInProgress = true;
                // The composite loses its shapes and gets a fresh linear transform while the
                // complex-operation flag is set.
                mSelectionComposite.Shapes.Clear();
                mSelectionComposite.ParentFromChildTransform = new CogTransform2DLinear();
                mSelectionComposite_ComplexOperationInProgress = false;
                // The first model's space name is used for the composite, the axes and the
                // mapping; an empty collection leaves these as they are.
                if (_subject.Count > 0)
                {
                    this.mSelectionComposite.SelectedSpaceName = _subject[0].SelectedSpaceName;
                    this.ModelSSN = _subject[0].SelectedSpaceName;
                    MapShapeModels(_subject[0].SelectedSpaceName, true);
                }
                mLastKnownSelection = null;

                //Reset undo/redo..
                mUndoRedoHelper.InitializeUndo(mInternalSMC, mSelectionComposite);

                cogDisplay1.DrawingEnabled = true;
            }
        }

        public void Refresh()
        {
        }

        /// <summary>
        /// With no subject, each call returns a new empty collection; otherwise it returns the
        /// counterparts of the selected graphics.
        /// </summary>
        public ICogShapeModelCollection GetSelectedShapeModels
        {
            get
            {
                //We'll walk the list of graphics selected..
                if (Subject is null)
                {
                    return (new CogShapeModelCollection());
                }

                return (GetPublicShapeModelCounterparts(SelectedGraphics));
            }
        }
        /// <summary>
        /// Returns the subject collection itself, so changes to the result act on the edited
        /// models.
        /// </summary>
        public ICogShapeModelCollection GetShapeModels
        {
            get
            {
                //Just return the subject..
                if (Subject is null)
                {
                    return (new CogShapeModelCollection());
                }
                return Subject;
            }
        }

        /// <summary>
        /// Stored on the coordinate axes; a name that IsValidSpace rejects for the current image is
        /// ignored without notice.
        /// </summary>
        private string ModelSSN
        {
            get { return this.mCoordinateAxes.SelectedSpaceName; }
            set
            {
                if (IsValidSpace(Image, value))
                {
                    this.mCoordinateAxes.SelectedSpaceName = value;
                }
            }
        }

        /// <summary>
        /// Follows the checked state of the polarity toolbar button.
        /// </summary>
        private bool ShowPolarityAdornments
        {
            get { return this.tsbPolarity.Checked; }
        }

        private ICogGraphicInteractive _hidden_mLastKnownSelection = null;

        #region Compose Contour Hack

        private ICogShapeModel mComposeContourShapeModel = null;
        private ICogShapeModel mComposeContourAttentionGraphic = null;

        private RIP.FContourComposition mContourCompositionForm = null;

        #endregion

        #region Merge
        /// <summary>
        /// Colors used for the merge and extract operations.
        /// </summary>
        private const CogColorConstants SEGMENT_MERGE_COLOR = CogColorConstants.Cyan;
        #endregion Merge

        #region Extract
        private const CogColorConstants SEGMENT_EXTRACT_COLOR = CogColorConstants.Red;
        #region Paste
        /// <summary>
        /// The paste offset counter goes with this unit size.
        /// </summary>
        private const int PASTE_OFFSET_UNIT_SIZE = 15;
        private int mPasteOffset = 0;
        #endregion Paste

        private CogRectangle mExtractRegion;
        private CogShapeExtract mExtractOperator;
        RIP.FShapeExtraction mShapeExtractionForm = null;
        #endregion Extract

        #region Open / Import / Save / Export

        public const string FILEOPEN_KEY = "_FileOpen";

        public const string FILESAVE_KEY = "_FileSave";
        public const string FILESAVEAS_KEY = "_FileSaveAs";

        private bool fileImport = false;
        private bool mImportAddsToSelection = false;

        private bool fileExport = false;

        #endregion

        /// <summary>
        /// FITSHAPESSN holds the same "#" space name that the commit handlers pass as a literal.
        /// </summary>
        private const CogColorConstants FITSHAPECOLOR = CogColorConstants.Yellow;
        private const string FITSHAPESSN = "#";

        private MapOperation mapOperation;
        private SelectUndefinedOperation selectUndefinedOperation;
        static double CACHED_EPSILON;
        #region Polarity

        private CogShapePolarize mPolarizeOperator;

        RIP.FShapePolarization mShapePolarizationForm = null;
        #endregion Polarity

        #region PMAlign Tool Block Support

        private const string MODELMAKER_HELP_CONTEXT = "19116032";

        #endregion PMSynthModeling Tool Block Support

        /// <summary>
        /// False by default; until it is set, the Image and Subject setters return without doing
        /// anything.
        /// </summary>
        private System.Boolean mLicensedForModelMaker = false;
        private System.Boolean mSelectionComposite_ComplexOperationInProgress = false;
        private Cognex.VisionPro.PMAlign.Implementation.Internal.ShapeProperties shapePropertiesForm;
        private System.ComponentModel.IContainer components;
    }
}
