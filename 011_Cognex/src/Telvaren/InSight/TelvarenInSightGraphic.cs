using Cognex.Telvaren.Drawing;

namespace Cognex.Telvaren.InSight
{
    /// <summary>
    /// Wraps a graphic together with the index of the image sheet it belongs to.
    /// </summary>
    internal class TelvarenInSightGraphic
    {
        /// <summary>
        /// Pairs a graphic with the sheet it is drawn on.
        /// </summary>
        public TelvarenInSightGraphic(int sheetIndex, ITelvarenGraphic telvarenGraphic)
        {
            SheetIndex = sheetIndex;
            TelvarenGraphic = telvarenGraphic;
        }

        public int SheetIndex { get; private set; }

        public ITelvarenGraphic TelvarenGraphic { get; private set; }
    }
}
