using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using NLog;

namespace Cognex.Designer.ProjectConverter.Core.Services
{
	/// <summary>
	/// A service that will scan contents of ``*.zip`` and export large object values to JSON side cart files.
	/// </summary>
	public class ResourceService : IApplicationService, ICustomSerializable
	{
		/// <summary>
		/// The logging engine.
		/// </summary>
		private static readonly Logger _Logger = LogManager.GetCurrentClassLogger( );

		/// <summary>
		/// Entries own their LargeObjectValue and are disposed on reload.
		/// </summary>
		private readonly List<ResourceEntry> _entries;

		/// <summary>
		/// The number of leading entries in <see cref="_ResourceTypes"/> that are written out as images.
		/// </summary>
		private const Int32 _ImageTypeCount = 8;

		/// <summary>
		/// Order matters: the first _ImageTypeCount entries are written as images and the rest as
		/// archives, so adding a type shifts its kind depending on where it is inserted.
		/// </summary>
		private static readonly String[ ] _ResourceTypes =
		{
			"Cognex.Services.AutomationElementToImage.AutomationElementToImageInput",
			"Cognex.Services.AutomationElementToImage.AutomationElementToImageSettings",
			"Cognex.Services.StructuredSearch.StructuredSearchGlobalSettings",
			"variant:Cognex.Services.INativeImageDiagnostics",
			"variant:Cognex.Services.ImageUtils.ScalePhysicalSizeService.ScaleWipConfig",
			"variant:Cognex.Services.Calibration.CalibrationFile",
			"variant:Cognex.Services.Calibration.HeightCalibration",
			"Cognex.Services.ImageUtils.NativeImageChecksumWipConfig",
			"Cognex.Services.ImageUtils.ScalePhysicalSizeService.SplitImageWipConfig",
			"Cognex.Services.NvlReading.NvlReadingResults",
			"Cognex.Services.HistogramComputation.HistogramComputationResults",
			"Cognex.Services.PixelIterator.PixelCoordinatesSets",
			"Cognex.Services.PixelIterator.ProfileLineValues",
			"Cognex.Services.DmReading.DmReadingResults",
		};


		public ResourceService( ) { _entries = new List<ResourceEntry>( ); }

		public void Load( ProtoProjectFile file )
		{
			// Cleanup...
			_entries.ForEach( r => r.Dispose( ) );
			// Entries are disposed before clearing so that calling Load again releases the
			// previous large-object values.
			_entries.Clear( );

			// Fetch resources...
			foreach( var file_entry in file.EnumerateFiles( ) )
			{
				// A failing entry is logged and skipped, so Load never throws for a single bad
				// file and the list holds only entries that loaded completely.
				try
				{
					var entry = new ResourceEntry( file, file_entry.Id );
					_entries.Add( entry );
				}
				catch( System.IO.FileNotFoundException ex )
				{
					// This one id is logged at Info instead of Error when its file is missing;
					// every other missing file is logged as an error.
					if( file_entry.Id == "06616e71-a2ce-4fe2-a6d4-e02a38e38651" )
						_Logger.Info( ex, "Missing: " + file_entry.Id );
					else
						_Logger.Error(ex, "Missing: " + file_entry.Id);
				}
				catch( Exception ex )
				{
					_Logger.Error( ex, $"Failed to load resource: {file_entry.Id}" );
				}
			}
		}

		#region Resources

		/// <summary>
		/// A collection of contents that have to be written out to disk.
		/// </summary>
		[SubContent]
		public System.Collections.IList Resources =>
			_entries
				.Where( r => _ResourceTypes.Contains( r.ResourceType, StringComparer.OrdinalIgnoreCase ) )
				.ToArray( );

		/// <summary>
		/// Returns a given resource using <paramref name="id"/>.
		/// </summary>
		/// <param name="id">The id to search for.</param>
		/// <returns>A resource entry with the given id value.</returns>
		public ResourceEntry GetById( String id ) =>
			_entries.FindAll( r => String.Equals( id, r.ContentPath ) ).Single( );

		/// <summary>
		/// Returns a given resource using <paramref name="fileName"/>.
		/// </summary>
		/// <param name="fileName">The file name to search for.</param>
		/// <returns>A resource entry with the given file value.</returns>
		public ResourceEntry GetByFileName( String fileName ) =>
			_entries.FindAll( r => String.Equals( fileName, r.FileName ) ).Single( );

		public void Save(JsonProjectFile file) => file.SaveObject(this, "resources");

		#region ICustomSerializable Members

		/// <summary>
		/// Serialized with "resources" as both its content path and kind.
		/// </summary>
		public object ToSerializableObject( ) => new ProjectContent( "resources", "resources", this );

		#endregion
		#endregion
		#region Nested Types

		/// <summary>
		/// A data class that stores the information of file storage.
		/// </summary>
		public class ResourceEntry : ICustomSerializable, IDisposable
		{
			private LargeObjectValue _content;
			private String           _contentPath, _resourceType, _fileName;

			/// <summary>
			/// Initializes a new instance of ResourceEntry class.
			/// </summary>
			/// <param name="projectFile">The associated source archive.</param>
			/// <param name="id">The id of the file / content.</param>
			public ResourceEntry( ProtoProjectFile projectFile, String id )
			{
				// Id, type and file name come from the archive entry; the file is then opened by
				// its FileName, not by id.
				var entry = projectFile.GetEntry( id );
				_contentPath  = entry.Id;
				_resourceType = entry.FileType;
				_fileName     = entry.FileName;

				// The stream is closed as soon as the LargeObjectValue constructor returns.
				using( var stream = projectFile.OpenFile( entry.FileName ) )
					_content = new LargeObjectValue( "pixelFormat", stream );
			}

			#region Properties

			/// <summary>
			/// The content path that is used to reference this guy.
			/// </summary>
			public String ContentPath => _contentPath;

			/// <summary>
			/// The file name within the ``*.zip`` file.
			/// </summary>
			public String FileName => _fileName;


			/// <summary>
			/// The resource type of the given entry.
			/// </summary>
			public String ResourceType => _resourceType;

			/// <summary>
			/// Gets the large object value for this instance.
			/// </summary>
			public LargeObjectValue LargeObject => _content;

			#endregion
			#region IDisposable Members

			public void Dispose( )
			{
				Dispose( true );
				GC.SuppressFinalize( this );
			}

			#endregion
			#region ICustomSerializable Members

			public object ToSerializableObject( )
			{
				var    index = Array.IndexOf( _ResourceTypes, _resourceType );
				String kind;

				// Indexes 0 to 7 of _ResourceTypes give "images", 8 and above give "archives", and
				// -1 (type not listed) gives "contents". IndexOf compares case-sensitively, so a
				// type that passes the case-insensitive Resources filter with different casing
				// still lands in "contents".
				if( index >= 0 && index < _ImageTypeCount )
					kind = "images";
				else if( index >= _ImageTypeCount )
					kind = "archives";
				else
					kind = "contents";

				// The value is stored under "pixelFormat" for every kind, not only images, and the
				// type goes under "format".
				return new ProjectContent( _contentPath, kind ) { Content = { { "format", _resourceType }, { "pixelFormat", _content } } };
			}

			#endregion
			private void Dispose( Boolean disposing )
			{
				if( disposing )
				{
					// Nulling the field after disposal makes a second Dispose call do nothing.
					if( _content != null )
					{
						_content.Dispose( );
						_content = null;
					}
				}
			}
		}

		#endregion
	}
}
