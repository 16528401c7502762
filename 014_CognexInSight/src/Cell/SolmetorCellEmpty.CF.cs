/*
 * Models a spreadsheet cell that holds no value. It is built through the base cell's constructors,
 * clones itself through its copy constructor, and reads nothing from the binary stream.
 */
using System;
using System.Runtime.InteropServices;

using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Cell
{
    /// <summary>
    /// Represents an empty cell.
    /// </summary>
    [Serializable()]
    [Guid("3E8816C8-C82D-441e-8482-48FEC6F269A1")]
    public sealed class SolmetorCellEmpty : SolmetorCell
    {
        internal SolmetorCellEmpty() : base()
        {
        }

        internal SolmetorCellEmpty(SolmetorCellEmpty cell) : base(cell)
        {
        }

        internal SolmetorCellEmpty(SolmetorExpression expr) : base(expr)
        {
        }

        internal SolmetorCellEmpty(SolmetorCellLocation location) : base(location)
        {
        }

        internal override object InternalClone()
        {
            // The class has no fields of its own, so the copy constructor only passes the source
            // cell to the base constructor.
            return new SolmetorCellEmpty(this);
        }

        /// <summary>
        /// Returns a string representation of the value of the cell.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Strings.NL("");
        }

        /// <summary>
        /// Leaves the reader where it is, because an empty cell has no payload; base.Read is not
        /// called.
        /// </summary>
        protected override void Read(IspReader br)
        {
        }
    }
}
