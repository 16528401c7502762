/*
 * Implements a draggable edit handle whose position is read and written through two
 * caller-supplied delegates, unless a subclass overrides Location and DragTo. A drag is BeginDrag,
 * any number of DragTo calls, then EndDrag. BeginDrag records the start point and the offset from
 * pointer to handle, DragTo moves the handle and raises HandleMoved, and EndDrag raises
 * HandleMoved again and clears the offset. Nudge and SetParameter run that same sequence for
 * keyboard and numeric edits. The optional frame-to-client transform is snapped to a quarter turn,
 * and that angle rotates the nudge direction bits.
 */
using System;
using Cognex.Telvaren.Core;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.Drawing.Implementation
{
    using Strings = Cognex.Telvaren.Core.Strings;
    public class TelvarenEditableGraphicHandle : ITelvarenEditableGraphicHandle
    {
        private readonly string _displayName;
        private readonly TelvarenGraphicChangeMode _changeMode;
        private readonly TelvarenCardinalDirections _nudgeDirections;
        /// <summary>
        /// Null until set through the interface property; while it is null, DisplayRotate is 0 and
        /// requested nudge directions pass through unrotated.
        /// </summary>
        private ITelvarenTransform2DLinear _frameToClientTransform;
        private TelvarenVector2F _handleOffset = TelvarenVector2F.Empty;
        private TelvarenVector2F _dragStart;
        /// <summary>
        /// Infinite by default, so ClippedLocation does not limit the handle until a caller narrows
        /// it.
        /// </summary>
        private TelvarenRectangleF _bounds = TelvarenRectangleF.Infinite;

        public delegate void DragHandler(TelvarenVector2F location);
        public delegate TelvarenVector2F GetLocationHandler();
        private readonly GetLocationHandler _getLocation;
        private readonly DragHandler _dragTo;

        public event EventHandler HandleMoved;

        /// <summary>
        /// The base Location and DragTo call these delegates directly, so a handle built with null
        /// delegates must override both.
        /// </summary>
        public TelvarenEditableGraphicHandle(string displayName, TelvarenGraphicChangeMode changeMode,
            TelvarenCardinalDirections nudgeDirections, GetLocationHandler getLocation, DragHandler dragTo)
        {
            _displayName = displayName;
            _changeMode = changeMode;
            _nudgeDirections = nudgeDirections;
            _getLocation = getLocation;
            _dragTo = dragTo;
        }

        public string DisplayName
        {
            get { return _displayName; }
        }

        public virtual TelvarenVector2F Location
        {
            get { return _getLocation(); }
        }

        public TelvarenGraphicChangeMode ChangeMode
        {
            get { return _changeMode; }
        }

        public TelvarenCardinalDirections NudgeDirections
        {
            get { return GetNudgeDirections(); }
        }

        public TelvarenRectangleF Bounds
        {
            get { return _bounds; }
            set { _bounds = value; }
        }

        protected TelvarenVector2F DragStart
        {
            get { return _dragStart; }
        }

        public virtual void BeginDrag(TelvarenVector2F location)
        {
            _dragStart = location;
            // Offset from the pointer to the handle; adding it to any later pointer position gives
            // the implied handle position, which ClippedLocation relies on.
            _handleOffset = Location - location;
        }

        public virtual void DragTo(TelvarenVector2F location)
        {
            _dragTo(location);
            OnHandleMoved();
        }

        /// <summary>
        /// Clamps a pointer position so that the handle it implies stays inside Bounds. This
        /// happens only if the handle is currently within Bounds grown by 0.5, so a handle already
        /// outside is left free. Example: X range 0 to 100, offset 2, pointer X 105 gives handle
        /// 107, which is clamped to 100 and returned as 98.
        /// </summary>
        protected TelvarenVector2F ClippedLocation(TelvarenVector2F location)
        {
            TelvarenVector2F loc = Location;
            TelvarenRectangleF bounds = _bounds;
            bounds.Grow(0.5f);
            if (bounds.Contains(loc))
            {
                var p = location + _handleOffset;
                return new TelvarenVector2F(Math.Max(_bounds.X, Math.Min(_bounds.LastX, p.X)),
                    Math.Max(_bounds.Y, Math.Min(_bounds.LastY, p.Y))) - _handleOffset;
            }
            return location;
        }

        protected TelvarenVector2F MouseToHandleOffset
        {
            get { return _handleOffset; }
        }

        public virtual void EndDrag()
        {
            OnHandleMoved();
            // Cleared after the event so that clipping outside a drag uses no pointer offset.
            _handleOffset = TelvarenVector2F.Empty;
        }

        protected void OnHandleMoved()
        {
            if (HandleMoved != null) { HandleMoved(this, EventArgs.Empty); }
        }

        /// <summary>
        /// Runs a full drag so subclass overrides and HandleMoved behave as for a mouse drag;
        /// HandleMoved is raised by both DragTo and EndDrag.
        /// </summary>
        public virtual void Nudge(float distance, TelvarenCardinalDirections direction)
        {
            TelvarenVector2F location = Location;
            BeginDrag(location);
            DragTo(TelvarenMath.OffsetPoint(location, distance, AppliedNudgeDirection(direction)));
            EndDrag();
        }

        /// <summary>
        /// Returns the handle's X and Y, each limited to the matching Bounds range and formatted
        /// with one decimal.
        /// </summary>
        public virtual Data.ITelvarenEditableNumber[] GetParameters()
        {
            TelvarenVector2F loc = Location;

            return new Data.ITelvarenEditableNumber[] {
                new Data.Implementation.TelvarenEditableNumber(null, loc.X, loc.X,
                    Strings.X + "\n{0:F1}", Bounds.X, Bounds.LastX, 0.1, 1),
                new Data.Implementation.TelvarenEditableNumber(null, loc.Y, loc.Y,
                    Strings.Y + "\n{0:F1}", Bounds.Y, Bounds.LastY, 0.1, 1)
            };
        }

        public virtual void SetParameter(int index, double value)
        {
            TelvarenVector2F loc = Location;
            BeginDrag(loc);
            // Index 0 sets X and 1 sets Y; any other index drags to the unchanged location.
            // BeginDrag comes first so subclasses see a valid DragStart.
            switch (index)
            {
                case 0: loc.X = (float)value; break;
                case 1: loc.Y = (float)value; break;
            }
            DragTo(loc);
            EndDrag();
        }

        ITelvarenTransform2DLinear ITelvarenEditableGraphicHandle.FrameToClientTransform
        {
            get { return _frameToClientTransform; }
            set { _frameToClientTransform = value; }
        }

        /// <summary>
        /// Rotates the low byte of the direction flags by the display angle and keeps the higher
        /// bits. Multiplying by 0x101 copies the byte into the next byte, so shifting left,
        /// dividing by 0x100 and masking gives a circular left rotate. At 90 degrees the shift is 2
        /// and 0x01 becomes 0x04.
        /// </summary>
        private TelvarenCardinalDirections GetNudgeDirections()
        {
            int angle = DisplayRotate;
            if (angle == 0) { return _nudgeDirections; }

            int val = (int) _nudgeDirections & 0x000000FF;
            const int origin = 0x00000100;
            // Maps 0, 90, 180 and 270 degrees to shifts of 0, 2, 4 and 6, which is two bit
            // positions per quarter turn.
            int shift = ((angle + 45) / 90) * 2;

            return (TelvarenCardinalDirections) ((((origin + 1) * val) << shift) / origin & 0x000000FF
                                      | (int) _nudgeDirections & ~0x000000FF);
        }

        /// <summary>
        /// Rotates the opposite way to GetNudgeDirections: the doubled byte shifted right is a
        /// circular right rotate, so at 90 degrees 0x01 becomes 0x40. The low byte is rotated only
        /// when a FourWay bit is set, and H and V are copied unchanged. DiagonalCombo bits are
        /// copied and then toggled when the angle lies strictly between 90 and 270.
        /// </summary>
        protected TelvarenCardinalDirections AppliedNudgeDirection(TelvarenCardinalDirections requestedNudgeDirection)
        {
            int angle = NudgeRotate;
            if (_frameToClientTransform == null) { return requestedNudgeDirection; }

            TelvarenCardinalDirections rotated = (TelvarenCardinalDirections)0;
            if ((requestedNudgeDirection & TelvarenCardinalDirections.FourWay) != 0)
            {
                int val = (int)requestedNudgeDirection & 0x000000FF;
                const int origin = 0x00000100;
                int shift = ((angle + 45) / 90) * 2;
                rotated = (TelvarenCardinalDirections)((((origin + 1) * val) >> shift) & 0x000000FF);
            }
            rotated |= requestedNudgeDirection & (TelvarenCardinalDirections.H | TelvarenCardinalDirections.V);
            if ((requestedNudgeDirection & TelvarenCardinalDirections.DiagonalCombo) != 0)
            {
                rotated |= requestedNudgeDirection & TelvarenCardinalDirections.DiagonalCombo;
                if (angle > 90 && angle < 270) { rotated ^= TelvarenCardinalDirections.DiagonalCombo; }
            }
            return rotated;
        }

        /// <summary>
        /// Maps the frame X unit vector into client space and snaps it to the nearest axis. The
        /// larger component picks the axis and its sign picks the angle, and equal magnitudes fall
        /// to the Y branch. Example: a result of (0,-1) gives 270.
        /// </summary>
        protected virtual int DisplayRotate
        {
            get
            {
                if (_frameToClientTransform == null) { return 0; }

                TelvarenVector2F v = _frameToClientTransform.MapVector(new TelvarenVector2F(1.0f, 0.0f));
                int angle = 0;
                if (Math.Abs(v.X) > Math.Abs(v.Y))
                {
                    angle = v.X > 0.0f ? 0 : 180;
                }
                else
                {
                    angle = v.Y > 0.0f ? 90 : 270;
                }
                return angle;
            }
        }

        /// <summary>
        /// Virtual, so a subclass can return an angle other than DisplayRotate; the base returns it
        /// unchanged.
        /// </summary>
        protected virtual int NudgeRotate
        {
            get
            {
                return DisplayRotate;
            }
        }
    }
}
