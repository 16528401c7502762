using Cognex.InSight.Cell;
using System;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// This helper class stores information about a location that references
    /// another location on the EZBuilder spreadsheet.
    /// It is used in the context of reattaching to the original EZBuilder script.
    /// </summary>
    public class LinksReference
    {
        /// <summary>
        /// The properties store whatever they are given without checks. Nothing here validates that
        /// a location is valid or that the expression parses.
        /// </summary>
        private SolmetorCellLocation mOriginalCellLocation;
        private SolmetorCellLocation mReferenceCellLocation;
        private SolmetorCellLocation mExpressionSavedLocation;
        private string mOriginalCellExpression;

        /// <summary>
        /// Gets or sets the <see cref="LinksReference.OriginalCellLocation"/>
        /// </summary>
        public SolmetorCellLocation OriginalCellLocation
        {
            get { return mOriginalCellLocation; }
            set { mOriginalCellLocation = value; }
        }
 
        /// <summary>
        /// Gets or sets the <see cref="LinksReference.ReferenceCellLocation"/>
        /// </summary>
        public SolmetorCellLocation ReferenceCellLocation
        {
            get { return mReferenceCellLocation; }
            set { mReferenceCellLocation = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="LinksReference.OriginalCellExpression"/>
        /// </summary>
        public string OriginalCellExpression
        {
            get { return mOriginalCellExpression; }
            set { mOriginalCellExpression = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="LinksReference.ExpressionSavedLocation"/>
        /// </summary>
        public SolmetorCellLocation ExpressionSavedLocation
        {
            get { return mExpressionSavedLocation; }
            set { mExpressionSavedLocation = value; }
        }

        /// <summary>
        /// Default constructor to create an empty LinksReference object.
        /// </summary>
        public LinksReference()
        {
            // All three locations start as Invalid and the expression as String.Empty rather than
            // null, so an unset reference never holds a null expression.
            mOriginalCellLocation = SolmetorCellLocation.Invalid;
            mReferenceCellLocation = SolmetorCellLocation.Invalid;
            mExpressionSavedLocation = SolmetorCellLocation.Invalid;
            mOriginalCellExpression = String.Empty;
        }
    }
}
