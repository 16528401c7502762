/*
 * Adapts a cell format read from a tag to the drawing-format interface used by views. FromTag
 * returns null when the tag carries no format. Colors, font and string format are converted once,
 * on the first read of any interface property, and then served from cached fields.
 */
using Cognex.InSight.Internal;
using Cognex.Telvaren.InSight;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.InSight.CellContent;

namespace Cognex.Telvaren.InSight
{
    /// <summary>
    /// Defines the formatting style of a spreadsheet cell.
    /// </summary>
    internal class TelvarenInSightCellFormat : ITelvarenDrawingFormat
    {
        private readonly SolmetorCellFormat m_cellFormat;
        /// <summary>
        /// Checked by EnsureTelvarenFormatCreated, which all four interface getters call before
        /// returning a cached field.
        /// </summary>
        private bool m_telvarenFormatCreated = false;
        private TelvarenStringFormat m_telvarenStringFormat;
        private ITelvarenFont m_telvarenFont;
        private TelvarenColor m_telvarenForeground;
        private TelvarenColor m_telvarenBackground;

        public static ITelvarenDrawingFormat FromTag(SolmetorCellTag tag)
        {
            SolmetorCellFormat cellFormat = SolmetorCellFormat.FromTag(tag);
            if (cellFormat == null)
            {
                return null;
            }

            return new TelvarenInSightCellFormat(cellFormat);
        }

        public TelvarenInSightCellFormat(SolmetorCellFormat cellFormat) 
        {
            m_cellFormat = cellFormat;
        }

        #region ITelvarenDrawingFormat Members

        private void EnsureTelvarenFormatCreated()
        {
            // The flag is set before converting, so conversion is attempted only once per
            // instance.
            if (m_telvarenFormatCreated)
            {
                return;
            }
            m_telvarenFormatCreated = true;

            // An empty foreground falls back to the default drawing foreground; the background is
            // converted as it is, even when empty.
            if (m_cellFormat.ForeColor.IsEmpty)
            {
                m_telvarenForeground = TelvarenView.DefaultDrawingFormat.Foreground;
            }
            else
            {
                m_telvarenForeground = (TelvarenColor)m_cellFormat.ForeColor;
            }
            m_telvarenBackground = (TelvarenColor)m_cellFormat.BackColor;

            // Non-default fonts map by name: Courier or Courier New to Courier, Wingdings and
            // Webdings to their own families, and any other name, such as Arial, to SansSerif,
            // with size and style passed through.
            if (!m_cellFormat.IsDefaultFont)
            {
                TelvarenFontFamily telvarenFontFamily;
                switch (m_cellFormat.FontName)
                {
                    case "Courier":
                    case "Courier New":
                        telvarenFontFamily = TelvarenFontFamily.Courier;
                        break;

                    case "Wingdings":
                        telvarenFontFamily = TelvarenFontFamily.Wingdings;
                        break;

                    case "Webdings":
                        telvarenFontFamily = TelvarenFontFamily.Webdings;
                        break;

                    default:
                        telvarenFontFamily = TelvarenFontFamily.SansSerif;
                        break;
                }

                m_telvarenFont = TelvarenFont.Get(telvarenFontFamily, m_cellFormat.FontSize, m_cellFormat.FontStyle);
            }
            else
            {
                m_telvarenFont = TelvarenView.DefaultDrawingFormat.Font;
            }

            TelvarenHorizontalAlignment telvarenHorizontalAlignment;
            TelvarenVerticalAlignment telvarenVerticalAlignment;

                telvarenHorizontalAlignment = m_cellFormat.HorizontalAlignment;
                telvarenVerticalAlignment = m_cellFormat.VerticalAlignment;

            // Text is drawn without clipping, using the cell's own alignments.
            m_telvarenStringFormat = new TelvarenStringFormat(telvarenHorizontalAlignment, telvarenVerticalAlignment, TelvarenStringFormatFlags.NoClip);
        }

        TelvarenStringFormat ITelvarenDrawingFormat.StringFormat
        {
            get
            {
                EnsureTelvarenFormatCreated();
                return m_telvarenStringFormat;
            }
        }

        ITelvarenFont ITelvarenDrawingFormat.Font
        {
            get
            {
                EnsureTelvarenFormatCreated();
                return m_telvarenFont;
            }
        }

        TelvarenColor ITelvarenDrawingFormat.Foreground
        {
            get
            {
                EnsureTelvarenFormatCreated();
                return m_telvarenForeground;
            }
        }

        TelvarenColor ITelvarenDrawingFormat.Background
        {
            get
            {
                EnsureTelvarenFormatCreated();
                return m_telvarenBackground;
            }
        }

        #endregion
    }
}
