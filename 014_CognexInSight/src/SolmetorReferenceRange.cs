using System;
using System.Drawing;

using Cognex.InSight.Internal.Resources;


namespace Cognex.InSight
{
    /// <summary>
    /// Range to be used on references
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SolmetorReferenceRange
    {
        /// <summary>
        /// Palette order sets which colour each successive reference gets through GetRangeColor.
        /// Reordering or resizing it changes the colours of existing displays.
        /// </summary>
        static readonly Color[] mColors = new Color[]
        {
            Color.Blue,
            Color.DarkOrange,
            Color.MediumVioletRed,
            Color.DarkTurquoise,
            Color.Lime,
            Color.Violet,
            Color.Chocolate,
            Color.MediumPurple,
            Color.LightSeaGreen,
            Color.HotPink,
            Color.Coral,
            Color.SteelBlue,
            Color.LimeGreen
        };

        SolmetorCellRange mRange;
        /// <summary>
        /// The colour is fixed at construction and has no setter. A different colour needs a new
        /// instance.
        /// </summary>
        readonly Color mColor;
        bool mAllowResize;
        bool mHighlight;

        bool mAbsoluteRow;
        bool mAbsoluteColumn;
        bool mAbsoluteLastRow;
        bool mAbsoluteLastColumn;

        /// <summary>
        /// Event fired when the <see cref="Range"/> property has changed.
        /// </summary>
        public virtual event EventHandler RangeChanged;

        /// <summary>
        /// Event fired when the <see cref="Highlight"/> property has changed.
        /// </summary>
        public virtual event EventHandler HighlightChanged;

        
        /// <summary>
        /// Event fired when any of the absolute row or column properties has changed.
        /// </summary>
        public virtual event EventHandler AbsoluteChanged;        
        
        

        /// <summary>
        /// Constructs a default reference range.
        /// </summary>
        /// <remarks>
        /// 	<h3> Overview</h3>
        /// 	<para> By default, all of the properties are set to false and the color
        ///     is set to <see cref="System.Drawing.Color.Blue"/>.</para>
        /// </remarks>
        public SolmetorReferenceRange() 
        { 
            // Highlight, resize and all absolute flags keep their default of false. The range is
            // left at its type default.
            mColor = Color.Blue; 
        }
        /// <summary>
        /// Create a reference range with the specified cell range
        /// and visual properties.
        /// </summary>
        /// <param name="range"></param>
        /// <param name="color"></param>
        /// <param name="allowResize"></param>
        /// <param name="absoluteRow"></param>
        /// <param name="absoluteColumn"></param>
        /// <param name="absoluteLastRow"></param>
        /// <param name="absoluteLastColumn"></param>
        public SolmetorReferenceRange(SolmetorCellRange range, Color color, bool allowResize, bool absoluteRow, bool absoluteColumn, bool absoluteLastRow, bool absoluteLastColumn)
        {
            // Stored as given with no validation. Highlight is not a parameter and starts as
            // false.
            mRange = range;
            mColor = color;
            mAllowResize = allowResize;
            mAbsoluteRow = absoluteRow;
            mAbsoluteColumn = absoluteColumn;
            mAbsoluteLastRow = absoluteLastRow;
            mAbsoluteLastColumn = absoluteLastColumn;
        }

        /// <summary>
        /// Creates an equality test.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Any object that is not a SolmetorReferenceRange, including null, compares unequal.
            SolmetorReferenceRange rhs = obj as SolmetorReferenceRange;
            if (rhs == null)
                return false;
            // Every visual and reference flag takes part, so two references to the same cells with
            // different colours or highlight state are not equal.
            return rhs.mAbsoluteColumn == mAbsoluteColumn &&
                    rhs.mAbsoluteLastColumn == mAbsoluteLastColumn &&
                    rhs.mAbsoluteLastRow == mAbsoluteLastRow &&
                    rhs.mAbsoluteRow == mAbsoluteRow &&
                    rhs.mAllowResize == mAllowResize &&
                     rhs.mColor == mColor &&
                     rhs.mHighlight == mHighlight &&
                     rhs.mRange == mRange;
        }

        /// <summary>
        /// Creates a hash code for the reference range.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Uses only the range. Objects that are Equals also share a range, so they always hash
            // alike. The hash changes whenever Range is set, so it must not be altered while used
            // as a dictionary or set key.
            return mRange.GetHashCode();
        }

        /// <summary>
        /// Creates a string representation of the reference range.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // An invalid location is shown as a fixed placeholder instead of being formatted with
            // absolute markers.
            if (mRange.Location == SolmetorCellLocation.Invalid)
                return Strings.NL("<Invalid>");
            // Argument order is row, column, last row, last column. It differs from the
            // SetAbsolute parameter order, which starts with the column.
            return mRange.ToString(mAbsoluteRow, mAbsoluteColumn, mAbsoluteLastRow, mAbsoluteLastColumn);
        }

        /// <summary>
        /// The cell range represented by the reference range.
        /// </summary>
        public virtual SolmetorCellRange Range
        {
            get { return mRange; }
            set
            {
                if (mRange != value)
                {
                    // The field is assigned before the event is raised, so handlers reading Range
                    // get the new value. Assigning an equal range raises nothing.
                    mRange = value;
                    if (RangeChanged != null)
                        RangeChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Whether the range should be highlighted/emphasized in user
        /// interface displays.
        /// </summary>
        public virtual bool Highlight
        {
            get { return mHighlight; }
            set
            {
                if (mHighlight != value)
                {
                    // Only an actual change notifies, so repeated assignments of the same value
                    // cause no redraws.
                    mHighlight = value;
                    if (HighlightChanged != null)
                        HighlightChanged(this, EventArgs.Empty);
                }
            }
        }
        
        /// <summary>
        /// The color to render the range to in user interface displays.
        /// </summary>
        public virtual Color Color { get { return mColor; } }
        
        /// <summary>
        /// Whether the range is allowed to be resized by user
        /// interface methods.
        /// </summary>
        public virtual bool AllowResize
        {
            get { return mAllowResize; }
            // No event is raised here, so displays are not told when resizing permission changes.
            set { mAllowResize = value; }
        }

        /// <summary>
        /// Whether the starting row of the range is an absolute or relative reference.
        /// </summary>
        public virtual bool AbsoluteRow
        {
            get { return mAbsoluteRow; }
            set
            {
                if (mAbsoluteRow != value)
                {
                    // Each single absolute setter raises its own AbsoluteChanged. To change
                    // several flags at once, use SetAbsolute.
                    mAbsoluteRow = value;
                    if (AbsoluteChanged != null)
                        AbsoluteChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Whether the starting column of the range is an absolute or relative reference.
        /// </summary>
        public virtual bool AbsoluteColumn
        {
            get { return mAbsoluteColumn; }
            set
            {
                if (mAbsoluteColumn != value)
                {
                    mAbsoluteColumn = value;
                    if (AbsoluteChanged != null)
                        AbsoluteChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Whether the last row in the range is an absolute or relative reference.
        /// </summary>
        public virtual bool AbsoluteLastRow
        {
            get { return mAbsoluteLastRow; }
            set
            {
                if (mAbsoluteLastRow != value)
                {
                    mAbsoluteLastRow = value;
                    if (AbsoluteChanged != null)
                        AbsoluteChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Whether the last column in the range is an absolute or relative reference.
        /// </summary>
        public virtual bool AbsoluteLastColumn
        {
            get { return mAbsoluteLastColumn; }
            set
            {
                if (mAbsoluteLastColumn != value)
                {
                    mAbsoluteLastColumn = value;
                    if (AbsoluteChanged != null)
                        AbsoluteChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Mass set of absolute fields to reduce UI updating when many values are changing.
        /// </summary>
        /// <remarks>
        /// This will raise the <see cref="AbsoluteChanged"/> event once if any property changes.
        /// </remarks>
        /// <param name="absoluteColumn"></param>
        /// <param name="absoluteRow"></param>
        /// <param name="absoluteLastColumn"></param>
        /// <param name="absoluteLastRow"></param>
        public void SetAbsolute(bool absoluteColumn, bool absoluteRow, bool absoluteLastColumn, bool absoluteLastRow)
        {
            // Compares against the current values first, so a call that changes nothing raises no
            // event.
            if (absoluteColumn != AbsoluteColumn ||
                absoluteRow != AbsoluteRow ||
                absoluteLastColumn != AbsoluteLastColumn ||
                absoluteLastRow != AbsoluteLastRow)
            {
                // Writes the fields directly instead of through the properties. Going through the
                // properties could raise AbsoluteChanged up to four times for one update.
                mAbsoluteColumn = absoluteColumn;
                mAbsoluteRow = absoluteRow;
                mAbsoluteLastColumn = absoluteLastColumn;
                mAbsoluteLastRow = absoluteLastRow;

                // Raised after all four fields are written, so handlers always see a consistent
                // set of flags.
                if (AbsoluteChanged != null)
                    AbsoluteChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Retrieves a color from the pool, wrapping around for any index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns>A <see cref="Color"/> from the Color pool.</returns>
        public static Color GetRangeColor(int index)
        {
            // The index must be zero or more. C# % keeps the sign of the left operand, so a
            // negative index gives a negative position and throws. With the 13 colours, index 14
            // maps to 1 (DarkOrange) and index 26 maps back to 0 (Blue).
            return mColors[index % mColors.Length];
        }
    }
}
