using System;
using Cognex.Telvaren;
using Cognex.Telvaren.Core;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;


namespace Cognex.Telvaren.Drawing.Implementation
{
    using Strings = Cognex.Telvaren.Core.Strings;
    /// <summary>
    /// Provides editing for a location within an editable graphic.
    /// </summary>
    public class TelvarenEditableGraphicHandle : ITelvarenEditableGraphicHandle
    {
        private readonly string _displayName;
        private readonly TelvarenGraphicChangeMode _changeMode;
        private readonly TelvarenCardinalDirections _nudgeDirections;

        private ITelvarenTransform2DLinear _frameToClientTransform;

        private TelvarenVector2F _dragStart;
        private TelvarenVector2F _handleOffset = TelvarenVector2F.Empty;
        private TelvarenRectangleF _bounds = TelvarenRectangleF.Infinite;

        private readonly GetLocationHandler _getLocation;
        private readonly DragHandler _dragTo;


        #region constructors, disposables

        /*******************************************************************************
         * constructors, disposables
         *******************************************************************************/

        /// <summary>
        /// Initializes the new object.
        /// </summary>
        public TelvarenEditableGraphicHandle(string displayName, TelvarenGraphicChangeMode changeMode, TelvarenCardinalDirections nudgeDirections,
          GetLocationHandler getLocation, DragHandler dragTo)
        {
            _displayName = displayName;
            _changeMode = changeMode;
            _nudgeDirections = nudgeDirections;

            _getLocation = getLocation;
            _dragTo = dragTo;
        }

        #endregion // constructors, disposables
        #region public/internal properties

        /// <summary>
        /// Gets the title for the handle.
        /// </summary>
        /// <remarks>
        /// This value is intended to identify the meaning of the handle to the end user.
        /// </remarks>
        public string DisplayName
        {
            get { return _displayName; }
        }


        /// <summary>
        /// Gets the current location of the handle.
        /// </summary>
        /// <remarks>
        /// The handle, being a graphical representation, has a location.  How and when the
        /// handle will be invoked depends on other details, but the location will be used.
        /// </remarks>
        /// <returns>
        /// The current location in <i>frame</i> coordinates.
        /// </returns>
        public virtual TelvarenVector2F Location
        {
            get { return _getLocation(); }
        }


        /// <summary>
        /// Gets the directions in which this handle can be nudged.
        /// </summary>
        public TelvarenCardinalDirections NudgeDirections
        {
            get { return GetNudgeDirections(); }
        }

        /// <summary>
        /// Gets the change modes this handle implements.
        /// </summary>
        public TelvarenGraphicChangeMode ChangeMode
        {
            get { return _changeMode; }
        }

        /// <summary>
        /// Gets or sets the bounds within which the handle may be moved.
        /// </summary>
        public TelvarenRectangleF Bounds
        {
            get { return _bounds; }
            set { _bounds = value; }
        }

        #endregion // public/internal properties
        #region protected properties

        /// <summary>
        /// Returns the location of the mouse down that began the dragging operation.
        /// </summary>
        protected TelvarenVector2F DragStart
        { get { return _dragStart; } }

        #endregion // protected properties
        #region public/internal methods

        /*******************************************************************************
         * public/internal methods
         *******************************************************************************/

        /// <summary>
        /// Start the dragging operation recording the location of the mouse.
        /// </summary>
        public virtual void BeginDrag(TelvarenVector2F location)
        {
            // Don't update our property.  Our location is not accurate yet,
            // after all!
            _dragStart = location;

            // Figure out where this editable graphic is currently in relation
            // to a given mouse position.
            _handleOffset = Location - location;
        }


        /// <summary>
        /// Moves the handle to the specified location.
        /// </summary>
        public virtual void DragTo(TelvarenVector2F location)
        {
            // Dispatch to handler.
            _dragTo(location);
            OnHandleMoved();
        }


        /// <summary>
        /// Convert a given mouse location so that clipping is applied to the
        /// graphic being manipulated by a handle.
        /// </summary>
        /// <param name="location">
        /// Mouse location to be clipped.
        /// </param>
        /// <returns>
        /// Location of the graphic, based on the clipping bounds of the graphic.
        /// </returns>
        protected TelvarenVector2F ClippedLocation(TelvarenVector2F location)
        {
            TelvarenVector2F trueLocation = Location;
            TelvarenRectangleF workSpace = _bounds;
            // The half-unit margin still treats a graphic just on the bounds edge as inside, so it
            // gets clamped rather than left unclipped.
            workSpace.Grow(0.5f); // So it doesn't just "disappear" at extreme edges.

            // A graphic already outside Bounds is not clamped. Clamping would snap it back into
            // the bounds on the first drag.
            if (workSpace.Contains(trueLocation))
            {
                // Graphic's current location is within bounding clip area.
                TelvarenVector2F wantedLocation = location + _handleOffset;

                // The graphic's intended position, mouse plus offset, is clamped to Bounds on each
                // axis. The offset is then removed so the result is again a mouse position.
                TelvarenVector2F correctedImagePacketLocation = new TelvarenVector2F(
                        Math.Max(_bounds.X, Math.Min(_bounds.LastX, wantedLocation.X)),
                        Math.Max(_bounds.Y, Math.Min(_bounds.LastY, wantedLocation.Y)));

                return correctedImagePacketLocation - _handleOffset;
            }
            else
            {
                return location;
            }
        }

        /// <summary>
        /// Return the offset of the handle from the mouse position.
        /// </summary>
        protected TelvarenVector2F MouseToHandleOffset
        { get { return _handleOffset; } }



        /// <summary>
        /// Terminate the dragging operation.
        /// </summary>
        public virtual void EndDrag()
        {
            OnHandleMoved();
            // The offset is cleared after the final event, so listeners still see the drag's
            // offset.
            _handleOffset = TelvarenVector2F.Empty;
        }

        public event EventHandler HandleMoved;

        protected void OnHandleMoved()
        {
            if (HandleMoved != null)
            {
                HandleMoved(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Nudge the handle in the direction provided.
        /// </summary>
        public virtual void Nudge(float distance, TelvarenCardinalDirections direction)
        {
            TelvarenVector2F location = Location;
            BeginDrag(location);
            // The direction is mapped through the display rotation first, so an arrow key moves
            // the handle the way it looks on screen.
            DragTo(TelvarenMath.OffsetPoint(location, distance, AppliedNudgeDirection(direction)));
            EndDrag();
        }

        /// <summary>
        /// Construct a list of editable numbers to assist the user in numerical
        /// data entry.
        /// </summary>
        public virtual ITelvarenEditableNumber[] GetParameters()
        {
            TelvarenVector2F location = Location;
            return (new ITelvarenEditableNumber[] { 
				new TelvarenEditableNumber(null, location.X, location.X, Strings.X + "\n{0:F1}", Bounds.X, Bounds.LastX, .1, 1), 
				new TelvarenEditableNumber(null, location.Y, location.Y, Strings.Y + "\n{0:F1}", Bounds.Y, Bounds.LastY, .1, 1) });
        }


        public virtual void SetParameter(int index, double value)
        {
            TelvarenVector2F location = Location;
            BeginDrag(location);

            // Index 0 sets X and 1 sets Y, matching the order from GetParameters. Any other index
            // moves nothing but still runs a drag cycle.
            switch (index)
            {
                case 0:
                    location.X = (float)(value);
                    break;
                case 1:
                    location.Y = (float)(value);
                    break;
            }

            DragTo(location);
            EndDrag();
        }

        ITelvarenTransform2DLinear ITelvarenEditableGraphicHandle.FrameToClientTransform
        {
            get { return _frameToClientTransform; }
            set { _frameToClientTransform = value; }
        }


        #endregion // public/internal methods
        #region private methods

        /*******************************************************************************
         * private methods
         *******************************************************************************/

        private TelvarenCardinalDirections GetNudgeDirections()
        {
            int displayRotate = DisplayRotate;

            if (displayRotate == 0)
            {
                return _nudgeDirections;
            }

            // Only the low byte holds the cardinal bits. Other flag bits are put back unchanged
            // afterwards.
            int cardinals = (int)_nudgeDirections & 0x00ff;
            int denormalize = 256;
            // The rotation is rounded to quarter turns, with each quarter turn worth two bit
            // positions. For example, 90 gives a shift of 2 and 180 gives 4.
            int normalize = 2 * ((displayRotate + 45) / 90);

            // Multiplying by 257 copies the byte into the next byte. Shifting left and dividing by
            // 256 then rotates the eight bits, so bits pushed out at the top wrap around to the
            // bottom.
            int rotatedCardinals = ((denormalize + 1) * cardinals << normalize) / denormalize & 0x00ff;
            TelvarenCardinalDirections directions = (TelvarenCardinalDirections)rotatedCardinals;
            directions = directions | (_nudgeDirections & ~TelvarenCardinalDirections.All);
            return directions;
        }

        /// <summary>
        /// Map the requested nudge diretion to transforms applied to this handle.
        /// </summary>
        /// <param name="requestedNudgeDirection">
        /// The direction requested by the user.
        /// </param>
        /// <returns>
        /// The direction to apply to the handle.
        /// </returns>
        protected TelvarenCardinalDirections AppliedNudgeDirection(TelvarenCardinalDirections requestedNudgeDirection)
        {
            int nudgeRotate = NudgeRotate;

            if (_frameToClientTransform == null)
            {
                return requestedNudgeDirection;
            }

            // Set up cardinals.
            TelvarenCardinalDirections cardinals = TelvarenCardinalDirections.None;

            if (((int)requestedNudgeDirection & (int)TelvarenCardinalDirections.All) != 0)
            {
                int rawCardinals = (int)requestedNudgeDirection & 0x00ff;
                int denormalize = 256;
                int normalize = 2 * ((nudgeRotate + 45) / 90);
                // This is the same 257-copy trick as GetNudgeDirections but shifting right, so a
                // requested screen direction is rotated back into frame directions.
                cardinals = (TelvarenCardinalDirections)((denormalize + 1) * rawCardinals >> normalize & 0x00ff);
            }

            // Propagate horizontal directions.
            cardinals = (TelvarenCardinalDirections)((int)cardinals | ((int)requestedNudgeDirection
                  & (int)TelvarenCardinalDirections.Horizontal));

            // Redo vertical directions.
            if (((int)requestedNudgeDirection & (int)TelvarenCardinalDirections.Vertical) != 0)
            {
                cardinals = (TelvarenCardinalDirections)((int)cardinals | ((int)requestedNudgeDirection
                      & (int)TelvarenCardinalDirections.Vertical));
                // For rotations between 90 and 270, such as 180, the vertical bits are flipped, so
                // up and down swap to match the turned display.
                if (nudgeRotate > 90 && nudgeRotate < 270)
                {
                    cardinals = (TelvarenCardinalDirections)((int)cardinals
                          ^ (int)TelvarenCardinalDirections.Vertical);
                }
            }

            return cardinals;
        }

        /// <summary>
        /// How much we rotated in screen space.
        /// </summary>
        protected virtual int DisplayRotate
        {
            get
            {
                if (_frameToClientTransform == null)
                {
                    return 0;
                }
                TelvarenVector2F dirVector = _frameToClientTransform.MapVector(new TelvarenVector2F(1, 0));
                int xform = 0;
                // The mapped X axis is snapped to the nearest of 0, 90, 180 or 270. On an exact
                // diagonal tie it picks 90 or 270.
                if (Math.Abs(dirVector.X) > Math.Abs(dirVector.Y))
                {
                    xform = (dirVector.X > 0) ? 0 : 180;
                }
                else
                {
                    xform = (dirVector.Y > 0) ? 90 : 270;
                }
                return xform;
            }
        }

        /// <summary>
        /// How much we rotated in model space.
        /// </summary>
        protected virtual int NudgeRotate
        {
            get { return DisplayRotate; }
        }

        #endregion // private methods
        #region delegates


        public delegate TelvarenVector2F GetLocationHandler();

        public delegate void DragHandler(TelvarenVector2F location);


        #endregion // delegates
    } // end class TelvarenEditableGraphicHandle




} // end namespace Cognex.Telvaren.Drawing.Implementation
