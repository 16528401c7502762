using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageFile;
using Cognex.FieldCalibration.Core;
using Cognex.VisionPro3D;

namespace Cognex.FieldCalibrationApplication.Core
{
	/// <summary>
	/// This class provides a method to save and load a set of scans to/from a .cdb file.
	/// </summary>
	public static class CDBHandler
	{
		/// <summary>
		/// Saves a full scan worth of images to disc.
		/// </summary>
		/// <param name="filename">destination path</param>
		/// <param name="depthScan">range image scan - cannot be <see langword="null"/> or empty</param>
		/// <param name="greyScan">
		/// grey scale scans corresponding to each range image
		/// or <see langword="null"/> if there are no corresponding grey scale scans
		/// </param>
		/// <exception cref="ArgumentException"><paramref name="filename"/> is <see langword="null"/> or empty, <paramref name="greyScan"/> is invalid</exception>
		/// <exception cref="ArgumentNullException"><paramref name="depthScan"/> is <see langword="null"/> or empty, or contains <see langword="null"/> scans</exception>
		public static void SaveScan(string filename, List<ICogImage> depthScan, List<CogImage16Grey> greyScan = null)
		{
			Trace.WriteLine("Saving scan to " + filename);

			if (string.IsNullOrEmpty(filename)) {
				throw new ArgumentException(nameof(filename));
			}
			if (depthScan == null) {
				throw new ArgumentNullException(nameof(depthScan));
			}
			if (depthScan.Count == 0) {
				throw new ArgumentException(nameof(depthScan));
			}
			// Grey images are optional, but when given there must be exactly one per depth image
			// because each is written straight after its depth image.
			if (greyScan != null && greyScan.Count != depthScan.Count) {
				throw new ArgumentException(nameof(greyScan));
			}
			// All entries are checked before the file is opened, so a null entry raises an
			// exception without leaving a partly written file behind.
			for (int i = 0; i < depthScan.Count; ++i) {
				if (depthScan[i] == null) {
					throw new ArgumentNullException("depthScan[" + i + "]");
				}
				if (greyScan != null && greyScan[i] == null) {
					throw new ArgumentNullException("greyScan[" + i + "]");
				}
			}

			// Images are appended interleaved, one depth image then its grey image, so a 3-scan
			// save with grey images writes depth0, grey0, depth1, grey1, depth2, grey2, while a
			// save without them writes only the three depth images.
			CogImageFileCDB cdb = new CogImageFileCDB();
			cdb.Open(filename, CogImageFileModeConstants.Write);
			for (int i = 0; i < depthScan.Count; ++i) {
				cdb.Append(depthScan[i]);
				if (greyScan != null) {
					cdb.Append(greyScan[i]);
				}
			}
			cdb.Close();
		}
		/// <summary>
		/// Loads a CDB file
		/// </summary>
		/// <param name="filename">path to load</param>
		/// <param name="rangeImageOnly">if only range images should be accepted</param>
		/// <returns>a list of read <see cref="ICogImage"/>s</returns>
		/// <exception cref="ArgumentException"><paramref name="filename"/> is <see langword="null"/> or empty</exception>
		/// <exception cref="FileNotFoundException">the specified cdb file doesn't exist</exception>
		/// <exception cref="CDBHandlerImageTypeException">the cdb file contains an image type that is not supported by this class</exception>
		public static List<ICogImage> LoadScan(string filename, bool rangeImageOnly)
		{
			Trace.WriteLine("Reading scan from " + filename);

			if (string.IsNullOrEmpty(filename)) {
				throw new ArgumentException(nameof(filename));
			}
			if (!File.Exists(filename)) {
				throw new FileNotFoundException(filename);
			}
			CogImageFileCDB cdb = new CogImageFileCDB();
			cdb.Open(filename, CogImageFileModeConstants.Read);
			int numRecords = cdb.Count;
			Trace.WriteLine("\tnumRecords " + numRecords);

			List<ICogImage> scan3d = new List<ICogImage>();
			try {
			// The returned list keeps the record order of the file, so callers rely on the
			// interleaving chosen at save time.
			for (int i = 0; i < numRecords; ++i) {
				ICogImage image = cdb[i];
				if (ImageHandler.IsRangeImage(image)) {
					// A range image whose selected 3D space name is "@" cannot be used and aborts
					// the whole load; only a "@" 2D space name is recovered in place.
					if (((CogImage16Range)image).SelectedSpaceName3D.Equals("@")) {
						throw new CDBHandlerMissing3DSpaceException();
					} else if (image.SelectedSpaceName.Equals("@")) {
						CogFieldCalibrateUtilities.RecoverVpro2DSpace((CogImage16Range)image);
					}
				} else if (rangeImageOnly) {
					throw new CDBHandlerImageTypeException();
				}
				scan3d.Add(image);
			}
			} finally {
				cdb.Close();
			}
			return scan3d;
		
		}

	}
	/// <summary>
	/// This exception is raised by <see cref="CDBHandler.LoadScan(System.String,System.Boolean)"/>
	/// if CDB file contains an image type that is not supported. 
	/// </summary>
	public class CDBHandlerImageTypeException : Exception
	{
		/// <summary>
		/// Instantiates an instance of this class.
		/// </summary>
		public CDBHandlerImageTypeException()
		{
		}
	}

	/// <summary>
	/// This exception is raised by <see cref="CDBHandler.LoadScan(System.String,System.Boolean)"/> 
	/// if a range image in the CDB file has no 3D space selected.
	/// </summary>
	public class CDBHandlerMissing3DSpaceException : Exception
	{
		/// <summary>
		/// Instantiates an instance of this class.
		/// </summary>
		public CDBHandlerMissing3DSpaceException()
		{
		}
	}
}
