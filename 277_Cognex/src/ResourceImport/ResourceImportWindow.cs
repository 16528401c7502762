/*
 * Runs a dialog that lists the project's visible resources and lets the user import an image or
 * video file as a new resource or delete the selected one. RefreshResources rebuilds both the list
 * box and the cached name list from the resource service's container; the import name check reads
 * that cached list. Import picks a file, checks its extension and size, asks for a name, builds an
 * image or video component, loads the file into it, adds it to the container and refreshes. Delete
 * asks for confirmation and removes the selected name. AttachEventHandlers wires the buttons and
 * the Loaded event only once.
 */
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

namespace ResourceImport
{
    internal partial class ResourceImportWindow : DesignerDialogWindow
    {
        /// <summary>
        /// Extensions are compared after lowercasing the picked file's extension, so entries here
        /// must be lowercase to match.
        /// </summary>
        public static readonly string[] ImageExtensions = new string[]
        {
            StringTable.GWai4eMSS(1158),
            StringTable.GWai4eMSS(1170),
            StringTable.GWai4eMSS(1182),
            StringTable.GWai4eMSS(1194),
            StringTable.GWai4eMSS(1206),
            StringTable.GWai4eMSS(1218),
            StringTable.GWai4eMSS(1232)
        };

        /// <summary>
        /// Used in the file filter and in classification only when the system reports the video
        /// feature as supported.
        /// </summary>
        public static readonly string[] VideoExtensions = new string[]
        {
            StringTable.GWai4eMSS(1246),
            StringTable.GWai4eMSS(1258),
            StringTable.GWai4eMSS(1270),
            StringTable.GWai4eMSS(1282),
            StringTable.GWai4eMSS(1294),
            StringTable.GWai4eMSS(1306)
        };

        /// <summary>
        /// Guards AttachEventHandlers so repeated calls do not subscribe the handlers twice, which
        /// would run each import or delete more than once per click.
        /// </summary>
        private bool eventsAttached;

        /// <summary>
        /// Holds the lowercased extension of the last file picked in the import dialog.
        /// </summary>
        private string resourceType;

        /// <summary>
        /// Snapshot of visible resource names taken by RefreshResources and read by
        /// ValidateResourceName; it is null until the first refresh.
        /// </summary>
        private List<string> resourceNames;

        public string GetResourceType()
        {
            return this.resourceType;
        }

        public void SetResourceType(string value)
        {
            this.resourceType = value;
        }

        public string GetSelectedResource()
        {
            // Convert.ToString yields an empty string rather than throwing when nothing is
            // selected.
            return Convert.ToString(lstResources.SelectedItem);
        }

        protected List<string> GetResourceNames()
        {
            return this.resourceNames;
        }

        protected void SetResourceNames(List<string> value)
        {
            this.resourceNames = value;
        }

        private void OnOkButtonClicked(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void OnDeleteClicked(object sender, RoutedEventArgs e)
        {
            if (lstResources.SelectedItem == null)
            {
                return;
            }

            if (MessageBoxHelper.ShowQuestion(Cognex.Designer.Resources.IDE.Properties.Resources.AreYouSureYouWantToDeleteThisResource, Cognex.Designer.Resources.IDE.Properties.Resources.Delete) == MessageBoxResult.Yes)
            {
                string text = (string) lstResources.SelectedItem;
                ((ProjectComponentContainer) ResourceService.GetService()).RemoveChild(text);
            }

            // Runs whether or not the user confirmed, so the list is rebuilt either way.
            this.RefreshResources();
        }

        private void OnImportClicked(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.Filter = string.Concat(Cognex.Designer.Resources.IDE.Properties.Resources.ImageFiles, string.Join(StringTable.GWai4eMSS(908), ImageExtensions));
            // The video filter section is appended only when this feature check passes.
            bool videoSupported = Locator.Current.GetInstance<ISystemInformation>(null).IsFeatureSupported(StringTable.GWai4eMSS(916));
            if (videoSupported)
            {
                openFileDialog.Filter = string.Concat(openFileDialog.Filter, StringTable.GWai4eMSS(946), string.Join(StringTable.GWai4eMSS(908), VideoExtensions));
            }

            openFileDialog.Multiselect = false;
            openFileDialog.RestoreDirectory = true;
            bool? flag = openFileDialog.ShowDialog();
            // True only when the dialog returned true; a cancel (false) or null result skips the
            // import.
            bool flag2 = flag.GetValueOrDefault() == true && flag != null;
            if (flag2)
            {
                string extension = Path.GetExtension(openFileDialog.FileName);
                if (extension != null)
                {
                    extension = extension.ToLower();
                }

                // Stored before the type and size checks, so it reflects the chosen file even if
                // the import is later rejected or cancelled.
                this.resourceType = extension;

                bool isImage = ImageExtensions.Contains(extension);
                // Image wins when an extension appears in both arrays, and video files count only
                // while the feature is supported; for example, with the feature off a video file
                // falls through to the incompatible-type error.
                bool isVideo = !isImage && videoSupported && VideoExtensions.Contains(extension);
                if (!isImage && !isVideo)
                {
                    MessageBoxHelper.ShowError(Cognex.Designer.Resources.IDE.Properties.Resources.SelectedFileDoesNotHaveACompatibleFileType, Cognex.Designer.Resources.IDE.Properties.Resources.IncompatibleFileType);
                }
                else
                {
                    FileInfo fileInfo = new FileInfo(openFileDialog.FileName);
                    // Files over 100,000,000 bytes are refused; a 150,000,000-byte file shows the
                    // too-large error and nothing is added.
                    if (fileInfo.Length > 100000000L)
                    {
                        MessageBoxHelper.ShowError(Cognex.Designer.Resources.IDE.Properties.Resources.SelectedFileIsTooLargeToBeEmbeddedAsAResource, Cognex.Designer.Resources.IDE.Properties.Resources.TooLarge);
                    }
                    else
                    {
                        SimpleTextInputDialog simpleTextInputDialog = new SimpleTextInputDialog();
                        simpleTextInputDialog.Title = Cognex.Designer.Resources.IDE.Properties.Resources.EnterResourceName;
                        simpleTextInputDialog.SubHeading = Cognex.Designer.Resources.IDE.Properties.Resources.NameOfTheResource;

                        string text = Path.GetFileNameWithoutExtension(openFileDialog.FileName);
                        try
                        {
                            // If conversion throws, the plain file name without extension is kept
                            // as the suggested name.
                            text = ObjectRegister.ConvertToSafeName(text);
                        }
                        catch (Exception)
                        {
                        }

                        simpleTextInputDialog.UserInput = text;
                        // The dialog calls this validator on the entered name before it can be
                        // accepted.
                        simpleTextInputDialog.InputValidator = new SimpleTextInputDialog.UserInputValidationCallback(this.ValidateResourceName);

                        bool? flag3 = WindowManager.ShowCenteredDialog(simpleTextInputDialog);
                        // Cancelling the name dialog ends the import without creating a component.
                        if (!(flag3.GetValueOrDefault() == true && flag3 != null))
                        {
                            return;
                        }

                        ResourceComponent resourceComponent;
                        if (isImage)
                        {
                            resourceComponent = new ImageResourceComponent();
                        }
                        else
                        {
                            resourceComponent = new VideoResourceComponent();
                        }

                        resourceComponent.Name = simpleTextInputDialog.UserInput;
                        resourceComponent.ResourceType = extension;
                        // Name and type are set before the file's data is loaded and the component
                        // joins the container.
                        resourceComponent.LoadData(openFileDialog.FileName);
                        ((ProjectComponentContainer) ResourceService.GetService()).AddChild(resourceComponent);
                        this.RefreshResources();
                    }
                }
            }
        }

        private string ValidateResourceName(string resourceId)
        {
            string result = string.Empty;
            // IsFullyQualifiedNameValid writes its own message into result; only when the name
            // passes does a case-insensitive match against the cached names replace it, so "Logo"
            // clashes with an existing "logo".
            if (ObjectRegister.IsFullyQualifiedNameValid(resourceId, ref result) && this.GetResourceNames().Any(name => name.Equals(resourceId, StringComparison.OrdinalIgnoreCase)))
            {
                result = Cognex.Designer.Resources.IDE.Properties.Resources.AResourceWithTheSameNameAlreadyExists;
            }

            return result;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Fills the cache on load so the duplicate-name check has names to compare against.
            this.RefreshResources();
        }

        private void RefreshResources()
        {
            ResourceService service = ResourceService.GetService();
            this.lstResources.Items.Clear();
            // Hidden resources are left out, so they neither appear in the list nor take part in
            // the duplicate-name check.
            this.SetResourceNames(((ProjectComponentContainer) service).ChildComponents.OfType<ResourceComponent>().Where(r => !r.IsHidden).Select(r => r.Name).ToList<string>());
            foreach (string newItem in this.GetResourceNames())
            {
                this.lstResources.Items.Add(newItem);
            }
        }

        private void AttachEventHandlers()
        {
            if (this.eventsAttached)
            {
                return;
            }

            this.eventsAttached = true;
            btnImport.Click += new RoutedEventHandler(this.OnImportClicked);
            btnDelete.Click += new RoutedEventHandler(this.OnDeleteClicked);
            base.OkButtonClicked += new RoutedEventHandler(this.OnOkButtonClicked);
            base.Loaded += new RoutedEventHandler(this.OnLoaded);
        }
    }
}
