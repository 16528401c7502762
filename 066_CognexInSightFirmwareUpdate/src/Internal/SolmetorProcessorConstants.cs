using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    /// <summary>Provides the hardware processor-based constants for sensor capabilities.</summary>
    [System.Serializable]
    internal sealed class SolmetorProcessorConstants
    {
        /// <summary>Launch capabilities and processor flags.</summary>
        [Flags]
        internal enum Flags
        {
            /// <summary>Has Color sensor</summary>
            CapColor = 16,
            /// <summary>Has 1024x768 resolution</summary>
            Cap1024 = 32,
            /// <summary>Has 320x240 resolution</summary>
            CapQuarterRes = 64,
            /// <summary>Want to be made into Bayer RAW</summary>
            CapWantBayer = 256,
            /// <summary>
            /// Equals CapWantBayer plus bit 1, which is also the EncryptJobLoadSave bit.
            /// </summary>
            CapDummy = 257,
            /// <summary>Is OPC supported.</summary>
            OpcSupported = 512,
            /// <summary>Is Undo supported.</summary>
            UndoSupported = 1024,
            /// <summary>Is Job Tag supported.</summary>
            JobTagSupported = 2048,
            /// <summary>
            /// Bits must match the processor's flag word. The word is read as a 16-bit value, so
            /// only bits up to 0x4000 can be set.
            /// </summary>
            BypassIPProtection = 4096,
            /// <summary>LineScan Supported</summary>
            LineScanSupported = 8192,
            /// <summary>Has full color sensor</summary>
            CapFullColor = 0x4000,
            /// <summary>Encrypt job files for load and save.</summary>
            EncryptJobLoadSave = 0x0002,
        }

        private SolmetorProcessorConstants.Flags mFlags;
        private int mTickTime;
        private int mMaxStringLength;
        private int mExtStringLength;
        private int mMaxExpressionLength;
        private int mMaxFunctionNameLength;
        private int mMaxPasswordLength;

        private int mImageHeight;
        private int mImageWidth;
        private int mMagRowOff;
        private int mMagColOff;

        private int mBorderTopBot;
        private int mBorderLftRgt;

        private int mSpreadsheetHeight;
        private int mSpreadsheetWidth;
        /// <summary>
        /// These initial values are replaced by ReadBinary. They remain only when CreateNew is
        /// used, and CreateNew overwrites the total row count.
        /// </summary>
        private int mSpreadsheetDialogRows = 600;
        private int mSpreadsheetTotalRows = 26;
        private int mSpreadsheetColumns;
        private int mSpreadsheetRowHeight;
        private int mSpreadsheetColumnWidth;
        private int mSpreadsheetLogicalRowHeight;
        private int mSpreadsheetLogicalColumnWidth;
        private int mSpreadsheetMaxCells;

        private int mMaxDialogRows;
        private int mMaxDialogColumns;
        private int mSpreadsheetInitiallyVisibleRows;
        private int mSpreadsheetInitiallyVisibleColumns;

        private int mMaxExpressionStack;
        private int mMaxFunctionParams;

        private int mMaxJobNameLength;
        private int mMaxFileNameLength;

        private int mMaxParallelLineNameLength;

        #region Constructors
        /// <summary>
        /// A null reader leaves every field at its initializer, which CreateNew relies on before
        /// setting its own fields.
        /// </summary>
        internal SolmetorProcessorConstants(IspReader br)
        {
            if (br != null)
                ReadBinary(br);
        }

        /// <summary>Creates a SolmetorProcessorConstants with the specified parameters</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComVisible(false)]
        public static SolmetorProcessorConstants CreateNew(
            int imageWidth,
            int imageHeight,
            int spreadsheetRows,
            int spreadsheetColumns,
            bool opcSupported,
            bool jobTagSupported,
            bool undoSupported)
        {
            // Fields not set below keep their defaults, so an instance built this way is not
            // IsEqual to one read from binary data unless those fields match.
            SolmetorProcessorConstants pc = new SolmetorProcessorConstants(null);
            pc.mImageHeight = imageHeight;
            pc.mImageWidth = imageWidth;
            pc.mSpreadsheetTotalRows = spreadsheetRows;
            pc.mSpreadsheetColumns = spreadsheetColumns;
            if (opcSupported)
                pc.mFlags |= SolmetorProcessorConstants.Flags.OpcSupported;
            if (jobTagSupported)
                pc.mFlags |= SolmetorProcessorConstants.Flags.JobTagSupported;
            if (undoSupported)
                pc.mFlags |= SolmetorProcessorConstants.Flags.UndoSupported;
            return pc;
        }
        #endregion Constructors


        /// <summary>Gets a value indicating whether the set of camera capabilities indicates it is a color sensor</summary>
        public bool IsColor
        {
            get { return (mFlags & SolmetorProcessorConstants.Flags.CapColor) != 0x0000; }
        }

        /// <summary>Gets a value indicating whether the set of camera capabilities indicates the sensor can operate at 1024 resolution</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Is1024x768
        {
            get { return (mFlags & SolmetorProcessorConstants.Flags.Cap1024) != 0x0000; }
        }

        /// <summary>Gets a bool value indicating if OPC is supported.</summary>
        public bool IsOpcSupported
        {
            get { return (mFlags & SolmetorProcessorConstants.Flags.OpcSupported) != 0x0000; }
        }

        /// <summary>Gets a bool value indicating if Job Tag is suported.</summary>
        public bool IsJobTagSupported
        {
            get { return (mFlags & SolmetorProcessorConstants.Flags.JobTagSupported) != 0x0000; }
        }

        /// <summary>Gets a bool value indicating if Undo is suported.</summary>
        public bool IsUndoSupported
        {
            get { return (mFlags & SolmetorProcessorConstants.Flags.UndoSupported) != 0x0000; }
        }

        /// <summary>Gets a bool value indicating if the sensor is a line scan camera based sensor.</summary>
        public bool IsLineScan
        {
            get { return (mFlags & SolmetorProcessorConstants.Flags.LineScanSupported) != 0x0000; }
        }

        /// <summary>Gets a value indicating whether the sensor supports encryption for job load and save.</summary>
        public bool IsEncryptJobLoadSaveSupported
        {
            get { return (mFlags & SolmetorProcessorConstants.Flags.EncryptJobLoadSave) != 0x0000; }
        }

        /// <summary>Vertical resolution of the image sensor</summary>
        public int ImageHeight
        {
            get { return mImageHeight; }
        }

        /// <summary>Horizontal resolution of the image sensor</summary>
        public int ImageWidth
        {
            get { return mImageWidth; }
        }

        /// <summary>Number of horizontal columns in the spreadsheet</summary>
        public int SpreadsheetColumns
        {
            get { return mSpreadsheetColumns; }
        }

        /// <summary>Number of vertical rows in the spreadsheet</summary>
        public int SpreadsheetRows
        {
            // Total rows minus dialog rows. For example, 426 total and 26 dialog rows gives 400.
            // With CreateNew the dialog rows stay at 600, so a smaller row count yields a negative
            // result.
            get { return mSpreadsheetTotalRows - mSpreadsheetDialogRows; }
        }

        /// <summary>Maximum depth of the expression stack. Should be greater than the depth of any statement in the spreadsheet.</summary>
        public int MaxExpressionStack
        {
            get { return mMaxExpressionStack; }
        }

        /// <summary>Gets the maximum number of spreadsheet cells the processor can support.</summary>
        public int MaxSpreadsheetCells
        {
            get { return mSpreadsheetMaxCells; }
        }

        /// <summary>Maximum number of characters in a spreadsheet cell expression</summary>
        public int MaxExpressionLength
        {
            get { return mMaxExpressionLength; }
        }

        /// <summary>Gets the number of visible spreadsheet rows (both question and spreadsheet).  This returns the number of items
        /// in the SpreadsheetRows collection.</summary>
        public int SpreadsheetTotalRows
        {
            get
            {
                return mSpreadsheetTotalRows;
            }
        }

        /// <summary>Maximum number of characters in a file name</summary>
        public int MaxFileNameLength
        {
            // The stored length includes a terminating null. For example, a stored 32 allows 31
            // characters.
            get { return mMaxFileNameLength - 1; }
        }

        /// <summary>
        /// Compares every field read from binary data, so any new field must be added here too.
        /// </summary>
        internal bool IsEqual(SolmetorProcessorConstants pc)
        {
            return mFlags == pc.mFlags &&
                mTickTime == pc.mTickTime &&
                mMaxStringLength == pc.mMaxStringLength &&
                mExtStringLength == pc.mExtStringLength &&
                mMaxExpressionLength == pc.mMaxExpressionLength &&
                mMaxFunctionNameLength == pc.mMaxFunctionNameLength &&
                mMaxPasswordLength == pc.mMaxPasswordLength &&
                mImageHeight == pc.mImageHeight &&
                mImageWidth == pc.mImageWidth &&
                mMagRowOff == pc.mMagRowOff &&
                mMagColOff == pc.mMagColOff &&
                mBorderTopBot == pc.mBorderTopBot &&
                mBorderLftRgt == pc.mBorderLftRgt &&
                mSpreadsheetHeight == pc.mSpreadsheetHeight &&
                mSpreadsheetWidth == pc.mSpreadsheetWidth &&
                mSpreadsheetDialogRows == pc.mSpreadsheetDialogRows &&
                mSpreadsheetTotalRows == pc.mSpreadsheetTotalRows &&
                mSpreadsheetColumns == pc.mSpreadsheetColumns &&
                mSpreadsheetRowHeight == pc.mSpreadsheetRowHeight &&
                mSpreadsheetColumnWidth == pc.mSpreadsheetColumnWidth &&
                mSpreadsheetLogicalRowHeight == pc.mSpreadsheetLogicalRowHeight &&
                mSpreadsheetLogicalColumnWidth == pc.mSpreadsheetLogicalColumnWidth &&
                mSpreadsheetMaxCells == pc.mSpreadsheetMaxCells &&
                mMaxDialogRows == pc.mMaxDialogRows &&
                mMaxDialogColumns == pc.mMaxDialogColumns &&
                mSpreadsheetInitiallyVisibleRows == pc.mSpreadsheetInitiallyVisibleRows &&
                mSpreadsheetInitiallyVisibleColumns == pc.mSpreadsheetInitiallyVisibleColumns &&
                mMaxExpressionStack == pc.mMaxExpressionStack &&
                mMaxFunctionParams == pc.mMaxFunctionParams &&
                mMaxJobNameLength == pc.mMaxJobNameLength &&
                mMaxFileNameLength == pc.mMaxFileNameLength &&
                mMaxParallelLineNameLength == pc.mMaxParallelLineNameLength;
        }

        /// <summary>
        /// Fields are 16-bit values in fixed layout order. Reordering, adding or removing a read
        /// shifts every field after it.
        /// </summary>
        private void ReadBinary(IspReader br)
        {
            // The 16-bit value is sign-extended, so bit 15 would set high bits. None of the
            // defined flags use it.
            mFlags = (SolmetorProcessorConstants.Flags)br.ReadInt16();
            mTickTime = br.ReadInt16();
            mMaxStringLength = br.ReadInt16();
            mExtStringLength = br.ReadInt16();
            mMaxExpressionLength = br.ReadInt16();
            mMaxFunctionNameLength = br.ReadInt16();
            mMaxPasswordLength = br.ReadInt16();
            mImageHeight = br.ReadInt16();
            mImageWidth = br.ReadInt16();
            mMagRowOff = br.ReadInt16();
            mMagColOff = br.ReadInt16();
            mBorderTopBot = br.ReadInt16();
            mBorderLftRgt = br.ReadInt16();
            mSpreadsheetHeight = br.ReadInt16();
            mSpreadsheetWidth = br.ReadInt16();
            mSpreadsheetDialogRows = br.ReadInt16();
            mSpreadsheetTotalRows = br.ReadInt16();
            mSpreadsheetColumns = br.ReadInt16();
            mSpreadsheetRowHeight = br.ReadInt16();
            mSpreadsheetColumnWidth = br.ReadInt16();
            mSpreadsheetLogicalRowHeight = br.ReadInt16();
            mSpreadsheetLogicalColumnWidth = br.ReadInt16();
            mSpreadsheetMaxCells = br.ReadInt16();
            mMaxDialogRows = br.ReadInt16();
            mMaxDialogColumns = br.ReadInt16();
            mSpreadsheetInitiallyVisibleRows = br.ReadInt16();
            mSpreadsheetInitiallyVisibleColumns = br.ReadInt16();
            mMaxExpressionStack = br.ReadInt16();
            mMaxFunctionParams = br.ReadInt16();
            mMaxJobNameLength = br.ReadInt16();
            mMaxFileNameLength = br.ReadInt16();
            mMaxParallelLineNameLength = br.ReadInt16();
        }

    }
}
