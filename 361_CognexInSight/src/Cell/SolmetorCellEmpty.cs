using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Graphic;
using Cognex.InSight.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
    /// <summary>
    /// A cell which indicates that no other cell is present at this location.
    /// </summary>
    [Guid("3E8816C8-C82D-441e-8482-48FEC6F269A1")]
    [Serializable]
    public sealed class SolmetorCellEmpty : SolmetorCell
    {
        internal SolmetorCellEmpty()
        {
        }

        internal SolmetorCellEmpty(SolmetorCellEmpty cell)
            : base(cell)
        {
        }

        /// <summary>
        /// An empty cell can still carry an expression or a location, so a blank spot keeps its
        /// address in the collection.
        /// </summary>
        internal SolmetorCellEmpty(SolmetorExpression expr)
            : base(expr)
        {
        }

        internal SolmetorCellEmpty(SolmetorCellLocation location)
            : base(location)
        {
        }

        /// <summary>
        /// Copies this <see cref="SolmetorCell"/> and returns the new copy as a <see cref="Object"/>.
        /// </summary>
        internal override object InternalClone()
        {
            return new SolmetorCellEmpty(this);
        }

        /// <summary>
        /// Gets the text within the spreadsheet cell as a string.
        /// </summary>
        /// <returns><see cref="string.Empty"/>.</returns>
        public override string ToString()
        {
            return string.Empty;
        }

        /// <summary>
        /// Provides the logic to read this instance from an ISP packet.
        /// </summary>
        protected override void Read(IspReader br)
        {
        }
    }
}
