/*
 * Draws and edits an axis-aligned rectangle kept in frame coordinates, mapping it through the
 * surface's FrameToClientTransform to fill, outline or report its bounds, while Location reads and
 * moves its center. CreateHandles builds a move handle and up to eight resize handles, each a pair
 * of delegates: one reports the handle position from the current rectangle, the other writes
 * through the private Center, Left, Right, Top and Bottom helpers. Each helper builds the changed
 * rectangle in a local and assigns it through Shape, so the change check and Invalidate run, and
 * it clamps so that a dragged edge stops at the opposite one instead of giving a negative size.
 */
using System;
using System.Collections.Generic;
using Cognex.Telvaren.Core;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Drawing.Implementation
{
    using Strings = Cognex.Telvaren.Core.Strings;
    ///<summary>Rectangular graphic.</summary> 
    [TelvarenSerializable]
    public class TelvarenGraphicRectangle : TelvarenGraphicBase
    {
        /// <summary>
        /// Rectangle in frame coordinates; the helpers treat X as the left edge and Y as the top
        /// edge.
        /// </summary>
        private TelvarenRectangleF       _shape;

        public TelvarenGraphicRectangle( ITelvarenBrush brush, ITelvarenPen pen, TelvarenRectangleF shape ) : base( brush, pen )
        {
            _shape = shape;
        }

        private TelvarenGraphicRectangle()  // unuseful... only here to support serialization
        {
            // nothing
        }

        /// <summary>
        /// Copies only brush, pen and shape.
        /// </summary>
        public override object Clone()
        {
            return new TelvarenGraphicRectangle( Brush, Pen, _shape );
        }

        public TelvarenRectangleF Shape
        {
            get
            {
                return _shape;
            }
            set
            {
                // Skipped when the new rectangle equals the current one, so no redraw is
                // requested.
                if( _shape != value )
                {
                    _shape = value;
                    Invalidate();
                }
            }
        }

        public override void Fill( ITelvarenSurface surface, ITelvarenBrush brush )
        {
            if( brush != null )
            {
                // Mapped at draw time, so the stored rectangle follows the surface's current
                // transform.
                surface.FillRectangle( brush, _shape.MapLinear( surface.FrameToClientTransform ) );
            }
        }

        public override void Outline( ITelvarenSurface surface, ITelvarenPen pen )
        {
            if( pen != null )
            {
                // Uses the same mapped rectangle as Fill, so outline and fill line up.
                surface.DrawRectangle( pen, _shape.MapLinear( surface.FrameToClientTransform ) );
            }
        }

        /// <summary>
        /// A null surface returns frame coordinates unchanged.
        /// </summary>
        public override TelvarenRectangleF GetBoundingBox( ITelvarenSurface surface )
        {
            if( surface != null )
            {
                return _shape.MapLinear( surface.FrameToClientTransform );
            }
            else
            {
                return _shape;
            }
        }

        public override TelvarenVector2F Location
        {
            get
            {
                return _shape.Center;
            }
            set
            {
                // Moves the rectangle while keeping its size; the field is changed directly
                // instead of through Shape, so Invalidate is called here.
                if( _shape.Center != value )
                {
                    _shape.Center = value;
                    Invalidate();
                }
            }
        }
        #region Editing

        /// <summary>
        /// Only handles whose change mode CanEdit allows are added, and the whole resize group also
        /// needs Resize to be allowed first.
        /// </summary>
        protected override ITelvarenEditableGraphicHandle[] CreateHandles()
        {
            List<ITelvarenEditableGraphicHandle>     handles = new List<ITelvarenEditableGraphicHandle>();

            // This handle comes first so that if the rectangle is too small to be
            // found, the handle that will make it bigger can be found.
            if( CanEdit( TelvarenGraphicChangeMode.Move ) )
            {
                // Each delegate reads _shape through this instance, so the handle always reports
                // the current center.
                handles.Add(
                    new TelvarenEditableGraphicHandle(
                        Strings.Move, TelvarenGraphicChangeMode.Move, TelvarenCardinalDirections.All,
                            delegate() { return _shape.Center; },
                           delegate( TelvarenVector2F location ) { 
                                Center = location;
                            }
                    ) 
                );
            }

            // These come last, but note that they favor first-come-first-serve, since the
            // resize handles are sparse in the first place, so no cursor A-B switcheroo thing.
            if( CanEdit( TelvarenGraphicChangeMode.Resize ) )
            {
                // Resize handles go clockwise from the top-left corner: corner, top edge,
                // top-right, right edge, bottom-right, bottom edge, bottom-left, left edge. Corner
                // handles can be nudged in every direction, edge handles only along their own
                // axis.
                if( CanEdit( TelvarenGraphicChangeMode.ResizeNorth | TelvarenGraphicChangeMode.ResizeWest ) )
                {
                    handles.Add(
                        new TelvarenEditableGraphicHandle(
                            Strings.Resize, TelvarenGraphicChangeMode.ResizeNorth | TelvarenGraphicChangeMode.ResizeWest,
                                TelvarenCardinalDirections.All,
                                delegate() { return _shape.Location; },
                               delegate( TelvarenVector2F location ) {
                                   // A corner drag sets two edges, and each helper clamps on its
                                   // own, so one edge can stop while the other keeps moving.
                                   Left = location.X;
                                   Top = location.Y;
                                }
                        )
                    );
                }
                if( CanEdit( TelvarenGraphicChangeMode.ResizeNorth ) )
                {
                    handles.Add(
                        new TelvarenEditableGraphicHandle(
                            Strings.Resize, TelvarenGraphicChangeMode.ResizeNorth,
                                TelvarenCardinalDirections.North | TelvarenCardinalDirections.South,
                                delegate() { return new TelvarenVector2F( _shape.X + _shape.SizeX / 2.0f, _shape.Y ); },
                               delegate( TelvarenVector2F location ) {
                                   Top = location.Y;
                                }
                        )
                    );
                }
                if( CanEdit( TelvarenGraphicChangeMode.ResizeNorth | TelvarenGraphicChangeMode.ResizeEast ) )
                {
                    handles.Add(
                        new TelvarenEditableGraphicHandle(
                            Strings.Resize, TelvarenGraphicChangeMode.ResizeNorth | TelvarenGraphicChangeMode.ResizeEast,
                                TelvarenCardinalDirections.All,
                                delegate() { return new TelvarenVector2F( _shape.LastX, _shape.Y ); },
                               delegate( TelvarenVector2F location ) {
                                   Right = location.X;
                                   Top = location.Y;
                                }
                        )
                    );
                }
                if( CanEdit( TelvarenGraphicChangeMode.ResizeEast ) )
                {
                    handles.Add(
                        new TelvarenEditableGraphicHandle(
                            Strings.Resize, TelvarenGraphicChangeMode.ResizeEast,
                                TelvarenCardinalDirections.East | TelvarenCardinalDirections.West,
                                delegate() { return new TelvarenVector2F( _shape.LastX, _shape.Y + _shape.SizeY / 2.0f ); },
                                delegate( TelvarenVector2F location ) {
                                    Right = location.X;
                                }
                        )
                    );
                }
                if( CanEdit( TelvarenGraphicChangeMode.ResizeSouth | TelvarenGraphicChangeMode.ResizeEast ) )
                {
                    handles.Add(
                        new TelvarenEditableGraphicHandle(
                            Strings.Resize, TelvarenGraphicChangeMode.ResizeSouth | TelvarenGraphicChangeMode.ResizeEast,
                                TelvarenCardinalDirections.All,
                                delegate() { return new TelvarenVector2F( _shape.LastX, _shape.LastY ); },
                                delegate( TelvarenVector2F location ) {
                                    Right = location.X;
                                    Bottom = location.Y;
                                }
                        )
                    );
                }
                if( CanEdit( TelvarenGraphicChangeMode.ResizeSouth ) )
                {
                    handles.Add(
                        new TelvarenEditableGraphicHandle(
                            Strings.Resize, TelvarenGraphicChangeMode.ResizeSouth,
                                TelvarenCardinalDirections.North | TelvarenCardinalDirections.South,
                                delegate() { return new TelvarenVector2F( _shape.X + _shape.SizeX / 2.0f, _shape.LastY ); },
                                delegate( TelvarenVector2F location ) {
                                    Bottom = location.Y;
                                }
                        )
                    );
                }
                if( CanEdit( TelvarenGraphicChangeMode.ResizeSouth | TelvarenGraphicChangeMode.ResizeWest ) )
                {
                    handles.Add(
                        new TelvarenEditableGraphicHandle(
                            Strings.Resize, TelvarenGraphicChangeMode.ResizeSouth | TelvarenGraphicChangeMode.ResizeWest,
                                TelvarenCardinalDirections.All,
                                delegate () { return new TelvarenVector2F( _shape.X, _shape.LastY ); },
                                delegate( TelvarenVector2F location ) {
                                    Left = location.X;
                                    Bottom = location.Y;
                                }
                        )
                    );
                }
                if( CanEdit( TelvarenGraphicChangeMode.ResizeWest ) )
                {
                    handles.Add(
                        new TelvarenEditableGraphicHandle(
                            Strings.Resize, TelvarenGraphicChangeMode.ResizeWest,
                                TelvarenCardinalDirections.East | TelvarenCardinalDirections.West,
                                delegate() { return new TelvarenVector2F( _shape.X, _shape.Y + _shape.SizeY / 2.0f ); },
                                delegate( TelvarenVector2F location ) {
                                    Left = location.X;
                                }
                        )
                    );
                }
            }
            return handles.ToArray();
        }

        #region Sizing handle helpers

        /// <summary>
        /// Moves the rectangle to a new center through Shape; used by the move handle.
        /// </summary>
        private TelvarenVector2F Center
        {
            get
            {
                return _shape.Center;
            }
            set
            {
                TelvarenRectangleF   newValue = _shape;
                newValue.Center = value;
                Shape = newValue;
            }
        }
        private float Left
        {
            get
            {
                return _shape.X;
            }
            set
            {
                TelvarenRectangleF   newValue = _shape;
                // Moves the left edge while the right edge stays fixed, clamping at it. Example: X
                // = 10, SizeX = 20, right at 30. Left = 15 gives X = 15, SizeX = 15; Left = 40
                // clamps the shift to 20, giving X = 30, SizeX = 0; Left = 5 gives X = 5, SizeX =
                // 25.
                float           clippedValue = Math.Min( value - newValue.X, newValue.SizeX );
                newValue.X += clippedValue;
                newValue.SizeX -= clippedValue;
                Shape = newValue;
            }
        }

        private float Right
        {
            get
            {
                return _shape.LastX;
            }
            set
            {
                TelvarenRectangleF   newValue = _shape;
                // Keeps X and sets the width from the new right edge, never below zero: with X =
                // 10, Right = 25 gives SizeX = 15 and Right = 5 gives 0.
                newValue.SizeX = Math.Max( 0, value - newValue.X );
                Shape = newValue;
            }
        }

        private float Top
        {
            get
            {
                return _shape.Y;
            }
            set
            {
                TelvarenRectangleF   newValue = _shape;
                // Same as Left on the vertical axis: the top edge moves while the bottom edge
                // stays put and cannot be passed.
                float           clippedValue = Math.Min( value - newValue.Y, newValue.SizeY );
                newValue.Y += clippedValue;
                newValue.SizeY -= clippedValue;
                Shape = newValue;
            }
        }

        private float Bottom
        {
            get
            {
                return _shape.LastY;
            }
            set
            {
                TelvarenRectangleF   newValue = _shape;
                // Same as Right on the vertical axis: the height is the distance from Y to the new
                // bottom edge, at least zero.
                newValue.SizeY = Math.Max( 0, value - newValue.Y );
                Shape = newValue;
            }
        }

        #endregion Sizing handle helpers

        #endregion Editing
    }
}
