using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Graphic;
using Cognex.InSight.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
    /// <summary>
    /// A cell which can hold an edit box.
    /// </summary>
    [Guid("8B5C6C1E-58D7-40e6-9ADE-4791DE6E922B")]
    [Serializable]
    public sealed class SolmetorCellEditString : SolmetorCell
    {
        private int mMaxChars;
        private string mText = "";

        internal SolmetorCellEditString()
        {
        }

        internal SolmetorCellEditString(SolmetorCellEditString cell)
            : base(cell)
        {
            mMaxChars = cell.mMaxChars;
            mText = cell.mText;
        }

        /// <summary>
        /// Copies this <see cref="SolmetorCell"/> and returns the new copy as a <see cref="Object"/>.
        /// </summary>
        internal override object InternalClone()
        {
            return new SolmetorCellEditString(this);
        }

        /// <summary>
        /// Gets the text to display for this spreadsheet cell.
        /// </summary>
        /// <remarks>
        /// For password cells, the plain text is returned by this
        /// property.
        /// </remarks>
        public override string Text
        {
            get { return mText; }
        }

        /// <summary>
        /// Gets the maximum length of the string which this cell may hold.
        /// </summary>
        public int MaxChars
        {
            get { return mMaxChars; }
        }

        /// <summary>
        /// Indicates if this edit box cell is a password cell.
        /// </summary>
        public bool IsPassword
        {
            // Password status comes from the cell's property flags, not from anything read in this
            // class.
            get { return (Properties & SolmetorCellProperty.EditPassword) != 0; }
        }

        /// <summary>
        /// Returns the text contained within the edit box.
        /// </summary>
        /// <returns>A string containing the edit box text.</returns>
        public override string ToString()
        {
            return mText;
        }

        /// <summary>
        /// Provides the logic to read this instance from an ISP packet.
        /// </summary>
        protected override void Read(IspReader br)
        {
            mMaxChars = br.ReadInt32();
            // The length is read as a 32-bit value only to move past it; the label bounds itself.
            int textLength = br.ReadInt32();    // Specified as 32 bit instead of 16 due to endianness.
            mText = br.ReadLabel();
        }

        internal override SolmetorAuthorizedValue ReadAuthorizedValue(IspReader br)
        {
            // Default to existing value in case nothing is provided in remainder of message.
            br.ReadPadding();   // extra bytes in the AcqFifo are undefined
            string text = mText;

            // Old data formats may not have the value populated.
            int available = (int)(br.BaseStream.Length - br.BaseStream.Position);
            if (available >= 8)
            {
                int len = br.ReadInt32();
                // Sanity check that requires length to be positive and smaller than maximum InSight string.
                if (len > 0 && len < 256)
                {
                    text = br.ReadLabel();
                }
            }

            return new SolmetorAuthorizedValue(Location, text);
        }

        /// <summary>
        /// Gets a value indicating whether the cell is in edit mode or view mode.
        /// </summary>
        public override bool IsEditCell
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether the cell's value may be externally authorized.
        /// </summary>
        public override bool SupportsAuthorization
        {
            // Password cells never take part in authorization, so their plain text is not sent out
            // through this path.
            get { return !IsPassword; }
        }

        /// <summary>
        /// Gets the data type of the cell.
        /// </summary>
        public override SolmetorCellDataType DataType
        {
            get { return SolmetorCellDataType.String; }
        }
    }
}
