namespace ResourceEditor
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.IO;
    using System.Linq;
    using System.Resources;
    using System.Security.Permissions;
    using System.Windows;
    using System.Windows.Controls;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Resources;
    using Cognex.Designer.Resources.IDE.Properties;
    using Cognex.Designer.Themes.Controls;
    using Cognex.ServiceLocator;

    /// <summary>
    /// Interaction logic for ResourceManagerDialogXaml.xaml
    /// </summary>
    internal partial class ResourceManagerWindow : DesignerDialogWindow
    {
        /// <summary>
        /// Gets list of supported image extensions.
        /// </summary>
        public static readonly string[] ImageExtensions = new string[] { "*.png", "*.jpg", "*.jpeg", "*.jpe", "*.bmp", "*.tif", "*.tiff" };

        /// <summary>
        /// Gets list of supported video extensions.
        /// </summary>
        public static readonly string[] VideoExtensions = new string[] { "*.mp4", "*.mov", "*.wmv", "*.m4v", "*.mpg", "*.mpeg" };

        /// <summary>
        /// Indicates whether the event handlers have been registered.
        /// </summary>
        private bool isInitialized;

        /// <summary>
        /// Initializes a new instance of the ResourceManagerWindow class.
        /// </summary>
        public ResourceManagerWindow()
        {
            // This must run before RegisterEventHandlers, because the button fields are assigned
            // by InitializeComponent.
            this.InitializeComponent();
            this.RegisterEventHandlers();
        }

        /// <summary>
        /// Gets or sets the file extension of the last selected resource file.
        /// </summary>
        public string ResourceType { get; set; }

        /// <summary>
        /// Gets the name of the currently selected resource.
        /// </summary>
        public string SelectedResourceName
        {
            // Convert.ToString turns a null selection into an empty string rather than null.
            get { return Convert.ToString(this.lstResources.SelectedItem); }
        }

        /// <summary>
        /// Gets list of resource names that are already present.
        /// </summary>
        protected List<string> ResourceNames { get; set; }

        /// <summary>
        /// Registers the dialog's event handlers once.
        /// </summary>
        private void RegisterEventHandlers()
        {
            // The constructor is the only caller, so this flag only matters if registration is
            // ever invoked again; it keeps each handler from being attached twice.
            if (this.isInitialized)
            {
                return;
            }

            this.isInitialized = true;
            this.OkButtonClicked += this.OnOkButtonClicked;
            this.Loaded += this.OnLoaded;
            this.btnDelete.Click += this.OnDeleteClicked;
            this.btnImport.Click += this.OnImportClicked;
        }

        /// <summary>
        /// Handles dialog 'OK' button clicks.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event data.</param>
        private void OnOkButtonClicked(object sender, RoutedEventArgs e)
        {
            // Imports and deletes are applied to the service immediately, so OK only closes the
            // dialog.
            this.Close();
        }

        /// <summary>
        /// Handles 'Delete' button clicks.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event data.</param>
        private void OnDeleteClicked(object sender, RoutedEventArgs e)
        {
            if (this.lstResources.SelectedItem == null)
            {
                return;
            }

            if (MessageBoxHelper.ShowQuestion(
                    Cognex.Designer.Resources.IDE.Properties.Resources.AreYouSureYouWantToDeleteThisResource,
                    Cognex.Designer.Resources.IDE.Properties.Resources.Delete) != MessageBoxResult.Yes)
            {
                // The list is rebuilt even when the user declines, which also clears the
                // selection.
                this.DisplayResourcesInList();
                return;
            }

            string resourceName = (string)this.lstResources.SelectedItem;
            ResourceService.GetService().RemoveChild(resourceName);
            // The refresh drops the deleted name from ResourceNames, so that name can be reused.
            this.DisplayResourcesInList();
        }

        /// <summary>
        /// Handles 'Import' button clicks.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event data.</param>
        private void OnImportClicked(object sender, RoutedEventArgs e)
        {
            var openFileDialog = new Microsoft.Win32.OpenFileDialog();
            // A Filter is made of "label|patterns" pairs and only the patterns are appended here,
            // so the resource text must supply the label and its '|'.
            openFileDialog.Filter = Cognex.Designer.Resources.IDE.Properties.Resources.ImageFiles + string.Join(";", ImageExtensions);

            // The check is read once and reused in the type validation below, so a video file is
            // accepted only when the filter offered videos.
            bool isVideoSupported = Locator.Current.GetInstance<ISystemInformation>(null).IsFeatureSupported("ResourceManager.Video");
            if (isVideoSupported)
            {
                // The '|' separates the image pair from the video pair.
                openFileDialog.Filter += '|' + Cognex.Designer.Resources.IDE.Properties.Resources.VideoFiles + string.Join(";", VideoExtensions);
            }

            openFileDialog.Multiselect = false;
            openFileDialog.RestoreDirectory = true;
            bool? result = openFileDialog.ShowDialog();
            if (result != true)
            {
                return;
            }

            // get image file extension
            string imageFileExtension = Path.GetExtension(openFileDialog.FileName);

            // validate source file
            // check to see if the file extension is valid
            if (imageFileExtension != null)
            {
                // The extension is lowercased so that ".PNG" matches "*.png". A file with no
                // extension gives "", which becomes "*" and matches nothing.
                imageFileExtension = imageFileExtension.ToLower();
            }

            // This is set before the type check, so it keeps the extension even when the file is
            // rejected below.
            this.ResourceType = imageFileExtension;

            // For example, ".jpg" becomes "*.jpg" so it can be compared with the filter patterns.
            string extensionPattern = "*" + imageFileExtension;
            bool isImage = false;
            bool isVideo = false;
            // The extension is checked again because the user can type any file name into the open
            // dialog.
            if (ImageExtensions.Contains(extensionPattern))
            {
                isImage = true;
            }
            else if (isVideoSupported && VideoExtensions.Contains(extensionPattern))
            {
                isVideo = true;
            }
            else
            {
                MessageBoxHelper.ShowError(Cognex.Designer.Resources.IDE.Properties.Resources.SelectedFileDoesNotHaveACompatibleFileType, Cognex.Designer.Resources.IDE.Properties.Resources.IncompatibleFileType);
                return;
            }

            // check to see if the file is greater than our limit
            var fileInfo = new FileInfo(openFileDialog.FileName);
            // The limit is 100,000,000 bytes (about 95 MiB). A file of exactly that size is still
            // accepted.
            if (fileInfo.Length > 100000000)
            {
                MessageBoxHelper.ShowError(Cognex.Designer.Resources.IDE.Properties.Resources.SelectedFileIsTooLargeToBeEmbeddedAsAResource, Cognex.Designer.Resources.IDE.Properties.Resources.TooLarge);
                return;
            }

            // so let's get a user name
            SimpleTextInputDialog dialog = new SimpleTextInputDialog();
            dialog.Title = Cognex.Designer.Resources.IDE.Properties.Resources.EnterResourceName;
            dialog.SubHeading = Cognex.Designer.Resources.IDE.Properties.Resources.NameOfTheResource;

            // get the name from the filename
            string name = Path.GetFileNameWithoutExtension(openFileDialog.FileName);

            // convert the filename to a safe name
            // no big deal if it fails, we'll just use what we got
            try
            {
                // If the conversion throws, the raw file name is kept, and the validator still
                // checks the final name.
                name = ObjectRegister.ConvertToSafeName(name);
            }
            catch (Exception)
            {
            }

            // set the dialog UserInput to the filename
            dialog.UserInput = name;

            // add the validator for our dialog
            dialog.InputValidator = this.ValidateNameInput;

            // show the window
            result = WindowManager.ShowCenteredDialog(dialog);
            if (result != true)
            {
                return;
            }

            ResourceComponent resourceDefinition;
            if (isImage)
            {
                resourceDefinition = new ImageResourceComponent();
            }
            else if (isVideo)
            {
                resourceDefinition = new VideoResourceComponent();
            }
            else
            {
                // This cannot be reached, because an unknown type already returned above.
                throw new Exception(Cognex.Designer.Resources.IDE.Properties.Resources.InvalidResourceType);
            }

            // set the resource's name to the string that came from the dialog
            resourceDefinition.Name = dialog.UserInput;
            // This stores the lowercased extension, including its leading dot.
            resourceDefinition.ResourceType = imageFileExtension;

            // load the image
            resourceDefinition.LoadData(openFileDialog.FileName);

            // add resouce to the project and refresh list
            ResourceService.GetService().AddChild(resourceDefinition);
            // The refresh also rebuilds ResourceNames, so the next import's duplicate check sees
            // this name.
            this.DisplayResourcesInList();
        }

        /// <summary>
        /// Callback to determine if passed name is already used (i.e. error).
        /// </summary>
        /// <param name="proposedName">Name to be validated.</param>
        /// <returns>Empty string if valid name, error message otherwise.</returns>
        private string ValidateNameInput(string proposedName)
        {
            // An empty string means the name is valid.
            string validationError = string.Empty;

            // check to see if it is already in use
            foreach (string existingResourceName in this.ResourceNames)
            {
                // The comparison ignores case. ResourceNames holds only non-hidden resources.
                if (existingResourceName.Equals(proposedName, StringComparison.OrdinalIgnoreCase))
                {
                    return Cognex.Designer.Resources.IDE.Properties.Resources.AResourceWithTheSameNameAlreadyExists;
                }
            }

            // check to make sure the name is fully qualified
            if (!ObjectRegister.IsFullyQualifiedNameValid(proposedName, ref validationError))
            {
                return validationError;
            }

            return validationError;
        }

        /// <summary>
        /// Handles xaml 'Loaded' event.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguments.</param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // This fills ResourceNames, which ValidateNameInput relies on.
            this.DisplayResourcesInList();
        }

        /// <summary>
        /// Method to display resources in listbox.
        /// </summary>
        private void DisplayResourcesInList()
        {
            // clear the list
            this.lstResources.Items.Clear();

            // refresh the list of all resource names
            this.ResourceNames = (from r in ResourceService.GetService().ChildComponents.OfType<ResourceComponent>()
                                where !r.IsHidden
                                select r.Name).ToList();

            // add each resource name to the listbox
            foreach (string resourceName in this.ResourceNames)
            {
                this.lstResources.Items.Add(resourceName);
            }
        }
    }
}
