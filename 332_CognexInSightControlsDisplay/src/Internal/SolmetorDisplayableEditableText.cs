/*
 * Draws a text label at the location of a point graphic and lets the user move it, either by
 * dragging or by keyboard nudges; Move is the only edit mode it handles. It keeps two sizes. The
 * size given at construction sets Area and BoundingBox in image coordinates. Paint measures the
 * label in the cell's font and stores a client-space size, which Contains, and therefore hit
 * testing, relies on. Moving writes the point graphic's location directly, so the label and the
 * returned InSightGraphic stay together.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal {
    using Resources;


    class SolmetorDisplayableEditableText : SolmetorEditableDisplayGraphic {
        private readonly SolmetorGraphicPoint mPointGraphic;

        private readonly SizeF mTextSize;
        private readonly SolmetorCellLocation mTextLocation;

        private readonly double mArea;

        private SizeF mClientTextSize;

        public SolmetorDisplayableEditableText(
            SolmetorGraphicPoint pointGraphic,
            string text,
            SizeF textSize, SolmetorCellLocation textLocation)
            : base(pointGraphic, SolmetorEditFlags.Move) {

            // Every read and write of the position goes through this point graphic; this class
            // keeps no location of its own.
            mPointGraphic = pointGraphic;

            Label = text;
            mTextSize = textSize;
            mTextLocation = textLocation;

            // Area is fixed at construction from the given size and does not follow later changes
            // to Label.
            mArea = mTextSize.Width * mTextSize.Height;
        }

        public SolmetorCellLocation TextLocation {
            get {
                return mTextLocation;
            }
        }

        public SolmetorImageLocation Location {
            get {
                return mPointGraphic.Location;
            }
            set {
                mPointGraphic.Location = value;
            }
        }

        public string Label { get; set; }

        public override SolmetorGraphic InSightGraphic {
            get {
                return mPointGraphic;
            }
        }

        public override double Area {
            get {
                return mArea;
            }
        }

        public override RectangleF BoundingBox {
            get {
                var location = Location;
                // Column is x and Row is y. For row 10, column 20 and a size of 30 by 12, the box
                // spans x 20 to 50 and y 10 to 22.
                return new RectangleF(location.Column, location.Row, mTextSize.Width, mTextSize.Height);
            }
        }

        public override string AdjustmentString {
            get {
                return string.Format(InSightDisplay.EditableGraphicLocationAdjustmentFormat, FormatPoint(Location));
            }
        }

        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color transparentColor) {
            // Falls back to the buffer's default font when the cell has no font of its own.
            var cellFont = context.GetGraphicCellFont(mTextLocation) ?? buffer.DefaultFont;

            var point = GraphicMath.RoundPoint(context.SensorToClient(Location));
            // This client-space size is refreshed on each paint. Until the first paint it is
            // empty, and Contains then returns false for every point.
            mClientTextSize = buffer.MeasureString(Label, cellFont);

            var color = GetDrawColor(context);

            buffer.DrawString(Label, cellFont, color, point.X, point.Y);
        }

        public override void PaintOrigin(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode) {
            var location = Location;
            var point = GraphicMath.RoundPoint(context.SensorToClient(location));

            if (editMode == SolmetorEditFlags.Move) {
                // The marker is drawn at the rounded client point and is also given the rounded
                // sensor row and column.
                DrawMoveOrigin(buffer, point, GraphicMath.Round(location.Row), GraphicMath.Round(location.Column));
            }
        }

        public override SolmetorEditHandle[] GetEditHandles() {
            if (CanEdit(SolmetorEditFlags.Move)) {
                return new SolmetorEditHandle[] {
                    new MoveEditHandle(this)
                };
            } else {
                // Returns an empty array rather than null when moving is not allowed.
                return new SolmetorEditHandle[0];
            }
        }

        public override void Adjust(SolmetorEditFlags editMode, int dx, int dy) {
            if (editMode == SolmetorEditFlags.Move) {
                // dx shifts columns and dy shifts rows. From row 5, column 8, a dx of 2 and a dy
                // of -1 give row 4, column 10.
                Location = new SolmetorImageLocation(Location.Row + dy, Location.Column + dx);
            }
        }

        public override bool Contains(SolmetorImageLocation p, ISolmetorDisplayContext context) {
            PointF point = context.SensorToClient(p);
            // The test point and the label's origin are both converted to client coordinates so
            // that they can be compared against the measured client text size.
            RectangleF rect = new RectangleF(context.SensorToClient(Location), mClientTextSize);
            return rect.Contains(point);
        }

        public override bool IsInBounds() {
            // Only the anchor point is checked, so text reaching past the bounds still counts as
            // in bounds.
            return EditBounds.Contains(Location);
        }

        public override bool IsContainedInRegion(SolmetorDisplayableRegion region) {
            return region.BoundingBox.Contains(Location);
        }

        private class MoveEditHandle : SolmetorEditHandle {
            private readonly SolmetorDisplayableEditableText mTextGraphic;
            /// <summary>
            /// Holds NaN until a drag starts, and again after it stops.
            /// </summary>
            private SolmetorImageLocation mOriginalLocation = SolmetorImageLocation.NaN;

            [SuppressMessage("Microsoft.MSInternal", "CA903:InternalNamespaceShouldNotContainPublicTypes", Justification = "This class is internal, accessibility here is the public class's implementation detail")]
            internal MoveEditHandle(SolmetorDisplayableEditableText point) {
                mTextGraphic = point;
            }

            public override string CurrentAdjustmentString {
                get {
                    return mTextGraphic.AdjustmentString;
                }
            }

            public override SolmetorEditFlags KeyboardEditMode {
                get {
                    return SolmetorEditFlags.Move;
                }
            }

            public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context) {
                if (mTextGraphic.Contains(mouse, context)) {
                    return HitTestResult.Interior.Create(this, mouse);
                } else {
                    return null;
                }
            }

            public override System.Windows.Forms.Cursor GetMouseCursor(ISolmetorDisplayContext context) {
                return Cursors.SizeAll;
            }

            public override void MouseAdjustStart() {
                base.MouseAdjustStart();
                // Adjust works from this recorded start rather than from the current location, so
                // MouseAdjustStart must come first.
                mOriginalLocation = mTextGraphic.Location;
            }

            public override void MouseAdjustStop() {
                base.MouseAdjustStop();
                mOriginalLocation = SolmetorImageLocation.NaN;
            }

            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context) {
                // Adds the total mouse offset since the drag began to the start location, so
                // repeated calls do not accumulate. Starting at row 50, column 30, with the mouse
                // moving from (100,100) to (105,98), the result is row 55, column 28.
                mTextGraphic.Location = new SolmetorImageLocation(
                    mOriginalLocation.Row + (mouse.Row - originalMouse.Row),
                    mOriginalLocation.Column + (mouse.Column - originalMouse.Column)
                );
            }
        }
    }
}
