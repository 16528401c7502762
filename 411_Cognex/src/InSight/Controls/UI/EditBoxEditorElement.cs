/*
 * A text box element tied to a track bar thumb. It accepts only numeric key input, writes the
 * parsed text to the thumb's range value on Enter, and returns focus to its parent after a commit
 * or when the thumb's selection changes. Its arrangement can be pinned to DesiredBounds, which is
 * set from outside.
 */
namespace Cognex.InSight.Controls.UI
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using Telerik.WinControls.UI;
    using Telerik.WinControls;

    class EditBoxEditorElement : RadTextBoxControlElement
    {
        const char CarriageReturn = '\r';
        const char Dot = '.';

        TrackBarThumbElement mThumb;

        public bool DesiredBoundsSet
        {
            get; set;
        }

        public RectangleF DesiredBounds
        {
            get; set;
        }

        protected override Type ThemeEffectiveType
        {
            get { return typeof(RadTextBoxControlElement); }
        }

        public TrackBarThumbElement Thumb
        {
            get { return mThumb; }
            // The handler is moved from the old thumb to the new one, so a replaced thumb no
            // longer calls into this editor.
            set
            {
                if (mThumb != null)
                {
                    mThumb.RadPropertyChanged -= mThumb_RadPropertyChanged;
                }
                mThumb = value;
                if (mThumb != null)
                {
                    mThumb.RadPropertyChanged += mThumb_RadPropertyChanged;
                }
            }
        }

        void FocusParent()
        {
            if(Parent != null && ContainsFocus)
            {
                Parent.Focus();
            }
        }

        void CommitValue()
        {
            float value;
            // Text that does not parse as a float under the current culture is ignored, and the
            // thumb and focus stay as they are.
            if(Thumb != null && float.TryParse(Text, out value))
            {
                Thumb.SetRangeValue(value);
                FocusParent();
            }
        }

        void mThumb_RadPropertyChanged(object sender, RadPropertyChangedEventArgs e)
        {
            if(e.Property == TrackBarThumbElement.IsSelectedProperty)
            {
                FocusParent();
            }
        }

        protected override void ArrangeCore(RectangleF finalRect)
        {
            if (DesiredBoundsSet)
            {
                // Once desired bounds are set, an arrangement at a different X is replaced by
                // them. An equal X keeps the passed rectangle, whose size may differ.
                if (finalRect.X != DesiredBounds.X)
                {
                    finalRect = DesiredBounds;
                }
            }
            base.ArrangeCore(finalRect);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            var keyChar = e.KeyChar;
            if (keyChar == CarriageReturn)
            {
                CommitValue();
            }
            else
            {
                var formatInfo = CultureInfo.CurrentCulture.NumberFormat;
                // Allowed punctuation is the culture's decimal separator, group separator and
                // negative sign. Index 0 is the first character of the decimal separator, for
                // example ',' in cultures that use a comma.
                var validChars = new List<char>(formatInfo.NumberDecimalSeparator + formatInfo.NumberGroupSeparator + formatInfo.NegativeSign);
                char separator = validChars[0];
                if (e.KeyChar == Dot)
                {
                    keyChar = e.KeyChar = separator;
                }
                // A second decimal separator is rejected, while any other key goes on to the
                // character checks.
                if (!Text.Contains(separator) || (keyChar != separator))
                {
                    if (char.IsDigit(keyChar) || validChars.Contains(keyChar) || char.IsControl(keyChar) ||
                        ((Control.ModifierKeys & (Keys.Control | Keys.Alt)) != 0))
                    {
                        e.Handled = false;
                        base.OnKeyPress(e);
                        return;
                    }
                }
            }
            // Enter and every key not accepted above end here and are swallowed.
            e.Handled = true;
        }
    }
}
