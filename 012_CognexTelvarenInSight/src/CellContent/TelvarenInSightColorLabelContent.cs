/*
 * Shows a colour label cell. The cell's fore and back colours are cached, and when either changes
 * the drawing formats are rebuilt from the default string format and font with those colours. The
 * value returned for display is this.ToString().
 */
namespace Cognex.Telvaren.InSight.CellContent
{
    internal class TelvarenInSightColorLabelContent : TelvarenInSightCellContent
    {
        internal TelvarenInSightColorLabelContent(TelvarenInSightCell cell)
            : base(cell)
        {
        }
        internal Cognex.InSight.Cell.SolmetorCellColorLabel Result
        {
            get { return (Cognex.InSight.Cell.SolmetorCellColorLabel) this.SolmetorCellProperty.Value; }
        }
        protected override object ComputeValue()
        {
            // The fields are set before UpdateDrawingFormats so that CreateDrawingFormat reads the
            // new colours; when neither colour has changed, the rebuild is skipped.
            if (this._foreColor != Result.ForeColor || this._backColor != Result.BackColor) 
            { 
                this._foreColor = Result.ForeColor;
                this._backColor = Result.BackColor;                
                this.UpdateDrawingFormats();
            }
            return this.ToString();
        }
        protected override Cognex.Telvaren.Drawing.ITelvarenDrawingFormat CreateDrawingFormat()
        {
            Cognex.Telvaren.Drawing.ITelvarenDrawingFormat defaultFormat = base.CreateDrawingFormat();

            return new Cognex.Telvaren.Drawing.Implementation.TelvarenDrawingFormat(defaultFormat.StringFormat,
                defaultFormat.Font,
                this._foreColor,
                this._backColor);
        }
        /// <summary>
        /// Both colours start as Empty, so the first non-empty colour from the cell forces a
        /// rebuild.
        /// </summary>
        Cognex.Telvaren.Drawing.TelvarenColor _foreColor = Cognex.Telvaren.Drawing.TelvarenColors.Empty;
        Cognex.Telvaren.Drawing.TelvarenColor _backColor = Cognex.Telvaren.Drawing.TelvarenColors.Empty;

    }
}
