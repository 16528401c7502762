/*
 * Holds an immutable bundle of string format, font, foreground color and background color for
 * drawing text, and derives variants of an existing format that differ in one value. Each Change
 * method builds a fresh instance through the private constructor, sets the one new value and
 * copies the other three from the source format through its interface properties, so the source is
 * never altered. When the source is null, only the new value is set and the rest keep their
 * default values.
 */
using Cognex.Telvaren.Exceptions;

namespace Cognex.Telvaren.Drawing.Implementation
{
    public class TelvarenDrawingFormat : ITelvarenDrawingFormat
    {
        private TelvarenStringFormat _stringFormat;
        private ITelvarenFont _font;
        private TelvarenColor _foreground;
        private TelvarenColor _background;

        /// <summary>
        /// Left empty so the Change methods can fill the fields one at a time; outside code must
        /// supply all four values through the public constructor.
        /// </summary>
        private TelvarenDrawingFormat()
        { }

        public TelvarenDrawingFormat(TelvarenStringFormat stringFormat, ITelvarenFont font, TelvarenColor foregroundColor, TelvarenColor backgroundColor)
        {
            this._stringFormat = stringFormat;
            this._font = font;
            this._foreground = foregroundColor;
            this._background = backgroundColor;
        }

        public static TelvarenDrawingFormat ChangeForeground(ITelvarenDrawingFormat format, TelvarenColor color)
        {
            TelvarenDrawingFormat f = new TelvarenDrawingFormat();
            f._foreground = color;

            // A null source is accepted: the result then carries only the new foreground, and the
            // string format, font and background keep their default values.
            if (format != null)
            {
                f._stringFormat = format.StringFormat;
                f._font = format.Font;
                f._background = format.Background;
            }

            return f;
        }

        public static TelvarenDrawingFormat ChangeBackground(ITelvarenDrawingFormat format, TelvarenColor color)
        {
            TelvarenDrawingFormat f = new TelvarenDrawingFormat();
            f._background = color;

            if (format != null)
            {
                f._stringFormat = format.StringFormat;
                f._font = format.Font;
                f._foreground = format.Foreground;
            }

            return f;
        }

        public static TelvarenDrawingFormat ChangeStringFormat(ITelvarenDrawingFormat format, TelvarenStringFormat stringFormat)
        {
            TelvarenDrawingFormat f = new TelvarenDrawingFormat();
            f._stringFormat = stringFormat;

            if (format != null)
            {
                f._font = format.Font;
                f._foreground = format.Foreground;
                f._background = format.Background;
            }

            return f;
        }

        public static TelvarenDrawingFormat ChangeFont(ITelvarenDrawingFormat format, ITelvarenFont font)
        {
            TelvarenDrawingFormat f = new TelvarenDrawingFormat();
            f._font = font;

            if (format != null)
            {
                f._stringFormat = format.StringFormat;
                f._foreground = format.Foreground;
                f._background = format.Background;
            }

            return f;
        }

        /// <summary>
        /// The four properties have no setters, so a format cannot change after construction;
        /// callers get a modified copy from the Change methods instead.
        /// </summary>
        public TelvarenStringFormat StringFormat
        {
            get { return this._stringFormat; }
        }

        public ITelvarenFont Font
        {
            get { return this._font; }
        }

        public TelvarenColor Foreground
        {
            get { return this._foreground; }
        }

        public TelvarenColor Background
        {
            get { return this._background; }
        }
    }
}
