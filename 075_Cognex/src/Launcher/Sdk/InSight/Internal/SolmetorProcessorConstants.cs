namespace Cognex.Launcher.Sdk.InSight.Internal
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Cognex.Launcher.Sdk.InSight;
    using Cognex.Remoting;

    /// <summary>
    /// Processing limits and capability flags reported by a camera.
    /// </summary>
    [Serializable]
    internal sealed class SolmetorProcessorConstants
    {
        #region Internal Enumerations

        [Flags]
        internal enum Flags
        {
            CapColor = 0x0010,
            Cap1024 = 0x0020,
            CapQuarterRes = 0x0040,
            CapWantBayer = 0x0100,
            /// <summary>
            /// CapDummy (0x0101) shares the 0x0100 bit with CapWantBayer, so a single test against
            /// CapDummy is also true when only CapWantBayer is set.
            /// </summary>
            CapDummy = 0x0101,

            // job_supp_flags
            // since SOLMETOR 8.0.1
            OpcSupported = 0x0200,
            UndoSupported = 0x0400,

            // since SOLMETOR 9.4.0
            JobTagSupported = 0x0800,
            BypassIPProtection = 0x1000,

            // since SOLMETOR 9.6.0
            LineScanSupported = 0x2000,

            // camera capability since SOLMETOR 9.10
            CapFullColor = 0x4000,

            // camera capability since SOLMETOR 9.11
            EncryptJobLoadSave = 0x0002
        }

        #endregion Internal Enumerations

        #region Private Members

        private Flags mFlags;
        private int mTickTime;
        private int mMaxStringLength;
        private int mExtStringLength;
        private int mMaxExpressionLength;
        private int mMaxFunctionNameLength;
        private int mMaxPasswordLength;
        private int mImageHeight;
        private int mImageWidth;

        // For coordinate transforms to real screen coordinates
        private int mMagRowOff;
        private int mMagColOff;
        private int mBorderTopBot;
        private int mBorderLftRgt;

        private int mSpreadsheetHeight;
        private int mSpreadsheetWidth;

        private int mSpreadsheetColumns;
        /// <summary>
        /// These defaults apply only when nothing is read. For example, through CreateNew, which
        /// leaves the dialog rows at 600.
        /// </summary>
        private int mSpreadsheetDialogRows = 600;
        /// <summary>
        /// The defaults give SpreadsheetRows = 26 - 600 = -574, unless both values are read or set.
        /// </summary>
        private int mSpreadsheetTotalRows = 26;
        private int mSpreadsheetRowHeight;
        private int mSpreadsheetColumnWidth;

        // Coordinate transforms from native to coordinate format, ie root viewport
        // from Gui, width and height are in pixels
        private int mSpreadsheetLogicalRowHeight;
        private int mSpreadsheetLogicalColumnWidth;
        private int mSpreadsheetMaxCells;

        private int mMaxDialogRows;
        private int mMaxDialogColumns;

        private int mSpreadsheetInitiallyVisibleRows;
        private int mSpreadsheetInitiallyVisibleColumns;

        private int mMaxExpressionStack;
        private int mMaxFunctionParams;

        //-- SOLMETOR 2.3.0 constants --
        private int mMaxJobNameLength; // Maximum job name length
        private int mMaxFileNameLength; // Maximum filename length
        private int mMaxParallelLineNameLength;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// A null reader leaves every field at its default, and CreateNew relies on this.
        /// </summary>
        internal SolmetorProcessorConstants(IspReader br)
        {
            if (br != null)
            {
                ReadBinary(br);
            }
        }
        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Is the camera a color device?
        /// </summary>
        public bool IsColor { get { return (this.mFlags & SolmetorProcessorConstants.Flags.CapColor) != 0; } }

        /// <summary>
        /// Is the camera a 1024x768 resolution device?
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public bool Is1024x768 { get { return (this.mFlags & Flags.Cap1024) != 0; } }

        /// <summary>
        /// Do the InSight spreadsheet cells support OPC operations?
        /// </summary>
        public bool IsOpcSupported { get { return (this.mFlags & Flags.OpcSupported) != 0; } }

        /// <summary>
        /// Do the InSight spreadsheet cells support JobTag operations?
        /// </summary>             
        public bool IsJobTagSupported { get { return (this.mFlags & Flags.JobTagSupported) != 0; } }

        /// <summary>
        /// Do the InSight spreadsheet cells support Undo operations?
        /// </summary>             
        public bool IsUndoSupported { get { return (this.mFlags & Flags.UndoSupported) != 0; } }

        /// <summary>
        /// Is the camera a line-scan camera?
        /// </summary>
        public bool IsLineScan { get { return (this.mFlags & Flags.LineScanSupported) != 0; } }

        /// <summary>
        /// Get if the camera's resources are encrypted when a job file is saved.
        /// </summary>
        public bool IsEncryptJobLoadSaveSupported { get { return (this.mFlags & Flags.EncryptJobLoadSave) != 0; } }

        /// <summary>
        /// Height of camera image
        /// </summary>
        public int ImageHeight { get { return this.mImageHeight; } }

        /// <summary>
        /// Width of camera image
        /// </summary>
        public int ImageWidth { get { return this.mImageWidth; } }

        /// <summary>
        /// Number of columns of cells in the job spreadsheet.
        /// </summary>
        public int SpreadsheetColumns { get { return this.mSpreadsheetColumns; } }

        /// <summary>
        /// Number of rows of cells in the job spreadsheet, currently not including the dialog rows.
        /// </summary>
        public int SpreadsheetRows { get { return this.mSpreadsheetTotalRows - this.mSpreadsheetDialogRows; } }

        /// <summary>
        /// Maximum number of functions allowed in an expression.
        /// </summary>
        public int MaxExpressionStack { get { return this.mMaxExpressionStack; } }

        /// <summary>
        /// Maximum number of cells that can be contained in the spreadsheet.
        /// </summary>
        public int MaxSpreadsheetCells { get { return this.mSpreadsheetMaxCells; } }

        /// <summary>
        /// Maximum number of characters allowed in an expression.
        /// </summary>
        public int MaxExpressionLength { get { return this.mMaxExpressionLength; } }

        /// <summary>
        /// Total number of rows of cells supported including dialog rows.
        /// </summary>
        public int SpreadsheetTotalRows { get { return this.mSpreadsheetTotalRows; } }


        /// <summary>
        /// Maximum length of a job filename.  This is the auto filename counter limit.
        /// </summary>
        public int MaxFileNameLength { get { return this.mMaxFileNameLength - 1; } }      
        #endregion Public Properties

        /// <summary>
        /// IsEqual compares every field that ReadBinary fills, so any field added to ReadBinary
        /// should also be added here.
        /// </summary>
        internal bool IsEqual(SolmetorProcessorConstants pc)
        {
            if (
                mFlags != pc.mFlags ||
                mTickTime != pc.mTickTime ||
                mMaxStringLength != pc.mMaxStringLength ||
                mExtStringLength != pc.mExtStringLength ||
                mMaxExpressionLength != pc.mMaxExpressionLength ||
                mMaxFunctionNameLength != pc.mMaxFunctionNameLength ||
                mMaxPasswordLength != pc.mMaxPasswordLength ||
                mImageHeight != pc.mImageHeight ||
                mImageWidth != pc.mImageWidth ||
                mMagRowOff != pc.mMagRowOff ||
                mMagColOff != pc.mMagColOff ||
                mBorderTopBot != pc.mBorderTopBot ||
                mBorderLftRgt != pc.mBorderLftRgt ||
                mSpreadsheetHeight != pc.mSpreadsheetHeight ||
                mSpreadsheetWidth != pc.mSpreadsheetWidth ||
                mSpreadsheetDialogRows != pc.mSpreadsheetDialogRows ||
                mSpreadsheetTotalRows != pc.mSpreadsheetTotalRows ||
                mSpreadsheetColumns != pc.mSpreadsheetColumns ||
                mSpreadsheetRowHeight != pc.mSpreadsheetRowHeight ||
                mSpreadsheetColumnWidth != pc.mSpreadsheetColumnWidth ||
                mSpreadsheetLogicalRowHeight != pc.mSpreadsheetLogicalRowHeight ||
                mSpreadsheetLogicalColumnWidth != pc.mSpreadsheetLogicalColumnWidth ||
                mSpreadsheetMaxCells != pc.mSpreadsheetMaxCells ||
                mMaxDialogRows != pc.mMaxDialogRows ||
                mMaxDialogColumns != pc.mMaxDialogColumns ||
                mSpreadsheetInitiallyVisibleRows != pc.mSpreadsheetInitiallyVisibleRows ||
                mSpreadsheetInitiallyVisibleColumns != pc.mSpreadsheetInitiallyVisibleColumns ||
                mMaxExpressionStack != pc.mMaxExpressionStack ||
                mMaxFunctionParams != pc.mMaxFunctionParams ||
                mMaxJobNameLength != pc.mMaxJobNameLength ||
                mMaxFileNameLength != pc.mMaxFileNameLength ||
                mMaxParallelLineNameLength != pc.mMaxParallelLineNameLength)
            {
                return false;
            }
            return true;
        }

        private void ReadBinary(IspReader br)
        {
            // Every field is a 16-bit value widened to int, read in this fixed order. The flags
            // come from a signed short, so a set 0x8000 bit becomes a negative value.
            mFlags = (Flags)br.ReadInt16();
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
        /// <summary>
        /// Needed for r2r testing.  Not intended for general use.
        /// </summary>
        [ComVisibleAttribute(false)]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static SolmetorProcessorConstants CreateNew(int imageWidth, int imageHeight, int spreadsheetRows, int spreadsheetColumns, bool opcSupported, bool jobTagSupported, bool undoSupported)
        {
            SolmetorProcessorConstants pc = new SolmetorProcessorConstants(null);
            pc.mImageHeight = imageHeight;
            pc.mImageWidth = imageWidth;
            // The rows given here become the total rows, so SpreadsheetRows subtracts the default
            // 600 dialog rows from them.
            pc.mSpreadsheetTotalRows = spreadsheetRows;
            pc.mSpreadsheetColumns = spreadsheetColumns;
            if (opcSupported)
                pc.mFlags |= Flags.OpcSupported;
            if (jobTagSupported)
                pc.mFlags |= Flags.JobTagSupported;
            if (undoSupported)
                pc.mFlags |= Flags.UndoSupported;
            return pc;
        }
    }
}
