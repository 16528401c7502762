using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace  Cognex.InSight.Sensor
{
    using Internal;

    /// <summary>
    /// The settings on the InSight sensor.
    /// </summary>
    [ Serializable(), Guid("B099078F-5D49-4c3b-B89D-B3691B6CE332") ]
    public sealed class SolmetorProcessorConstants
    {
        /// <summary>
        /// Initializes an instance by reading in the contents from the sensor.
        /// </summary>
        internal SolmetorProcessorConstants(IspReader br)
        {
            if (br != null)
            {
                ReadBinary(br);
            }
        }

        /// <summary>
        /// Creates a new instance from the provided parameters.
        /// </summary>
        /// 
        /// <param name="imageWidth">
        /// The width (in pixels) of a row of the image.
        /// </param>
        /// 
        /// <param name="imageHeight">
        /// The height (in pixels) of a column of the image
        /// </param>
        /// <param name="spreadsheetRows">
        /// The number of rows in the spreadsheet.
        /// </param>
        /// 
        /// <param name="spreadsheetColumns">
        /// The number of columns in the spreadsheet.
        /// </param>
        /// 
        /// <param name="opcSupported">
        /// Indicates whether OPC is supported.
        /// </param>
        /// 
        /// <param name="jobTagSupported">
        /// Indicates whether job tags are supported.
        /// </param>
        /// 
        ///<param name="undoSupported">
        /// Indicates whether undo is supported.
        /// </param>
        /// 
        /// <returns>
        /// The created instance.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComVisible(false)]
        public static SolmetorProcessorConstants CreateNew(int imageWidth, int imageHeight,
                                                      int spreadsheetRows, int spreadsheetColumns,
                                                        bool opcSupported, bool jobTagSupported,
                                                        bool undoSupported)
        {
            SolmetorProcessorConstants pc = new SolmetorProcessorConstants(null);

            pc.mImageHeight = imageHeight;
            pc.mImageWidth = imageWidth;
            pc.mSpreadsheetTotalRows = spreadsheetRows;
            pc.mSpreadsheetColumns = spreadsheetColumns;

            if (opcSupported)
            {
                pc.mFlags |= Flags.OpcSupported;
            }

            if (jobTagSupported)
            {
                pc.mFlags |= Flags.JobTagSupported;
            }

            if (undoSupported)
            {
                pc.mFlags |= Flags.UndoSupported;
            }

            return pc;
        }

        /// <summary>
        /// Indicates whether the image in the sensor is, or is capable of, color.
        /// </summary>
        public bool IsColor
        {
            get
            {
                return (mFlags & Flags.CapColor) != 0;
            }
        }

        /// <summary>
        /// Indicates whether the sensor has the 1024 resolution capability.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Is1024x768
        {
            get
            {
                return (mFlags & Flags.Cap1024) != 0;
            }
        }

        /// <summary>
        /// Indicates whether the sensor supports the OPC-UA based automation interface.
        /// </summary>
        public bool IsOpcSupported
        {
            get
            {
                return (mFlags & Flags.OpcSupported) != 0;
            }
        }

        /// <summary>
        /// Indicates whether the sensor supports job tags.
        /// </summary>
        public bool IsJobTagSupported
        {
            get
            {
                return (mFlags & Flags.JobTagSupported) != 0;
            }
        }

        /// <summary>
        /// Indicates whether the sensor supports undo.
        /// </summary>
        public bool IsUndoSupported
        {
            get
            {
                return (mFlags & Flags.UndoSupported) != 0;
            }
        }

        /// <summary>
        /// Indicates whether the sensor supports line scanning.
        /// </summary>
        public bool IsLineScan
        {
            get
            {
                return (mFlags & Flags.LineScanSupported) != 0;
            }
        }

        public bool IsEncryptJobLoadSaveSupported
        {
            get
            {
                return (mFlags & Flags.EncryptJobLoadSave) != 0;
            }
        }
        
        /// <summary>
        /// The height (in pixels) of a column of the image.
        /// </summary>
        public int ImageHeight
        {
            get
            {
                return mImageHeight;
            }
        }

        /// <summary>
        /// The width (in pixels) of a row of the image.
        /// </summary>
        public int ImageWidth
        {
            get
            {
                return mImageWidth;
            }
        }

        /// <summary>
        /// The number of columns in the spreadsheet.
        /// </summary>
        public int SpreadsheetColumns
        {
            get
            {
                return mSpreadsheetColumns;
            }
        }

        /// <summary>
        /// The number of rows in the spreadsheet.
        /// </summary>
        public int SpreadsheetRows
        {
            get
            {
                return mSpreadsheetTotalRows - mSpreadsheetDialogRows;
            }
        }

        /// <summary>
        /// Retrieves the range of cells describing the dimensions of the spreadsheet.
        /// </summary>
        public SolmetorCellRange SpreadsheetRange
        {
            get
            {
                return new SolmetorCellRange(0, 0, SpreadsheetRows, SpreadsheetColumns);
            }
        }

        /// <summary>
        /// The maximum number of items that can be placed on the stack for evaluation by expressions.
        /// </summary>
        public int MaxExpressionStack
        {
            get
            {
                return mMaxExpressionStack;
            }
        }

        /// <summary>
        /// The maximum number of defined cells allowed in a job.
        /// </summary>
        public int MaxSpreadsheetCells
        {
            get
            {
                return mSpreadsheetMaxCells;
            }
        }

        /// <summary>
        /// The maximum number of characters allowed in an expression.
        /// </summary>
        public int MaxExpressionLength
        {
            get
            {
                return mMaxExpressionLength;
            }
        }

        /// <summary>
        /// The total rows in the spreadsheet.
        /// </summary>
        public int SpreadsheetTotalRows
        {
            get
            {
                return mSpreadsheetTotalRows;
            }
        }

        /// <summary>
        /// The maximum number of characters allowed in a job or file name (not including the dot and extension).
        /// </summary>
        public int MaxFileNameLength
        {
            get
            {
                return mMaxFileNameLength - 1;  // m/f initialized to not count the dot.
            }
        }

        /// <summary>
        /// Retrieves the cell location where the dialog area exists given the dialog index.
        /// </summary>
        /// 
        /// <param name="index">
        /// The index of a dialog area.
        /// </param>
        /// 
        /// <returns>
        /// The cell location at the upper left corner of the dialog's location.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never), ComVisible(false)]
        public SolmetorCellLocation DialogLocationFromIndex(int index)
        {
            return new SolmetorCellLocation(SpreadsheetRows + (index / 2) * mMaxDialogRows,
                                       (index % 2) * mMaxDialogColumns);
        }

        /// <summary>
        /// Retrieves the location of the dialog area a cell belongs to.
        /// </summary>
        /// 
        /// <param name="location">
        /// The location of the cell in the sensors dialog area.
        /// </param>
        /// 
        /// <returns>
        /// The upper left cell location of the dialog area containing the cell, SolmetorCellLocation.Invalid if the cell is not in a dialog area.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never), ComVisible(false)]
        public SolmetorCellLocation DialogLocationFromLocation(SolmetorCellLocation location)
        {
            for (int col = 0; col < mSpreadsheetColumns; col += mMaxDialogColumns)
            {
                for (int row = SpreadsheetRows; row < SpreadsheetTotalRows; row += mMaxDialogRows)
                {
                    SolmetorCellRange region = new SolmetorCellRange(row, col, mMaxDialogRows, mMaxDialogColumns);

                    if (region.Contains(location))
                    {
                        return region.Location;
                    }
                }
            }

            return SolmetorCellLocation.Invalid;
        }

        /// <summary>
        /// Compares a settings set with this settings set.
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
        /// Reads the item in from the sensor.
        /// </summary>

        private void ReadBinary(IspReader br)
        {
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

        [Flags]
        internal enum Flags : int
        {
            CapColor = 0x0010,              // InSight color
            Cap1024 = 0x0020,               // InSight 1024x1024
            CapQuarterRes = 0x0040,

            CapWantBayer = 0x0100,
            CapDummy = CapWantBayer + 1,
            OpcSupported = 0x0200,          // Indicates whether automation is supported
            UndoSupported = 0x0400,         // Indicates whether undo is supported
            JobTagSupported = 0x0800,       // Indicates whether job tags are supported
            BypassIPProtection = 0x1000,    // The IP protection is bypassed
            LineScanSupported = 0x2000,     // InSight supports line scan
            CapFullColor = 0x4000,          // Full Color InSight
            EncryptJobLoadSave              = 0x0002,

        };
        // Size Related attributes
        private Flags mFlags;

        private int mTickTime;
        private int mMaxStringLength;       // max length of a string
        private int mExtStringLength;       // length of string on a string cell
        private int mMaxExpressionLength;   // maximum limit on a cell's expression
        private int mMaxFunctionNameLength; // maximum allowable size of a custom function name
        private int mMaxPasswordLength;     // maximum allowable password length 
        private int mImageHeight;           // logical image height
        private int mImageWidth;            // logical image width
        private int mMagRowOff;             // image magnify start row
        private int mMagColOff;             // image magnify start col

        private int mBorderTopBot;          // space between video and spreadsheet
        private int mBorderLftRgt;          // space between video and spreadsheet

        private int mSpreadsheetDialogRows = 600;
        private int mSpreadsheetTotalRows = 26;
        private int mSpreadsheetHeight;     // height of spreadsheet area
        private int mSpreadsheetWidth;      // width of entire spreadsheet on InSight

        private int mSpreadsheetColumns;    // number of columns on InSight
        private int mSpreadsheetRowHeight;  // height of each spreadsheet row
        private int mSpreadsheetColumnWidth; // width of each spreadsheet column
        private int mSpreadsheetLogicalRowHeight;
        private int mSpreadsheetLogicalColumnWidth;
        private int mSpreadsheetMaxCells;   // the maximum number of cells allowable

        private int mMaxDialogRows;         // maximum number of rows in a dialog index
        private int mMaxDialogColumns;      // maximum number of columns in a dialog index

        private int mSpreadsheetInitiallyVisibleRows;       // the rows that are initially visible
        private int mSpreadsheetInitiallyVisibleColumns;    // the columns that are initially visible                

        private int mMaxExpressionStack;    // maximum amount of stack that can be used in an expression

        private int mMaxFunctionParams;     // maximum number of parameters that can be passed to a custom function

        private int mMaxJobNameLength;      // maximum number of characters allowed in a job name (not including the .job extension)

        private int mMaxFileNameLength;     // maximum number of characters allowed in any file name (not including its extension)

        private int mMaxParallelLineNameLength; // maximum number of characters allowed in a parallel line name

    }
}
