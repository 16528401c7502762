using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Graphic;
using Cognex.InSight.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
    /// <summary>
    /// A cell which can contain a <see cref="CheckBox"/>.
    /// </summary>
    [Guid("92C81AAB-7ECE-45f4-9D44-A05624F38371")]
    [Serializable]
    public sealed class SolmetorCellCheckBox : SolmetorCell, ISolmetorCellText
    {
        private bool mChecked;
        private string mText = "";

        internal SolmetorCellCheckBox()
        {
        }

        internal SolmetorCellCheckBox(SolmetorCellCheckBox cell)
            : base(cell)
        {
            mChecked = cell.mChecked;
            mText = cell.mText;
        }

        /// <summary>
        /// Copies this <see cref="SolmetorCell"/> and returns the new copy as a <see cref="Object"/>.
        /// </summary>
        internal override object InternalClone()
        {
            return new SolmetorCellCheckBox(this);
        }

        /// <summary>
        /// Gets the check status represented by this cell.
        /// </summary>
        public bool Checked
        {
            get { return mChecked; }
        }

        /// <summary>
        /// Gets the text to display in the check box label.
        /// </summary>
        public override string Text
        {
            get { return mText; }
        }

        /// <summary>
        /// Returns the value of this check-box cell as a string.
        /// </summary>
        /// <returns>A string containing a serialized representation of the check-box value.</returns>
        public override string ToString()
        {
            string trueFalse;
            if (mChecked)
            {
                trueFalse = Resources.InSight.True;
            }
            else
            {
                trueFalse = Resources.InSight.False;
            }
            // The True and False words come from localized resources, so this string depends on
            // the UI culture. For example, with label "Enable" it gives "Enable: True".
            return mText + ": " + trueFalse;
        }

        /// <summary>
        /// Provides the logic to read this instance from an ISP packet.
        /// </summary>
        protected override void Read(IspReader br)
        {
            // Any non-zero word counts as checked, not only the value 1.
            if (br.ReadInt32() != 0)
            {
                mChecked = true;
            }
            else
            {
                mChecked = false;
            }
            br.ReadInt32();                 // Extraneous 4 bytes of data, text has additional buffer space
            mText = br.ReadLabel();
        }

        /// <summary>
        /// Gets a value indicating whether the cell is in edit mode or view mode.
        /// </summary>
        public override bool IsEditCell
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the data type of the cell.
        /// </summary>
        public override SolmetorCellDataType DataType
        {
            // A check box is reported as Integer, matching its 0/1 value on the wire rather than
            // its Text.
            get { return SolmetorCellDataType.Integer; }
        }

    }
}
