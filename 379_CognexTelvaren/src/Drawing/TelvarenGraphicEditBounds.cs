using Cognex.Telvaren.Data;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.ComponentModel.Implementation;

namespace Cognex.Telvaren.Drawing
{
    /// <summary>
    /// Base class for layout nodes related to ITelvarenGraphics nodes
    /// </summary>
    public class TelvarenGraphicEditBounds : TelvarenComponentBase
    {

		/// <summary>
		/// Starts empty, so the parameterless constructor leaves empty bounds until they are set.
		/// </summary>
		private TelvarenRectangleF _editBounds = TelvarenRectangleF.Empty;

        /// <summary>
        /// Constructor taking rectangle for internal actual aligned edit bounds.
        /// </summary>
        /// <param name="editBounds"></param>
        public TelvarenGraphicEditBounds(TelvarenRectangleF editBounds)
            : base(null)
        {

			// Bounds are stored as passed, with no normalisation.
			_editBounds = editBounds;

        }

        /// <summary>
        /// Constructor NOT setting object with initial rectangles/points. Can be used dynamically.
        /// </summary>
        public TelvarenGraphicEditBounds()
            : base(null)
        {
		}

		/// <summary>
		/// Gets/sets the edit bounds 
		/// </summary>
		public TelvarenRectangleF EditBounds
		{
			get
			{
				return _editBounds;
			}

			set
			{
				_editBounds = value;
			}
		}

    }

}
