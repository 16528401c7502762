/*
 * Pairs a file path with its CRC, which is stored as text. The default constructor sets the CRC to
 * "0", and the copy constructor copies both values.
 */
using System;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Framework;
using Cognex.VisionView.Platform.Properties;

namespace Cognex.VisionView.Platform
{
	public class TransferFile
	{
		public String FilePath { get; set; }
		public String FileCRC { get; set; }

		public TransferFile()
		{
			FilePath = string.Empty;
			FileCRC = "0";
		}

		public TransferFile(string filePath, Crc32 crc)
		{
			FilePath = filePath;
			FileCRC = String.Format("{0}", crc.CrcValue);
		}

		public TransferFile(string filePath, int crc)
		{
			FilePath = filePath;
			// An int CRC is written as signed text, so a value of -1 is stored as "-1".
			FileCRC = String.Format("{0}", crc);
		}

		public TransferFile(TransferFile f)
		{
			FilePath = f.FilePath;
			FileCRC = f.FileCRC;
		}
	}
}
