/*
 * A dialog that lists the non-hidden resources held by the resource service and lets the user
 * delete the selected one or import a file as a new image or video resource. Video files are
 * offered and accepted only when the system reports the "Video" feature. An import checks the
 * file's extension and size, suggests a name taken from the file name, and asks for the final name
 * in a text dialog whose validator checks it against the cached name list. The list box and that
 * cache are rebuilt together by UpdateResources on load and after each add or delete.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Resources;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using Microsoft.Win32;

namespace Cognex.Designer.Resources.IDE
{
    internal partial class ResourceUi : DesignerDialogWindow
    {
        /// <summary>
        /// Extensions are matched after lower-casing, so entries must be lower-case with a leading
        /// dot. Joining with ";*" gives ".bmp;*.jpg;…", so the text placed before it must end in
        /// "*" to form the first pattern, as the video filter does with "|Video Files|*".
        /// </summary>
        public static readonly string[] ImageFileExtensions = new string[] { ".bmp", ".jpg", ".jpeg", ".gif", ".png", ".tiff", ".tif", ".ico" };
        public static readonly string[] VideoFileExtensions = new string[] { ".mp4", ".wmv", ".avi", ".mov", ".mkv", ".flv" };

        /// <summary>
        /// Guards HookEvents so the handlers are attached only once.
        /// </summary>
        private bool m_firstTimeLoaded = false;
        /// <summary>
        /// Set during import to the lower-cased extension of the chosen file, even when that file
        /// is then rejected.
        /// </summary>
        private string m_newResourceType = "";

        /// <summary>
        /// The default type of resource to create
        /// </summary>
        public string NewResourceType
        {
            get => m_newResourceType;
            set => m_newResourceType = value;
        }

        /// <summary>
        /// The selected name in the resource UI
        /// </summary>
        public string SelectedResourceName
        {
            // Convert.ToString turns a null selection into an empty string.
            get => Convert.ToString(lstResources.SelectedItem);
        }

        /// <summary>
        /// Names of the non-hidden resources from the last UpdateResources call. The name validator
        /// reads it, so it stays null until the window's Loaded handler has run.
        /// </summary>
        protected List<string> m_resourceList
        {
            get;
            set;
        }

        public ResourceUi()
        {
            InitializeComponent();

            HookEvents();
        }

        private void HookEvents()
        {
            if (m_firstTimeLoaded)
            {
                return;
            }

            m_firstTimeLoaded = true;
            Loaded += ResourceUi_Loaded;
            btnDelete.Click += btnDelete_Click;
            btnImport.Click += btnImport_Click;
            OkButtonClicked += btnCancel_Click;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (lstResources.SelectedItem != null)
            {
                if (MessageBoxHelper.ShowQuestion(Cognex.Designer.Resources.IDE.Properties.Resources.AreYouSureYouWantToDeleteThisResource, Cognex.Designer.Resources.IDE.Properties.Resources.Delete) == MessageBoxResult.Yes)
                {
                    string resourceName = (string)lstResources.SelectedItem;
                    ResourceService.GetService().RemoveChild(resourceName);
                }

                // The list is refreshed even when the user answers No.
                UpdateResources();
            }
        }

        private void btnImport_Click(object sender, RoutedEventArgs e)
        {
            string suggestedName;

            // Configure the dialog box
            var dlg = new OpenFileDialog();
            dlg.Filter = Cognex.Designer.Resources.IDE.Properties.Resources.ImageFiles + string.Join(";*", ImageFileExtensions);

            // This one flag controls both the file filter and whether a video extension is
            // accepted later on.
            bool videoSupported = Locator.Current.GetInstance<ISystemInformation>(null).IsFeatureSupported("Video");
            if (videoSupported)
            {
                dlg.Filter = dlg.Filter + "|Video Files|*" + string.Join(";*", VideoFileExtensions);
            }

            dlg.Multiselect = false;
            dlg.RestoreDirectory = true;

            // Show open file dialog box
            bool? result = dlg.ShowDialog();

            // Process open file dialog box results
            if (result == true)
            {
                string fileExtension = Path.GetExtension(dlg.FileName);
                // Path.GetExtension returns an empty string for a file without an extension. That
                // value matches neither list, so the file is rejected as incompatible.
                if (fileExtension != null)
                {
                    fileExtension = fileExtension.ToLower();
                }

                m_newResourceType = fileExtension;

                bool isVideo = false;
                if (!ImageFileExtensions.Contains(fileExtension))
                {
                    // it's not an image file type, check if it's a valid video file extension
                    if (videoSupported && VideoFileExtensions.Contains(fileExtension))
                    {
                        isVideo = true;
                    }
                    else
                    {
                        MessageBoxHelper.ShowError(Cognex.Designer.Resources.IDE.Properties.Resources.SelectedFileDoesNotHaveACompatibleFileType, Cognex.Designer.Resources.IDE.Properties.Resources.IncompatibleFileType);
                        return;
                    }
                }

                var fileInfo = new FileInfo(dlg.FileName);
                // Files larger than 100,000,000 bytes are refused; a file of exactly that size is
                // accepted.
                if (fileInfo.Length > 100000000)
                {
                    MessageBoxHelper.ShowError(Cognex.Designer.Resources.IDE.Properties.Resources.SelectedFileIsTooLargeToBeEmbeddedAsAResource, Cognex.Designer.Resources.IDE.Properties.Resources.TooLarge);
                    return;
                }

                var userDialog = new SimpleTextInputDialog();

                userDialog.Title = Cognex.Designer.Resources.IDE.Properties.Resources.EnterResourceName;

                userDialog.SubHeading = Cognex.Designer.Resources.IDE.Properties.Resources.NameOfTheResource;

                suggestedName = System.IO.Path.GetFileNameWithoutExtension(dlg.FileName);

                // Make the suggested name a safe object name
                try
                {
                    suggestedName = Designer.Core.ObjectModel.Internal.ObjectRegister.ConvertToSafeName(suggestedName);
                }
                catch (Exception)
                {
                }

                userDialog.UserInput = suggestedName;
                userDialog.InputValidator = NewResourceInputValidator;

                var dialogResult = WindowManager.ShowCenteredDialog(userDialog);
                // A cancelled or closed dialog gives false or null, and then nothing is created.
                if (!dialogResult.HasValue || !dialogResult.Value)
                {
                    return;
                }

                ResourceComponent resource;

                if (isVideo)
                {
                    resource = new VideoResourceComponent();
                }
                else
                {
                    resource = new ImageResourceComponent();
                }

                resource.Name = userDialog.UserInput;
                // Stores the lower-cased extension, for example ".png" for "Logo.PNG".
                resource.ResourceType = fileExtension;

                // Data is loaded from the file before the resource is added to the service.
                resource.LoadData(dlg.FileName);

                ResourceService.GetService().AddChild(resource);
                UpdateResources();
            }
        }

        /// <summary>
        /// Returns an empty string when the name is acceptable, or else the first error message. It
        /// first checks the name's validity and then whether the name is already taken, ignoring
        /// case, so "Logo" clashes with an existing "logo". Hidden resources are not in
        /// m_resourceList, so their names are not checked here.
        /// </summary>
        private string NewResourceInputValidator(string str)
        {
            var name = str;
            string errorMessage = string.Empty;

            if (!Designer.Core.ObjectModel.Internal.ObjectRegister.IsFullyQualifiedNameValid(name, ref errorMessage))
            {
                return errorMessage;
            }

            if (m_resourceList.Any(r => r.Equals(name, StringComparison.OrdinalIgnoreCase)))
            {
                errorMessage = Cognex.Designer.Resources.IDE.Properties.Resources.AResourceWithTheSameNameAlreadyExists;
                return errorMessage;
            }

            return errorMessage;
        }

        private void ResourceUi_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateResources();
        }

        private void UpdateResources()
        {
            lstResources.Items.Clear();

            // Hidden resources are left out of both the list box and the duplicate-name check.
            m_resourceList = ResourceService.GetService()
                                            .ChildComponents
                                            .OfType<ResourceComponent>()
                                            .Where(r => !r.IsHidden)
                                            .Select(r => (string)r.Name)
                                            .ToList();

            foreach (string resourceName in m_resourceList)
            {
                lstResources.Items.Add(resourceName);
            }
        }
    }
}
