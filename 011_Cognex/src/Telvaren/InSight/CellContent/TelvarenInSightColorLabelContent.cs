/*
 * Displays a color label cell as text whose drawing format takes its colors from the cell result.
 */
namespace Cognex.Telvaren.InSight.CellContent
{
    using Cognex.Telvaren.Drawing;
    using Cognex.Telvaren.Drawing.Implementation;
    using Cognex.InSight.Cell;

    class TelvarenInSightColorLabelContent : TelvarenInSightCellContent
    {
        internal TelvarenInSightColorLabelContent(TelvarenInSightCell cell) : base(cell) { }

        /// <summary>
        /// Field initializers run before the base constructor, so both colors are already Empty
        /// when the base's first ComputeValue runs.
        /// </summary>
        TelvarenColor _foreColor = TelvarenColors.Empty;
        TelvarenColor _backColor = TelvarenColors.Empty;

        internal SolmetorCellColorLabel Result { get { return (SolmetorCellColorLabel)SolmetorCellProperty.Value; } }

        protected override object ComputeValue()
        {
            // The formats are rebuilt only when either color changed since the last computation;
            // the value itself stays the display text.
            if (_foreColor != (TelvarenColor)Result.ForeColor || _backColor != (TelvarenColor)Result.BackColor)
            {
                _foreColor = (TelvarenColor)Result.ForeColor;
                _backColor = (TelvarenColor)Result.BackColor;
                UpdateDrawingFormats();
            }

            return ToString();
        }

        // Override that inserts calculated colors
        protected override ITelvarenDrawingFormat CreateDrawingFormat()
        {
            var format = base.CreateDrawingFormat();
            // Keeps the alignment and font chosen by the base and swaps in the last computed
            // colors.
            return new TelvarenDrawingFormat(format.StringFormat, format.Font, _foreColor, _backColor);
        }
    }
}
