using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Cognex.InSight.Internal
{
	[Guid("99073A90-5DAA-4A42-AF0B-4125E50FE2B4")]
	public class BadSnippetException : Exception
	{
		public BadSnippetException()
		{
		}
	}

	[Guid("5ECB243B-36A9-4D99-815F-B2D389E163B7")]
	public abstract class Snippet
	{
		#region Interface

		public static byte[] GetPasteData(Stream stream, bool allowCut, out bool cognexSnippet, out SolmetorCellRange range, out string help)
		{
			return GetPasteData(stream, allowCut, false, out cognexSnippet, out range, out help);
		}

		public static byte[] GetPasteData(Stream stream, bool allowCut, bool readEntireStream, out bool cognexSnippet, out SolmetorCellRange range, out string help)
		{
			cognexSnippet = false;
			range = SolmetorCellRange.Empty;
			help = string.Empty;

			// Reads the whole stream from its current position, then rewinds it so callers can
			// read it again.
			byte[] data = new byte[stream.Length - stream.Position];
			int total = 0;
			while (total < data.Length)
			{
				int count = stream.Read(data, total, data.Length - total);
				if (count <= 0)
				{
					break;
				}
				total += count;
			}
			if (total < data.Length)
			{
				Array.Resize(ref data, total);
			}
			stream.Seek(0, SeekOrigin.Begin);

			return GetPasteData(data, allowCut, readEntireStream, out cognexSnippet, out range, out help);
		}

		/// <summary>
		/// Returns the cell range of the data within this clipboard data.
		/// </summary>
		/// <param name="pasteData"></param>
		/// <param name="allowCut"></param>
		/// <param name="readEntireStream"></param>
		/// <returns></returns>
		public static SolmetorCellRange GetPasteRange(byte[] pasteData, bool allowCut, bool readEntireStream)
		{
			bool cognexSnippet;
			// Header bytes are removed before parsing, so the range line is looked for in the
			// payload.
			byte[] clipData = ProcessJalmebexHeader(pasteData, out cognexSnippet);

			string[] lines = GetLines(clipData, readEntireStream);

			if (!IsPasteOp(lines, allowCut))
			{
				return SolmetorCellRange.Invalid;
			}

			return GetRange(lines);
		}

		public static byte[] GetPasteData(byte[] pasteData, bool allowCut, bool readEntireStream, out bool cognexSnippet, out SolmetorCellRange range, out string help)
		{
			range = SolmetorCellRange.Empty;
			help = string.Empty;

			pasteData = ProcessJalmebexHeader(pasteData, out cognexSnippet);
			string[] lines = GetLines(pasteData, readEntireStream);
			// Empty text is passed through unchecked, leaving range Empty and help empty.
			if (lines.Length == 0)
			{
				return pasteData;

			}
			if (!IsPasteOp(lines, allowCut))
			{
				throw new BadSnippetException();
			}
			range = GetRange(lines);

			for (int i = 1; i < lines.Length; ++i)
			{
				// Help text is the part after '}' on a line for the range's starting cell, taken
				// only when it begins with a quote.
				if (lines[i].StartsWith(range.Location.ToString(false, false)))
				{
					int end = lines[i].IndexOf('}');
					if (end != -1)
					{
						string contents = lines[i].Substring(end + 1).Trim();
						if (contents.StartsWith("'"))
						{
							help = contents.Substring(1);
							break;
						}
					}
				}
			}

			return pasteData;
		}

		/// <summary>
		/// Returns the cell range of the data within this clipboard data stream.
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="allowCut">Set to true to allow cell cut operations. This should be used for drag and drop only.</param>
		public static SolmetorCellRange GetCellRange(Stream stream, bool allowCut)
		{
			bool jalmebex;
			SolmetorCellRange range;
			string help;
			GetPasteData(stream, allowCut, out jalmebex, out range, out help);
			return range;
		}

		public static string GetHelpString(Stream stream)
		{
			bool jalmebex;
			SolmetorCellRange range;
			string help;
			GetPasteData(stream, false, true, out jalmebex, out range, out help);
			return help;
		}

		/// <summary>
		/// Attempts to paste clipboard data to the indicated location within the current job.
		/// </summary>
		/// <param name="insight"></param>
		/// <param name="location"></param>
		public static void InsertSnippet(SolmetorInSight insight, SolmetorCellLocation location, Stream stream)
		{
			bool cognexSnippet;
			SolmetorCellRange range;
			string help;

			byte[] pasteData = GetPasteData(stream, false, out cognexSnippet, out range, out help);

			SolmetorCellRange rng = new SolmetorCellRange(location);
			rng.Rows = range.Rows;
			rng.Columns = range.Columns;

			// Snippets without a valid checksum are only pasted where the sensor supports
			// spreadsheets, and are followed by an invalidate.
			if (cognexSnippet || insight.Sensor.SpreadsheetSupported)
			{
				insight.GetInternalIsp().SendPaste(rng, pasteData);

				if (!cognexSnippet)
				{
					insight.GetInternalIsp().SendCrcMsg(CrcMsgType.INVALIDATE);
				}
			}
			else
			{
				throw new BadSnippetException();
			}
		}

		#endregion

		#region Helpers

		/// <summary>
		/// Decodes the snippet data, stripping out Cognex metadata if present.
		/// </summary>
		/// <param name="data">Bytes to analyze.</param>
		/// <returns>Snippet data with any Cognex metadata removed.</returns>
		private static byte[] ProcessJalmebexHeader(byte[] data, out bool cognexSnippet)
		{
			// Layout: "JALMEBEX", a 4-byte little-endian CRC, then the payload; e.g. bytes 04 03 02 01
			// give 0x01020304.
			if (data.Length >= 8 && data[0] == 'C' && data[1] == 'G' && data[2] == 'N' && data[3] == 'X')
			{
				int crc = ((data[7] << 24) | (data[6] << 16) | (data[5] << 8) | data[4]);
				byte[] clipData = new byte[data.Length - 8];
				Array.Copy(data, 8, clipData, 0, clipData.Length);
				int newCRC = SolmetorFileManager.ComputeCRC(clipData);

				// A header with a mismatching CRC is still stripped, but the data is not treated
				// as a Cognex snippet.
				cognexSnippet = crc == newCRC;
				return clipData;
			}

			cognexSnippet = false;
			return data;
		}

		static string[] GetLines(byte[] data, bool readEntireStream)
		{
			// Only a prefix is decoded: 32 bytes for the range line, 512 when help text is also
			// needed.
			int ReadLength = Math.Min(data.Length, readEntireStream ? 512 : 32);
			string text = Encoding.UTF7.GetString(data, 0, ReadLength);
			// Splits on CR and LF separately, so CRLF endings yield empty entries between lines.
			return text.Split('\r', '\n');
		}

		private static bool IsPasteOp(string[] lines, bool allowCut)
		{
			string first = lines[0];
			// Both markers are 4 characters, which GetRange skips to reach the range text.
			return first.StartsWith("'CP:") || (allowCut && first.StartsWith("'CT:"));
		}

		private static SolmetorCellRange GetRange(string[] lines)
		{
			return new SolmetorCellRange(lines[0].Substring(4));
		}
		#endregion
	}
}
