using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Cognex.InSight.Internal;
using Cognex.InSight;

namespace Cognex.InSight.Sensor
{
  /// <summary>
  /// Represents the script processor's constants. A property of the <see cref="SolmetorSensor"/> class.
  /// </summary>
  [Guid("B099078F-5D49-4c3b-B89D-B3691B6CE332")]
  [Serializable]
  public sealed class SolmetorProcessorConstants
  {
    #region Constructors

    /// <summary>
    /// A null reader leaves every field at its initializer, so CreateNew can build an instance
    /// without reading a message.
    /// </summary>
    internal SolmetorProcessorConstants(IspReader br, int msgLen)
    {
      if (br != null)
        ReadBinary(br, msgLen);
    }

    /// <summary>
    /// Create a SolmetorProcessorConstants instance
    /// </summary>
    /// <param name="imageWidth">The image width</param>
    /// <param name="imageHeight">The image height</param>
    /// <param name="spreadsheetRows">The number of spreadsheet rows</param>
    /// <param name="spreadsheetColumns">The number of spreadsheet columns</param>
    /// <param name="opcSupported">Whether or not OPC is supported</param>
    /// <param name="jobTagSupported">Whether or not jobTags are supported</param>
    /// <param name="undoSupported">Whether or not undo is supported</param>
    /// <returns>The created SolmetorProcessorConstants instance</returns>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComVisible(false)]
    public static SolmetorProcessorConstants CreateNew(int imageWidth, int imageHeight, int spreadsheetRows, int spreadsheetColumns, bool opcSupported, bool jobTagSupported, bool undoSupported)
    {
      // The fields set below are the only ones CreateNew supplies. The dialog-row count keeps its
      // initializer, so SpreadsheetRows here equals spreadsheetRows minus that initial value.
      SolmetorProcessorConstants constants = new SolmetorProcessorConstants(null, 0);
      constants.mImageHeight = imageHeight;
      constants.mImageWidth = imageWidth;
      constants.mSpreadsheetTotalRows = spreadsheetRows;
      constants.mSpreadsheetColumns = spreadsheetColumns;
      // The flags are ORed into whatever mFlags already holds, so each capability only adds a bit
      // and never clears one.
      if (opcSupported)
        constants.mFlags |= Flags.OpcSupported;
      if (jobTagSupported)
        constants.mFlags |= Flags.JobTagSupported;
      if (undoSupported)
        constants.mFlags |= Flags.UndoSupported;
      return constants;
    }
    #endregion

    #region Public Properties

    /// <summary>
    /// True if this is a color sensor.
    /// </summary>
    /// <value>True if the sensor is color, false if monochrome.</value>
    public bool IsColor
    {
      // Each capability property tests a single bit of the flags word read from the message.
      get { return (mFlags & Flags.CapColor) != 0; }
    }

    /// <summary>
    /// True if this sensor is capable of capturing 1024x768 pixel images.
    /// </summary>
    /// <value>True if the sensor is 1024x768.</value>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool Is1024x768
    {
      get { return (mFlags & Flags.Cap1024) != 0; }
    }

    /// <summary>
    /// Is OPC supported
    /// </summary>
    public bool IsOpcSupported
    {
      get { return (mFlags & Flags.OpcSupported) != 0; }
    }

    /// <summary>
    /// Are Job Tags supported
    /// </summary>
    public bool IsJobTagSupported
    {
      get { return (mFlags & Flags.JobTagSupported) != 0; }
    }

    /// <summary>
    /// Is Undo supported
    /// </summary>
    public bool IsUndoSupported
    {
      get { return (mFlags & Flags.UndoSupported) != 0; }
    }

    /// <summary>
    /// Returns if this is a linescan sensor
    /// </summary>
    public bool IsLineScan
    {
      get { return (mFlags & Flags.LineScanSupported) != 0; }
    }

    /// <summary>
    /// Returns if this is a encrypted job.  
    /// Note spreadsheet is encrypted, but not IP. Used only when OledDmCom is used
    /// </summary>
    public bool IsEncryptJobLoadSaveSupported
    {
      get { return (mFlags & Flags.EncryptJobLoadSave) != 0; }
    }

    /// <summary>
    /// The image height
    /// </summary>
    public int ImageHeight
    {
      get { return mImageHeight; }
    }

    /// <summary>
    /// The image width
    /// </summary>
    public int ImageWidth
    {
      get { return mImageWidth; }
    }

    /// <summary>
    /// The number of spreadsheet columns
    /// </summary>
    public int SpreadsheetColumns
    {
      get { return mSpreadsheetColumns; }
    }

    /// <summary>
    /// The number of spreadsheet rows.
    /// </summary>
    public int SpreadsheetRows
    {
      // This excludes the dialog rows at the bottom. For example, 406 total rows with 6 dialog
      // rows gives 400 standard rows.
      get { return mSpreadsheetTotalRows - mSpreadsheetDialogRows; }
    }
    /// <summary>
    /// The SolmetorCellRange value for the spreadsheet
    /// </summary>
    public SolmetorCellRange SpreadsheetRange
    {
      // The range starts at cell (0,0) and covers only the standard rows, not the dialog rows.
      get { return new SolmetorCellRange(0, 0, SpreadsheetRows, SpreadsheetColumns); }
    }

    /// <summary>
    /// The maximum number of Cvalues in an expression stack
    /// </summary>
    public int MaxExpressionStack
    {
      get { return mMaxExpressionStack; }
    }

    /// <summary>
    /// The maximum number of spreadsheet cells
    /// </summary>
    public int MaxSpreadsheetCells
    {
      get { return mSpreadsheetMaxCells; }
    }

    /// <summary>
    /// The maximum number of characters allowed in a string.
    /// </summary>
    public int MaxStringLength
    {
      get { return mMaxStringLength; }
    }

    /// <summary>
    /// The maximum expression length 
    /// </summary>
    public int MaxExpressionLength
    {
      get { return mMaxExpressionLength; }
    }

    /// <summary>
    /// The total number of rows in the spreadsheet (including dialog
    /// rows at the bottom).
    /// </summary>
    /// <value>The total number of rows in the spreadsheet.</value>
    public int SpreadsheetTotalRows
    {
      get { return mSpreadsheetTotalRows; }
    }

    /// <summary>
    /// Get the maximum length of a file name that can be set.
    /// </summary>
    /// <value>The maximum length</value>
    public int MaxFileNameLength
    {
      // This returns one less than the value reported by the sensor. For example, a reported 32
      // gives 31.
      get { return mMaxFileNameLength - 1; }
    }

    /// <summary>
    /// Return if the firmware can drive a test run
    /// </summary>
    public bool FirmwareDrivenTestRunSupported
    {
      // Only the exact value 1 counts as supported. The field stays 0 when the message was too
      // short to carry it.
      get { return mFirmwareDrivenTestRunSupported == 1; }
    }
    #endregion

    #region Public Methods

    /// <summary>
    /// Given a dialog row index (0 based), returns the dialog cell location.
    /// </summary>
    /// <param name="index">The dialog row index (0 based).</param>
    /// <returns>The dialog cell location.</returns>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComVisible(false)]
    public SolmetorCellLocation DialogLocationFromIndex(int index)
    {
      // This wraps the index into the number of dialog areas, which must not be zero. Example: 6
      // dialog rows, 3 rows per dialog, 26 columns and 13 columns per dialog give (6/3)*(26/13) =
      // 4 areas, so index 5 becomes 1. A zero mMaxDialogRows or mMaxDialogColumns throws
      // DivideByZeroException.
      index %= (SpreadsheetTotalRows - SpreadsheetRows) / mMaxDialogRows * (SpreadsheetColumns / mMaxDialogColumns);
      // Even indexes map to column 0 and odd indexes to column mMaxDialogColumns, so two areas
      // share each band of rows. With 400 standard rows and 3 rows per dialog, index 1 gives (400,
      // 13) and index 2 gives (403, 0).
      return new SolmetorCellLocation(SpreadsheetRows + index / 2 * mMaxDialogRows, (index % 2) * mMaxDialogColumns);
    }

    /// <summary>
    /// Gets the location of the dialog cell based on its location.
    /// </summary>
    /// <param name="location">The location of the dialog's spreadsheet column.</param>
    /// <returns>The dialog cell location.</returns>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComVisible(false)]
    public SolmetorCellLocation DialogLocationFromLocation(SolmetorCellLocation location)
    {
      // Find the dialog range
      for (int col = 0; col < mSpreadsheetColumns; col += mMaxDialogColumns)
      {
        // This scans only the rows below the standard spreadsheet, one dialog height at a time.
        // The outer loop steps across columns one dialog width at a time.
        for (int row = SpreadsheetRows; row < SpreadsheetTotalRows; row += mMaxDialogRows)
        {
          SolmetorCellRange range = new SolmetorCellRange(row, col, mMaxDialogRows, mMaxDialogColumns);
          // The first area containing the location wins, and its top-left cell is returned.
          if (range.Contains(location))
            return range.Location;
        }
      }
      // Not one of our dialog rows
      return SolmetorCellLocation.Invalid;
    }

    /// <summary>
    /// Returns if the specified spreadsheet cell is a dialog cell.
    /// </summary>
    /// <remarks>A cell is a dialog cell when its row lies at or below the last standard spreadsheet row.</remarks>
    /// <param name="location">The spreadsheet cell location.</param>
    /// <returns>A bool value indicating whether or not the cell location represents a dialog cell.</returns>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComVisible(false)]
    public bool IsDialogCell(SolmetorCellLocation location)
    {
      // Any row at or past SpreadsheetRows counts; the column and the upper row bound are not
      // checked.
      return location.Row >= this.SpreadsheetRows;
    }
    #endregion

    /// <summary>
    /// This compares every field read from the message, including fields that have no public
    /// property. pc must not be null.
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
        mMaxParallelLineNameLength == pc.mMaxParallelLineNameLength &&
        mFullColorOverIspSupported == pc.mFullColorOverIspSupported &&
        mFirmwareDrivenTestRunSupported == pc.mFirmwareDrivenTestRunSupported;
    }

    /// <summary>
    /// The field order must match the sensor message exactly. Each value is a 16-bit integer
    /// widened to int, so a value above 32767 on the wire is read as negative.
    /// </summary>
    void ReadBinary(IspReader br, int msgLen)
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
      // Up to here the layout is 33 shorts, which is 66 bytes. The next short is read only when
      // msgLen allows a 68-byte message.
      mFullColorOverIspSupported = br.ReadInt16();
      //whether the firmware can supports firmware driven test run
      if (msgLen >= 68)
        mFirmwareDrivenTestRunSupported = br.ReadInt16();
    }

    #region Private Enums

    /// <summary>
    /// These are bit masks over the 16-bit flags value read from the message.
    /// </summary>
    [Flags]
    internal enum Flags
    {
      CapColor = 16,
      Cap1024 = 32,
      CapQuarterRes = 64,
      CapWantBayer = 256,
      /// <summary>
      /// This value shares bit 256 with CapWantBayer and also sets bit 1.
      /// </summary>
      CapDummy = 257,
      OpcSupported = 512,
      UndoSupported = 1024,
      JobTagSupported = 2048,
      BypassIPProtection = 4096,
      LineScanSupported = 8192,
      CapFullColor = 16384,
      EncryptJobLoadSave = 0x02
    }
    #endregion

    #region Fields
    Flags mFlags;
    int mTickTime;
    int mMaxStringLength;
    int mExtStringLength;
    int mMaxExpressionLength;
    int mMaxFunctionNameLength;
    int mMaxPasswordLength;
    int mImageHeight;
    int mImageWidth;
    int mMagRowOff;
    int mMagColOff;
    int mBorderTopBot;
    int mBorderLftRgt;
    int mSpreadsheetHeight;
    int mSpreadsheetWidth;
    /// <summary>
    /// ReadBinary overwrites these initial values. They remain only for instances built through
    /// CreateNew.
    /// </summary>
    int mSpreadsheetDialogRows = 600;
    int mSpreadsheetTotalRows = 26;
    int mSpreadsheetColumns;
    int mSpreadsheetRowHeight;
    int mSpreadsheetColumnWidth;
    int mSpreadsheetLogicalRowHeight;
    int mSpreadsheetLogicalColumnWidth;
    int mSpreadsheetMaxCells;
    int mMaxDialogRows;
    int mMaxDialogColumns;
    int mSpreadsheetInitiallyVisibleRows;
    int mSpreadsheetInitiallyVisibleColumns;
    int mMaxExpressionStack;
    int mMaxFunctionParams;
    int mMaxJobNameLength;
    int mMaxFileNameLength;
    int mMaxParallelLineNameLength;
    int mFullColorOverIspSupported;
    int mFirmwareDrivenTestRunSupported;
    #endregion
  }
}
