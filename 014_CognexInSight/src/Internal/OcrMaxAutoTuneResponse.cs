using System;
using System.Collections.Generic;
using System.Diagnostics;
using Cognex.InSight;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.OcrMax.Internal;
using Cognex.InSight.OcrMax;

namespace Cognex.InSight.Internal
{
internal class OcrMaxAutoTuneResponse
{
  private const int OCRMAX_AUTOTUNE_ERR_CANCEL_MERGE_IS_NOT_SUPPORTED = 18000011;
  private const int OCRMAX_AUTOTUNE_ERR_SEGMENTATION_FAILED_FOR_CHOSEN_MODE = 18000015;
  private const int OCRMAX_AUTOTUNE_FLAG_NO_RECORDS = 1;
  private const int OCRMAX_AUTOTUNE_STRING_FEEDBACK_PRESENT = 1;

  private static TraceSwitch mSwitch = new TraceSwitch ("OCRMaxAutoTune", "Trace Level");

  private string mErrorMessage;

  /// <summary>
  /// Peeks at the header only and restores the stream position afterwards, so the real parse can
  /// start again from the same byte whether or not this matched.
  /// </summary>
  public static bool IsResponseTo (OcrMaxAutoTuneSubCommands command, IspReader br)
  {
    long pos = br.BaseStream.Position;
    try
    {
      OcrMaxAutoTuneResponse response = new OcrMaxAutoTuneResponse (br, true);
      return response.Command == command;
    }
    finally
    {
      // A failure to rewind is swallowed so it cannot hide the result or the exception from the
      // peek itself.
      try
      {
        br.BaseStream.Position = pos;
      }
      catch
      {
      }
    }
  }

  public OcrMaxAutoTuneResponse (IspReader br) : this (br, false)
  {
  }
  public OcrMaxAutoTuneResponse (IspReader br, bool ignoreResponsePayload)
  {
    OcrMaxLocation = SolmetorCellLocation.Invalid;
    // Header layout: Int16 flags, Int16 row, Int16 column, Int32 error code, Int32 sub-command,
    // then a 256-byte message; this order must match the sensor reply exactly.
    Flags    = br.ReadInt16 ();

    int row    = br.ReadInt16 ();
    int column = br.ReadInt16 ();
    CellLocation   = new SolmetorCellLocation (row, column);

    ErrorCode = br.ReadInt32 ();
    Command   = (OcrMaxAutoTuneSubCommands)br.ReadInt32 ();

    // This string is used to indicate the failure for an autotune command raised by an image processing
    // failure for the chosen param. We don't want to later overwrite it with the generic message
    ErrorMessage = br.ReadString (256);

    // Stops right after the fixed header, leaving the payload unread; IsResponseTo relies on this.
    if (ignoreResponsePayload)
    {
      // Used just to test what the response is, without reading the entire response body
      return;
    }

    // If the response has an error we don't want it to continue parsing; if it is a warning,
    // the rest of the response might actually be valid.
    // If there was an error, continuing to parse the body of the response will likely lead to an
    // exception that is not helpful (IndexOutOfRangeException); leave the error handling up to
    // ThrowError ()
    if (HasError && !IsWarning (ErrorCode))
    {
      // On a real error the body is not parsed; warnings (see IsWarning) fall through because
      // their payload may still be valid.
      return;
    }

    switch (this.Command)
    {
      default:
        break;

      // These three share the same auto tune candidate record
      case OcrMaxAutoTuneSubCommands.AutoTune:
      case OcrMaxAutoTuneSubCommands.DeleteRecord:
      case OcrMaxAutoTuneSubCommands.AutoTuneWithManualRegions:
      {
        // AutoTune, DeleteRecord and AutoTuneWithManualRegions share the record layout; Records
        // stays null when Flags equals the no-records flag.
        this.Records = ReadAutoTuneRecords (br, this.Flags);
        break;
      }

      case OcrMaxAutoTuneSubCommands.ImportData:
      case OcrMaxAutoTuneSubCommands.AddRecord:
      case OcrMaxAutoTuneSubCommands.UpdateRecord:
      {
        this.Records = ReadAutoTuneRecords (br, this.Flags);
        break;
      }

      case OcrMaxAutoTuneSubCommands.GetRecordCurrentGraphics:
      case OcrMaxAutoTuneSubCommands.GetRecordModelGraphics:
      {
        RecordSegments = ReadCharacterSegments (br);
        break;
      }

      case OcrMaxAutoTuneSubCommands.AutoSegment:
      {
        AutoSegmentResults = ReadAutoSegmentResults (br, this.Flags);
        break;
      }

      case OcrMaxAutoTuneSubCommands.GetAutoTuneSettings:
      {
        AutoTuneSettings = ReadAutoTuneParameters (br);
        break;
      }

      case OcrMaxAutoTuneSubCommands.GetOcrMaxSettingsExpression:
      {
        OCRMaxSettingsExpression = ReadOCRMaxSettingsExpression (br);
        break;
      }

      case OcrMaxAutoTuneSubCommands.ExitAutoTuneMode:
      {
        SpacingArguments = ReadAutoTuneExit (br);
        break;
      }

      case OcrMaxAutoTuneSubCommands.GetDiagnosticData:
      {
        DiagnosticData = ReadDiagnosticData (br);
        break;
      }

      case OcrMaxAutoTuneSubCommands.AutoTuneClickEvent:
      {
        OcrMaxLocation = ReadOcrMaxLocation (br);
        break;
      }

      case OcrMaxAutoTuneSubCommands.GetOcrMaxInspectionImage:
      {
        InspectionRegion = new OcrMaxFont.UnwrappedInspectionRegionData (br);
        break;
      }

      case OcrMaxAutoTuneSubCommands.StartAutoTuneMode:
      case OcrMaxAutoTuneSubCommands.ShowAutoSegmentGraphics:
      case OcrMaxAutoTuneSubCommands.ExportData:
      case OcrMaxAutoTuneSubCommands.SetAutoTuneParameters:
      // Cancel command only returns an error/warning code that we have already read
      case OcrMaxAutoTuneSubCommands.Cancel:
      // At the moment, not expected to get here, this command is special-cased in the code that calls GetResponse:
      case OcrMaxAutoTuneSubCommands.AutoTuneDialogState:
        break;
    }
  }

  public OcrMaxAutoTuneSubCommands Command
  {
    get;
    private set;
  }

  public  int Flags
  {
    get;
    private set;
  }

  public SolmetorCellLocation CellLocation
  {
    get;
    private set;
  }

  /// <summary>
  /// Only these two codes count as warnings; every other nonzero code except 1 is an error.
  /// </summary>
  public static bool IsWarning (int errorCode)
  {
    switch (errorCode)
    {
      case OCRMAX_AUTOTUNE_ERR_CANCEL_MERGE_IS_NOT_SUPPORTED: // (18000011)
      case OCRMAX_AUTOTUNE_ERR_SEGMENTATION_FAILED_FOR_CHOSEN_MODE: // (18000015)
        return true;
    }
    return false;
  }

  public  int ErrorCode
  {
    get;
    private set;
  }

  public string ErrorMessage
  {
    get
    {
      // When the sensor sent no text but the code is an error, a generic message carrying the code
      // is produced, so a thrown exception always has a message.
      if (string.IsNullOrEmpty (this.mErrorMessage) && HasError)
      {
        return Cognex.InSight.Internal.Resources.Strings.OcrMaxAutoTuneUnexpectedError (this.ErrorCode);
      }
      return this.mErrorMessage;
    }
    private set
    {
      this.mErrorMessage = value;
    }
  }

  public bool HasError
  {
    get
    {
      // 0 and 1 are both non-errors; 1 signals a new result rather than a failure.
      switch (this.ErrorCode)
      {
        case 0:  // (OCRMAX_AUTOTUNE_ERROR_SUCCESS
        case 1:  // (OCRMAX_AUTOTUNE_WARN_NEW_RESULT
          return false;
        default:
          return true;
      }
    }
  }

  public void ThrowError(bool ignoreWarnings)
  {
    if (ignoreWarnings && IsWarning(this.ErrorCode))
    {
      return;
    }

    if (this.HasError)
    {
      // For ExitAutoTuneMode a code of -1 is accepted silently rather than thrown.
      if (this.Command == OcrMaxAutoTuneSubCommands.ExitAutoTuneMode && this.ErrorCode == -1)
      {
        // The sensor returns a specific code when the exit command is sent outside of the
        // expected autotune state; this is not treated as an error.
        return;
      }

      throw new SolmetorOcrMaxAutoTune.AutoTuneException (this.ErrorCode, this.ErrorMessage);
    }
  }

  public void ThrowError()
  {
    this.ThrowError(false);
  }

  public SolmetorOcrMaxAutoTune.AutoTuneRecord[] Records
  {
    get;
    private set;
  }

  public SolmetorOcrMaxAutoTune.RecordSegmentData RecordSegments
  {
    get;
    private set;
  }

  public SolmetorOcrMaxAutoTune.AutoSegmentResult[] AutoSegmentResults
  {
    get;
    private set;
  }

  public SolmetorOcrMaxAutoTune.AutoTuneSettings AutoTuneSettings
  {
    get;
    private set;
  }

  public string OCRMaxSettingsExpression
  {
    get;
    private set;
  }

  public SolmetorOcrMaxAutoTune.SpaceSettings SpacingArguments
  {
    get;
    private set;
  }

  public SolmetorOcrMaxDiagnosticData DiagnosticData
  {
    get;
    private set;
  }

  public SolmetorCellLocation OcrMaxLocation
  {
    get;
    private set;
  }

  public OcrMaxFont.UnwrappedInspectionRegionData InspectionRegion
  {
    get;
    private set;
  }

  static SolmetorOcrMaxAutoTune.AutoTuneSettings ReadAutoTuneParameters(IspReader br)
  {
    SolmetorOcrMaxAutoTune.AutoTuneSettings autoTuneSettings = new SolmetorOcrMaxAutoTune.AutoTuneSettings();
    autoTuneSettings.ReadBuffer(br);

    return autoTuneSettings;
  }

  static SolmetorOcrMaxAutoTune.AutoTuneRecord[] ReadAutoTuneRecords (IspReader br, int flags)
  {
    // A flags value of exactly 1 means the reply has no record block; any other value is read as a
    // count followed by that many records.
    if (flags == OCRMAX_AUTOTUNE_FLAG_NO_RECORDS)
    {
      return null;
    }

    int recordCount = br.ReadInt32();
    List<SolmetorOcrMaxAutoTune.AutoTuneRecord> records = new List<SolmetorOcrMaxAutoTune.AutoTuneRecord>();
    for(int i = 0 ; i < recordCount ; ++i)
      records.Add(new SolmetorOcrMaxAutoTune.AutoTuneRecord(i, br));
    return records.ToArray();
  }

  static SolmetorOcrMaxAutoTune.AutoSegmentResult[] ReadAutoSegmentResults (IspReader br, int flags)
  {
    if (flags == OCRMAX_AUTOTUNE_FLAG_NO_RECORDS)
    {
      return null;
    }

    int index       = br.ReadInt32 ();
    int blobLength  = br.ReadInt32 ();
    int chainLength = br.ReadInt32 ();
    int segmentCount = br.ReadInt32 ();
    int charCount    = br.ReadInt32 ();

    // A zero chain length returns null even though the header was consumed; any following bytes
    // are left unread.
    if (chainLength == 0)
    {
      return null;
    }

    // For a nonzero index the blob bytes are skipped before the per-character results.
    if (index != 0)
    {
      br.ReadBytes (blobLength);
    }

    List<SolmetorOcrMaxAutoTune.AutoSegmentResult> results = new List<SolmetorOcrMaxAutoTune.AutoSegmentResult> ();
    // The loop runs for charCount, not segmentCount, so one result is produced per character.
    for (int i = 0 ; i < charCount ; ++i)
    {
      results.Add (new SolmetorOcrMaxAutoTune.AutoSegmentResult (i, br));
    }

    return results.ToArray ();
  }

  static SolmetorOcrMaxDiagnosticData ReadDiagnosticData (IspReader br)
  {
    // The four header fields are always read so the stream is positioned past them even when
    // success is 0 and null is returned.
    int success   = br.ReadInt32 ();

    /* skip the other fields */
    int length    = br.ReadInt32 ();
    int chainLength  =  br.ReadInt32 ();
    int recordIndex = br.ReadInt32 ();
    int queryIndex  = br.ReadInt32 ();

    /* if no diagnostic data was returned, or it was invalid, then return null */
    if (success == 0)
      return null;

    SolmetorOcrMaxDiagnosticData data = new SolmetorOcrMaxDiagnosticData (br);

    return data;
  }

  static SolmetorOcrMaxAutoTune.RecordSegmentData ReadCharacterSegments(IspReader br)
  {
    SolmetorOcrMaxAutoTune.RecordSegmentData segments = new SolmetorOcrMaxAutoTune.RecordSegmentData();

    // assume that the byte reader is positioned at the record index that this
    // segment information pertains to
    segments.RecordIndex = br.ReadInt32();
    int segmentByteCount  = br.ReadInt32();
    int characterByteCount = br.ReadInt32();

    // the segment information is four corner points per segment, each read as a pair of
    // floating-point coordinates
    int segmentCount = segmentByteCount / 4;
    List<SolmetorGraphicPolygon> polygons = new List<SolmetorGraphicPolygon> ();
    for (int i = 0 ; i < segmentCount ; ++i)
    {
      SolmetorImageLocation[] corners = new SolmetorImageLocation[4];
      for (int j = 0 ; j < 4 ; j++)
      {
        float x = br.ReadSingle ();
        float y = br.ReadSingle ();
        corners [j] = new SolmetorImageLocation (x, y);
      }
      polygons.Add (new SolmetorGraphicPolygon (corners));
    }
    segments.Segments = polygons.ToArray ();

    // now the model string itself
    segments.Text = br.ReadString (characterByteCount);
    // Labels go only to the first min(text length, polygon count) polygons; extra polygons stay
    // unlabeled and extra characters are ignored.
    for (int i = global::System.Math.Min (segments.Text.Length, segments.Segments.Length ), j = 0; j < i; j++)
    {
      segments.Segments [j].Label = segments.Text [j].ToString ();
    }

    return segments;
  }

  static string ReadOCRMaxSettingsExpression (IspReader br)
  {
    int stringLength    = br.ReadInt32 ();
    return br.ReadString (stringLength);
  }

  private static SolmetorOcrMaxAutoTune.SpaceSettings ReadAutoTuneExit (IspReader br)
  {
    // Any read failure yields null space settings instead of an exception, as does a leading value
    // other than the feedback-present flag.
    SolmetorOcrMaxAutoTune.SpaceSettings args = null;
    try
    {
      int left      = br.ReadInt32 ();

      if (left == OCRMAX_AUTOTUNE_STRING_FEEDBACK_PRESENT)
      {
        args = new SolmetorOcrMaxAutoTune.SpaceSettings (br);
      }
    }
    catch (global::System.Exception)
    {
      // Nothing really can be done in this case, so we'll just throw out the space settings
      args = null;
    }

    return args;
  }

  static SolmetorCellLocation ReadOcrMaxLocation (IspReader br)
  {
    try
    {
      // Reads two Int16 values; a short or failed read gives Invalid instead of throwing.
      return new SolmetorCellLocation ()
      {
        Row    = br.ReadInt16 (),
        Column = br.ReadInt16 ()
      };
    }
    catch (global::System.Exception)
    {
      return SolmetorCellLocation.Invalid;
    }
  }
}
}
