using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.View.Implementation;
using Cognex.InSight.Internal;

namespace Cognex.Telvaren.InSight
{
    /// <summary>
    /// This class acts as a proxy between InSight Cell Format and TELVAREN drawing formats.  It does not
    /// provide functionality that is not present in the InSight API.
    /// </summary>
    internal class TelvarenInSightCellFormat : ITelvarenDrawingFormat
    {
        private readonly SolmetorCellFormat _cellFormat;
        private bool _telvarenFormatCreated;
        private TelvarenStringFormat _telvarenStringFormat;
        private ITelvarenFont _telvarenFont;
        private TelvarenColor _telvarenForeground;
        private TelvarenColor _telvarenBackground;

        /// <summary>
        /// Converts the spreadsheet format cell information into a TELVAREN drawing format.
        /// </summary>
        /// <param name="tag">The tag to convert.  If the tag isn't a spreadsheet format cell tag, the resulting value will be null.</param>
        /// <returns>A drawing format object, if the cell tag is a format cell tag, null otherwise.</returns>
        public static ITelvarenDrawingFormat FromTag(SolmetorCellTag tag)
        {
            SolmetorCellFormat format = SolmetorCellFormat.FromTag(tag);

            if (format == null)
            {
                return null;
            }

            return new TelvarenInSightCellFormat(format);
        }

        /// <summary>
        /// Initializes a new instance of the format tag.
        /// </summary>
        /// <param name="cellFormat">The cell format object to proxy</param>
        public TelvarenInSightCellFormat(SolmetorCellFormat cellFormat)
        {
            _cellFormat = cellFormat;
        }

        /// <summary>
        /// Builds everything once on first access; the SolmetorCellFormat is assumed not to change
        /// afterwards, because later changes are never picked up.
        /// </summary>
        private void EnsureTelvarenFormatCreated()
        {
            if (!_telvarenFormatCreated)
            {
                _telvarenFormatCreated = true;
                // An empty foreground falls back to the view default, but the background is copied
                // as is, so an empty back colour stays empty.
                if (_cellFormat.ForeColor.IsEmpty)
                {
                    _telvarenForeground = TelvarenView.DefaultDrawingFormat.Foreground;
                }
                else
                {
                    _telvarenForeground = _cellFormat.ForeColor;
                }

                _telvarenBackground = _cellFormat.BackColor;


                if (!_cellFormat.IsDefaultFont)
                {
                    TelvarenFontFamily family;

                    // Only Courier, Courier New, Wingdings and Webdings are matched by exact name;
                    // every other font becomes the standard family at the given size and style.
                    switch (_cellFormat.FontName)
                    {
                        case "Courier":
                        case "Courier New":
                            family = TelvarenFontFamily.Monospace;
                            break;
                        case "Wingdings":
                            family = TelvarenFontFamily.Bullets;
                            break;
                        case "Webdings":
                            family = TelvarenFontFamily.Webdings;
                            break;
                        default:
                            family = TelvarenFontFamily.Standard;
                            break;
                    }
                    _telvarenFont = TelvarenFont.Get(family, _cellFormat.FontSize, _cellFormat.FontStyle);
                }
                else
                {
                    _telvarenFont = TelvarenView.DefaultDrawingFormat.Font;
                }

                TelvarenHorizontalAlignment horizontalAlignment = (TelvarenHorizontalAlignment)_cellFormat.HorizontalAlignment;
                TelvarenVerticalAlignment verticalAlignment = (TelvarenVerticalAlignment)_cellFormat.VerticalAlignment;


                // NoFontFallback keeps symbol fonts such as Wingdings from being drawn with a
                // replacement font.
                _telvarenStringFormat = new TelvarenStringFormat(horizontalAlignment, verticalAlignment, TelvarenStringFormatFlags.NoFontFallback);
            }
        }

        #region ITelvarenDrawingFormat Members

        TelvarenStringFormat ITelvarenDrawingFormat.StringFormat
        {
            get
            {
                EnsureTelvarenFormatCreated();
                return _telvarenStringFormat;
            }
        }

        ITelvarenFont ITelvarenDrawingFormat.Font
        {
            get
            {
                EnsureTelvarenFormatCreated();
                return _telvarenFont;
            }
        }

        TelvarenColor ITelvarenDrawingFormat.Foreground
        {
            get
            {
                EnsureTelvarenFormatCreated();
                return _telvarenForeground;
            }
        }

        TelvarenColor ITelvarenDrawingFormat.Background
        {
            get
            {
                EnsureTelvarenFormatCreated();
                return _telvarenBackground;
            }
        }

        #endregion
    }
}
