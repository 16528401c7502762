/*
 * Declares what the explorer needs from each file or folder node. This covers its name, paths and
 * parent, icons and thumbnail, a filtered list of children, checks for cut, copy, paste, delete,
 * rename and new folder, the matching operations, column text and a change event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.Explorer {

  /// <summary>
  /// A file or folder node shown in the explorer
  /// </summary>
  public interface IFileNode {
    string Text { get; }
    IFileNode FileParent { get; }
    string Path { get; }
    string TargetPath { get; }
    bool ThreadSafe { get; }
    string GetClipboardPath();
    object GetIcon(bool large);
    Image GetThumbnail();
    IFileNode[] GetFileNodes(string filterString);
    bool IsDirectory { get; }
    bool IsFile { get; }
    bool IsShortcut { get; }
    bool CanBeCut { get; }
    bool CanBeCopied { get; }
    bool CanBeDeleted { get; }
    bool CanBeRenamed { get; }
    bool CanCreateFolder { get; }
    bool CanPaste(IDataObject data);
    bool CanPasteFile(string fileName);
    bool CanWrite { get; }
    bool CanDelete { get; }
    bool CanRename { get; }
    IFileNode Paste(string path);
    void Delete(string path);
    bool Rename(string newName);
    /// <summary>
    /// Size, type and modification date are returned as display strings rather than as numbers or
    /// dates.
    /// </summary>
    string Size { get; }
    string Type { get; }
    string DateModified { get; }
    event EventHandler FileListChanged;
  }
}
