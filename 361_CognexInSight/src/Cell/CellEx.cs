using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace Cognex.InSight.Cell
{
    /// <summary>Represents a multi-status cell in an InSight spreadsheet.</summary>
    [Serializable, Guid("1710EA30-6DA2-46cb-B2BA-0852598487EB")]
    public sealed class SolmetorCellMultiStatus : SolmetorCell
    {
        internal SolmetorCellMultiStatus()
        {
        }

        internal SolmetorCellMultiStatus(SolmetorCellMultiStatus cell)
            : base(cell)
        {
            mValue = cell.mValue;
            mStartBit = cell.mStartBit;
            mNumBits = cell.mNumBits;
            mReverseOrder = cell.mReverseOrder;
            mColor0 = cell.mColor0;
            mColor1 = cell.mColor1;
        }

        internal SolmetorCellMultiStatus(SolmetorCellLocation cell, int val)
            : base(cell)
        {
            mValue = val;
        }

        internal override object InternalClone()
        {
            return new SolmetorCellMultiStatus(this);
        }

        /// <summary>Gets the value of the multi-status.</summary>
        public int Value { get { return mValue; } }

        /// <summary>Gets the first bit position of the multi-status.</summary>
        public int StartBit { get { return mStartBit; } }

        /// <summary>Gets the number of bits in the multi-status.</summary>
        public int NumBits { get { return mNumBits; } }

        /// <summary>Determines ordering of bits.</summary>
        /// <value><see langword="true"/> for "0000 0111", and <see langword="false"/> for "1110 0000".</value>
        public bool ReverseOrder { get { return mReverseOrder; } }

        /// <summary>
        /// Gets the color of bits set to 0 in image or on screen (System.Drawing.Color only).
        /// </summary>
        [ComVisible(false)]
        public Color Color0 { get { return Internal.SolmetorColorHelper.InSightToARGB(mColor0); } }

        /// <summary>
        /// Gets the color of bits set to 0 in image or on screen.
        /// </summary>
        public int Color0AsRgb { get { return ColorTranslator.ToOle(Color0); } }

        /// <summary>
        /// Gets the color of bits set to 1 in image or on screen (System.Drawing.Color only).
        /// </summary>
        [ComVisible(false)]
        public Color Color1 { get { return Internal.SolmetorColorHelper.InSightToARGB(mColor1); } }

        /// <summary>
        /// Gets the color of bits set to 1 in image or on screen.
        /// </summary>
        public int Color1AsRgb { get { return ColorTranslator.ToOle(Color1); } }

        /// <summary>Returns a text representation of this cell.</summary>
        /// <returns>A text representation of this cell.</returns>
        public override string ToString()
        {
            var sb = new System.Text.StringBuilder(16);
            // Bit positions start at mStartBit, so with StartBit 2 and NumBits 3 the bits tested
            // are 4, 8 and 16. A StartBit of 32 or more wraps, because C# masks an int shift count
            // to its low five bits.
            int checkBit = 1 << mStartBit;
            if (mReverseOrder)
            {
                for (int i = 0; i < mNumBits; i++, checkBit <<= 1)
                {
                    if ((mValue & checkBit) != 0) sb.Append("1");
                    else sb.Append("0");
                }
            }
            else
            {
                // Inserting at the front puts the lowest tested bit last, so Value 6 with StartBit
                // 1 and NumBits 2 prints "11", and Value 2 prints "01". The reverse branch above
                // appends, putting that bit first ("10").
                for (int i = 0; i < mNumBits; i++, checkBit <<= 1)
                {
                    if ((mValue & checkBit) != 0) sb.Insert(0, "1");
                    else sb.Insert(0, "0");
                }

            }
            return "MultiStatus: " + sb.ToString();
        }

        /// <exclude/>
        protected override void Read(Internal.IspReader br)
        {
            mValue = br.ReadInt32();
            mStartBit = br.ReadByte();
            mNumBits = br.ReadByte();
            // Any nonzero int16 counts as reverse order, not just 1.
            if (br.ReadInt16() != 0) mReverseOrder = true;
            else mReverseOrder = false;
            // Colors arrive as 16-bit values and are widened here. They stay in the camera's
            // format until SolmetorColorHelper converts them in the Color0 and Color1 getters.
            mColor0 = (int)br.ReadInt16();
            mColor1 = (int)br.ReadInt16();
        }

        /// <exclude/>
        public override SolmetorCellDataType DataType { get { return SolmetorCellDataType.Integer; } }

        private int mValue;
        private int mStartBit;
        private int mNumBits;
        private bool mReverseOrder;
        private int mColor0;
        private int mColor1;
    }

    /// <summary>Represents a select cell in an InSight spreadsheet.</summary>
    [Serializable, Guid("3395D44C-901C-41ab-AA07-F3B8BC2AEC24")]
    public sealed class SolmetorCellSelect : SolmetorCell
    {
        internal SolmetorCellSelect()
        {
        }

        internal SolmetorCellSelect(SolmetorCellSelect cell)
            : base(cell)
        {
            mIndex = cell.mIndex;
            mText = cell.mText;
        }

        internal override object InternalClone()
        {
            return new SolmetorCellSelect(this);
        }

        /// <summary>
        /// Gets the index of the cell.
        /// </summary>
        /// <remarks>
        /// When the cell is a combo box, the index is position in the list of items. The first
        /// item corresponds to an index of 0.  When the cell is a button, the index is the
        /// position of the button, counting from left to right, with the first position
        /// corresponding to an index of 0.
        /// </remarks>
        public int Index { get { return mIndex; } }

        /// <summary>Gets the text of the cell.</summary>
        public override string Text { get { return mText; } }

        /// <summary>Returns a text representation of this cell.</summary>
        /// <returns>A text representation of this cell.</returns>
        public override string ToString()
        {
            return mText;
        }

        /// <exclude/>
        protected override void Read(Internal.IspReader br)
        {
            mIndex = br.ReadInt32();
            br.ReadInt32(); // checksum
            mText = br.ReadLabel();
        }

        /// <exclude/>
        public override bool IsEditCell { get { return true; } }

        /// <exclude/>
        public override SolmetorCellDataType DataType { get { return SolmetorCellDataType.Action; } }

        private int mIndex;
        private string mText = "";
    }

    /// <summary>Represents a status cell in an InSight spreadsheet.</summary>
    [Serializable, Guid("7EF17819-517E-450b-A4BE-BCA3C39C90B8")]
    public sealed class SolmetorCellStatus : SolmetorCell
    {
        internal SolmetorCellStatus()
        {
        }

        internal SolmetorCellStatus(SolmetorCellStatus cell)
            : base(cell)
        {
            mValue = cell.mValue;
            mText = cell.mText;
        }

        internal SolmetorCellStatus(SolmetorCellLocation cell, int val)
            : base(cell)
        {
            mValue = val;
        }

        internal override object InternalClone()
        {
            return new SolmetorCellStatus(this);
        }

        /// <summary>Gets the value of the status.</summary>
        public int Value { get { return mValue; } }

        /// <summary>Gets the text of the status.</summary>
        public override string Text { get { return mText; } }

        /// <summary>Returns a text representation of this cell.</summary>
        /// <returns>A text representation of this cell.</returns>
        public override string ToString()
        {
            return "Status: " + mValue;
        }

        /// <exclude/>
        protected override void Read(Internal.IspReader br)
        {
            mValue = br.ReadInt32();
            br.ReadInt32(); // checksum
            mText = br.ReadLabel();
        }

        /// <exclude/>
        public override SolmetorCellDataType DataType { get { return SolmetorCellDataType.Integer; } }

        private int mValue;
        private string mText = "";
    }

    /// <summary>Represents a status light cell in an InSight spreadsheet.</summary>
    [Serializable, Guid("3B80E64F-A576-4efa-AD55-60B4583CFB40")]
    public sealed class SolmetorCellStatusLight : SolmetorCell
    {
        internal SolmetorCellStatusLight()
        {
        }

        internal SolmetorCellStatusLight(SolmetorCellStatusLight cell)
            : base(cell)
        {
            mValue = cell.mValue;
            mColor = cell.mColor;
            mText = cell.mText;
        }

        /// <exclude/>
        internal override object InternalClone()
        {
            return new SolmetorCellStatusLight(this);
        }

        /// <summary>Gets the value of the status.</summary>
        public int Value { get { return mValue; } }

        /// <summary>Gets the color of the status (System.Drawing.Color only).</summary>
        [ComVisible(false)]
        public Color Color { get { return Internal.SolmetorColorHelper.InSightToARGB(mColor); } }

        /// <summary>Gets the color of the status.</summary>
        public int ColorAsRgb { get { return ColorTranslator.ToOle(Color); } }

        /// <summary>Gets the text of the status.</summary>
        public override string Text { get { return mText; } }

        /// <summary>Returns a text representation of this cell.</summary>
        /// <returns>A text representation of this cell.</returns>
        public override string ToString()
        {
            return "StatusLight: " + mValue;
        }

        /// <exclude/>
        protected override void Read(Internal.IspReader br)
        {
            mValue = br.ReadInt32();
            mColor = br.ReadInt32();
            br.ReadInt32(); // checksum
            mText = br.ReadLabel();
        }

        /// <exclude/>
        public override SolmetorCellDataType DataType { get { return SolmetorCellDataType.Integer; } }

        private int mValue;
        private int mColor;
        private string mText = "";
    }

    /// <summary>
    /// Represents a string cell in an InSight spreadsheet--a cell with a graypane.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This class contains the static information about the cell. To access
    /// current information about the cell, subscribe to the SolmetorCommandScope 
    /// CellChange event or 
    /// call the SolmetorCommandScope.GetCellChanges method.
    /// </para>
    /// <para>
    /// Instances of classes in the Cognex.InSight.Cell namespace all derive from the SolmetorCell 
    /// class. The reason for this is that when receiving cell updates, the network protocol 
    /// simply indicates that the cell has changed and its new value rather that providing 
    /// strongly typed information about whether the cell is a control, button, etc. 
    /// To a certain extent, this is reflective of the same architecture in InSight itself. 
    /// To avoid exposing this awkward design, SolmetorCellString, SolmetorCellStatus, 
    /// SolmetorCellStatusLight, SolmetorCellMultiStatus, SolmetorCellSelect, and SolmetorCellWizard
    /// all derive from the same base SolmetorCell class for ease of programming.
    /// </para>
    /// </remarks>
    [Serializable, Guid("2214D5D2-0A3D-4800-9475-5F5D0AF91F9A")]
    public class SolmetorCellString : SolmetorCell, ISolmetorCellText
    {
        internal SolmetorCellString()
        {
        }

        internal SolmetorCellString(SolmetorCellString cell)
            : base(cell)
        {
            // The clone shares the mData array and its byte buffers with the source rather than
            // copying them.
            mData = cell.mData;
            mLanguage = cell.mLanguage;
            mText = cell.mText;
        }

        internal SolmetorCellString(SolmetorCellLocation location)
            : base(location)
        {
            // A location-only cell starts with an empty text buffer, so Text and AsciiText return
            // an empty string instead of throwing.
            mData = new object[1];
            mData[0] = new byte[0];
        }

        /// <summary>
        /// A control cell whose function is "Authorize" clones into SolmetorCellAuthorize, so a cloned
        /// cell keeps the authorize type.
        /// </summary>
        internal override object InternalClone()
        {
            if (Control && ControlFunction == "Authorize")
            {
                return new SolmetorCellAuthorize(this);
            }

            return new SolmetorCellString(this);
        }

        /// <summary>
        /// (Depracated) Gets a Unicode representation of the text 
        /// in the string cell.
        /// </summary>
        public override string Text
        {
            get
            {
                // The decoded text is cached on first access. Later changes to the buffer or
                // language are not reflected until mText is reset.
                if (mText == null)
                {
                    byte[] bytes = (byte[])mData[TextIndex];
                    int end = 0;
                    while (end < bytes.Length && bytes[end] != 0) ++end; // strlen
                    if (end == 0)
                        mText  = string.Empty;
                    else
                        mText = Internal.IspEncoding.GetEncoding(mLanguage).GetString(bytes, 0, end);
                }
                return mText;
            }
        }

        /// <summary>Gets the text of the string cell encoded using the character set of the string cell.</summary>
        /// <remarks>The <see cref="SolmetorCellAuthorize"/> authorization ID will include the password.</remarks>
        public string AsciiText
        {
            get
            {
                // Unlike Text, this decodes as ASCII regardless of mLanguage and is not cached.
                byte[] bytes = (byte[])mData[TextIndex];
                int end = 0;
                while (end < bytes.Length && bytes[end] != 0) ++end; // strlen
                return System.Text.Encoding.ASCII.GetString(bytes, 0, end);
            }
        }
        public byte[] GetRawBytes()
        {
            return (byte[])mData[TextIndex];
        }

        /// <summary>Gets the control function, if any, associated with the cell.</summary>
        /// <remarks>
        /// Even in cases where the only operation is to evaluate the string cell, it is 
        /// recommended that this field be checked to distinguish whether the string cell has a
        /// ControlFunction or whether it references another cell.
        /// </remarks>
        public string ControlFunction { get { return (!Control || mData[ControlFunctionIndex] == null) ? string.Empty : (string)mData[ControlFunctionIndex]; } }

        /// <summary>Gets the checksum value associated with the cell.</summary>
        public int Checksum { get { return mData.Length > ChecksumIndex ? (int)mData[ChecksumIndex] : 0; } }

        /// <summary>Returns a text representation of this cell.</summary>
        /// <returns>A text representation of this cell.</returns>
        public override string ToString()
        {
            return Text;
        }

        /// <exclude/>
        protected override void Read(Internal.IspReader br)
        {
            // The array length depends on the flags: 1 for plain text, 2 with a control function,
            // 3 whenever a checksum is present, which also leaves slot 1 null for non-control
            // cells.
            int n = Control ? ControlFunctionIndex + 1 : TextIndex + 1;
            if (HasChecksum) n = ChecksumIndex + 1;
            mData = new object[n];
            int maxLen = br.ReadInt32();
            // A length of 0 reads no text bytes and stores a one-byte zero buffer, which
            // decodes as empty.
            if (maxLen <= 0)
                mData[TextIndex] = new byte[1];
            else
                mData[TextIndex] = br.ReadBytes(maxLen);

            mLanguage = br.Language;
            int byte_align = 0;
            if (Control)
            {
                // Control strings occupy a fixed 32-byte field, so any unused part after maxLen is
                // skipped before the control type. For example, maxLen 20 skips 12 bytes.
                int n1 = 32 - maxLen;   // InSight defines maximum string length of 32 characters.
                if (n1 > 0)
                    br.ReadBytes(n1);
                int cntrl_type = br.ReadInt32();
                mData[ControlFunctionIndex] = br.ReadLabel();
                // The padding before the checksum is derived from the control type word. For
                // example, cntrl_type 6 gives 2 bytes, and a multiple of 4 gives a full 4 rather
                // than 0.
                byte_align = 4 - (cntrl_type % 4);
            }
            else
            {
                // For example, maxLen 10 gives 2 padding bytes and maxLen 12 gives 4. The padding
                // is consumed only when a checksum follows.
                byte_align = 4 - (maxLen % 4);
            }
            if (HasChecksum)
            {
                br.ReadBytes(byte_align);
                mData[ChecksumIndex] = br.ReadInt32();
            }
        }

        /// <exclude/>
        public override SolmetorCellDataType DataType { get { return SolmetorCellDataType.String; } }

        /// <summary>
        /// Slot positions in mData. Read, Text, ControlFunction and Checksum all depend on these
        /// staying in step.
        /// </summary>
        private const int TextIndex = 0;
        private const int ControlFunctionIndex = 1;
        private const int ChecksumIndex = 2;

        private object[] mData;
        private SolmetorInSightLanguage mLanguage;
        private string mText;
    }

    /// <summary>
    /// Represents a wizard cell in an InSight spreadsheet.
    /// </summary>
    /// <remarks>
    /// To display equivalent UI for the wizard, for i from 0 to NumDialogs - 1, call the
    /// SolmetorCommandScope.GetWizardPage method with PageIndex equal to i. That command will return 
    /// the specifications for the dialog page in the the PageTitle, ParameterLabels, 
    /// ParameterSpecifications, and HelpText output arguments.
    /// 
    /// To update the wizard, call the SolmetorCommandScope.EditCell method with the ordinal 
    /// position of the cell, i.e. 0, 1, 2, or 3 if the wizard is in cells D7, E7, F7, or G7.
    /// </remarks>
    [Serializable, Guid("CC674FE6-1AA3-40a1-B0C1-ADB3D5CBB52D")]
    public sealed class SolmetorCellWizard : SolmetorCell
    {
        internal SolmetorCellWizard()
        {
        }

        internal SolmetorCellWizard(SolmetorCellWizard cell)
            : base(cell)
        {
            mNumDialogs = cell.mNumDialogs;
            mText = cell.mText;
        }

        internal override object InternalClone()
        {
            return new SolmetorCellWizard(this);
        }

        /// <summary>Gets the number of dialogs in the wizard.</summary>
        /// <remarks>
        /// It is common for the <see cref="SolmetorCell.Text"/> 
        /// property to be empty for a wizard cell. UI related to the wizard 
        /// is obtained by multiple calls to 
        /// SolmetorCommandScope.GetWizardPage.
        /// </remarks>
        public int NumDialogs { get { return mNumDialogs; } }

        /// <summary>Gets the contents of the cell, ignoring any graypane text that might be in the cell.</summary>
        public override string Text { get { return mText; } }

        /// <summary>Returns a text representation of this cell.</summary>
        /// <returns>A text representation of this cell.</returns>
        public override string ToString()
        {
            return mText;
        }

        /// <exclude/>
        protected override void Read(Internal.IspReader br)
        {
            // Layout is dialog count, then a skipped checksum, then the label.
            mNumDialogs = br.ReadInt32();
            br.ReadInt32(); // checksum
            mText = br.ReadLabel();
        }

        /// <exclude/>
        public override bool IsEditCell { get { return true; } }

        /// <exclude/>
        public override SolmetorCellDataType DataType { get { return SolmetorCellDataType.Action; } }

        private int mNumDialogs;
        private string mText = "";
    }
}
