using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Cell range reference range for the purpose of listing
    /// ranges that need specification
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class CellRefRange : SolmetorReferenceRange
    {
        //**********************************************
        // Private Data
        //**********************************************

        private int m_TextStart;
        /// <summary>
        /// These positions take no part in Equals or GetHashCode. Two references at different
        /// places in the formula with identical ranges and flags compare equal.
        /// </summary>
        private int m_TextEnd;

		//****************************************************
		// Constructors
		//****************************************************

        /// <summary>
        /// Create a new <see cref="CellRefRange"/>
        /// </summary>
        /// <param name="range"></param>
        /// <param name="index"></param>
        /// <param name="resizable"></param>
        /// <param name="textStart"></param>
        /// <param name="textEnd"></param>
        /// <param name="absoluteRow"></param>
        /// <param name="absoluteColumn"></param>
        /// <param name="absoluteLastRow"></param>
        /// <param name="absoluteLastColumn"></param>
        public CellRefRange(SolmetorCellRange range, int index, bool resizable, int textStart, int textEnd, bool absoluteRow, bool absoluteColumn, bool absoluteLastRow, bool absoluteLastColumn)
            : base(range, GetRangeColor(index), resizable, absoluteRow, absoluteColumn, absoluteLastRow, absoluteLastColumn)
		{
            // The positions are stored as given. Nothing checks that the start precedes the end or
            // that either lies inside the formula text.
            m_TextStart = textStart;
            m_TextEnd = textEnd;
		}

        /// <summary>
        /// Character position where the reference starts.
        /// </summary>
        public int TextStart
        {
            get { return m_TextStart; }
            // Changing either position raises no event, unlike the range and flag setters.
            set { m_TextStart = value; }
        }

        /// <summary>
        /// Character position where the reference ends in the formula.
        /// </summary>
        public int TextEnd
        {
            get { return m_TextEnd; }
            set { m_TextEnd = value; }
        }
    }
}
