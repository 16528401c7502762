using Cognex.Diagnostics.Logging;
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Cognex.Designer.Sequences.IDE.Playback
{
	/// <summary>
	/// Represents a recorded image acquisition.
	/// </summary>
	[DataContract(Name = "FilmstripImage")]
	public class Acquisition : INotifyPropertyChanged
	{
		#region Container
		private static readonly ILogger Logger = LogManager.GetLogger(typeof(Acquisition));
		#endregion

		#region Constructors
		/// <summary>
		/// Default constructor. Required for serialization. Do not call directly.
		/// </summary>
		public Acquisition() { }

		/// <summary>
		/// Construct a new <see cref="Acquisition"/> with a given path and custom data factory.
		/// </summary>
		/// <param name="path">The path to the recorded image.</param>
		/// <param name="factory">The custom data factory to use to construct the custom data.</param>
		public Acquisition(string path, IAcquisitionCustomDataFactory factory)
		{
			Path = path;
			// Path is set first so the factory can read it. A null factory leaves CustomData null.
			CustomData = factory?.CreateData(this);
		}
		#endregion

		#region INotifyPropertyChanged
		/// <summary>
		/// INotifyPropertyChanged interface. <see cref="Path"/> changed. 
		/// </summary>
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion

		#region Public Properties
		/// <summary>
		/// The absolute path to the recorded image.
		/// </summary>
		public string Path
		{
			get => path;
			private set
			{
				// Notifies only on an actual change.
				if (path == value)
					return;

				path = value;
				OnPropertyChanged(nameof(Path));
			}
		}

		/// <summary>
		/// Custom data created by the <see cref="IAcquisitionCustomDataFactory"/>.
		/// </summary>
		public IAcquisitionCustomData CustomData { get; private set; }

		/// <summary>
		/// The serialized version of the path. Stored relative to the playback directory.
		/// </summary>
		[DataMember(Name = "Path")]
		public string SerializedPath
		{
			// Only meaningful during serialization: serializationContext is assigned only by the
			// serialization callbacks below.
			get => FileHelper.MakeRelative(Path, serializationContext.PlaybackDirectory);
			set => Path = FileHelper.MakeAbsolute(value, serializationContext.PlaybackDirectory);
		}

		#endregion

		#region Public Methods
		/// <summary>
		/// Delete the recorded acquired image and any other data.
		/// </summary>
		public void Delete()
		{
			// The image is deleted before the custom data. If File.Delete throws, the custom data
			// is left in place.
			File.Delete(Path);
			CustomData?.Delete();
		}

		/// <summary>
		/// Copy all of the acquisition's data, including the image, to the provided directory.
		/// </summary>
		/// <param name="directory">The path of the directory to save the acquisition's data.</param>
		/// <exception cref="ArgumentException">The path was null.-or-
		/// The path was a zero-length string, contained only white space, or contained one or more 
		/// invalid characters as defined by InvalidPathChars.</exception>
		/// <exception cref="ArgumentNullException">directory is null.</exception>
		/// <exception cref="ArgumentOutOfRangeException">directory is an empty string.</exception>
		/// <exception cref="IOException">An I/O error occurred; for example, the device
		/// could not be ready, or the file may already exist.-or- The system is running Windows 98 or
		/// Windows 98 Second Edition and copying is disabled.</exception>
		/// <exception cref="UnauthorizedAccessException">
		/// The caller does not have the required permission to copy
		/// this file. For example, this is thrown if the destination file already exists and
		/// is a directory.</exception>
		/// <exception cref="FileNotFoundException">The specified file could not be found.</exception>
		/// <exception cref="DirectoryNotFoundException">The path is invalid, such as being on an 
		/// unmapped drive.</exception>
		/// <exception cref="NotSupportedException">The path is in an invalid format.</exception>
		/// <exception cref="PathTooLongException">The specified path, file name, or both exceed the
		/// system-defined maximum length. For example, for-based platforms, paths must
		/// be less than 248 characters, and file names must be less than 260 characters.</exception>
		/// <exception cref="System.Security.SecurityException">The caller does not have the required permission.</exception>
		public void CopyToDirectory(string directory)
		{
			try
			{
				// The file name is built from the type name and the current image's extension, so
				// the copy keeps the image format.
				var destinationPath = FileHelper.CreateNewFileName(directory, nameof(Acquisition), System.IO.Path.GetExtension(Path));

				File.Copy(Path, destinationPath);

				CustomData?.CopyToDirectory(directory);

				// Path moves to the copy only after both the image and the custom data were
				// copied. If either step throws, Path still points at the original, though an
				// image already copied stays in the target directory.
				Path = destinationPath;
			}
			catch (Exception e)
			{
				Logger.Error(e.Message);
				// A bare throw keeps the original stack trace after logging.
				throw;
			}
		}
		#endregion

		#region Private Methods
		private void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		#endregion

		#region Serialization Callbacks
		[OnSerializing]
		private void OnSerializingCallback(StreamingContext context)
		{
			// The streaming context must carry a Frame.SerializationContext; any other type throws
			// InvalidCastException here.
			serializationContext = (Frame.SerializationContext) context.Context;
		}

		/// <summary>
		/// Runs before members are set, so the context must be captured here for the SerializedPath
		/// setter to resolve against the playback directory.
		/// </summary>
		[OnDeserializing]
		private void OnDeserializingCallback(StreamingContext context)
		{
			serializationContext = (Frame.SerializationContext) context.Context;
		}

		/// <summary>
		/// Custom data is created only after Path has been restored, because the factory receives
		/// this instance. Until then, and when no factory is set, CustomData stays null.
		/// </summary>
		[OnDeserialized]
		private void OnDeserializedCallback(StreamingContext context)
		{
			CustomData = serializationContext.AcquisitionCustomDataFactory?.CreateData(this);
		}
		#endregion

		#region Fields
		private string path;
		private Frame.SerializationContext serializationContext;
		#endregion
	}
}
