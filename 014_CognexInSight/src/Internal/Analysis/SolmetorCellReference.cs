/*
 * Records that the cell at one location refers to a range of cells, built either directly with an
 * explicit cell-state flag or from a parsed expression reference whose range it copies. Equality
 * compares location, range and flag, while hashing uses only the location.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal.Analysis
{
    [GuidAttribute("B48BD431-0D0E-4560-BBC8-0E97FB25A285")]
    public class SolmetorCellReference
    {
        private SolmetorCellLocation mCellLocation;

        private readonly SolmetorCellRange mReferencedRange;
        private readonly bool mIsCellStateReference;
        private readonly CellRefRange mExpressionCellReference;

        public SolmetorCellLocation CellLocation
        {
            get { return mCellLocation; }
        }

        public SolmetorCellRange ReferencedRange
        {
            get { return mReferencedRange; }
        }

        public bool IsCellStateReference
        {
            get { return mIsCellStateReference; }
        }

        public CellRefRange ExpressionCellReference
        {
            get { return mExpressionCellReference; }
        }

        public SolmetorCellReference(SolmetorCellLocation cellLocation, SolmetorCellRange referencedRange, bool isCellStateReference)
        {
            mCellLocation = cellLocation;
            mReferencedRange = referencedRange;
            mIsCellStateReference = isCellStateReference;
        }

        /// <summary>
        /// Reads the range from the expression reference, so that argument must not be null.
        /// References built this way are never cell-state references.
        /// </summary>
        internal SolmetorCellReference(SolmetorCellLocation cellLocation, CellRefRange expressionCellReference)
        {
            mCellLocation = cellLocation;
            mReferencedRange = expressionCellReference.Range;
            mIsCellStateReference = false;
            mExpressionCellReference = expressionCellReference;
        }

        public override int GetHashCode()
        {
            // Only the location feeds the hash, so every reference made from one cell lands in the
            // same bucket, and Equals then separates them.
            return mCellLocation.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            SolmetorCellReference cr = obj as SolmetorCellReference;
            // The expression reference is not compared, so a reference built from an expression
            // equals a plain one with the same location and range and a false flag.
            return cr != null && cr.CellLocation == this.CellLocation && cr.ReferencedRange == this.ReferencedRange &&
                cr.IsCellStateReference == this.IsCellStateReference;
        }
    }
}
