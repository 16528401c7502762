/*
 * Tracks a horizontal scroll offset for text wider than its view, driven by a mouse drag or by
 * percentage steps. Setup must run whenever the text width or the view size changes, because it
 * sets the largest offset that MouseMove and Step clamp to. While the offset is locked at the end,
 * Setup keeps it at the end as the text grows.
 */
using System;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.View.Implementation
{
    /// <summary>
    /// Used to implement shared scrolling behavior for auto-scrolling textboxes.
    /// </summary>
    public class TelvarenScrollController
    {
        public TelvarenScrollController()
        {
        }

        public int StartOffset
        {
            get
            {
                return _startOffset;
            }
        }

        public int TextWidth
        {
            get
            {
                return _textWidth;
            }
        }

        public bool AtBeginning
        {
            get
            {
                return _startOffset <= 0;
            }
        }

        public bool AtEnd
        {
            get
            {
                return _startOffset >= _maxStartOffset;
            }
        }

        public void Reset()
        {
            _startOffset = 0;
            _endLock = false;
        }

        /// <summary>
        /// A drag starts only when the text overflows the view. The false return leaves the event
        /// unhandled for the caller.
        /// </summary>
        public bool MouseDown(TelvarenVector2F location)
        {
            if (_maxStartOffset > 0)
            {
                _startOffset0 = _startOffset;
                _startPos = location;
                _scrolling = true;
                _endLock = false;
            }
            return false;
        }

        /// <summary>
        /// Dragging right lowers the offset and shows earlier text. The return value tells whether
        /// the offset changed and a redraw is needed.
        /// </summary>
        public bool MouseMove(TelvarenVector2F location)
        {
            int oldStartOffset = _startOffset;
            if (_scrolling)
            {
                int delta = (int)(location.X - _startPos.X);
                _startOffset = Math.Max(0, Math.Min(_startOffset0 - delta, _maxStartOffset));
            }
            return _startOffset != oldStartOffset;
        }

        public bool MouseUp(TelvarenVector2F location)
        {
            _scrolling = false;
            _endLock = AtEnd && !AtBeginning;
            return false;
        }

        /// <summary>
        /// Example: text 500 wide in a 200-wide view allows offsets 0..300. With the end lock set,
        /// the offset moves to the new maximum.
        /// </summary>
        public void Setup(float textWidth, float size)
        {
            _textWidth = (int)textWidth;
            _maxStartOffset = (int)(textWidth - size);
            if (_maxStartOffset < 0)
            {
                _maxStartOffset = 0;
            }
            if (_startOffset > _maxStartOffset || _endLock)
            {
                _startOffset = _maxStartOffset;
            }
        }

        /// <summary>
        /// Moves by a percentage of the visible width; a negative percent moves back. Example: a
        /// visible width of 200 and 50 percent move the offset by 100.
        /// </summary>
        public bool Step(int percent)
        {
            int oldStartOffset = _startOffset;
            int visibleWidth = Math.Max(0, _textWidth - _maxStartOffset);
            int delta = (int)Math.Round((visibleWidth * percent) / 100.0);
            _startOffset = Math.Min(_maxStartOffset, Math.Max(0, _startOffset + delta));
            _endLock = AtEnd && !AtBeginning;
            return _startOffset != oldStartOffset;
        }

        private TelvarenVector2F _startPos;
        private bool _scrolling;
        private int _startOffset;
        private int _startOffset0;
        private int _textWidth;
        private int _maxStartOffset;
        /// <summary>
        /// Set when a drag or step leaves the offset at the end with some text hidden before it,
        /// and cleared by Reset or by a new drag.
        /// </summary>
        private bool _endLock;
    }
}
