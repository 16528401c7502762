using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

using Cognex.Telvaren.Implementation;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// <para><see cref="TagHandler"/> handles sending and receiving tags.</para>
  /// </summary>
  [Serializable]
  [ComVisible(false)]
  public sealed class TagHandler : MarshalByRefObject //can have non serializable members
  {
    [NonSerialized]
    private readonly SolmetorIspClient mIsp;

    private SolmetorJobTag           mJobTag;
    private SolmetorSheetTagCollection mSheetTags;
    private SolmetorCellTagCollection    mCellTags;
    private SolmetorRowColumnTagCollection mRowTags;
    private SolmetorRowColumnTagCollection mColumnTags;

    /// <summary>
    /// Sets and gets the <see cref="SolmetorJobTag"/> on InSight for the connected
    /// <see cref="SolmetorInSight"/> object. Returns null if the InSight is not connected.
    /// </summary>
    public SolmetorJobTag JobTag
    {
      get { return mJobTag;  }
      set
      {
        // @ISP_DIP - INTERNAL ONLY - kludge until server is upgraded
        if (mIsp.State == SolmetorInSightState.NotConnected)  return;
    
        if (!mIsp.ProcessorConstants.IsJobTagSupported)
          throw new NotSupportedException (Cognex.InSight.Resources.InSight.TagHandlerTagsNotSupportedException);
        if (value == null)
          throw new ArgumentNullException (Cognex.InSight.Resources.InSight.TagHandlerNullTagNotAllowedException);
        mJobTag = value;
      }
    }

    /// <summary>
    /// Gets the <see cref="SolmetorSheetTagCollection"/> on InSight for the connected <see cref="SolmetorInSight"/>
    /// object. Returns null if the InSight is not connected.
    /// </summary>
    public SolmetorSheetTagCollection SheetTags { get { return mSheetTags; } }

    /// <summary>
    /// Gets the <see cref="SolmetorCellTagCollection"/> on InSight for the connected <see cref="SolmetorInSight"/>
    /// object. Returns null if the InSight is not connected.
    /// </summary>
    public SolmetorCellTagCollection CellTags
    {
      get { return mCellTags; }
    }

    /// <summary>
    /// Gets the <see cref="SolmetorRowColumnTagCollection"/> on InSight for the connected
    /// <see cref="SolmetorInSight"/> object. Returns null if the InSight is not connected.
    /// </summary>
    public SolmetorRowColumnTagCollection RowTags
    {
      get { return mRowTags; }
    }

    /// <summary>
    /// Gets the <see cref="SolmetorRowColumnTagCollection"/> on InSight for the connected
    /// <see cref="SolmetorInSight"/> object. Returns null if the InSight is not connected.
    /// </summary>
    public SolmetorRowColumnTagCollection ColumnTags
    {
      get { return mColumnTags; }
    }

    private static readonly TraceSwitch mSwitch = new TraceSwitch ("TagHandler", "Trace Level");

    /// <summary>
    /// Constructs a <see cref="TagHandler"/> and associates it with <paramref name="ispClient"/>
    /// which is used to find the register addresses and other required information.
    /// </summary>
    /// <param name="ispClient">The client which contains information for the <see cref="TagHandler"/></param>
    public TagHandler(SolmetorIspClient ispClient)
    {
      mIsp = ispClient;
    }

    /// <summary>
    /// Sets the tags to their initial state.
    /// </summary>
    public void InitConnectionVariables()
    {
      mJobTag = new SolmetorJobTag();

      mCellTags   = new SolmetorCellTagCollection();
      mRowTags    = new SolmetorRowColumnTagCollection (true);
      mColumnTags = new SolmetorRowColumnTagCollection (false);
      mSheetTags  = new SolmetorSheetTagCollection ();
    }

    /// <summary>
    /// Grabs all tags from InSight in the current sheet range.
    /// </summary>
    public void GrabAllTags()
    {
      // @ISP_DIP - INTERNAL ONLY - kludge until server is upgraded
      if ((!mIsp.ProcessorConstants.IsJobTagSupported || mIsp.State == SolmetorInSightState.NotConnected))
      {
        // When tags are unsupported or the sensor is disconnected, the getters return null as
        // documented.
        mCellTags   = null;
        mSheetTags  = null;
        mJobTag     = null;
        mRowTags    = null;
        mColumnTags = null;

        return;
      }

      SolmetorCellTagCollection cellTags = new SolmetorCellTagCollection ();
      SolmetorSheetTagCollection sheetTags = new SolmetorSheetTagCollection ();
      SolmetorRowColumnTagCollection rowTags = new SolmetorRowColumnTagCollection (true);
      SolmetorRowColumnTagCollection columnTags = new SolmetorRowColumnTagCollection (false);
      SolmetorJobTag jobTag = new SolmetorJobTag();

      try
      {
        SolmetorSheetContext sheetContext = new SolmetorSheetContext (mIsp.JobInfo.SheetInfo, -1);
        SolmetorCellRange jobRange = SolmetorCellRange.EntireJob;

        if (!mIsp.Settings.MultiSheetSupported)
        {
          // Without multi-sheet support the request covers rows 0 to SpreadsheetTotalRows and
          // columns 0 to SpreadsheetColumns of the single sheet instead of EntireJob.
          jobRange = new SolmetorCellRange (0, 0, 
            mIsp.ProcessorConstants.SpreadsheetTotalRows, mIsp.ProcessorConstants.SpreadsheetColumns);
        }

        // @ISP_DIP - get tags in the undo info
        byte[] tagsData = mIsp.UndoHandler.SendCopyTags (jobRange);
        if (tagsData != null)
        {
          Stream tagsStream = new MemoryStream (tagsData);
          tagsStream = TelvarenNativeMethods.Decode (tagsStream);
          BinaryReader outputStreamReader = new BinaryReader (tagsStream);

          string line;
          // Lines are read until ReadLine returns null at the end of the decoded stream; lines
          // that are not SetTagTo headers are only traced and skipped.
          while ((line = ReadLine (outputStreamReader)) != null)
          {
            Trace.WriteLineIf (mSwitch.TraceVerbose, line);

            // SetTagTo(0,4,0,14) HEX 000000000A010000000A0000000A000000FFFFFFFF
            if (line.StartsWith ("SetTagTo"))
            {
              // SetTagTo(0,4,0,14) BIN 466
              string headerLine = ReadLine (outputStreamReader);

              // Any header without "BIN" is read as hex text; a null header (stream ended early)
              // throws here and is caught by the outer handler.
              bool binaryEncoding = headerLine.IndexOf ("BIN") != -1;
              byte[] tagData = GetTag (outputStreamReader, binaryEncoding);

              Trace.WriteLineIf (mSwitch.TraceVerbose, "tagData.Length = " + tagData.Length);

              string command = line.Substring ("SetTagTo".Length);

              // SetTagTo(8_0,H10_0,L3_0)
              // SetTagTo(Job)                V10022
              if (command.StartsWith ("Job"))
              {
                // A bad job tag is only traced, so the fresh empty job tag created above is kept
                // and parsing continues with the next entry.
                try
                {
                  jobTag = new SolmetorJobTag (tagData);
                }
                catch (Exception exc)
                {
                  Trace.WriteLineIf (mSwitch.TraceError, "Unexpected " + exc.GetType().Name +
                    " while parsing job tag data", exc.Message + "\n" + exc.StackTrace);
                }
              }
              // SetTagTo(Spreadsheet0)       V10042  V10061
              else if (command.StartsWith ("Sheet"))
              {
                // Per-tag failures are caught inside the loop so one malformed tag does not
                // discard the tags already collected.
                SolmetorCellRange range = GetRange (line, sheetContext);

                try
                {
                  sheetTags.Add (new SolmetorSheetTag (range.Sheet, tagData));
                }
                catch (Exception exc)
                {
                  Trace.WriteLineIf (mSwitch.TraceError, "Unexpected " + exc.GetType().Name +
                    " while parsing row tag data for " + range.ToString(),
                    exc.Message + "\n" + exc.StackTrace);
                }
              }
              // SetTagTo(R8_0,H10_0,L3_0)    V10007
              else if (command.StartsWith ("Row"))
              {
                SolmetorCellRange range = GetRange (line, sheetContext);

                try
                {
                  rowTags.Add (new SolmetorRowColumnTag (true, range.Sheet, range.Row, range.Rows, tagData));
                }
                catch (Exception exc)
                {
                  Trace.WriteLineIf (mSwitch.TraceError, "Unexpected " + exc.GetType().Name +
                    " while parsing row tag data for " + range.ToString(),
                    exc.Message + "\n" + exc.StackTrace);
                }
              }
              else if (command.StartsWith ("Col"))
              {
                SolmetorCellRange range = GetRange (line, sheetContext);

                try
                {
                  columnTags.Add (new SolmetorRowColumnTag (false, range.Sheet, range.Column, range.Columns, tagData));
                }
                catch (Exception exc)
                {
                  Trace.WriteLineIf (mSwitch.TraceError, "Unexpected " + exc.GetType().Name +
                    " while parsing column tag data for " + range.ToString(),
                    exc.Message + "\n" + exc.StackTrace);
                }
              }
              else if (command.StartsWith ("Cell"))
              {
                SolmetorCellRange range = GetRange (line, sheetContext);
                Trace.WriteLineIf (mSwitch.TraceVerbose, range.ToString());

                try
                {
                  cellTags.Add (new SolmetorCellTag (range, tagData));
                }
                catch (Exception exc)
                {
                  Trace.WriteLineIf (mSwitch.TraceError, "Unexpected " + exc.GetType().Name +
                    " while parsing cell tag data for " + range.ToString(),
                    exc.Message + "\n" + exc.StackTrace);
                }
              }
              else
              {
                Trace.WriteLineIf (mSwitch.TraceError, "Unrecognized SetTag string", line);
              }
            }
          }
        }

        // Reached only when parsing did not throw; it hands the new collections to the job info
        // before they are published.
        mIsp.JobInfo.ReadTags (sheetTags, rowTags, columnTags, cellTags);
      }
      catch (Exception exc)
      {
        Trace.WriteLineIf (mSwitch.TraceError, "Unexpected " + exc.GetType().Name +
          " while reading tag data", exc.Message + "\n" + exc.StackTrace);
      }
      finally
      {
        // The finally block always replaces the fields, so after a failure the handler exposes
        // whatever was parsed so far (possibly empty collections), never the previous set.
        mCellTags = cellTags;
        mRowTags = rowTags;
        mColumnTags = columnTags;
        mSheetTags = sheetTags;
        mJobTag = jobTag;
      }
    }

    private SolmetorCellRange GetRange (string text, SolmetorSheetContext sheetContext)
    {
      SolmetorCellRange result = SolmetorCellRange.Empty;

      // SetTagTo(Spreadsheet0)       V10042  V10061
      // SetTagTo(Cell8_0)            V12032
      // SetTagTo(Cell8_0,H10_0,L3_0) V12004
      // SetTagTo(Row8_0,H10_0,L3_0)  V10007
      string rangeText  = text;

      int startIndex = rangeText.IndexOf ("(");
      int stopIndex  = rangeText.IndexOf (",");
      int closeIndex = rangeText.IndexOf (")");

      // With no comma the text holds a single location, so it ends at the closing parenthesis,
      // e.g. "SetTagTo(Cell8_0)" gives one location "Cell8_0".
      if (stopIndex == -1)
        stopIndex = closeIndex;

      if (startIndex != -1 && closeIndex != -1)
      {
        SolmetorCellLocation firstLocation = new SolmetorCellLocation (rangeText.Substring (startIndex + 1, stopIndex - startIndex - 1), sheetContext);
        SolmetorCellLocation secondLocation = firstLocation;

        // For "(Cell8_0,H10_0,L3_0)" only the text between the first comma and ')' , "H10_0,L3_0",
        // is parsed as the second location.
        if (stopIndex != closeIndex)
        {
          secondLocation = new SolmetorCellLocation (rangeText.Substring (stopIndex + 1, closeIndex - stopIndex - 1), sheetContext);
        }

        // Both ends of the range are forced onto the first location's sheet so the range never
        // spans sheets.
        secondLocation.Sheet = firstLocation.Sheet;
        result = new SolmetorCellRange (firstLocation, secondLocation);
      }

      // Returns SolmetorCellRange.Empty when the text has no parentheses.
      return result;
    }

    /// <summary>
    /// Gets the appropriate <see cref="SolmetorTag"/> based on whether the InSight has spreadsheets
    /// turned on.
    /// </summary>
    /// <param name="sheetIndex">The sheet index to get a <see cref="SolmetorSheetTag"/> from.</param>
    /// <returns>A <see cref="SolmetorTag"/> from the sheet.</returns>
    public SolmetorTag GetTag (int sheetIndex)
    {
      SolmetorTag tag;

      if (mIsp.JobInfo != null && mIsp.JobInfo.SupportsSheets)
      {
        tag = (mSheetTags != null) ? (SolmetorTag) mSheetTags.GetTag (sheetIndex) : null;

        // A sheet without a stored tag but within SheetInfo gets a new empty sheet tag; an index
        // beyond SheetInfo yields null.
        if (tag == null && sheetIndex < mIsp.JobInfo.SheetInfo.Length)
        {
          tag = new SolmetorSheetTag (mIsp.JobInfo.SheetContext.GetSheetFor (sheetIndex), null);
        }
      }
      else
      {
        tag = mJobTag;
      }

      return tag;
    }

    private byte[] GetTag (BinaryReader reader, bool binary)
    {
      int length;

      if (binary)
      {
        // Binary payloads are a 32-bit length followed by that many raw bytes; ReadBytes may
        // return fewer bytes if the stream ends.
        length = reader.ReadInt32();

        return reader.ReadBytes (length);
      }
      else
      {
        // Hex payloads start with an 8-character hex byte count, then two hex characters per byte,
        // e.g. "00000002" then "0AFF" gives {0x0A, 0xFF}.
        int digits = Convert.ToInt32 (new string (reader.ReadChars (8)), 16);

        byte[] bytes = new byte[digits];

        for (int i = 0; i < digits; ++i)
        {
          bytes[i] = Convert.ToByte (new string (reader.ReadChars (2)), 16);
        }

	      return bytes;
      }
    }

    internal void SendTagsAndGetNewResults (SolmetorJobTag jobTag, SolmetorSheetTagCollection sheetTags, SolmetorCellTagCollection cellTags, 
      SolmetorRowColumnTagCollection rowTags, SolmetorRowColumnTagCollection columnTags, bool raiseResultsChanged)
    {
      if (jobTag != null)
        SendTag (jobTag);

      if (sheetTags != null)
      {
        foreach (SolmetorSheetTag t in sheetTags)
        {
          SendTag (t);
        }
      }

      if (cellTags != null)
      {
        foreach (SolmetorCellTag t in cellTags)
        {
          SendTag (t);
        }
      }

      if (rowTags != null)
      {
        foreach (SolmetorRowColumnTag t in rowTags)
        {
          // The incoming row tag is compared with the currently held tag at the same first row to
          // decide whether sending is needed.
          SolmetorRowColumnTag tag = (mRowTags != null) ? mRowTags.GetTag (t.First) : null;

          bool needsUpdate = !t.Equals (tag);

          // Sends when the tag changed and either an old tag exists or the new one is non-empty,
          // or when it is unchanged but empty over an existing tag; a new empty tag where none
          // existed is not sent.
          if (needsUpdate && (tag != null || t.Count != 0) ||
            !needsUpdate && tag != null && t.Count == 0)
            SendTag (t);
        }
      }

      if (columnTags != null)
      {
        foreach (SolmetorRowColumnTag t in columnTags)
        {
          SolmetorRowColumnTag tag = (mColumnTags != null) ? mColumnTags.GetTag (t.First) : null;

          bool needsUpdate = !t.Equals (tag);

          if (needsUpdate && (tag != null || t.Count != 0) ||
            !needsUpdate && tag != null && t.Count == 0)
            SendTag (t);
        }
      }

      // Either path re-reads all tags so the held collections reflect what the sensor now stores.
      if (raiseResultsChanged)
      {
        mIsp.GrabAllTagsAndFireEvent();
      }
      else
      {
        GrabAllTags();
      }
    }

    /// <summary>
    /// Sends a set of cell tags and obtains the latest results.
    /// </summary>
    /// <param name="tags">The tags to send to InSight.</param>
    public void SendTagsAndGetNewResults (SolmetorCellTagCollection tags)
    {
      SendTagsAndGetNewResults (null, null, tags, null, null, true);
    }

    /// <summary>
    /// Sends a set of row tags and obtains the latest results.
    /// </summary>
    /// <param name="tags">The tags to send to InSight.</param>
    public void SendTagsAndGetNewResults (SolmetorRowColumnTagCollection tags)
    {
      if (tags.mIsRow)
      {
        SendTagsAndGetNewResults (null, null, null, tags, null, true);
      }
      else
      {
        SendTagsAndGetNewResults (null, null, null, null, tags, true);
      }
    }

    /// <summary>
    /// Sends a tag and obtains the latest results.
    /// </summary>
    /// <param name="tag">The tag to send to InSight.</param>
    public void SendTagAndGetNewResults (SolmetorTag tag)
    {
      if (tag is SolmetorCellTag)
      {
        SendTagAndGetNewResults ((SolmetorCellTag) tag);
      }
      else if (tag is SolmetorRowColumnTag)
      {
        SendTagAndGetNewResults ((SolmetorRowColumnTag) tag);
      }
      else if (tag is SolmetorSheetTag)
      {
        SendTagAndGetNewResults ((SolmetorSheetTag) tag);
      }
      else if (tag is SolmetorJobTag)
      {
        SendTagAndGetNewResults ((SolmetorJobTag) tag);
      }
    }

    /// <summary>
    /// Sends a cell tag and obtains the latest results.
    /// </summary>
    /// <param name="tag">The tag to send to InSight.</param>
    public void SendTagAndGetNewResults (SolmetorCellTag tag)
    {
      SendTag (tag);
      mIsp.GrabAllTagsAndFireEvent();
    }

    /// <summary>
    /// Sends a row tag and obtains the latest results.
    /// </summary>
    /// <param name="tag">The tag to send to InSight.</param>
    public void SendTagAndGetNewResults (SolmetorRowColumnTag tag)
    {
      SendTag (tag);
      mIsp.GrabAllTagsAndFireEvent();
    }

    /// <summary>
    /// Sends a sheet tag and obtains the latest results.
    /// </summary>
    /// <param name="tag">The tag to send to InSight.</param>
    public void SendTagAndGetNewResults (SolmetorSheetTag tag)
    {
      SendTag (tag);
      mIsp.GrabAllTagsAndFireEvent();
    }

    /// <summary>
    /// Sends a job tag and obtains the latest results.
    /// </summary>
    /// <param name="tag">The tag to send to InSight.</param>
    public void SendTagAndGetNewResults (SolmetorJobTag tag)
    {
      SendTag (tag);
      mIsp.GrabAllTagsAndFireEvent();
    }

    /// <summary>
    /// Sends a cell tag to InSight but does not obtain the latest results.
    /// </summary>
    /// <param name="tag">The tag to send to InSight.</param>
    public void SendTag (SolmetorCellTag tag)
    {
      int cb;
      byte[] rgb = tag.GetBytes (out cb);

      mIsp.SendTagData (tag.CellRange, rgb, cb);
    }

    private void SendTag (SolmetorRowColumnTag tag)
    {
      int cb;
      byte[] rgb = tag.GetBytes (out cb);

      SolmetorCellRange range;

      if (tag.mIsRow)
      {
        // A row tag covers tag.Total rows starting at tag.First across every column; -1 stands for
        // the unused column start.
        range = new SolmetorCellRange (tag.Sheet, tag.First, -1, tag.Total, mIsp.ProcessorConstants.SpreadsheetColumns);
      }
      else
      {
        // A column tag covers tag.Total columns starting at tag.First across every row.
        range = new SolmetorCellRange (tag.Sheet, -1, tag.First, mIsp.ProcessorConstants.SpreadsheetRows, tag.Total); 
      }

      mIsp.SendTagData (range, rgb, cb);
    }

    private void SendTag (SolmetorJobTag tag)
    {
      int cb;
      byte[] rgb = tag.GetBytes (out cb);

      mIsp.SendTagData (SolmetorCellRange.EntireJob, rgb, cb);
      // Goes through the JobTag setter, which also checks support and null; this happens after the
      // data has already been sent.
      JobTag = tag;
    }

    private void SendTag (SolmetorSheetTag tag)
    {
      int cb;
      byte[] rgb = tag.GetBytes (out cb);

      // A sheet tag is sent as a 1x1 range on its sheet with -1 for row and column.
      SolmetorCellRange range = new SolmetorCellRange (tag.Sheet, -1, -1, 1, 1);

      mIsp.SendTagData (range, rgb, cb);
    }

    private static string ReadLine (BinaryReader reader)
    {
      StringBuilder buffer = new StringBuilder();

      while (true)
      {
        int c = reader.BaseStream.ReadByte();

        if (c < 0)
        {
          // A final line without a newline is still returned; null only means nothing was left to
          // read.
          if (buffer.Length > 0)
          {
            return buffer.ToString();
          }
          return null;
        }

	      // Each byte is taken as one character, so the stream is read as single-byte text.
	      char ch = (char)c;

	      if (ch == '\n')
        {
	        break;
        }

        // A lone '\r' is kept as text: the stream is rewound one byte so the following character
        // is read normally; "\r\n" ends the line like '\n'.
        if (ch == '\r')
        {
          long position = reader.BaseStream.Position;

          c = reader.BaseStream.ReadByte();

          char nextChar = (char) c;

          if (nextChar == '\n')
          {
            break;
          }

          reader.BaseStream.Position = position;
        }

        buffer.Append (ch);
      }

      return buffer.ToString();
    }
  }
}
