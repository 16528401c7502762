using System;

using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{

    /// <summary>
    /// Base class for all cells.  The base cell defines a 1D cell location.
    /// </summary>
    [System.Serializable, System.Runtime.InteropServices.GuidAttribute("1B176340-214B-4094-9F3D-8CE00079E46F")]
    public abstract class SolmetorCell : ICloneable
    {
        #region Protected methods

        /// <summary>
        /// Deserializes a cell from the table.
        /// </summary>
        protected abstract void Read(IspReader br);

        /// <summary>
        /// Each derived cell returns a copy of its own type, so ICloneable.Clone keeps the concrete
        /// type.
        /// </summary>
        abstract internal object InternalClone();

        #endregion

        #region Private members

        internal SolmetorCell()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="cell">The source cell.</param>
        internal SolmetorCell(SolmetorCell cell)
        {
            if (cell == null)
            {
                throw new ArgumentNullException("cell");
            }
            // Error string and OPC exposure are not copied, so a clone starts with an empty error
            // string and OPC exposure off.
            mLocation = cell.mLocation;
            mFlags = cell.mFlags;
            mCellState = cell.mCellState;
            mExpr = cell.mExpr;
            mSymbolicTag = cell.mSymbolicTag;
        }

        internal SolmetorCell(SolmetorCellLocation cell)
        {
            mLocation = cell;
        }

        internal SolmetorCell(SolmetorExpression expression)
        {
            mLocation = expression.Location;
            SetExpressionAndState(expression);
        }

        object ICloneable.Clone()
        {
            return InternalClone();
        }

        #endregion

        #region Public members

        /// <summary>
        /// Gets the error string associated with this result cell.
        /// </summary>
        public string ErrorString
        {
            get
            {
                return mErrorString;
            }
        }

        /// <summary>
        /// Indicates whether an error state is associated with this cell.  If the cell is in an error state,
        /// it will contain a non-null <see cref="ErrorString"/> that describes the error.
        /// </summary>
        public bool Error
        {
            get { return (mFlags & SolmetorCellFlags.ERROR) != 0; }
        }

        /// <summary>
        /// Indicates whether this cell is a control cell (Inspection, User, Action or Trigger).
        /// </summary>
        public bool Control
        {
            get { return (mFlags & SolmetorCellFlags.CONTROL) != 0; }
        }

        /// <summary>
        /// Indicates whether this cell is part of a configured result field.
        /// </summary>
        public bool HasChecksum
        {
            get { return (mFlags & SolmetorCellFlags.HASCHKSUM) != 0; }
        }

        /// <summary>
        /// Indicates whether this cell is hidden.
        /// </summary>
        public bool Hidden
        {
            // Hidden covers both licensed and unlicensed protection; TemporaryEdit leaves the
            // expression visible.
            get { return ProtectionState == SolmetorCellIPProtection.Licensed || ProtectionState == SolmetorCellIPProtection.Unlicensed; }
        }

        /// <summary>
        /// Returns a flag representing the IP protection state of this cell.
        /// </summary>
        /// <seealso cref="Hidden"/>
        public SolmetorCellIPProtection ProtectionState
        {
            get
            {
                // TEMPLICENSED together with HIDDEN yields Unlicensed; TEMPLICENSED alone yields
                // Licensed; HIDDEN alone yields TemporaryEdit.
                if ((mFlags & SolmetorCellFlags.TEMPLICENSED) != 0)
                {
                    if ((mFlags & SolmetorCellFlags.HIDDEN) != 0)
                    {
                        return SolmetorCellIPProtection.Unlicensed;
                    }
                    else
                    {
                        return SolmetorCellIPProtection.Licensed;
                    }
                }
                else
                {
                    if ((mFlags & SolmetorCellFlags.HIDDEN) != 0)
                    {
                        return SolmetorCellIPProtection.TemporaryEdit;
                    }
                    else
                    {
                        return SolmetorCellIPProtection.None;
                    }
                }
            }
        }

        /// <summary>
        /// Indicate whether this cell is enabled.  <see languageword="False"/> indicates
        /// the cell is disabled and the cell may contain invalid data.
        /// </summary>
        public bool Enabled
        {
            get { return (mFlags & SolmetorCellFlags.DISABLED) == 0; }
        }

        /// <summary>
        /// Returns a flag representing the location of this cell and whether its a top- or bottom-level cell.
        /// </summary>
        /// <seealso cref="SolmetorCell.Location"/>
        /// <seealso cref="SolmetorCellGroupId"/>
        public SolmetorCellLocation Location
        {
            get { return mLocation; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal string GetExpression()
        {
            return mExpr;
        }

        /// <summary>
        /// Returns a string containing the expression in this cell.
        /// </summary>
        public string Expression
        {
            // Hidden cells never expose their expression; a placeholder is returned instead.
            get { return (Hidden) ? Cognex.InSight.Internal.Resources.Strings.NL("***") : GetExpression(); }
        }

        /// <summary>
        /// Gets the symbolic tag for this cell, if any.
        /// </summary>
        public string SymbolicTag
        {
            get { return mSymbolicTag; }
        }

        /// <summary>
        /// Gets the OPC tag for the cell, or <see languageword="null"/> (<see langword="Nothing"/> in Visual Basic)
        /// if the cell is not exposed to OPC.
        /// </summary>
        public string OpcTag
        {
            get
            {
                // A symbolic tag only counts as an OPC tag when the cell was marked as exposed to
                // OPC.
                if (!mExposeToOpc)
                {
                    return null;
                }

                return mSymbolicTag;
            }
        }

        /// <summary>
        /// Gets an string representation of the cell state
        /// associated with this cell, or an empty string.
        /// </summary>
        public virtual string Text
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets a reference to another cell representing the cell state.
        /// </summary>
        public string CellStateReference
        {
            get
            {
                // The values "0", "1" and empty denote a fixed state rather than a reference to
                // another cell, so they give null.
                return mCellState == "0" || mCellState == "1" || mCellState == string.Empty ? null : mCellState;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this cell has the ability to sync its value with the GUI.
        /// Eg. cell.var1 and cell.edit1 cells
        /// </summary>
        public virtual bool IsEditCell
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether this cell supports authorization.
        /// </summary>
        public virtual bool SupportsAuthorization
        {
            get { return false; }
        }

        /// <summary>
        /// Returns the type of the data in the cell.
        /// </summary>
        public virtual SolmetorCellDataType DataType
        {
            get
            {
                // Derived cells that have a data type must override this; the base throws.
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Returns a flag representing the properties of the specified cell.
        /// </summary>
        public SolmetorCellProperty Properties
        {
            get { return GetCellProperties(mFlags); }
        }

        /// <summary>
        /// Returns a flag representing the properties of the specified cell flags.
        /// </summary>
        public static SolmetorCellProperty GetCellProperties(Cognex.InSight.Internal.SolmetorCellFlags cellFlags)
        {
            // Only the lowest flag bit maps onto SolmetorCellProperty; all other flag bits are dropped.
            return (SolmetorCellProperty)(((int)cellFlags) & 1);
        }

        /// <summary>
        /// Returns a friendly string describing the data type of this cell.
        /// </summary>
        public string DataTypeString
        {
            get { return GetDataTypeString(DataType); }
        }

        /// <summary>
        /// Returns a friendly string describing the specified cell data type.
        /// </summary>
        public static string GetDataTypeString(SolmetorCellDataType dataType)
        {
            // Data types without a case here give an empty string.
            string str = string.Empty;

            switch (dataType)
            {
                case SolmetorCellDataType.Integer: str = Cognex.InSight.Internal.Resources.Strings.Integer(); break;
                case SolmetorCellDataType.FloatingPoint: str = Cognex.InSight.Internal.Resources.Strings.FloatingPoint(); break;
                case SolmetorCellDataType.String: str = Cognex.InSight.Internal.Resources.Strings.String(); break;
                case SolmetorCellDataType.Action: str = Cognex.InSight.Internal.Resources.Strings.Action(); break;
                case SolmetorCellDataType.Chart: str = Cognex.InSight.Internal.Resources.Strings.Chart(); break;
            }

            return str;
        }

        #endregion

        public override int GetHashCode()
        {
            // The hash depends only on location, so cells at the same location share a hash
            // bucket.
            return mLocation.GetHashCode();
        }

        internal void InitBinary(SolmetorCellFlags flags, SolmetorCellLocation location, IspReader br)
        {
            // Flags must be set before Read because derived readers branch on Control and
            // HasChecksum.
            this.mFlags = flags;
            this.mLocation = location;
            Read(br);
        }

        internal void SetExpressionAndState(SolmetorExpression expr)
        {
            this.mExpr = expr.Expression;
            this.mCellState = expr.CellState;
            // The DISABLED flag is only changed when the expression is empty: a cell state with no
            // expression marks it disabled, and neither clears it.
            if (this.mExpr.Length == 0)
            {
                if (this.mCellState.Length > 0)
                {
                    this.mFlags |= SolmetorCellFlags.DISABLED;
                }
                else
                {
                    this.mFlags &= ~SolmetorCellFlags.DISABLED;
                }
            }
        }

        internal void SetErrorString(string errorString)
        {
            this.mErrorString = errorString;
        }

        internal void SetSymbolicTag(string tagName, bool exposeToOpc)
        {
            this.mSymbolicTag = tagName;
            this.mExposeToOpc = exposeToOpc;
        }

        /// <summary>
        /// (-1, -1) marks a cell that has no location assigned yet.
        /// </summary>
        private SolmetorCellLocation mLocation = new SolmetorCellLocation(-1, -1);

        private string mCellState = String.Empty;
        private string mExpr = String.Empty;
        private string mErrorString = String.Empty;

        internal string CellState
        {
            get
            {
                return mCellState;
            }
        }

        internal bool ExposeToOpc
        {
            get
            {
                return mExposeToOpc;
            }
        }

        protected internal SolmetorCellFlags Flags
        {
            get
            {
                return mFlags;
            }
        }

        private SolmetorCellFlags mFlags = 0;
        private string mSymbolicTag;

        private bool mExposeToOpc = false;

        internal virtual SolmetorAuthorizedValue ReadAuthorizedValue(IspReader br)
        {
            return null;
        }
    }
}
