using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Filmstrip.Acquisition;
using System.IO;

namespace Cognex.InSight.Filmstrip.Models {
   /// <summary>
   /// A base Model class that represents a deserialized record where the record acquisition source is a file on local filesystem.
   /// </summary>
   public abstract class LocalPathRecordModel : Model {

      /// <summary>
      /// LocalFileAcquisition.Path
      /// </summary>
      public string FilePath {
         // Source holds the path; a non-string Source reads as null.
         get { return Source as string; }
         set {
            // Comparison ignores case, so changing only the casing of the path raises no change
            // and leaves Source as it was.
            if (!string.Equals(FilePath, value, StringComparison.OrdinalIgnoreCase)) {
               Source = value;
               // ThumbPath is updated before FilePath change is raised, so listeners see a
               // matching thumbnail.
               UpdateThumbPath(value);
               OnPropertyChanged(nameof(FilePath));
            }
         }
      }

      /// <summary>
      /// Update ThumbPath property. Derived classes can override to change ThumbPath logic
      /// </summary>
      /// <param name="filePath">File path from which the record was acquired. Can be used to as a basis to determine the ThumbPath</param>
      protected virtual void UpdateThumbPath(string filePath) {
         ThumbPath = filePath;
      }

      /// <summary>
      /// A path to thumbnail for records. 
      /// </summary>
      public virtual string ThumbPath {
         get { return _thumbPath; }
         protected set {
            // Case-insensitive like FilePath; a case-only difference is ignored.
            if (!string.Equals(ThumbPath, value, StringComparison.OrdinalIgnoreCase)) {
               _thumbPath = value;
               OnPropertyChanged(nameof(ThumbPath));
            }
         }
      }

      private string _thumbPath;

      /// <summary>
      /// Returns a list files that should be deleted when the record is removed. 
      /// Will return the original file.     
      /// </summary>
      /// <returns>A list of files to be deleted</returns>
      public IEnumerable<string> GetFilesPathToDelete() {
         //Let the calling thread handle the exception
         return new List<string>(new string[] { FilePath } );
      }

      /// <summary>
      /// Returns a list of thumbnail files that should be deleted when the record is removed. 
      /// Returns an empty list. Derived classes can override to return a different set of files.     
      /// </summary>
      /// <returns>A list of files to be deleted</returns>
      public virtual IEnumerable<string> GetThumbsPathToDelete() {
         //Let the calling thread handle the exception
         return new List<string>();
      }

      /// <summary>
      /// Renames the record file
      /// </summary>
      public void Rename(string newFileNameWithoutExtension) {
         // Keeps the directory and the original extension, e.g. "C:\\img\\a.bmp" with "b" becomes
         // "C:\\img\\b.bmp".
         string newFileWithExtension = Path.Combine(Path.GetDirectoryName(FilePath), newFileNameWithoutExtension + Path.GetExtension(FilePath));
         // If the target already exists and the original file is gone, the file was renamed
         // already and the record is pointed at it; a different existing file is not adopted.
         if (!File.Exists(newFileWithExtension)) {
            File.Move(FilePath, newFileWithExtension);
         }
         else if (File.Exists(FilePath) && !string.Equals(FilePath, newFileWithExtension, StringComparison.OrdinalIgnoreCase)) {
            throw new IOException("A file named " + newFileWithExtension + " already exists.");
         }
         // Goes through FilePath, so ThumbPath is updated and a FilePath change is raised.
         FilePath = newFileWithExtension;
      }

      public bool Playing {
         get { return _playing; }
         set {
            if (_playing != value) {
               _playing = value;
               OnPropertyChanged(nameof(Playing));
               // PlayingRecordBusy derives from this flag, so its change is raised too.
               OnPropertyChanged(nameof(PlayingRecordBusy));
            }
         }
      } //Flag to determine if the filmstrip is current collecting/playing raw records
      private bool _playing = false;

      public bool Recording {
         get { return _recording; }
         set {
            if (_recording != value) {
               _recording = value;
               OnPropertyChanged("Recording");
               // Raised here as well because PlayingRecordBusy depends on Recording.
               OnPropertyChanged(nameof(PlayingRecordBusy));
            }
         }
      } //Flag to determine if the filmstrip is current collecting/playing raw records
      private bool _recording = false;

      /// <summary>
      /// True while either playback or recording is in progress; it has no setter and is refreshed
      /// only through the two flags.
      /// </summary>
      public bool PlayingRecordBusy {
         get { return Recording || Playing; }
      }
   }
}
