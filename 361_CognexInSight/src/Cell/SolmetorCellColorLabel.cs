using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Cognex.InSight.Graphic;
using Cognex.InSight.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
    /// <summary>
    /// A cell which holds a color label.
    /// </summary>
    [Guid("CE5BA849-67DA-4127-81AB-25D49C5A70ED")]
    [Serializable]
    public sealed class SolmetorCellColorLabel : SolmetorCell, ISolmetorCellText
    {
        private int mForeColor;
        private int mBackColor;
        private string mText = "";

        internal SolmetorCellColorLabel() { }
        internal SolmetorCellColorLabel(SolmetorCellColorLabel cell)
            : base(cell)
        {
            mForeColor = cell.mForeColor;
            mBackColor = cell.mBackColor;
            mText = cell.mText;
        }

        /// <summary>
        /// Copies this <see cref="SolmetorCell"/> and returns the new copy as a <see cref="Object"/>.
        /// </summary>
        internal override object InternalClone()
        {
            return new SolmetorCellColorLabel(this);
        }

        /// <summary>
        /// The foreground color of a color label.
        /// </summary>
        [ComVisible(false)]
        public Color ForeColor
        {
            // The device sends colours as its own 16-bit codes, and these are mapped to ARGB only
            // when read, not stored converted.
            get { return SolmetorColorHelper.InSightToARGB(mForeColor);  }
        }

        /// <summary>
        /// The foreground color of a color label.
        /// </summary>
        public int ForeColorAsRgb
        {
            // The OLE form is BGR-ordered and ignores alpha, so it is not the same integer as
            // Color.ToArgb.
            get { return ColorTranslator.ToOle(ForeColor); }
        }

        /// <summary>
        /// The background color of a color label.
        /// </summary>
        [ComVisible(false)]
        public Color BackColor
        {
            get { return SolmetorColorHelper.InSightToARGB(mBackColor); }
        }

        /// <summary>
        /// The background color of a color label.
        /// </summary>
        public int BackColorAsRgb
        {
            get { return ColorTranslator.ToOle(BackColor); }
        }

        /// <summary>
        /// Returns the text to display for this spreadsheet cell.
        /// </summary>
        public override string Text
        {
            get { return mText; }
        }

        public override string ToString()
        {
            return mText;
        }

        /// <summary>
        /// Provides the logic to read this instance from an ISP packet.
        /// </summary>
        protected override void Read(IspReader br)
        {
            // Each colour is a 16-bit value on the wire, widened to int.
            mForeColor = br.ReadInt16();
            mBackColor = br.ReadInt16();
            br.ReadInt32();                // Extraneous 4 bytes of data, text has additional buffer space
            mText = br.ReadLabel();
        }

        /// <summary>
        /// Gets the data type of the cell.
        /// </summary>
        public override SolmetorCellDataType DataType
        {
            // A colour label is reported as String because its only value is the text.
            get { return SolmetorCellDataType.String; }
        }
    }
}
