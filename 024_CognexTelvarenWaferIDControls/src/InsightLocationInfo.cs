using System;
using System.Windows.Forms;

using Cognex.Telvaren.WaferID.Controls;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Net.Implementation;

namespace Cognex.Telvaren.WaferID.Controls
{
	#region SensorFileLocationInfo
	/// <summary>
	/// Sensor File
	/// </summary>
	public class SensorFileLocationInfo : IFileLocationInfo
	{
		/// <summary>
		/// Constructor for SensorFileLocationInfo
		/// </summary>
		/// <param name="fullPath"></param>
		public SensorFileLocationInfo( string fullPath )
		{
			// The path must contain a backslash; a name without a dot has an empty extension.
			// Only the directory part has its scheme rewritten to ftp; FullPath keeps the path as
			// given, and the name keeps its leading separator.
			_directoryName	= fullPath.Substring( 0, fullPath.LastIndexOf( "\\" ) );
			_directoryName	= _directoryName.Replace("telvaren-isp://", "ftp://" );
			_name			= fullPath.Substring( fullPath.LastIndexOf( "\\" ) );
			_extension		= fullPath.LastIndexOf( "." ) < fullPath.LastIndexOf( "\\" ) ? "" : fullPath.Substring( fullPath.LastIndexOf( "." ) );
			_fullPath		= fullPath;
		}

		/// <summary>
		/// Constructor for SensorFileLocationInfo
		/// </summary>
		/// <param name="dirPath"></param>
		/// <param name="fileName"></param>
		public SensorFileLocationInfo( string dirPath, string fileName )
		{
			_directoryName	= dirPath.Replace( "telvaren-isp://", "ftp://" );
			_name			= fileName;
			_extension		= fileName.LastIndexOf( "." ) < 0 ? "" : fileName.Substring( fileName.LastIndexOf( "." ) );

			// The check is made on dirPath, but the path is built from the rewritten directory.
			if( dirPath.EndsWith("\\") || dirPath.EndsWith("/") )
				_fullPath = this._directoryName + fileName;
			else
				_fullPath = this._directoryName + "\\" + fileName;
		}
	
		private string _directoryName;
		/// <summary>
		/// The directory name
		/// </summary>
		public string DirectoryName
		{
			get { return _directoryName; }
			// Setters accept a value and discard it; the values are fixed by the constructor.
			set {}
		}

		private string _name;
		/// <summary>
		/// The file name
		/// </summary>
		public string Name
		{
			get { return _name; }
			set {}
		}

		private string _extension;
		/// <summary>
		/// The file extension
		/// </summary>
		public string Extension
		{
			get { return _extension; }
			set {}
		}

		private string _fullPath;
		/// <summary>
		/// The file full path
		/// </summary> 
		public string FullPath
		{
			get { return _fullPath; }
		}
	}
	#endregion
}
