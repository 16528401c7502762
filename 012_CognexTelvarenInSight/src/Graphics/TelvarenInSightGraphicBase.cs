/*
 * Base for Telvaren graphics that wrap an InSight graphic: the constructor keeps the wrapped
 * graphic and builds the outline pen and a label brush from its colour, and PaintLabel draws text
 * in that colour.
 */
using System;

using Cognex.Telvaren.Attributes;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.InSight.Graphic;

namespace Cognex.Telvaren.InSight.Graphics
{
    [Serializable]
    public abstract class TelvarenInSightGraphicBase : TelvarenGraphicBase
    {
        protected SolmetorGraphic _inSightGraphic;
        private readonly ITelvarenBrush _brush;

        protected TelvarenInSightGraphicBase(SolmetorGraphic insightGraphic) :
            base(null, TelvarenPen.Get((TelvarenColor)insightGraphic.Color))
        {
            _inSightGraphic = insightGraphic;
            _brush = TelvarenBrush.Get((TelvarenColor)insightGraphic.Color);
        }

        #region ITelvarenGraphicBase<SolmetorGraphic> Members

        public SolmetorGraphic InSightGraphic
        {
            get { return _inSightGraphic; }
        }

        #endregion

        #region Protected Methods

        protected void PaintLabel(ITelvarenSurface surface, TelvarenVector2F p, string label)
        {
            TelvarenVector2F labelSize = surface.MeasureString(label, TelvarenFonts.SansSerif1);
            // The text's left edge is p.X minus its width and its top sits 4 units plus its height
            // above p.Y; a 20 by 8 label at (100, 50) starts at (80, 38), in a 9999 by 9999 layout
            // box.
            TelvarenRectangleF layoutRect = new TelvarenRectangleF(p.X - (labelSize.X),
                p.Y - (4f + labelSize.Y), 9999, 9999);

            surface.DrawString(label, TelvarenFonts.SansSerif1, _brush, layoutRect, new TelvarenStringFormat());
        }

        #endregion
    }
}
