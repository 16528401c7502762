using System.Collections.Generic;
using System.IO;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
	/// <summary>
	/// Encapsulates the pertinent information needed for the ImageSheet 
	/// to display a image from an AcquisitionSheet.
	/// </summary>
	public class TelvarenImageViewerInfo : TelvarenIsxAcquisitionInfo
	{
		/// <exclude></exclude>
		public string FileFullPath { get; set; }

		/// <exclude></exclude>
		public string OriginalFileFullPath { get; set; }

		/// <exclude></exclude>
		public bool ErrorWhileLoadingImage { get; set; }

		/// <summary>
		/// This function will give an enumerable(TelvarenImageViewerInfo) of camera infos (TelvarenImageViewerInfo) that can be used to display an acquisition sheet.
		/// </summary>
		/// <param name="path">Path to the acquisiiton sheet.</param>
		/// <returns>An enumerable of TelvarenImageViewerInfo</returns>
		public static IEnumerable<TelvarenImageViewerInfo> ParseImageSet( string path )
		{
			var cameraInfoList = new List<TelvarenImageViewerInfo>();

			try
			{
				var acquisitionSheet = TelvarenIsxFilePersistor.Read( path );

				foreach ( var acquisitionInfo in acquisitionSheet.Images )
				{
					var info = new TelvarenImageViewerInfo
					{
						CameraIndex = acquisitionInfo.CameraIndex,
						AcquisitionSucceeded = acquisitionInfo.AcquisitionSucceeded,
						Filename = acquisitionInfo.Filename,
						OriginalFileFullPath = Path.Combine(Path.GetDirectoryName(path), acquisitionInfo.Filename),
						FileFullPath = Path.Combine(Path.GetDirectoryName(path), acquisitionInfo.Filename)
					};

					cameraInfoList.Add( info );
				}
			}
			catch ( System.Exception e )
			{
				TelvarenTrace.TraceError( e.GetType().Name + " occured while reading isx file. " + e );
			}

			return cameraInfoList;
		}

		public TelvarenImageViewerInfo ()
		{
		}
	}
}
