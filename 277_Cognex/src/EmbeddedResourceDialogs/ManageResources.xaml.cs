using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Resources;
using Cognex.Designer.Resources.IDE.Properties;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using Microsoft.Win32;

namespace EmbeddedResourceDialogs
{
    /// <summary>
    /// Interaction logic for ResourceImportDialog.xaml
    /// </summary>
    internal partial class ResourceImportDialog : DesignerDialogWindow
    {

        #region Public Fields

        public static readonly string[] ImageFileExtensions = { "*.bmp", "*.gif", "*.jpeg", "*.png", "*.ra", "*.raw", "*.tga", "*.webp"};

        public static readonly string[] VideoFileExtensions = { "*.asf", "*.avi", "*.mov", "*.mp4", "*.ogg", "*.wmv"};

        #endregion Public Fields

        #region Private Fields

        private bool _isManageResourcesInitialized = false;
        private string _newResourceName;
        private List<string> _currentResourcesList;

        #endregion Private Fields

        #region Public Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public ResourceImportDialog()
        {
            InitializeComponent();

            AddHandlers();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets resource name.
        /// </summary>
        public string ResourceName
        {
            get { return _newResourceName; }
            set { _newResourceName = value; }
        }

        /// <summary>
        /// Gets selected ResourceName.
        /// </summary>
        public string SelectedResource
        {
            // Convert.ToString turns a null selection into an empty string, not null.
            get { return Convert.ToString(lstResources.SelectedItem); }
        }

        #endregion Public Properties

        #region Protected Properties

        /// <summary>
        /// Gets or sets current resource list.
        /// </summary>
        protected List<string> ExistingResourceNames
        {
            get { return _currentResourcesList; }
            set { _currentResourcesList = value; }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Ok button clicked event handler.
        /// </summary>
        /// <param name="sender">Source object</param>
        /// <param name="e">Routedevent</param>
        void ManageResources_OkButtonClicked(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Delete button click event handler.
        /// </summary>
        /// <param name="sender">source object.</param>
        /// <param name="e">Routedevent args.</param>
        void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (lstResources.SelectedItem != null)
            {
                if (MessageBoxHelper.ShowQuestion(Cognex.Designer.Resources.IDE.Properties.Resources.AreYouSureYouWantToDeleteThisResource, Cognex.Designer.Resources.IDE.Properties.Resources.Delete) == MessageBoxResult.Yes)
                {
                    string resource = (string)lstResources.SelectedItem;
                    ((ProjectComponentContainer)ResourceService.GetService()).RemoveChild(resource);
                }
                // The list is refreshed whether the user answered Yes or No.
                InitializeResources();
            }
        }

        /// <summary>
        /// Import button click event handler.
        /// </summary>
        /// <param name="sender">source object.</param>
        /// <param name="e">Routedevent args.</param>
        void btnImport_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = Cognex.Designer.Resources.IDE.Properties.Resources.ImageFiles + string.Join(";", ImageFileExtensions);

            bool showVideoResource = Locator.Current.GetInstance<ISystemInformation>().IsFeatureSupported("VideoResource");

            if (showVideoResource)
            {
                // The video entry is appended only when the "VideoResource" feature is supported.
                // The same flag also decides below whether video extensions are accepted.
                openFileDialog.Filter = openFileDialog.Filter + " | " + "Video files " + "|"+  string.Join(";", VideoFileExtensions);
            }

            openFileDialog.Multiselect = false;
            openFileDialog.RestoreDirectory = true;

            // ShowDialog returns null or false when the user cancels.
            bool? result = openFileDialog.ShowDialog();

            // ShowDialog() returns true when the user clicks on the dialog's OK button of the OpenFileDialog
            if (result != true)
            {
                return;
            }

            string imageType = Path.GetExtension(openFileDialog.FileName);
            if (imageType != null)
            {
                imageType = imageType.ToLower();
            }
            _newResourceName = imageType;

            bool isImageResource = false;

            // only files which are allowed are taken
            if (ImageFileExtensions.Contains("*" + imageType))
            {
                isImageResource = true;
            }
            else if (!showVideoResource || !VideoFileExtensions.Contains("*" + imageType))
            {
                MessageBoxHelper.ShowError(Cognex.Designer.Resources.IDE.Properties.Resources.SelectedFileDoesNotHaveACompatibleFileType, Cognex.Designer.Resources.IDE.Properties.Resources.IncompatibleFileType);
                return;
            }

            // The limit is in bytes: 100,000,000 bytes is 100 MB, about 95.4 MiB. A file of
            // exactly this size is still accepted.
            int fileSizeLimit = 100000000;

            FileInfo file = new FileInfo(openFileDialog.FileName);
            if (file.Length > fileSizeLimit)
            {
                //file size limit has exceeded
                MessageBoxHelper.ShowError(Cognex.Designer.Resources.IDE.Properties.Resources.SelectedFileIsTooLargeToBeEmbeddedAsAResource, Cognex.Designer.Resources.IDE.Properties.Resources.TooLarge);
                return;
            }

            SimpleTextInputDialog dialog = new SimpleTextInputDialog();
            dialog.Title = Cognex.Designer.Resources.IDE.Properties.Resources.EnterResourceName;
            dialog.SubHeading = Cognex.Designer.Resources.IDE.Properties.Resources.NameOfTheResource;

            string resourceName = Path.GetFileNameWithoutExtension(openFileDialog.FileName);
            // If ConvertToSafeName throws, the unconverted file name stays as the proposed input.
            // The validator still checks whatever the user finally enters.
            try
            {
                resourceName = ObjectRegister.ConvertToSafeName(resourceName);
            }
            catch(Exception)
            {
                //Just catch the exception if invalid characters are there in name and use default localized name when adding resource to the project
                //Exception should not be allowed to reach to top, as it will be shown as Unhandled Exception to the user.
            }

            dialog.UserInput = resourceName;
            // The validator returns a message to block the input and the empty message from
            // IsFullyQualifiedNameValid to accept it.
            dialog.InputValidator = (uniqueResourceName) =>
            {
                string msg = string.Empty;
                if (!ObjectRegister.IsFullyQualifiedNameValid(uniqueResourceName, ref msg))
                {
                    return msg;
                }

                // Raise a warning if there are more than one resources with the same name
                if (ExistingResourceNames.Any((a) => a.Equals(uniqueResourceName, System.StringComparison.OrdinalIgnoreCase)))
                {
                    return Cognex.Designer.Resources.IDE.Properties.Resources.AResourceWithTheSameNameAlreadyExists;
                }

                return msg;
            };

            // The name the user enters here can differ from the proposed file name.
            // dialog.UserInput, not resourceName, becomes the resource's name.
            bool? isOkClicked = WindowManager.ShowCenteredDialog(dialog);
            // A null result, meaning the dialog was closed without a choice, is treated the same
            // as Cancel.
            if(isOkClicked != true)
            {
                return;
            }

            ResourceComponent newResource;
            if (isImageResource)
            {
                //Image Resource
                newResource = new ImageResourceComponent();
            }
            else
            {
                // Video Resource
                newResource = new VideoResourceComponent();
            }

            // Name and type are set before the data is loaded, and the component is added to the
            // container only after loading, so a failed load leaves the project unchanged.
            newResource.Name = dialog.UserInput;
            newResource.ResourceType = imageType;
            newResource.LoadData(openFileDialog.FileName);

            ((ProjectComponentContainer)ResourceService.GetService()).AddChild(newResource);

            InitializeResources();
        }

        /// <summary>
        /// Required Handler for Loaded events.
        /// </summary>
        /// <param name="sender">Source object.</param>
        /// <param name="e">Routedevent args.</param>
        void ManageResources_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeResources();
        }

        /// <summary>
        /// Loads the names of the visible resources into the list.
        /// </summary>
        private void InitializeResources()
        {
            // The list is rebuilt from the resource service rather than patched, so after an
            // import or delete it matches the project's current children.
            lstResources.Items.Clear();

            ResourceService resourceService =
                (ResourceService)ResourceService.GetService();

            // Only visible resources are listed and kept here; hidden resources are left out of
            // both the list and the duplicate-name check in the import validator.
            ExistingResourceNames = ((ProjectComponentContainer)resourceService).ChildComponents
                .OfType<ResourceComponent>()
                .Where(r => !r.IsHidden)
                .Select(r => r.Name)
                .ToList();

            foreach (var r in ExistingResourceNames)
                lstResources.Items.Add(r);
        }
        #endregion

        #region Event Wiring

        private void AddHandlers()
        {
            // Handlers are attached at most once per instance, so each click or Loaded event runs
            // its handler a single time.
            if (_isManageResourcesInitialized)
            {
                return;
            }
            _isManageResourcesInitialized = true;

            this.OkButtonClicked += new System.Windows.RoutedEventHandler(this.ManageResources_OkButtonClicked);
            btnDelete.Click += new RoutedEventHandler(this.btnDelete_Click);
            btnImport.Click += new RoutedEventHandler(this.btnImport_Click);
            this.Loaded += new RoutedEventHandler(this.ManageResources_Loaded);

        }

        #endregion
    }
}
