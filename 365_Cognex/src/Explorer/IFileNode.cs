using System.Drawing;
using System.Windows.Forms;

namespace Cognex.Explorer
{
	/// <summary>
	/// A node in a Explorer File Tree.
	/// Represents a file or directory.
	/// </summary>
	public interface IFileNode
	{
		/// <summary>
		/// Name of the file. This will be the value to display in the tree list.
		/// </summary>
		/// <value>Text to display in the tree list</value>
		string Text { get; }

		/// <summary>
		/// Retrieves the IFileNode's parent (if it has one). Note that the parent
		/// may have a different type than the node.
		/// </summary>
		/// <returns>An IFileNode's parent (if it has one).</returns>
		IFileNode FileParent { get; }

		/// <summary>
		/// Path of the file. This is only useful for show and general identification. This
		/// should not be used in file IO.
		/// </summary>
		/// <value>Path of the file. This is primarily useful for the identification of the file.</value>
		string Path { get; }

		/// <summary>
		/// Physical path of the file. When the file is a shortcut(like LNK file), it will return the
		/// path that it shortcuts to.
		/// This property should take into account some symbls like:
		/// @path-to-vision-tools
		/// @path-to-install-dir
		/// @path-to-shared-documnets
		/// @path-to-shared-my-documents
		/// @path-to-images
		/// @path-to-data-matrix
		/// @path-to-patterns
		/// @path-to-underlying-partition
		/// and transfer them into right path.
		/// </summary>
		/// <value>Path that the file points / shortcuts to.</value>
		string TargetPath { get; }

		/// <summary>
		/// The same as TargetPath property, but suitable for displaying.
		/// </summary>
		string TargetPathForDisplay { get; }

		/// <summary>
		/// Whether the node can be accessed by multiple threads at the same time or not. 
		/// 
		/// This property is used to determine if the node's properties may be accessed by background 
		/// threads (when set to true) or whether background threads need to use BeginInvoke to marshal 
		/// property access onto the foreground thread.  This is considered to be a lock-free pattern, and 
		/// results in greater concurrency as the foreground thread never blocks, and only has to pay a 
		/// small overhead to get items it does request off the pipe.  Note that calling the common 
		/// CheckExists, GetIcon and GetThumbnail methods will already cache the results.  
		/// 
		/// Some conservative implementations set this to false, to prevent the possibility of deadlock 
		/// (for instance, waiting for a sensor and having the foreground call invoke on the background).  
		/// 
		/// Using ThreadSafe will have a number of side effects.  For instance, the notification of 
		/// events (FileListChanged) will also happen on the background thread.
		/// </summary>
		/// <value>Whether the node is thread safe or not.</value>
		bool ThreadSafe { get; }

		/// <summary>
		/// Returns the path of the source file during a system file drag operation. This normally 
		/// matches the path. However, some node types do not exactly match their clipboard path. 
		/// For instance, only the .job file exists within the job folder, the rest of the folder 
		/// hierarchy is inferred by the job name.
		/// </summary>
		string GetClipboardPath();

		/// <summary>
		/// Retrieves the icon associated with the file, or null if there is no icon.
		/// </summary>
		/// <param name="large">True to get the large icon, false for the small icon.</param>
		/// <returns>An icon, or null.</returns>
		object GetIcon(bool large);

		/// <summary>
		/// Retrieves the thumbnail of the file. An image, or null if the thumbnail is not available.
		/// </summary>
		/// <returns>An image, or null.</returns>
		Image GetThumbnail();

		/// <summary>
		/// Retrieves a list of children IFileNodes that are contained within the current
		/// IFileNode.
		/// </summary>
		/// <param name="filterString">
		/// The regular expression to use to match desired child file names. 
		/// This value will be used in a case-insensitive match.
		/// </param>
		/// <returns>An array of IFileNodes.</returns>
		IFileNode[] GetFileNodes(string filterString);

		/// <summary>
		/// Retrieves whether the node is a directory that can have additional children.
		/// </summary>
		/// <value>True if the node is a directory.</value>
		bool IsDirectory { get; }

		/// <summary>
		/// Retrieves whether the node represents an actual file.
		/// </summary>
		/// <value>True if the node is a file.</value>
		bool IsFile { get; }

		/// <summary>
		/// Retrieves whether the node is a shortcut to an actual file.
		/// </summary>
		/// <value>True if the node is a shortcut.</value>
		bool IsShortcut { get; }

		/// <summary>
		/// Retrieves whether the file can be cut to the clipboard.
		/// </summary>
		/// <value>True if the file's cut state is enabled.</value>
		bool CanBeCut { get; }

		/// <summary>
		/// Retrieves whether the file can be copied to the clipboard.
		/// </summary>
		/// <value>True if the file's copy state is enabled.</value>
		bool CanBeCopied { get; }

		/// <summary>
		/// Retrieves whether the file can be deleted.
		/// </summary>
		/// <value>True if the file's delete state is enabled.</value>
		bool CanBeDeleted { get; }

		/// <summary>
		/// Retrieves whether the file can be renamed..
		/// </summary>
		/// <value>True if the file's rename state is enabled.</value>
		bool CanBeRenamed { get; }

		/// <summary>
		/// Retrieves whether or not a sub-directory can be created.
		/// </summary>
		/// <value>True if a sub-directory can be created.</value>
		bool CanCreateFolder { get; }

		/// <summary>
		/// Indicates whether a Paste operation can be executed.
		/// </summary>
		/// <param name="data">a DataObject Interface that is 
		/// created from a previous Copy operation (typically Drag and Drop or Cut and Paste).
		/// </param>
		bool CanPaste(System.Windows.Forms.IDataObject data);

		/// <summary>
		///  Indicates whether a Paste operation on a file with a particular name can be executed.
		/// </summary>
		/// <param name="fileName">File name</param>
		bool CanPasteFile(string fileName);

		/// <summary>
		/// Indicates if a node is capable of being written to
		/// </summary>
		bool CanWrite { get; }

		/// <summary>
		/// Indicates if a node is capable of being deleted
		/// </summary>
		bool CanDelete { get; }

		/// <summary>
		/// Indicates if a node is capable of being renamed.
		/// </summary>
		bool CanRename { get; }

		/// <summary>
		/// Paste an IFileNode to a directory
		/// </summary>
		/// <param name="path">Name of the file.</param>
		IFileNode Paste(string path);

		/// <summary>
		/// Paste stream to a directory.
		/// </summary>
		IFileNode Paste(string path, System.IO.Stream stream);

		/// <summary>
		/// Delete an IFileNode
		/// </summary>
		void Delete(string path);

		/// <summary>
		/// Rename an IFileNode
		/// </summary>
		/// <param name="newName">New text for the file.</param>
		bool Rename(string newName);

		/// <summary>
		/// Size field of the file.
		/// </summary>
		string Size { get; }

		/// <summary>
		/// Type field of the file.
		/// </summary>
		string Type { get; }

		/// <summary>
		/// Last modified date field of the file.
		/// </summary>
		string DateModified { get; }

		/// <summary>
		/// An event raised when the file list is changed.
		/// </summary>
		event System.EventHandler FileListChanged;
	}
}
