using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;

namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal
{
    /// <summary>
    /// Event arguments for <see cref="CogLiveDisplayLine.PositionChanged"/>.
    /// </summary>
    internal class CogLinePositionChangedEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// Gets the old cursor position.
        /// </summary>
        internal double OldPosition { get; set; }

        /// <summary>
        /// Gets the new position.
        /// </summary>
        internal double NewPosition { get; set; }

        /// <summary>
        /// Gets a value indicating whether the modification was internal (done by the control itself).
        /// </summary>
        internal bool InternalModification { get; set; }

        #endregion
    }

    /// <summary>
    /// Event arguments for <see cref="CogLiveDisplayLine.IsDraggedChanged"/>.
    /// </summary>
    internal class CogLineIsDraggedChangedEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// Gets the old dragging value.
        /// </summary>
        internal bool OldValue { get; set; }

        /// <summary>
        /// Gets the new dragging value.
        /// </summary>
        internal bool NewValue { get; set; }

        #endregion
    }

    /// <summary>
    /// A horizontal or vertical marker line with a label, shown on a CogDisplay, that can be
    /// dragged within bounds and is kept from crossing other visible lines with the same layout.
    /// </summary>
    internal class CogLiveDisplayLine
    {
        private double mOffset;
        private bool mIsVisible;
        private CogDisplay mParentDisplay;
        private readonly CogLine mLine;

        private readonly CogGraphicLabel mLabel;
        private readonly CogLiveDisplayLineLayoutConstants mLayout;
        private double mPosition;
        private bool mIsDragged;
        private Func<double, string> mTextTransform;
        private double mMinPosition;
        private double mMaxPosition;
        private readonly int mAssociatedRegion;
        private bool mMoveEnabled;

        /// <summary>
        /// Initializes an instance of <see cref="CogLiveDisplayLine"/>
        /// </summary>
        /// <param name="layout">Line layout</param>
        /// <param name="color">Line color</param>
        /// <param name="associatedRegion">Associated region id</param>
        /// <param name="isStatic">Determines whether the instance should be initialized as static line</param>
        internal CogLiveDisplayLine(CogLiveDisplayLineLayoutConstants layout, CogColorConstants color, int associatedRegion = 0, bool isStatic = false)
        {
            mAssociatedRegion = associatedRegion;
            mLayout = layout;
            mPosition = 0;
            MinPosition = 0;
            MaxPosition = 100;
            IsStatic = isStatic;

            // Static lines are solid and not interactive; movable lines are dashed and
            // interactive.
            mLine = new CogLine
            {
                Color = color,
                DragColor = color,
                SelectedColor = color,
                DragLineStyle = IsStatic ? CogGraphicLineStyleConstants.Solid : CogGraphicLineStyleConstants.Dash,
                SelectedLineStyle = IsStatic ? CogGraphicLineStyleConstants.Solid : CogGraphicLineStyleConstants.Dash,
                LineStyle = IsStatic ? CogGraphicLineStyleConstants.Solid : CogGraphicLineStyleConstants.Dash,
                GraphicDOFEnable = CogLineDOFConstants.All,

                Interactive = !IsStatic
            };

            // Label colours differ for static and movable lines; they are raw colour values cast
            // to the constants type.
            mLabel = new CogGraphicLabel
            {
                BackgroundColor = (CogColorConstants)(isStatic ? 0x808080 : 0xC0C0C0),
                Color = (CogColorConstants)(isStatic ? 0xC0C0C0 : 0x000000),
                DragBackgroundColor = (CogColorConstants)(isStatic ? 0x808080 : 0xC0C0C0),
                DragColor = (CogColorConstants)(isStatic ? 0xC0C0C0 : 0x000000),
                SelectedColor = (CogColorConstants)(isStatic ? 0xC0C0C0 : 0x000000),
                SelectedBackgroundColor = (CogColorConstants)(isStatic ? 0x808080 : 0xC0C0C0),
                GraphicDOFEnable = CogGraphicLabelDOFConstants.None,
                X = mLayout == CogLiveDisplayLineLayoutConstants.Horizontal ? -45 : mPosition,
                Y = mLayout == CogLiveDisplayLineLayoutConstants.Horizontal ? mPosition : (IsStatic ? -45 : 100),
                Text = LabelText
            };

            mLabel.Font = new Font(mLabel.Font.Name, 8.5f, FontStyle.Regular);

            if (mLayout == CogLiveDisplayLineLayoutConstants.Horizontal)
            {
                mLine.SetFromStartXYEndXY(0, mPosition, 100, mPosition);
            }
            else
            {
                mLine.SetFromStartXYEndXY(mPosition, 0, mPosition, 100);
            }

            mLine.Dragging += LineDragging;
            mLine.DraggingStopped += LineDraggingStopped;
        }

        #region Properties

        /// <summary>
        /// Gets a value indicating whether the line is static.
        /// </summary>
        internal bool IsStatic { get; private set; }

        /// <summary>
        /// Gets or sets tool tip
        /// </summary>
        internal string ToolTip
        {
            get
            {
                // The getter always returns an empty string and does not read the tip text it
                // sets.
                return string.Empty;
            }
            set
            {
                mLine.TipText = value;
            }
        }

        /// <summary>
        /// Gets or sets the function converting our position back to image pixel coordinates
        /// </summary>
        internal Func<double, double> Transform { get; set; }

        /// <summary>
        /// Gets or sets the function convertign the display coordinates to our position
        /// </summary>
        internal Func<double, double> InverseTransform { get; set; }

        /// <summary>
        /// Gets or sets a function converting our position to the text of the line's label
        /// </summary>
        internal Func<double, string> TextTransform
        {
            get { return mTextTransform; }
            set
            {
                mTextTransform = value;
                // The label is refreshed at once so a new text function shows without waiting for
                // a move.
                mLabel.Text = LabelText;
            }
        }

        /// <summary>
        /// Gets the current cursor-position relative to the image edges.
        /// </summary>
        internal double Position
        {
            get
            {
                return mPosition;
            }

            private set
            {
                SetPosition(value, true);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether move is enabled on the line
        /// </summary>
        internal bool MoveEnabled
        {
            get
            {
                return mMoveEnabled;
            }
            set
            {
                mMoveEnabled = value;
                // A static line stays non-interactive whatever this flag is.
                mLine.Interactive = !IsStatic && mMoveEnabled;
            }
        }

        /// <summary>
        /// Gets or sets the minimum position.
        /// </summary>
        internal double MinPosition
        {
            get
            {
                return mMinPosition;
            }
            set
            {
                mMinPosition = value;
                // Changing a limit clamps the current position again, and it can raise
                // PositionChanged when the position moves.
                SetPosition(mPosition, false);
            }
        }

        /// <summary>
        /// Gets or sets the maximum position.
        /// </summary>
        internal double MaxPosition
        {
            get
            {
                return mMaxPosition;
            }
            set
            {
                mMaxPosition = value;
                SetPosition(mPosition, false);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the user has started dragging the mouse cursor.
        /// </summary>
        internal bool IsDragged
        {
            get
            {
                return mIsDragged;
            }
            private set
            {
                if (value == mIsDragged)
                {
                    return;
                }

                // Handlers run before the field is updated, so IsDragged still returns the old
                // value inside a handler.
                FireIsDraggedChanged(!value, value);
                mIsDragged = value;
            }
        }

        /// <summary>
        /// Gets associated geometry
        /// </summary>
        internal int AssociatedRegion
        {
            get
            {
                return mAssociatedRegion;
            }
        }

        /// <summary>
        /// Gets the layout of the line
        /// </summary>
        internal CogLiveDisplayLineLayoutConstants Layout
        {
            get
            {
                return mLayout;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the line should be shown
        /// </summary>
        internal bool IsVisible
        {
            get
            {
                return mIsVisible;
            }

            set
            {
                if (mIsVisible == value)
                {
                    return;
                }

                mIsVisible = value;

                // With no display attached, only the flag changes; Attach adds the graphics later
                // if the line is still visible.
                if (mParentDisplay == null)
                {
                    return;
                }

                if (mIsVisible)
                {
                    mParentDisplay.InteractiveGraphics.Add(mLabel, "Labels", false);
                    mParentDisplay.InteractiveGraphics.Add(mLine, "Lines", false);
                    // Labels are moved to the front so lines never cover their text.
                    mParentDisplay.InteractiveGraphics.MoveToFront("Labels");
                    mParentDisplay.MouseMove += ParentDisplayMouseMove;
                    mParentDisplay.MouseUp += ParentDisplayMouseUp;
                    mParentDisplay.LostFocus += ParentDisplayLostFocus;
                }
                else
                {
                    mParentDisplay.MouseMove -= ParentDisplayMouseMove;
                    mParentDisplay.MouseUp -= ParentDisplayMouseUp;
                    mParentDisplay.LostFocus -= ParentDisplayLostFocus;
                    // Removal calls FindItem, which expects the graphics to have been added by the
                    // visible branch.
                    mParentDisplay.InteractiveGraphics.RemoveItem(mLabel);
                    mParentDisplay.InteractiveGraphics.RemoveItem(mLine);
                }
            }
        }

        /// <summary>
        /// Gets or sets the display offset of this line.
        /// </summary>
        internal double Offset
        {
            get
            {
                return mOffset;
            }

            set
            {
                // Nearly equal offsets are ignored to avoid redrawing.
                if (value.IsNear(mOffset))
                {
                    return;
                }

                mOffset = value;
                UpdateLine();
            }
        }

        /// <summary>
        /// Every line in this collection, the same layout and visible, acts as a limit on this
        /// line's movement.
        /// </summary>
        internal IEnumerable<CogLiveDisplayLine> LineCollection { get; set; }

        #endregion

        #region Events

        /// <summary>
        /// Event called when the position changed.
        /// </summary>
        internal event EventHandler<CogLinePositionChangedEventArgs> PositionChanged;

        /// <summary>
        /// Event called when dragging started or stopped.
        /// </summary>
        internal event EventHandler<CogLineIsDraggedChangedEventArgs> IsDraggedChanged;

        /// <summary>
        /// Called when <see cref="PositionChanged"/> is raised.
        /// </summary>
        /// <param name="oldPosition">Old cursor position.</param>
        /// <param name="newPosition">New cursor position.</param>
        /// <param name="internalModification">Indicate whether the change was done internally.</param>
        protected virtual void FirePositionChanged(double oldPosition, double newPosition, bool internalModification)
        {
            EventHandler<CogLinePositionChangedEventArgs> changed = PositionChanged;

            if (changed != null)
            {
                changed(this, new CogLinePositionChangedEventArgs { OldPosition = oldPosition, NewPosition = newPosition, InternalModification = internalModification });
            }
        }

        /// <summary>
        /// Called when <see cref="IsDraggedChanged"/> event is raised.
        /// </summary>
        /// <param name="oldValue">The old value</param>
        /// <param name="newValue">The new value</param>
        protected virtual void FireIsDraggedChanged(bool oldValue, bool newValue)
        {
            EventHandler<CogLineIsDraggedChangedEventArgs> changed = IsDraggedChanged;

            if (changed != null)
            {
                changed(this, new CogLineIsDraggedChangedEventArgs { NewValue = newValue, OldValue = oldValue });
            }
        }

        #endregion

        #region Public Methods

        internal void SetText(string text)
        {
            mLabel.Text = text;
        }

        /// <summary>
        /// Attaches the line to a display.
        /// </summary>
        /// <param name="parentDisplay">The display to attach to.</param>
        internal void Attach(CogDisplay parentDisplay)
        {
            // A second Attach is ignored while attached; Detach must be called first to move to
            // another display.
            if (mParentDisplay != null)
            {
                return;
            }

            mParentDisplay = parentDisplay;

            if (mIsVisible)
            {
                mParentDisplay.InteractiveGraphics.Add(mLabel, "Labels", false);
                mParentDisplay.InteractiveGraphics.Add(mLine, "Lines", false);
                mParentDisplay.InteractiveGraphics.MoveToFront("Labels");
                mParentDisplay.MouseMove += ParentDisplayMouseMove;
                mParentDisplay.MouseUp += ParentDisplayMouseUp;
                mParentDisplay.LostFocus += ParentDisplayLostFocus;
            }
        }

        /// <summary>
        /// Detaches the line from the currently attached display.
        /// </summary>
        internal void Detach()
        {
            if (mParentDisplay == null)
            {
                return;
            }

            // Hiding first removes the graphics and mouse handlers while the display reference is
            // still set.
            IsVisible = false;
            mParentDisplay = null;
        }

        /// <summary>
        /// Moves the line
        /// </summary>
        /// <param name="position">The new line position</param>
        internal void Move(double position)
        {
           // Clamped to the bounds of neighbouring lines, and raised as an external change.
           SetPosition(position, false);
        }
        /// <summary>
        /// Moves the line and changes the position bounds
        /// </summary>
        /// <param name="position">The new line position</param>
        /// <param name="minPosition">Min bound of the line position</param>
        /// <param name="maxPosition">Max bound of the line position</param>
        /// <param name="force">flag indication whether to force the move even if the position hasn't changed</param>
        internal void Move(double position, double minPosition, double maxPosition, bool force)
        {
            MinPosition = minPosition;
            MaxPosition = maxPosition;
            // Neighbouring lines are ignored here, so only the new min and max clamp the position;
            // force raises PositionChanged even if nothing moved.
            SetPosition(position, false, ignoreLinkedLines: true, force: force);
        }


        /// <summary>
        /// Updates the line's text
        /// </summary>
        internal void UpdateText(ICogImage image = null)
        {
            // The text is left alone while dragging, because UpdateLine already refreshes it on
            // each move.
            if (!mIsDragged)
            {
                mLabel.Text = LabelText;
            }

            if (Layout == CogLiveDisplayLineLayoutConstants.Vertical && image is CogImage16Range)
            {
                mLabel.Y = IsStatic ? -45 : image.Height + 100;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Sets the cursor.
        /// </summary>
        /// <param name="position">The new cursor position.</param>
        /// <param name="internalModification">Determines whether this is internal modification</param>
        /// <param name="ignoreLinkedLines">Determines whether linked lines should be ignored if the line's outside their bounds.</param>
        /// <param name="force">flag indication whether to force the move even if the position hasn't changed</param>
        private void SetPosition(double position, bool internalModification, bool ignoreLinkedLines = false, bool force = false)
        {
            // Normal moves are limited by neighbouring lines as well as by Min/MaxPosition.
            double newValue = ignoreLinkedLines ? Math.Max(MinPosition, Math.Min(MaxPosition, position)) : Math.Max(MinBound, Math.Min(MaxBound, position));
            if (Math.Abs(mPosition - newValue) < 1e-20 && !force)
            {
                return;
            }
            
            var oldPosition = mPosition;
            mPosition = newValue;

            // The graphic is updated before handlers run, so they see the line at its new place.
            UpdateLine();

            FirePositionChanged(oldPosition, newValue, internalModification);
        }

        private void UpdateLine()
        {
            if (mLayout == CogLiveDisplayLineLayoutConstants.Vertical)
            {
                // Position is in the line's own units; Transform turns it into image coordinates
                // and Offset is added after.
                mLine.X = (Transform == null ? mPosition : Transform(mPosition)) + Offset;
            }
            else
            {
                mLine.Y = (Transform == null ? mPosition : Transform(mPosition)) + Offset;
            }

            if (mLayout == CogLiveDisplayLineLayoutConstants.Vertical)
            {
                mLabel.X = (Transform == null ? mPosition : Transform(mPosition)) + Offset;
            }
            else
            {
                mLabel.Y = (Transform == null ? mPosition : Transform(mPosition)) + Offset;
            }

            mLabel.Text = LabelText;

            if (mParentDisplay != null && IsVisible)
            {
                mParentDisplay.InteractiveGraphics.MoveToFront("Labels");
            }
        }

        /// <summary>
        /// Event handler for parent image display mouse move events.
        /// </summary>
        /// <param name="sender">Control sender.</param>
        /// <param name="e">Event arguments.</param>
        private void ParentDisplayMouseMove(object sender, MouseEventArgs e)
        {
            if (mParentDisplay == null)
            {
                return;
            }

            if (IsDragged)
            {
                // Offset is removed before InverseTransform so dragging reverses UpdateLine's
                // mapping.
                var d = ScreentToCoordinate(e.X, e.Y) - Offset;
                if (InverseTransform == null)
                {
                    // This setter marks the change as internal, as a drag done by the control.
                    Position = d;
                }
                else
                {
                    Position = InverseTransform(d);
                }
            }
            else if (mLayout == CogLiveDisplayLineLayoutConstants.Vertical)
            {
                // When not dragging, the graphic is snapped back to the stored position, undoing
                // any move the display made on its own.
                mLine.X = (Transform == null ? mPosition : Transform(mPosition)) + Offset;
            }
            else
            {
                mLine.Y = (Transform == null ? mPosition : Transform(mPosition)) + Offset;
            }
        }

        /// <summary>
        /// Event handler for stop dragging.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments.</param>
        private void ParentDisplayMouseUp(object sender, MouseEventArgs e)
        {
            // Mouse up, line drag stop and focus loss all end the drag so it cannot stay stuck on.
            IsDragged = false;
        }

        private void LineDraggingStopped(object sender, CogDraggingEventArgs e)
        {
            IsDragged = false;
        }

        private void LineDragging(object sender, CogDraggingEventArgs e)
        {
            IsDragged = true;
        }

        private double ScreentToCoordinate(double screenX, double screenY)
        {
            double imageX = 0;
            double imageY = 0;

            if (mParentDisplay == null)
            {
                return 0.0;
            }

            // Maps from display space "#" to image space "*"; only the axis across the line is
            // kept.
            mParentDisplay.GetTransform("#", "*").MapPoint(screenX, screenY, out imageX, out imageY);
            return mLayout == CogLiveDisplayLineLayoutConstants.Vertical ? imageX : imageY;
        }

        /// <summary>
        /// Gets the valid min bound
        /// </summary>
        private double MinBound
        {
            get
            {
                if (BorderLines == null || !BorderLines.Any())
                {
                    return MinPosition;
                }

                // Lines below this one, or at the same place with a lower region id, limit it from
                // below; a line from the same region keeps a gap of one, e.g. a same-region line
                // at 20 makes the minimum 21.
                var validLimiters = BorderLines.Where(l => l.Position < Position || (l.Position == Position && l.AssociatedRegion < AssociatedRegion)).ToArray();
                return validLimiters.Any() ? Math.Max(validLimiters.Max(line => line.AssociatedRegion == AssociatedRegion ? line.Position + 1 : line.Position), MinPosition) : MinPosition;
            }
        }

        /// <summary>
        /// Gets the valid max bound
        /// </summary>
        private double MaxBound
        {
            get
            {
                if (BorderLines == null || !BorderLines.Any())
                {
                    return MaxPosition;
                }

                // Mirrors MinBound: a same-region line at 50 above this one makes the maximum 49.
                var validLimiters = BorderLines.Where(l => l.Position > Position || (l.Position == Position && l.AssociatedRegion > AssociatedRegion)).ToArray();
                return validLimiters.Any() ? Math.Min(validLimiters.Min(line => line.AssociatedRegion == AssociatedRegion ? line.Position - 1 : line.Position), MaxPosition) : MaxPosition;
            }
        }

        /// <summary>
        /// Gets the text of the line's label
        /// </summary>
        private string LabelText
        {
            get
            {
                // Without a text function the position is shown rounded to one decimal in
                // invariant culture, e.g. 12.345 shows as "12.3".
                return TextTransform != null ? TextTransform(Position) : Math.Round(Position, 1).ToString(CultureInfo.InvariantCulture);
            }
        }

        private void ParentDisplayLostFocus(object sender, EventArgs e)
        {
            IsDragged = false;
        }

        private IEnumerable<CogLiveDisplayLine> BorderLines
        {
            get
            {
                if (LineCollection == null)
                {
                    return null;
                }
                // Lines with region id -1 never act as limits.
                return LineCollection.Where(l => l != this && l.Layout == Layout && l.IsVisible && l.AssociatedRegion != -1);
            }
        }
        #endregion
    }
}
