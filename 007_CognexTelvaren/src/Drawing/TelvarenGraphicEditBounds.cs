/*
 * Wraps a single rectangle that records the editable bounds of a drawn graphic, passing null to
 * the component base constructor.
 */
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Visualization.Implementation;

namespace Cognex.Telvaren.Drawing
{
    /// <summary>
    /// Holds the edit bounds of a drawn graphic.
    /// </summary>
    public class TelvarenGraphicEditBounds : TelvarenComponentBase
    {
        /// <summary>
        /// Starts as the empty rectangle, which the parameterless constructor keeps until
        /// EditBounds is set.
        /// </summary>
        private TelvarenRectangleF _editBounds = TelvarenRectangleF.Empty;

        public TelvarenGraphicEditBounds(TelvarenRectangleF editBounds)
            :
            base(null)
        {
            _editBounds = editBounds;
        }

        public TelvarenGraphicEditBounds()
            :
            base(null)
        { }

        public TelvarenRectangleF EditBounds
        {
            get { return _editBounds; }
            set { this._editBounds = value; }
        }

    }
}
