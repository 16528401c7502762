/*
 * Holds the text result of an action cell whose data type reads as Action and which reports itself
 * as an edit cell. Read skips a leading 32-bit value and keeps the label that follows. The copy
 * constructor and InternalClone carry that text into clones along with the base cell state.
 */
using System;

using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
    /// <summary>
    /// Represents the Ocr Max Autotune action cell result.
    /// </summary>
    [Serializable, System.Runtime.InteropServices.GuidAttribute("D2C920E7-72FF-491A-97CA-2F4201F72F2C")]
    public sealed class SolmetorCellOcrMaxAutoTune : SolmetorCell
    {
        internal SolmetorCellOcrMaxAutoTune()
        {
        }

        internal SolmetorCellOcrMaxAutoTune(SolmetorCellOcrMaxAutoTune cell)
            : base(cell)
        {
            this.mText = cell.Text;
        }

        internal override object InternalClone()
        {
            return new SolmetorCellOcrMaxAutoTune(this);
        }

        protected override void Read(IspReader br)
        {
            // The integer is read and discarded so the reader sits at the label; only the label is
            // kept.
            br.ReadInt32();
            this.mText = br.ReadLabel();
        }

        public override string ToString()
        {
            return mText;
        }

        public override string Text
        {
            get { return mText; }
        }

        public override bool IsEditCell
        {
            get { return true; }
        }

        public override SolmetorCellDataType DataType
        {
            get { return SolmetorCellDataType.Action; }
        }

        private string mText = string.Empty;
    }
}
