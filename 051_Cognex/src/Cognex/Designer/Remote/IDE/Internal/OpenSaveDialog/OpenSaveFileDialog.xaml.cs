using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Cognex.Designer.IDE.Controls.FileSelection;
using Cognex.Designer.IDE.Controls.LocationSelector;
using Cognex.Designer.IDE.Controls.RecentProjects;
using Cognex.Designer.Remote.IDE.Internal.DeviceFileSelection;
using Cognex.Designer.Remote.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Remote.IDE.Internal.OpenSaveDialog
{
    /// <summary>
    /// Interaction logic for OpenSaveFileDialog.xaml
    /// </summary>
    public partial class OpenSaveFileDialog
    {
        /// <summary>
        /// Resource key for the <see cref="DeviceFileSelector"/>
        /// </summary>
        public const string DeviceFileSelectorKey = "deviceFileSelector";

        /// <summary>
        /// This is shared by every instance. The private constructor overwrites it when given a path, and
        /// FinishFileSelection writes the picked path into it.
        /// </summary>
        private static string pathToReload;

        private static readonly DependencyPropertyKey AreRecentItemsVisiblePropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(AreRecentItemsVisible),
                typeof(bool),
                typeof(OpenSaveFileDialog),
                new PropertyMetadata(true));

        private static readonly DependencyPropertyKey RecentItemsPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(RecentItems),
                typeof(ObservableCollection<IRecentItem>),
                typeof(OpenSaveFileDialog),
                new PropertyMetadata(null, RecentItemsChanged));

        /// <summary>
        /// Identify the <see cref="SelectedPath"/>property
        /// </summary>
        public static readonly DependencyProperty SelectedPathProperty = DependencyProperty.Register(
            nameof(SelectedPath),
            typeof(string),
            typeof(OpenSaveFileDialog));

        /// <summary>
        /// Identify the <see cref="AreRecentItemsVisible"/> property
        /// </summary>
        public static readonly DependencyProperty AreRecentItemsVisibleProperty =
            AreRecentItemsVisiblePropertyKey.DependencyProperty;

        /// <summary>
        /// Identify the <see cref="RecentItems"/> property
        /// </summary>
        public static readonly DependencyProperty RecentItemsProperty = RecentItemsPropertyKey.DependencyProperty;

        private readonly bool ReloadLastDirectory;
        private readonly FileSelectorMode selectorMode;
        private readonly IRecentProjectProvider recentProjectProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenSaveFileDialog"/> class.
        /// </summary>
        /// <param name="mode">Defines behavior of the file selector.</param>
        public OpenSaveFileDialog(FileSelectorMode mode)
            : this(mode, false, null, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenSaveFileDialog" /> class.
        /// </summary>
        /// <param name="mode">Defines behavior of the file selector.</param>
        /// <param name="recents">The recent items to show to the user.</param>
        public OpenSaveFileDialog(FileSelectorMode mode, IEnumerable<IRecentItem> recents)
            : this(mode, false, null, recents, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenSaveFileDialog"/> class.
        /// </summary>
        /// <param name="mode">Defines behavior of the file selector.</param>
        /// <param name="recentProjectProvider">
        /// Recent project provider delivers the used recent path and shows them to user for selection.
        /// </param>
        public OpenSaveFileDialog(FileSelectorMode mode, IRecentProjectProvider recentProjectProvider = null)
            : this(mode, false, null, null, recentProjectProvider)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenSaveFileDialog"/> class.
        /// </summary>
        /// <param name="mode">Defines behavior of the file selector.</param>
        /// <param name="reloadLastDirectory">Indicates if the last directory shall be reloaded when opening this dialog.</param>
        /// <param name="recents">The recent items to show to the user.</param>
        public OpenSaveFileDialog(FileSelectorMode mode, bool reloadLastDirectory, IEnumerable<IRecentItem> recents)
            : this(mode, reloadLastDirectory, null, recents, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenSaveFileDialog"/> class.
        /// </summary>
        /// <param name="mode">Defines behavior of the file selector.</param>
        /// <param name="reloadLastDirectory">Indicates if the last directory shall be reloaded when opening this dialog.</param>
        /// <param name="recentProjectProvider">
        /// Recent project provider delivers the used recent path and shows them to user for selection.
        /// </param>
        public OpenSaveFileDialog(FileSelectorMode mode, bool reloadLastDirectory, IRecentProjectProvider recentProjectProvider)
            : this(mode, recentProjectProvider)
        {
            // The chained constructor ran with reloadLastDirectory false, so the flag is set here
            // and the load is repeated. The shared path is kept from the last finished selection,
            // if any.
            ReloadLastDirectory = reloadLastDirectory;
            LoadLastSelectedPath();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenSaveFileDialog"/> class.
        /// </summary>
        /// <param name="mode">Defines behavior of the file selector.</param>
        /// <param name="pathToReload">Path to be preselected in file selector</param>
        /// <param name="recents">The recent items to show to the user.</param>
        /// <param name="recentProjectProvider">
        /// Recent project provider delivers the used recent path and shows them to user for selection.
        /// </param>
        public OpenSaveFileDialog(
            FileSelectorMode mode,
            string pathToReload,
            IEnumerable<IRecentItem> recents = null,
            IRecentProjectProvider recentProjectProvider = null)
            : this(mode, false, null, recents, recentProjectProvider)
        {
            // The private constructor ran with a null path and reloading off, which made its
            // LoadLastSelectedPath return early. The flag is forced true and the load is
            // repeated here with the caller's path; it still only takes effect in SaveFileAs mode.
            ReloadLastDirectory = true;
            OpenSaveFileDialog.pathToReload = pathToReload;
            LoadLastSelectedPath();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenSaveFileDialog"/> class.
        /// </summary>
        /// <param name="mode">Defines behavior of the file selector.</param>
        /// <param name="reloadLastDirectory">Indicates if the last directory shall be reloaded when opening this dialog.</param>
        /// <param name="pathToReload">Path to be preselected in file selector</param>
        /// <param name="recents">The recent items to show to the user.</param>
        /// <param name="recentProjectProvider">
        /// Recent project provider delivers the used recent path and shows them to user for selection.
        /// </param>
        private OpenSaveFileDialog(
            FileSelectorMode mode,
            bool reloadLastDirectory,
            string pathToReload,
            IEnumerable<IRecentItem> recents,
            IRecentProjectProvider recentProjectProvider)
        {
            this.selectorMode = mode;
            // The returned task is not awaited, so construction does not wait for the refresh to
            // finish.
            Locator.Current.GetInstance<IOpenSaveFileDialogViewModel>().Refresh().Forget();
            // This must run before RecentItems is assigned. The change callback and
            // LoadLastSelectedPath both use locSelector, which is null until the XAML is loaded.
            this.InitializeComponent();
            OpenSaveFileDialog.pathToReload = pathToReload ?? OpenSaveFileDialog.pathToReload;
            this.ReloadLastDirectory = reloadLastDirectory;
            this.recentProjectProvider = recentProjectProvider;
            // Explicit recents take priority over the provider's ContextAwareList. The empty
            // fallback keeps RecentItems non-null. For example, with recents null and no provider,
            // the list has 0 items and the recent location is hidden.
            var recentItems = recents ?? this.recentProjectProvider?.ContextAwareList ?? Array.Empty<IRecentItem>();
            // Replacing the collection fires RecentItemsChanged, which updates the recent-projects
            // location visibility and reselects the default location.
            this.RecentItems = new ObservableCollection<IRecentItem>(recentItems);
            if (this.ReloadLastDirectory || !string.IsNullOrWhiteSpace(pathToReload))
            {
                this.LoadLastSelectedPath();
            }

            if (this.RecentItems.Any())
            {
                this.UpdateFilterTypes(this.RecentItems);
            }

            locSelector.ReselectDefaultItem();
        }

        private void LoadLastSelectedPath()
        {
            // Only SaveFileAs with reloading requested preselects a location. Open modes keep the
            // default selection.
            if (!this.ReloadLastDirectory || this.Mode != FileSelectorMode.SaveFileAs)
            {
                return;
            }

            if (pathToReload == null)
            {
                return;
            }

            // The first restorable location whose IsPathSupported accepts the path wins. If none
            // matches, the current selection is left as it is.
            var restorableLocation =
                this.locSelector.Locations.OfType<IRestorableLocationItem>()
                    .FirstOrDefault(p => p.IsPathSupported(OpenSaveFileDialog.pathToReload));
            if (restorableLocation != null)
            {
                this.locSelector.SelectedLocationItem = new LocationItemWrapper(
                    restorableLocation.Copy(OpenSaveFileDialog.pathToReload));
            }
        }

        /// <summary>
        /// Gets a collection of recent items that the user recently used
        /// </summary>
        public ObservableCollection<IRecentItem> RecentItems
        {
            get => (ObservableCollection<IRecentItem>)this.GetValue(RecentItemsProperty);
            private set => this.SetValue(RecentItemsPropertyKey, value);
        }

        /// <summary>
        /// Gets a value indicating whether the recent items are visible
        /// </summary>
        public bool AreRecentItemsVisible
        {
            get => (bool)this.GetValue(AreRecentItemsVisibleProperty);
            protected set => this.SetValue(AreRecentItemsVisiblePropertyKey, value);
        }

        /// <summary>
        /// Gets or sets the path of the file or device.
        /// </summary>
        public string SelectedPath
        {
            get => (string)this.GetValue(SelectedPathProperty);
            set => this.SetValue(OpenSaveFileDialog.SelectedPathProperty, value);
        }

        /// <summary>
        /// Gets the behavior of the dialog in OpenFile or SaveFile as mode.
        /// </summary>
        public FileSelectorMode Mode => this.selectorMode;

        /// <summary>
        /// Gets the service to search for recent files anywhere on the system.
        /// </summary>
        private IRecentProjectProvider RecentProjectProvider => this.recentProjectProvider;

        /// <summary>
        /// This runs only when the RecentItems instance is replaced. Add and Remove on the same
        /// collection never reach it, so RemoveSelectedFileFromRecentList calls
        /// UpdateFilterTypes itself.
        /// </summary>
        private static void RecentItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is OpenSaveFileDialog openSaveFileDialog)
                || !(e.NewValue is ObservableCollection<IRecentItem> recentItems))
            {
                return;
            }

            openSaveFileDialog.UpdateFilterTypes(recentItems);
            // The callback can fire while locSelector is still null, so the reselect is skipped
            // then.
            if (openSaveFileDialog.locSelector == null)
            {
                return;
            }

            openSaveFileDialog.locSelector.ReselectDefaultItem();
        }

        private void CancelClicked(object sender, RoutedEventArgs e)
        {
            // As with a finished selection, this requires the window to have been opened with
            // ShowDialog.
            this.DialogResult = false;
            this.Close();
        }

        private void locSelector_FileSelected(object e, FileSelectedRoutedEventArgs f)
        {
            this.FinishFileSelection((string)f.FullPath);
        }

        private void DeviceFileSelector_FileSelected(object sender, ControllerFileSelectedRoutedEventArgs e)
        {
            // Device files arrive as a URI, and its AbsoluteUri string becomes SelectedPath.
            this.FinishFileSelection(e.FullPath.AbsoluteUri);
        }

        private void RecentList_FileSelected(object e, FileSelectedRoutedEventArgs f)
        {
            // A null result, meaning there is no provider or no verifier, counts as existing. Only
            // an explicit false drops the entry.
            if (this.DoesPathStillExist(f.FullPath) == false)
            {
                MessageBoxHelper.ShowInformation(
                    Properties.Resources.RecentListFileDoesNotExistsAnymore,
                    Properties.Resources.RecentListFileDoesNotExistsAnymoreCaption);
                this.RemoveSelectedFileFromRecentList(f.FullPath);
                return;
            }

            this.FinishFileSelection(f.FullPath);
        }

        private void RemoveSelectedFileFromRecentList(string selectedPathToRemove)
        {
            // Removing the path from the provider and from the shown collection are separate
            // steps. With no provider, only the shown entry is removed.
            this.RecentProjectProvider?.RemoveProjectFromRecentList(selectedPathToRemove);
            // This matches by exact, case-sensitive string equality and removes only the first
            // match. No match leaves the collection unchanged.
            IRecentItem selectedProject =
                this.RecentItems.FirstOrDefault(p => p.Path == selectedPathToRemove);
            if (selectedProject == null)
            {
                return;
            }

            this.RecentItems.Remove(selectedProject);
            this.UpdateFilterTypes(this.RecentItems);
        }

        private bool? DoesPathStillExist(string selectedPath)
        {
            return this.RecentProjectProvider?.FileExistenceVerifier?.DoesFileExist(
                selectedPath,
                this.locSelector.Locations.OfType<IVerifyableLocationItem>());
        }

        private void FinishFileSelection(string selectedPath)
        {
            // The selected path also goes into the shared static field.
            pathToReload = SelectedPath = selectedPath;
            // Setting DialogResult throws unless the window was opened with ShowDialog.
            this.DialogResult = true;
            this.Close();
        }

        private void UpdateFilterTypes(IEnumerable<IRecentItem> recents)
        {
            // Before InitializeComponent, locSelector is null and there are no locations to
            // update.
            if (this.locSelector == null)
            {
                return;
            }

            foreach (RecentProjectsLocationItem recentLoation in this.locSelector.Locations
                         .OfType<RecentProjectsLocationItem>())
            {
                // The location is visible only when there is at least one recent item. A null or
                // empty sequence hides it.
                recentLoation.IsVisible = recents?.Any() ?? false;
            }
        }

        private void OpenSaveFileDialog_Closed(object sender, EventArgs e)
        {
            ((DeviceFileSelector)this.FindResource(OpenSaveFileDialog.DeviceFileSelectorKey)).Dispose();
        }
    }
}
