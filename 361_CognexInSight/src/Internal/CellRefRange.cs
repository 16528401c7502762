using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// A reference range that refers to one or more cells in a spreadsheet.
    /// </summary>
    /// <remarks>
    /// This class is marked ComVisible(false) because the display library does
    /// not use it and it prevents trying to build a COM wrapper library for
    /// the entire SOLMETOR code base.
    /// </remarks>
    [ComVisible(false)]
    [SuppressMessage("Microsoft.Usage",
        "CA2218:OverrideGetHashCodeOnOverridingEquals",
        Justification="Equals has semantic meaning but we can't hash semantics " +
        "so we just can't have this type used in a hash table")]
    public sealed class CellRefRange:SolmetorReferenceRange
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CellRefRange"/> class.
        /// </summary>
        /// <param name="range">The range the reference range should use.</param>
        /// <param name="index">The index in another collection.
        /// This value is used to assign a color to the reference range.</param>
        /// <param name="resizable">Is the range mouse resizable?</param>
        /// <param name="textStart">The index into the formula of this reference
        /// range's starting point.</param>
        /// <param name="textEnd">The index into the formula of the first character
        /// after this reference range's ending point.</param>
        /// <param name="absoluteRow">Whether the first row's text used "$".</param>
        /// <param name="absoluteColumn">Whether the first column's text used "$".</param>
        /// <param name="absoluteLastRow">Whether the last row's text used "$".</param>
        /// <param name="absoluteLastColumn">Whether the last column's text used "$".</param>
        /// <param name="context">The context.</param>
        public CellRefRange(SolmetorCellRange range, int index, bool resizable,
                            int textStart, int textEnd, bool absoluteRow,
                            bool absoluteColumn, bool absoluteLastRow, 
                            bool absoluteLastColumn, SolmetorSheetContext context)
          : base(range, GetRangeColor(index), resizable, absoluteRow, absoluteColumn,
                 absoluteLastRow, absoluteLastColumn)
        {
            // TextEnd is exclusive, so the reference text spans textEnd - textStart characters;
            // for "=A1+B2" with B2 at 4, start is 4 and end is 6.
            m_TextStart = textStart;
            m_TextEnd = textEnd;            
            // Stored for ToString only; it is readonly, so it cannot be swapped after
            // construction.
            m_Context = context;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CellRefRange"/> class.
        /// </summary>
        /// <param name="other">The <see cref="CellRefRange"/> to copy.</param>
        public CellRefRange(CellRefRange other) : base(other)
        {
            // TextStart and TextEnd are plain ints, so the copy gets its own values; later edits
            // to one range's text position do not move the other's.
            m_TextStart = other.TextStart;
            m_TextEnd = other.TextEnd;
            // The context reference is shared, not duplicated, so both ranges render through the
            // same sheet context.
            m_Context = other.m_Context;
        }

        #region Properties

        /// <summary>
        /// Gets or sets the character index in the formula text that this
        /// reference's text begins.
        /// </summary>
        /// <value>The text start.</value>
        public int TextStart
        {
            get { return m_TextStart; }
            // No check ties this to TextEnd or the formula length; callers must keep start at or
            // below end as the formula text is edited.
            set { m_TextStart = value; }
        }

        /// <summary>
        /// Gets or sets the character index in the formula text that this
        /// reference's text ends.
        /// </summary>
        /// <value>The end of the text.</value>
        public int TextEnd
        {
            get { return m_TextEnd; }
            // Exclusive bound: the first character after the reference, not its last one.
            set { m_TextEnd = value; }
        }

        #endregion // Properties

        #region Public Methods

        /// <summary>
        /// Produces a string representation of the range.
        /// </summary>
        public override string ToString()
        {
            // Renders through the sheet context captured at construction, so the same range can
            // show differently under another context; there is no overload-free way to change it
            // after creation.
            return ToString(m_Context);
        }

        #endregion // Public Methods

        #region Fields
        private int m_TextStart;
        private int m_TextEnd;
        private readonly SolmetorSheetContext m_Context;
        #endregion // Fields
    }
}
