// Stands in for CommonOpenFileDialog of the Windows API Code Pack (Microsoft.WindowsAPICodePack.Dialogs): picks one or
// more files (through the filters) or a folder (IsFolderPicker), starting in InitialDirectory; ShowDialog gives Ok with
// FileName/FileNames set, or Cancel. The dialogs here are the WinForms OpenFileDialog and FolderBrowserDialog.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using Forms = System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        None = 0,
        Ok = 1,
        Cancel = 2,
    }

    public class CommonFileDialogFilter
    {
        private readonly Collection<string> _extensions = new Collection<string>();

        public CommonFileDialogFilter()
        {
        }

        /// <summary>A filter named displayName for the extensions of the list (e.g. "*.jpg;*.png" or "jpg, png").</summary>
        public CommonFileDialogFilter(string rawDisplayName, string extensionList)
        {
            DisplayName = rawDisplayName;
            foreach (var extension in (extensionList ?? string.Empty).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                _extensions.Add(extension.Trim().TrimStart('*').TrimStart('.'));
            }
        }

        public string DisplayName { get; set; }

        public Collection<string> Extensions => _extensions;

        public bool ShowExtensions { get; set; } = true;

        internal string Pattern => _extensions.Count == 0 ? "*.*" : string.Join(";", _extensions.Select(e => "*." + e));

        public override string ToString()
        {
            return ShowExtensions ? DisplayName + " (" + Pattern + ")" : DisplayName;
        }
    }

    public class CommonFileDialogFilterCollection : Collection<CommonFileDialogFilter>
    {
    }

    public abstract class CommonFileDialog : IDisposable
    {
        private readonly List<string> _fileNames = new List<string>();

        protected CommonFileDialog()
        {
            Filters = new CommonFileDialogFilterCollection();
        }

        protected CommonFileDialog(string title)
            : this()
        {
            Title = title;
        }

        public string Title { get; set; }

        public string InitialDirectory { get; set; }

        public string DefaultDirectory { get; set; }

        public string DefaultFileName { get; set; }

        public bool EnsureFileExists { get; set; }

        public bool EnsurePathExists { get; set; }

        public bool RestoreDirectory { get; set; }

        public bool AddToMostRecentlyUsedList { get; set; } = true;

        public bool ShowHiddenItems { get; set; }

        /// <summary>The WinForms dialog always shows its places bar; kept for the callers that set it.</summary>
        public bool ShowPlacesList { get; set; } = true;

        public CommonFileDialogFilterCollection Filters { get; }

        public int SelectedFileTypeIndex { get; set; }

        public string FileName
        {
            get
            {
                if (_fileNames.Count == 0)
                {
                    throw new InvalidOperationException("No file name: the dialog was not shown or was cancelled");
                }
                return _fileNames[0];
            }
        }

        protected IList<string> FileNameCollection => _fileNames;

        public CommonFileDialogResult ShowDialog()
        {
            return Show(null);
        }

        public CommonFileDialogResult ShowDialog(IntPtr ownerWindowHandle)
        {
            return Show(ownerWindowHandle == IntPtr.Zero ? null : new Owner(ownerWindowHandle));
        }

        public CommonFileDialogResult ShowDialog(Window window)
        {
            return ShowDialog(window == null ? IntPtr.Zero : new WindowInteropHelper(window).Handle);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        protected abstract CommonFileDialogResult Show(Forms.IWin32Window owner);

        protected string StartDirectory
        {
            get
            {
                foreach (var d in new[] { InitialDirectory, DefaultDirectory })
                {
                    if (!string.IsNullOrEmpty(d) && Directory.Exists(d))
                    {
                        return d;
                    }
                }
                return null;
            }
        }

        private sealed class Owner : Forms.IWin32Window
        {
            public Owner(IntPtr handle)
            {
                Handle = handle;
            }

            public IntPtr Handle { get; }
        }
    }

    public sealed class CommonOpenFileDialog : CommonFileDialog
    {
        public CommonOpenFileDialog()
        {
        }

        public CommonOpenFileDialog(string name)
            : base(name)
        {
        }

        public bool IsFolderPicker { get; set; }

        public bool Multiselect { get; set; }

        public bool AllowNonFileSystemItems { get; set; }

        /// <summary>Opens the picked files read-only (the dialog's read-only box, shown and ticked).</summary>
        public bool EnsureReadOnly { get; set; }

        public IEnumerable<string> FileNames => FileNameCollection.ToList();

        protected override CommonFileDialogResult Show(Forms.IWin32Window owner)
        {
            FileNameCollection.Clear();
            if (IsFolderPicker)
            {
                using (var folder = new Forms.FolderBrowserDialog { Description = Title ?? string.Empty, ShowNewFolderButton = true })
                {
                    if (StartDirectory != null)
                    {
                        folder.SelectedPath = StartDirectory;
                    }
                    if (folder.ShowDialog(owner) != Forms.DialogResult.OK || string.IsNullOrEmpty(folder.SelectedPath))
                    {
                        return CommonFileDialogResult.Cancel;
                    }
                    if (EnsurePathExists && !Directory.Exists(folder.SelectedPath))
                    {
                        return CommonFileDialogResult.Cancel;
                    }
                    FileNameCollection.Add(folder.SelectedPath);
                    return CommonFileDialogResult.Ok;
                }
            }
            using (var open = new Forms.OpenFileDialog
            {
                Title = Title ?? string.Empty,
                Multiselect = Multiselect,
                CheckFileExists = EnsureFileExists,
                CheckPathExists = EnsurePathExists,
                RestoreDirectory = RestoreDirectory,
                FileName = DefaultFileName ?? string.Empty,
                ShowReadOnly = EnsureReadOnly,
                ReadOnlyChecked = EnsureReadOnly,
            })
            {
                if (StartDirectory != null)
                {
                    open.InitialDirectory = StartDirectory;
                }
                if (Filters.Count > 0)
                {
                    open.Filter = string.Join("|", Filters.Select(f => f.ToString() + "|" + f.Pattern));
                    open.FilterIndex = SelectedFileTypeIndex > 0 ? SelectedFileTypeIndex : 1;
                }
                if (open.ShowDialog(owner) != Forms.DialogResult.OK)
                {
                    return CommonFileDialogResult.Cancel;
                }
                foreach (var name in open.FileNames)
                {
                    FileNameCollection.Add(name);
                }
                SelectedFileTypeIndex = open.FilterIndex;
                return CommonFileDialogResult.Ok;
            }
        }
    }
}
