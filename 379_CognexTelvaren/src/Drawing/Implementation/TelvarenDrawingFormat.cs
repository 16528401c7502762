/*
 * Holds the four settings used to draw text: a string format, a font, and a foreground and a
 * background color. The public constructor sets all four, and no member changes them afterwards,
 * so an instance can be shared. Each static Change method builds a new instance. It replaces one
 * setting and copies the other three from the given format through its interface getters, so the
 * source format is left as it was.
 */
namespace Cognex.Telvaren.Drawing.Implementation
{
    public class TelvarenDrawingFormat : ITelvarenDrawingFormat
    {
        private TelvarenStringFormat _stringFormat;
        private ITelvarenFont _font;
        private TelvarenColor _foreground;
        private TelvarenColor _background;

        /// <summary>
        /// Used only by the Change methods, which fill the fields directly. Any field they do not
        /// copy keeps its default value.
        /// </summary>
        private TelvarenDrawingFormat()
        {
        }

        public TelvarenDrawingFormat(TelvarenStringFormat stringFormat, ITelvarenFont font, TelvarenColor foregroundColor, TelvarenColor backgroundColor)
        {
            _stringFormat = stringFormat;
            _font = font;
            _foreground = foregroundColor;
            _background = backgroundColor;
        }

        /// <summary>
        /// Example: ChangeForeground(f, red) yields f's string format, font and background with a
        /// red foreground. With a null format, only the foreground is set and the other three stay
        /// at their defaults, so a caller can start from nothing.
        /// </summary>
        public static TelvarenDrawingFormat ChangeForeground(ITelvarenDrawingFormat format, TelvarenColor color)
        {
            TelvarenDrawingFormat newFormat = new TelvarenDrawingFormat();
            newFormat._foreground = color;
            if ((format != null))
            {
                newFormat._stringFormat = format.StringFormat;
                newFormat._font = format.Font;
                newFormat._background = format.Background;
            }
            return newFormat;
        }

        public static TelvarenDrawingFormat ChangeBackground(ITelvarenDrawingFormat format, TelvarenColor color)
        {
            TelvarenDrawingFormat newFormat = new TelvarenDrawingFormat();
            newFormat._background = color;
            if ((format != null))
            {
                newFormat._stringFormat = format.StringFormat;
                newFormat._font = format.Font;
                newFormat._foreground = format.Foreground;
            }
            return newFormat;
        }

        /// <summary>
        /// Follows the same copying pattern as the other Change methods. This one keeps the font
        /// and both colors and swaps in the given string format.
        /// </summary>
        public static TelvarenDrawingFormat ChangeStringFormat(ITelvarenDrawingFormat format, TelvarenStringFormat stringFormat)
        {
            TelvarenDrawingFormat newFormat = new TelvarenDrawingFormat();
            newFormat._stringFormat = stringFormat;
            if ((format != null))
            {
                newFormat._font = format.Font;
                newFormat._foreground = format.Foreground;
                newFormat._background = format.Background;
            }
            return newFormat;
        }

        public static TelvarenDrawingFormat ChangeFont(ITelvarenDrawingFormat format, ITelvarenFont font)
        {
            TelvarenDrawingFormat newFormat = new TelvarenDrawingFormat();
            newFormat._font = font;
            if ((format != null))
            {
                newFormat._stringFormat = format.StringFormat;
                newFormat._foreground = format.Foreground;
                newFormat._background = format.Background;
            }
            return newFormat;
        }

        public TelvarenStringFormat StringFormat
        {
            get { return _stringFormat; }
        }

        public ITelvarenFont Font
        {
            get { return _font; }
        }

        public TelvarenColor Foreground
        {
            get { return _foreground; }
        }

        public TelvarenColor Background
        {
            get { return _background; }
        }
    }
}
