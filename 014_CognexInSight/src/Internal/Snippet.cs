using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
  [Guid ("5ECB243B-36A9-4D99-815F-B2D389E163B7")]
  public abstract class Snippet
  {
    ///<summary>
    /// Returns the byte array from a cell range snippet and determines if the snippet is really cogNex data along with the cell range.
    ///</summary>
    ///<remarks>
    /// A Snippet that does not correspond to CogNex data throws <see cref="BadSnippetException"/>.
    ///</remarks>

    public static byte[] GetPasteData(Stream stream, bool allowCut, out bool cognexSnippet, out SolmetorCellRange range, out string help)
    {
      return GetPasteData (stream, allowCut, false, out cognexSnippet, out range, out help);
    }

    public static byte[] GetPasteData(Stream stream, bool allowCut, bool readEntireStream, out bool cognexSnippet, out SolmetorCellRange range, out string help)
    {
      cognexSnippet = false;
      range = SolmetorCellRange.Empty;
      help = string.Empty;

      // Reads the rest of the stream and then rewinds it, so the caller can read the same stream again.
      byte[] buffer = new byte[stream.Length - stream.Position];
      int total = 0;
      int count;
      while (total < buffer.Length && (count = stream.Read (buffer, total, buffer.Length - total)) > 0)
        total += count;
      if (total < buffer.Length)
        Array.Resize (ref buffer, total);
      stream.Seek (0, SeekOrigin.Begin); // rewind

      // The header is "JALMEBEX" plus a little-endian 4-byte checksum; it is stripped and the
      // remaining bytes are checked against it, so a mismatch still returns data but marks it
      // non-Cognex.
      if (buffer.Length >= 8 && buffer[0] == 'C' && buffer[1] == 'G' && buffer[2] == 'N' && buffer[3] == 'X')
      {
        int crcValue = (buffer[7] * 65536 * 256) + (buffer [6] * 65536) + (buffer [5] * 256) + buffer [4];
        byte[] temp = new byte[buffer.Length - 8];
        Array.Copy (buffer, 8, temp, 0, temp.Length);
        buffer = temp;

        int computedCrc = SolmetorFileManager.ComputeCRC (buffer);
        cognexSnippet = crcValue == computedCrc;
      }

      // Only the first 32 bytes (512 when reading for help) are decoded to look for the range
      // header line.
      int size = readEntireStream ? Math.Min (buffer.Length, 512) : Math.Min (buffer.Length, 32);
      string text = Encoding.UTF7.GetString (buffer, 0, size);
      string[] fragment = text.Split (new char[] { '\r', '\n' });

      if (fragment.Length > 0)
      {
        // The first line must start with the copy tag, or the cut tag when allowCut is set;
        // anything else throws BadSnippetException.
        if (fragment[0].StartsWith(Cognex.InSight.Internal.Resources.Strings.NL("'CP:")) ||
            (allowCut && fragment[0].StartsWith(Cognex.InSight.Internal.Resources.Strings.NL("'CT:"))))
        {
          range = new SolmetorCellRange(fragment[0].Substring(4));

          for (int i = 1; i < fragment.Length; i++)
          {
            // Help text is taken from the line for the range's top-left cell: the text after '}'
            // with its leading quote removed.
            if (fragment[i].StartsWith(range.Location.ToString(false, false)))
            {
              int index = fragment[i].IndexOf('}');
              if (index != -1)
              {
                string cellHelp = fragment[i].Substring(index + 1).Trim();
                if (cellHelp.StartsWith("'"))
                {
                  help = cellHelp.Substring (1);
                  break;
                }
              }
            }
          }

        }
        else
        {
          throw new BadSnippetException ();
        }
      }

      return buffer;
    }

    public static SolmetorCellRange GetCellRange(Stream stream, bool allowCut)
    {
      bool cognexSnippet;
      SolmetorCellRange range;
      string help;
      GetPasteData (stream, allowCut, out cognexSnippet, out range, out help);
      return range;
    }

    ///<summary>
    /// Reads up to the first 512 bytes of the stream to get the help string for the region of cells
    /// in a Cognex Snippet.
    ///</summary>
    ///<remarks>
    /// A Snippet that does not correspond to CogNex data throws <see cref="BadSnippetException"/>.
    ///</remarks>
    public static string GetHelpString(Stream stream)
    {
      bool cognexSnippet;
      SolmetorCellRange range;
      string help;
      GetPasteData(stream, false, true, out cognexSnippet, out range, out help);
      return help;
    }

    ///<summary>
    /// Inserts a Snippet into the given instance <paramref name="insight"/> at the given location.
    ///</summary>
    public static void InsertSnippet(SolmetorInSight insight, SolmetorCellLocation location, Stream stream)
    {
      bool cognexSnippet;
      SolmetorCellRange range;
      string help;
      byte[] data = GetPasteData (stream, false, out cognexSnippet, out range, out help);
      // The paste keeps the snippet's size but is anchored at the target location.
      SolmetorCellRange pasteRange = new SolmetorCellRange (location);
      pasteRange.Rows = range.Rows;
      pasteRange.Columns = range.Columns;
      // Foreign data is sent only if the sensor supports spreadsheets, and is then followed by a
      // CRC invalidate message.
      if (cognexSnippet || insight.Sensor.SpreadsheetSupported)
      {
        insight.GetInternalIsp ().SendPaste (pasteRange, data);

        if (!cognexSnippet)
        {
          insight.GetInternalIsp ().SendCrcMsg (CrcMsgType.INVALIDATE);
        } 
    }
      else
      {
        throw new BadSnippetException ();
      }
    }
  }
}
