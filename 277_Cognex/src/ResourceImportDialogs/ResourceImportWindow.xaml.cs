/*
 * Lets the user manage a project's resource components through a list dialog, importing image
 * files and, where supported, video files, or deleting existing ones. Each import runs a file
 * picker, then checks the file's extension and size, then asks for a resource name that is checked
 * against the current list, and finally adds a new component to the container from
 * ResourceService.GetService(). RefreshResourceList rebuilds both the visible list and the
 * ResourceNames cache after every import, delete and load. The name validator depends on that
 * cache, so it needs a refresh to have run first.
 */
namespace ResourceImportDialogs {
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Resources;
    using Cognex.Designer.Themes.Controls;
    using Cognex.Designer.UI.Utils;
    using Cognex.ServiceLocator;
    using Microsoft.Win32;
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Resources = Cognex.Designer.Resources.IDE.Properties.Resources;


    internal partial class ResourceImportWindow : Cognex.Designer.Themes.Controls.DesignerDialogWindow {

        /// <summary>
        /// Wildcard patterns joined into the file dialog filter; the import code also matches a
        /// chosen file by prefixing its extension with "*", so entries must stay lowercase and in
        /// "*.ext" form.
        /// </summary>
        public static readonly string[] ImageExtensions = new string[] {
                "*.jpg",
                "*.jpeg",
                "*.png",
                "*.bmp",
                "*.tif",
                "*.tiff",
                "*.gif"};

        /// <summary>
        /// Offered and accepted only when the system information service reports the queried
        /// feature as supported.
        /// </summary>
        public static readonly string[] VideoExtensions = new string[] {
                "*.mov",
                "*.avi",
                "*.wmv",
                "*.flv",
                "*.mp4",
                "*.mpg"};

        /// <summary>
        /// Guards WireEvents so the handlers are attached once, even if it were called again.
        /// </summary>
        private bool eventsWired;

        /// <summary>
        /// Overwritten by each import with the chosen file's lowercased extension, such as ".png".
        /// </summary>
        private string resourceType;

        /// <summary>
        /// Names of the visible resources, rebuilt by RefreshResourceList; the duplicate-name check
        /// reads it, and Enumerable.Any throws on null, so it must be filled before validation.
        /// </summary>
        private System.Collections.Generic.List<string> resourceNames;

        public ResourceImportWindow() {

            InitializeComponent();

            WireEvents();
        }

        public string ResourceType {
            get {
                return resourceType;
            }
            set {
                resourceType = value;
            }
        }

        public string SelectedResourceName {
            get {
                return (System.Convert.ToString(lstResources.SelectedItem));
            }
        }

        protected System.Collections.Generic.List<string> ResourceNames {
            get {
                return resourceNames;
            }
            set {
                resourceNames = value;
            }
        }

        /// <summary>
        /// Asks for confirmation before removing the selected resource by name, then rebuilds the
        /// list whatever the answer.
        /// </summary>
        private void OnDeleteClick(object sender, System.Windows.RoutedEventArgs e) {

            if ((lstResources.SelectedItem != null)) {

                if ((MessageBoxHelper.ShowQuestion(Cognex.Designer.Resources.IDE.Properties.Resources.AreYouSureYouWantToDeleteThisResource, Cognex.Designer.Resources.IDE.Properties.Resources.Delete) == System.Windows.MessageBoxResult.Yes)) {

                    string name = ((string)(lstResources.SelectedItem));

                    ((Cognex.Designer.Core.ObjectModel.Internal.ProjectComponentContainer)(ResourceService.GetService())).RemoveChild(name);
                }

                RefreshResourceList();
            }
        }

        /// <summary>
        /// Offers the supported file types, rejects files whose type or size does not fit, asks for
        /// a validated name, then creates and loads the matching component.
        /// </summary>
        private void OnImportClick(object sender, System.Windows.RoutedEventArgs e) {

            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();

            dialog.Filter = Cognex.Designer.Resources.IDE.Properties.Resources.ImageFiles + string.Join("<unreadable>", ImageExtensions);

            bool videoSupported = Locator.Current.GetInstance<ISystemInformation>(null).IsFeatureSupported("<unreadable>");

            if (videoSupported) {
                dialog.Filter = string.Concat(dialog.Filter, "<unreadable>", string.Join("<unreadable>", VideoExtensions));
            }

            dialog.Multiselect = false;
            dialog.RestoreDirectory = true;

            if (dialog.ShowDialog() != true) {
                return;
            }

            // Lowercasing lets "Logo.PNG" become ".png" and match "*.png"; a file with no
            // extension yields an empty string, which matches no pattern and reaches the error
            // branch.
            string extension = Path.GetExtension(dialog.FileName);
            if (extension != null) {
                extension = extension.ToLower();
            }

            resourceType = extension;

            bool isImage = false;
            bool isVideo = false;

            // The video list is checked only when the feature is supported, so a video chosen
            // through an "all files" style selection is still rejected otherwise.
            if (ImageExtensions.Contains("*" + extension)) {
                isImage = true;
            } else if (videoSupported && VideoExtensions.Contains("*" + extension)) {
                isVideo = true;
            } else {
                MessageBoxHelper.ShowError(Cognex.Designer.Resources.IDE.Properties.Resources.SelectedFileDoesNotHaveACompatibleFileType, Cognex.Designer.Resources.IDE.Properties.Resources.IncompatibleFileType);
                return;
            }

            // The limit is 100,000,000 bytes, so a 150,000,000-byte file is refused before any
            // naming or loading happens.
            if (new FileInfo(dialog.FileName).Length > 100000000L) {
                MessageBoxHelper.ShowError(Cognex.Designer.Resources.IDE.Properties.Resources.SelectedFileIsTooLargeToBeEmbeddedAsAResource, Cognex.Designer.Resources.IDE.Properties.Resources.TooLarge);
                return;
            }

            SimpleTextInputDialog nameDialog = new SimpleTextInputDialog();
            nameDialog.Title = Cognex.Designer.Resources.IDE.Properties.Resources.EnterResourceName;
            nameDialog.SubHeading = Cognex.Designer.Resources.IDE.Properties.Resources.NameOfTheResource;

            // The file name without its extension is the suggested name; if ConvertToSafeName
            // throws, the raw name is kept and the validator judges it instead.
            string name = Path.GetFileNameWithoutExtension(dialog.FileName);
            try {
                name = ObjectRegister.ConvertToSafeName(name);
            } catch (Exception) {
            }

            nameDialog.UserInput = name;
            nameDialog.InputValidator = ValidateResourceName;

            bool? result = WindowManager.ShowCenteredDialog(nameDialog);
            if (result != true) {
                return;
            }

            ResourceComponent component;
            if (isImage) {
                component = new ImageResourceComponent();
            } else if (isVideo) {
                component = new VideoResourceComponent();
            } else {
                throw new Exception("<unreadable>");
            }

            // The name, type and data are set on the component before it is added to the
            // container.
            component.Name = nameDialog.UserInput;
            component.ResourceType = extension;
            component.LoadData(dialog.FileName);

            ((ProjectComponentContainer)ResourceService.GetService()).AddChild(component);

            RefreshResourceList();
        }

        /// <summary>
        /// Returns the rejection message from IsFullyQualifiedNameValid, or the duplicate-name
        /// message, and otherwise the initial string.Empty unchanged; the comparison ignores case,
        /// so "Logo" clashes with an existing "logo".
        /// </summary>
        private string ValidateResourceName(string resourceId) {
            string result = string.Empty;

            if (!ObjectRegister.IsFullyQualifiedNameValid(resourceId, ref result)) {
                return result;
            }

            if (Enumerable.Any<string>(ResourceNames, (string r) => string.Equals(r, resourceId, StringComparison.OrdinalIgnoreCase))) {
                result = Cognex.Designer.Resources.IDE.Properties.Resources.AResourceWithTheSameNameAlreadyExists;
            }

            return result;
        }

        private void OnOkButtonClicked(object sender, RoutedEventArgs e) {

            base.Close();
        }

        /// <summary>
        /// Closing only with a selection lets the caller read SelectedResourceName after a
        /// double-click.
        /// </summary>
        private void OnResourceDoubleClick(object sender, MouseButtonEventArgs e) {

            if (lstResources.SelectedItem == null) {
                return;
            }
            Close();
        }

        private void OnLoaded(object sender, RoutedEventArgs e) {

            RefreshResourceList();
        }

        /// <summary>
        /// Hidden resources are left out of both the list and ResourceNames, so they are also not
        /// counted by the duplicate-name check.
        /// </summary>
        private void RefreshResourceList() {
            lstResources.Items.Clear();
            ResourceService resourceService = ResourceService.GetService();
            ResourceNames = Enumerable.Select<ResourceComponent, string>(Enumerable.Where<ResourceComponent>(Enumerable.OfType<ResourceComponent>(((ProjectComponentContainer)resourceService).ChildComponents), (ResourceComponent r) => !r.IsHidden), (ResourceComponent r) => r.Name).ToList<string>();
            foreach (string name in ResourceNames) {
                lstResources.Items.Add(name);
            }
        }

        private void WireEvents() {

            if (!eventsWired) {
                eventsWired = true;
                Loaded += new RoutedEventHandler(OnLoaded);
                btnImport.Click += new RoutedEventHandler(OnImportClick);
                btnDelete.Click += new RoutedEventHandler(OnDeleteClick);
                OkButtonClicked += new RoutedEventHandler(OnOkButtonClicked);
                lstResources.MouseDoubleClick += new MouseButtonEventHandler(OnResourceDoubleClick);
            }
        }
    }
}
