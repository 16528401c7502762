using Cognex.Filmstrip.Acquisition;
using Cognex.Filmstrip.Threading;
using System;
using System.Collections.Generic;
using System.IO;

namespace Cognex.InSight.Filmstrip.Models
{
	/// <summary>
	/// A model for a record (image or VPP file) marked as in local path. 
	/// </summary>
	public abstract class LocalPathRecordModel : Model
	{
		private string thumbPath;
		private bool playing;
		private bool recording;

		/// <summary>
		/// Initializes a new instance of the <see cref="LocalPathRecordModel"/> class.
		/// </summary>
		/// <param name="filePath">The local file path.</param>
		protected LocalPathRecordModel(string filePath)
		{
			FilePath = filePath;
		}

		/// <summary>
		/// Gets or sets the local file path.
		/// </summary>
		public string FilePath
		{
			get => Source as string;
			set
			{
				// Paths differing only in case count as the same file, so a case-only change
				// raises no notifications.
				if (!string.Equals(FilePath, value, StringComparison.OrdinalIgnoreCase))
				{
					// The path lives in the inherited Source; FilePath is null whenever Source is
					// not a string.
					Source = value;
					// Derived classes may map the record path to a separate thumbnail file here.
					UpdateThumbPath(filePath: value);
					// Announces the new file path to listeners.
					OnPropertyChanged(propertyName: nameof(FilePath));
				}
			}
		}
		
		/// <summary>
		/// Updates the thumb path. Virtual so it can be overriden in derived classes that handles thumbs path.
		/// </summary>
		/// <param name="filePath">New file path.</param>
		protected virtual void UpdateThumbPath(string filePath)
			=> ThumbPath = filePath;

		/// <summary>
		/// Gets or sets the thumb path. This is the pointing to the file, by default; but derived classes can override this behavior. 
		/// </summary>
		public virtual string ThumbPath
		{
			get => thumbPath;
			protected set
			{
				if (!string.Equals(ThumbPath, value, StringComparison.OrdinalIgnoreCase))
				{ 
					thumbPath = value; 
					OnPropertyChanged(nameof(ThumbPath));
				}
			}
		}
		
		/// <summary>
		/// Gets all the file names to delete when deleting this record.
		/// </summary>
		public IEnumerable<string> GetFilesPathToDelete()
			=> new List<string> { FilePath };
		
		/// <summary>
		/// Gets all the thumb file names to delete when deleting this record.
		/// </summary>
		public virtual IEnumerable<string> GetThumbsPathToDelete()
			=> new List<string>();
		
		/// <summary>
		/// Renames the file(s) pointed by this acquisition (keeping the same folder and extension).
		/// </summary>
		/// <param name="newFileNameWithoutExtension"></param>
		public void Rename(string newFileNameWithoutExtension)
		{
			// A null FilePath makes GetDirectoryName return null and Path.Combine throw.
			var folder = Path.GetDirectoryName(path: FilePath);
			var extension = Path.GetExtension(path: FilePath);
			var fn = Path.Combine(path1: folder, path2: $"{newFileNameWithoutExtension}{extension}");
			// If a file of the new name already exists and the original file is gone, the file was
			// renamed already and the model is pointed at it; a different existing file is not adopted.
			if (!File.Exists(fn))
			{
				File.Move(sourceFileName: FilePath, destFileName: fn);
			}
			else if (File.Exists(FilePath) && !string.Equals(FilePath, fn, StringComparison.OrdinalIgnoreCase))
			{
				throw new IOException(message: $"A file named {fn} already exists.");
			}
			// Goes through FilePath, so ThumbPath is updated and a FilePath change is raised.
			FilePath = fn;
		}

		/// <summary>
		/// Gets or sets a value indicating whether one of its acquisition is being played.
		/// </summary>
		public bool Playing
		{
			get => playing;
			set
			{
				if (playing != value)
				{
					playing = value;
					OnPropertyChanged(nameof(Playing));
					// PlayingRecordBusy is computed, so each flag change must announce it as well.
					OnPropertyChanged(nameof(PlayingRecordBusy));
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether one of its acquisition is being recorded.
		/// </summary>
		public bool Recording
		{
			get => recording;
			set
			{
				if (recording != value)
				{
					recording = value;
					OnPropertyChanged(nameof(Recording));
					OnPropertyChanged(nameof(PlayingRecordBusy));
				}
			}
		}

		/// <summary>
		/// Indicates whether this record is being played or recorded (is busy).
		/// </summary>
		public bool PlayingRecordBusy => Recording || Playing;
	}
}
