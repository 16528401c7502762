using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Controls
{
    /// <summary>
    /// Interaction logic for PathPicker.xaml.
    /// </summary>
    public partial class PathPicker : UserControl
    {
        #region Static Declarations

        /// <summary>
        /// Characters that are invalid for a file path, including asterisk and
        /// question mark for the purpose of searching.
        /// </summary>
        private static readonly char[] invalids = CatPathChars(new char[] { '*', '?' }, System.IO.Path.GetInvalidPathChars());

        /// <summary>
        /// Dependency property for <see cref="PathPicker.BrowserButtonMode"/>
        /// </summary>
        public static readonly DependencyProperty BrowserButtonModeProperty =
            DependencyProperty.Register("BrowserButtonMode",
                                        typeof(BrowseMode),
                                        typeof(PathPicker),
                                        new PropertyMetadata(BrowseMode.OpenFile));

        /// <summary>
        /// Dependency property for <see cref="PathPicker.Path"/>
        /// </summary>
        public static readonly DependencyProperty PathProperty =
            DependencyProperty.Register("Path",
                                        typeof(string),
                                        typeof(PathPicker),
                                        new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnPathPropertyChanged),
                                        ValidatePath);

        /// <summary>
        /// Routed event to track changes to <see cref="Path"/>.
        /// </summary>
        public static readonly RoutedEvent PathChangedEvent =
            EventManager.RegisterRoutedEvent("PathChanged",
                                             RoutingStrategy.Bubble,
                                             typeof(RoutedEventHandler),
                                             typeof(PathPicker));

        /// <summary>
        /// Read-only dependency property for <see cref="PathPicker.IsValid"/>
        /// </summary>
        private static readonly DependencyPropertyKey isValidPropertyKey =
            DependencyProperty.RegisterReadOnly("IsValid",
                                                typeof(bool),
                                                typeof(PathPicker),
                                                new PropertyMetadata(false, null, CoerceIsValid));

        /// <summary>
        /// Dependency property for <see cref="PathPicker.IsValid"/>
        /// </summary>
        public static readonly DependencyProperty IsValidProperty = isValidPropertyKey.DependencyProperty;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public PathPicker()
        {
            // This must run before any coercion of IsValid, since CoerceIsValid reads
            // PART_textBox.
            InitializeComponent();
        }

        #endregion

        #region Events and Event Raisers

        /// <summary>
        /// Event for <see cref="Path"/> property change.
        /// </summary>
        public event RoutedEventHandler PathChanged
        {
            // PathChanged is a bubbling routed event, so ancestors can also handle it through
            // PathChangedEvent.
            add { AddHandler(PathChangedEvent, value); }
            remove { RemoveHandler(PathChangedEvent, value); }
        }

        /// <summary>
        /// Called whenever the <see cref="Path"/> property changes.
        /// </summary>
        /// <param name="oldPath"></param>
        /// <param name="newPath"></param>
        protected virtual void OnPathChanged(string oldPath, string newPath)
        {
            // The args carry both the old and new path. Handlers can cast to
            // RoutedPropertyChangedEventArgs<string> to read them.
            RaiseEvent(new RoutedPropertyChangedEventArgs<string>(oldPath, newPath, PathChangedEvent));
            // The event is raised before IsValid is recomputed, so handlers reading IsValid during
            // PathChanged still see the previous value.
            CoerceValue(IsValidProperty);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the browse mode for selective file or folder opening.
        /// </summary>
        public BrowseMode BrowserButtonMode
        {
            get { return (BrowseMode)GetValue(BrowserButtonModeProperty); }
            set { SetValue(BrowserButtonModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the chosen path. This is the value of a dependency
        /// property.
        /// </summary>
        public string Path
        {
            get { return (string)GetValue(PathProperty); }
            set { SetValue(PathProperty, value); }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="Path"/> contains no
        /// validation errors. Note that this does not take into account IO
        /// issues across networks.
        /// </summary>
        public bool IsValid
        {
            get { return (bool)GetValue(IsValidProperty); }
        }

        /// <summary>
        /// Gets the <see cref="Path"/> property as an absolute path, or null if
        /// the path contains invalid characters.
        /// </summary>
        protected string FullPath
        {
            get
            {
                try
                {
                    // GetFullPath throws on an empty string or malformed input. The default empty
                    // Path therefore yields null, and the dialogs open without a preset name. A
                    // relative path is resolved against the process's current directory, so
                    // "a.txt" becomes the current directory plus "a.txt".
                    string path = System.IO.Path.GetFullPath(Path);
                    return path;
                }
                catch
                {
                    // Any failure maps to null, so callers must accept null as "no starting
                    // location".
                    return null;
                }
            }
        }

        #endregion

        #region Button Handler

        /// <summary>
        /// Called when the browse button is clicked. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnButtonClicked(object sender, RoutedEventArgs e)
        {
            string folder = null;

            // Only the four listed modes set a value. Any other BrowseMode leaves the result null,
            // and the click does nothing.
            switch (BrowserButtonMode)
            {
                case BrowseMode.OpenFile:
                    folder = GetOpenFilePath();
                    break;

                case BrowseMode.OpenFolder:
                    folder = GetOpenFolderPath();
                    break;

                case BrowseMode.SaveFile:
                    folder = GetSaveFilePath();
                    break;

                case BrowseMode.SaveFolder:
                    folder = GetSaveFolderPath();
                    break;
            }

            // A cancelled or dismissed dialog yields null. Path is left untouched, and no
            // PathChanged event is raised.
            if (string.IsNullOrEmpty(folder))
                return;

            // Setting Path here goes through ValidatePath. A dialog result containing a rejected
            // character would throw here rather than show a binding error.
            Path = folder;
        }

        #endregion

        #region Validation Handler

        /// <summary>
        /// Forces validation check.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPathInvalid(object sender, ValidationErrorEventArgs e)
        {
            // A rejected entry never reaches Path, so OnPathChanged does not run.
            // Validation.Error, raised when an error is added or removed, is then the only trigger
            // that refreshes IsValid.
            CoerceValue(IsValidProperty);
        }

        #endregion

        #region File Handlers

        /// <summary>
        /// Gets a file to open through a file dialog.
        /// </summary>
        /// <returns></returns>
        protected string GetOpenFilePath()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = false;
            dialog.CheckFileExists = true;
            dialog.CheckPathExists = true;
            // With CheckFileExists and CheckPathExists, the dialog only returns an existing file.
            dialog.FileName = FullPath;

            return GetFilePath(dialog);
        }

        /// <summary>
        /// Gets a file to save through a file dialog.
        /// </summary>
        /// <returns></returns>
        protected string GetSaveFilePath()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.FileName = FullPath;

            return GetFilePath(dialog);
        }

        /// <summary>
        /// Gets a file through a file dialog.
        /// </summary>
        /// <param name="dialog"></param>
        /// <returns></returns>
        protected string GetFilePath(FileDialog dialog)
        {
            bool? result = dialog.ShowDialog();

            // ShowDialog returns a nullable bool, and only an explicit true counts as a choice.
            if (result.HasValue && result.Value)
            {
                return dialog.FileName;
            }

            return null;
        }

        #endregion

        #region Folder Handlers

        /// <summary>
        /// Gets a folder to open through a folder dialog.
        /// </summary>
        /// <returns></returns>
        protected string GetOpenFolderPath()
        {
            // The using block disposes the dialog after FileName has been read inside
            // GetFolderPath.
            using (CommonOpenFileDialog dialog = new CommonOpenFileDialog())
            {
                dialog.IsFolderPicker = true;
                dialog.InitialDirectory = FullPath;

                return GetFolderPath(dialog);
            }
        }

        /// <summary>
        /// Gets a folder to save through a folder dialog.
        /// </summary>
        /// <returns></returns>
        protected string GetSaveFolderPath()
        {
            using (CommonOpenFileDialog dialog = new CommonOpenFileDialog())
            {
                dialog.IsFolderPicker = true;
                dialog.InitialDirectory = FullPath;

                return GetFolderPath(dialog);
            }
        }

        /// <summary>
        /// Gets a folder through a folder dialog.
        /// </summary>
        /// <param name="dialog"></param>
        /// <returns></returns>
        protected string GetFolderPath(CommonOpenFileDialog dialog)
        {
            var result = dialog.ShowDialog();

            // Only Ok returns a folder. Cancel and other results give null, which the caller
            // treats as no change.
            if (result == CommonFileDialogResult.Ok)
            {
                return dialog.FileName;
            }

            return null;
        }

        #endregion

        #region Validation Handlers

        /// <summary>
        /// Validates the value of the path property.
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private static bool ValidatePath(object d)
        {
            // Cannot validate null type.
            if (!(d is string))
                return false;

            string path = d as string;

            // An empty path counts as valid so the box can be cleared. A null value is rejected by
            // the type check above.
            if (string.IsNullOrEmpty(path))
                return true;

            // IndexOfAny returns -1 when no listed character occurs, so any hit rejects the path.
            // For example "C:\a*.txt" finds '*' at index 4 and fails.
            return path.IndexOfAny(invalids) < 0;
        }

        /// <summary>
        /// Returns the value of IsValid if a path has no errors.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private static object CoerceIsValid(DependencyObject d, object e)
        {
            var picker = d as PathPicker;

            if (picker == null)
                return false;

            // The incoming value is ignored. IsValid always mirrors the text box's binding error
            // state, which comes from ValidatePath rejections surfacing as exceptions through
            // ValidatesOnExceptions.
            return !Validation.GetHasError(picker.PART_textBox);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Listens to path dependency property changes.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnPathPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PathPicker control = d as PathPicker;

            // Values that are not strings arrive as null. Since ValidatePath rejects null, the new
            // value is always a string here.
            control.OnPathChanged(e.OldValue as string, e.NewValue as string);
        }

        #endregion

        #region Utility Methods

        /// <summary>
        /// Helper method for concatenating a large number of char[] objects.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        private static char[] CatPathChars(params char[][] args)
        {
            // Lengths are summed first so the result array is allocated once. For example, the two
            // wildcards plus the platform's invalid set of n characters give n + 2 entries.
            int size = 0;

            for (int i = 0; i < args.Length; i++)
            {
                size += args[i].Length;
            }

            char[] chars = new char[size];
            int j = 0;

            for (int i = 0; i < args.Length; i++)
            {
                // Each array is copied at the running offset j, so the order of arguments is
                // preserved. Duplicates are kept, which does not affect IndexOfAny.
                args[i].CopyTo(chars, j);
                j += args[i].Length;
            }

            return chars;
        }

        #endregion
    }
}
