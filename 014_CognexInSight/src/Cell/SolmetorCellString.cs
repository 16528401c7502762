/*
 * Decodes string result cells from the binary cell table and exposes the first string as Text.
 * Control cells carry a second string, the control function name. A cell whose function is
 * "Authorize" is cloned as SolmetorCellAuthorize, which differs only in reporting itself as an
 * edit cell. Read depends on Control and HasChecksum, which come from the flags the base class
 * stores before it calls Read.
 */
using System;

using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
    /// <summary>
    /// Represents a string result cell.
    /// </summary>
    [Serializable, System.Runtime.InteropServices.GuidAttribute("2214D5D2-0A3D-4800-9475-5F5D0AF91F9A")]
    public class SolmetorCellString : SolmetorCell
    {
        internal SolmetorCellString() { }

        internal SolmetorCellString(SolmetorCellString cell)
            : base(cell)
        {
            // Only the array reference is assigned, so the clone and the source hold the same
            // string array.
            this.mStrings = cell.mStrings;
            this.mChecksum = cell.mChecksum;
        }

        internal SolmetorCellString(SolmetorCellLocation location)
            : base(location)
        {
            
        }

        internal override object InternalClone()
        {
            // Authorize control cells are cloned as SolmetorCellAuthorize so the copy keeps edit
            // support.
            if (this.Control && this.ControlFunction == "Authorize")
            {
                return new SolmetorCellAuthorize(this);
            }

            return new SolmetorCellString(this);
        }

        public override string Text
        {
            // mStrings stays null until Read runs or a copy constructor assigns it, so an unread
            // cell yields an empty string.
            get { return (this.mStrings == null) ? string.Empty : this.mStrings[0]; }
        }

        public string ControlFunction
        {
            get { return (!this.Control) ? string.Empty : ((this.mStrings == null) ? string.Empty : this.mStrings[1]); }
        }

        public int Checksum
        {
            get { return mChecksum; }
        }

        /// <summary>
        /// Returns the underlying string from this cell.
        /// </summary>
        /// <returns>A string.</returns>
        public override string ToString()
        {
            return Text;
        }

        protected override void Read(IspReader br)
        {
            // The array size follows the Control flag, so index 1, used by ControlFunction, exists
            // only for control cells.
            mStrings = new string[Control ? 2 : 1];

            int stringLength = br.ReadInt32();
            mStrings[0] = br.ReadLabel();

            int chkskip = 0;
            if (Control)
            {
                // The first string of a control cell sits in a 32-byte field, and the bytes left
                // over from its length are skipped. A length of 20 skips 12 bytes, while a length
                // of 32 or more skips nothing.
                int chkskip1 = 32 - stringLength;
                if (chkskip1 > 0)
                {
                    br.ReadBytes(chkskip1);
                }
                int stringLength2 = br.ReadInt32();
                mStrings[1] = br.ReadLabel();
                // The padding before the checksum rounds up to 4 bytes. Length 5 gives 3, but a
                // length that is already a multiple of 4, such as 8, gives 4, not 0.
                chkskip = 4 - (stringLength2 % 4);
            }
            else
            {
                chkskip = 4 - (stringLength % 4);
            }

            // Without the checksum flag the padding is never consumed and Checksum stays 0.
            if (HasChecksum)
            {
                br.ReadBytes(chkskip);
                mChecksum = br.ReadInt32();
            }
        }

        public override SolmetorCellDataType DataType
        {
            get { return SolmetorCellDataType.String; }
        }

        private string[] mStrings;
        private int mChecksum;
    }

    /// <summary>
    /// Represents an authorization control cell.
    /// </summary>
    [Serializable, System.Runtime.InteropServices.GuidAttribute("DE22BD88-C4DE-4700-959D-E2E6861EDF3A")]
    public class SolmetorCellAuthorize : SolmetorCellString
    {
        public SolmetorCellAuthorize(SolmetorCellString cell)
            : base(cell)
        {
        }

        internal override object InternalClone()
        {
            return new SolmetorCellAuthorize(this);
        }

        public override bool IsEditCell
        {
            get { return true; }
        }
    }
}
