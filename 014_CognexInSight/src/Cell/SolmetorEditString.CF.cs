using System;
using System.Runtime.InteropServices;

using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
    /// <summary>
    /// Represents a spreadsheet cell that lets users input a string.
    /// </summary>
    [Serializable()]
    [Guid("8B5C6C1E-58D7-40e6-9ADE-4791DE6E922B")]
    public sealed class SolmetorCellEditString : SolmetorCell
    {
        private Int32 mMaxChars = 0;
        private string mText = "";

        internal SolmetorCellEditString() : base()
        {
        }

        internal SolmetorCellEditString(SolmetorCellEditString cell) : base(cell)
        {
          mMaxChars = cell.mMaxChars;
          mText = cell.mText;
        }

        internal override object InternalClone()
        {
            return new SolmetorCellEditString(this);
        }

        /// <summary>
        /// Returns the string representation of the value of the cell.
        /// </summary>
        public override string Text
        {
            get { return mText; }
        }

        /// <summary>
        /// Maximum length of the input string.
        /// </summary>
        public int MaxChars
        {
            get { return mMaxChars; }
        }

        /// <summary>
        /// Password
        /// </summary>
        public bool IsPassword
        {
            get { return ((Properties & SolmetorCellProperty.EditPassword) != 0); }
        }

        /// <summary>
        /// Returns a string representation of the value of the cell.
        /// </summary>
        /// <returns>A string representing the value of the cell.</returns>
        public override string ToString()
        {
            return mText;
        }

        /// <summary>
        /// This cell reads no base header, unlike the edit graphics. The password word is skipped
        /// here, and IsPassword comes from Properties instead. The label is always read, with no
        /// length guard in front of it.
        /// </summary>
        protected override void Read(IspReader br)
        {
          mMaxChars = br.ReadInt32();
          br.ReadInt32(); // is password

          mText = br.ReadLabel();
        }

        /// <summary>
        /// The authorized value falls back to the current text when fewer than 8 bytes remain, or
        /// when the name length is outside 1..255.
        /// </summary>
        internal override SolmetorAuthorizedValue ReadAuthorizedValue(IspReader br)
		{
			br.ReadPadding();

			string text = mText;
			int remainingDataSize = (int)(br.BaseStream.Length - br.BaseStream.Position);

			if (remainingDataSize >= 2 * sizeof(int))
			{
				// Read the authorized value
				int nameDataLength = br.ReadInt32();
				if (0 < nameDataLength && nameDataLength < 256)
				{
					text = br.ReadLabel(); 
				}
			}
			return new SolmetorAuthorizedValue(this.Location, text);
        }

        public override bool IsEditCell
		{
			get { return true; }
		}

		/// <summary>
		/// Password cells never take part in authorization.
		/// </summary>
		public override bool SupportsAuthorization
		{
			get { return !this.IsPassword; }
		}

		public override SolmetorCellDataType DataType
		{
			get { return SolmetorCellDataType.String; }
		}
    }
}
