/*
 * Keeps the validation's image folder, credentials and list of recent folders in step with the
 * images view. Setting ValidationInfo loads all of these into the view. Choosing a folder, from
 * the combo or the browser, stores it as a recent path and rebuilds a pending ImageFolder with
 * counts of total, existing, missing and new images; OnAdd then copies that folder into the
 * validation. Credential edits are written back only while both passwords agree, and selecting an
 * image node sends that image to the camera's validation service when one is available.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.JobValidation.ImageActions;
using Cognex.Telvaren.Services;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Validation.Resources;
using Cognex.Explorer;

using Telerik.WinControls.UI;

namespace Cognex.InSight.Validation.Editor
{
    using ImageFolder = Cognex.Telvaren.JobValidation.ImageActions.ImageFolder;
    /// <summary>
    /// Provides the user with different options for the image folder associated with the validation. The image folder can
    /// be browsed or defaulted to the display's playback folder. The folders selected from the browser are built through the cbo
    /// control.
    /// </summary>
    internal class ImagesController
    {
        /// <summary>
        /// Indices into the icon list built by InitImages; they hold only while the icons there are
        /// added in the order none, pass, fail.
        /// </summary>
        private const int NoResultIconIndex = 0;
        private const int PassIconIndex = 1;
        private const int FailIconIndex = 2;
        private readonly IImagesView mView;
        private SolmetorInSight mInSight;
        private ITelvarenVisionValidationService mValidationService;
        private SolmetorInSightDisplay mDisplay;
        private TelvarenValidationInfo mValidationInfo;
        private string mSelectedPath;
        /// <summary>
        /// Built from the selected path but not yet applied; OnAdd assigns it to
        /// ValidationInfo.ImageFolder.
        /// </summary>
        private ImageFolder mPendingFolder;
        private List<RadTreeNode> mNodes = new List<RadTreeNode>();
        private RadTreeNode mSelectedNode;
        private string mImageFile;

        internal ImagesController(IImagesView view)
        {
            mView = view;
            InitImages();
        }

        internal SolmetorInSight InSight
        {
            get
            {
                return mInSight;
            }

            set
            {
                mInSight = value;
                // The service is looked up again whenever the camera changes. A null camera leaves
                // the service null, and selecting an image node then sends nothing.
                VisionValidationService = GetValidationService(mInSight);
            }
        }

        private ITelvarenVisionValidationService VisionValidationService
        {
            get
            {
                return mValidationService;
            }

            set
            {
                mValidationService = value;
            }
        }

        /// <summary>
        /// Looks the service up in the camera's internal service provider; a null camera, or a
        /// provider result not of this type, yields null.
        /// </summary>
        internal static ITelvarenVisionValidationService GetValidationService(SolmetorInSight insight)
        {
            ITelvarenVisionValidationService validationService = null;
            if (insight != null)
            {
                validationService = insight.GetInternalIsp().GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;
            }

            return validationService;
        }

        internal SolmetorInSightDisplay Display
        {
            get
            {
                return mDisplay;
            }

            set
            {
                mDisplay = value;
            }
        }

        private void InitImages()
        {
            var images = new List<Image>();
            images.Add(IconResources.results_LedNone_16);
            images.Add(IconResources.results_LedPass_16);
            images.Add(IconResources.results_LedFail_16);
            mView.SetTreeIcons(images);
        }

        internal TelvarenValidationInfo ValidationInfo
        {
            get
            {
                return mValidationInfo;
            }

            set
            {
                mValidationInfo = value;
                // A null info is only stored, which is what the control's Dispose does, and
                // nothing in the view is touched.
                if (mValidationInfo != null)
                {
                    var options = ValidationOptions.Options;
                    if (!string.IsNullOrEmpty(ValidationInfo.ImageFolder.Name))
                    {
                        options.AddMruPath(ValidationInfo.ImageFolder.Name);
                    }

                    // The playback folder is a fallback used only when there is no recent path at
                    // all, and only if Display was set before this info.
                    if (options.MruPaths.Count == 0 && Display != null)
                    {
                        options.AddMruPath(Display.Recorder.PlaybackFolder);
                    }

                    mView.SetMruPaths(options.MruPaths.ToArray());
                    // Reading the combo back takes whatever entry SetMruPaths selected (index 0),
                    // not necessarily the info's folder; assigning it recomputes the pending
                    // folder and the counts.
                    SelectedPath = mView.SelectedPath;
                    // The view's setters suppress their change events, so loading credentials here
                    // neither writes them straight back nor flags a mismatch.
                    mView.UserName = ValidationInfo.UserName;
                    mView.Password = ValidationInfo.PasswordInternal;
                    mView.ReEnterPassword = ValidationInfo.PasswordInternal;
                    mView.Domain = ValidationInfo.Domain;

                    CreateImageNodes();
                }
            }
        }

        private void CreateImageNodes()
        {
            var createMode = ImageFilterMode.None;

            mNodes = TreeNodeFactory.CreateImageNodes(ValidationInfo, createMode);

            // Each top-level node is expanded before the list goes to the view, which replaces
            // every node in the tree.
            foreach (var node in mNodes)
            {
                node.Expand();
            }

            mView.SetNodes(mNodes);
        }

        private string SelectedPath
        {
            get
            {
                return mSelectedPath;
            }

            set
            {
                mSelectedPath = value;
                UpdatePendingFolder();
            }
        }

        private void UpdatePendingFolder()
        {
            int userTotal = 0;
            int validationTotal = 0;
            int matching = 0;
            int existingImages = 0;
            int missingImages = 0;
            int newImages = 0;
            // With no path the pending folder is empty and every count stays 0, so the label shows
            // 0 four times.
            if (string.IsNullOrEmpty(SelectedPath))
            {
                mPendingFolder = new ImageFolder();
            }
            else
            {
                // A non-empty path needs a non-null ValidationInfo, since its folder is read
                // below.
                mPendingFolder = ImageFiles.CreateImageFolder(SelectedPath, ValidationInfo);
                var currentPaths = ImageFiles.GetPaths(mPendingFolder, ImageFilterMode.None, null);
                var existingPaths = ImageFiles.GetPaths(ValidationInfo.ImageFolder, ImageFilterMode.None, null);

                foreach (var imagePath in currentPaths)
                {
                    // Strips the selected folder name plus one separator: C:\imgs\a\b.bmp under
                    // C:\imgs gives a\b.bmp. This relies on each path starting with the folder
                    // name followed by a single separator character.
                    string actualPath = imagePath.Substring(mPendingFolder.Name.Length + 1);

                    string valPath;
                    // FTP folder names are joined with a forward slash, since Path.Combine would
                    // insert a backslash. The rebuilt path is then looked up in the validation's
                    // current folder to count images already present there.
                    if (ValidationInfo.ImageFolder.Name.StartsWith("ftp://"))
                    {
                        valPath = string.Format("{0}{1}{2}", ValidationInfo.ImageFolder.Name, @"/", actualPath);
                    }
                    else
                    {
                        valPath = System.IO.Path.Combine(ValidationInfo.ImageFolder.Name, actualPath);
                    }

                    var existingFile = ValidationInfo.ImageFolder.FindByPath(valPath);
                    if (existingFile != null)
                    {
                        matching++;
                    }
                }

                userTotal = currentPaths.Count;
                validationTotal = existingPaths.Count;
                existingImages = matching;
            }

            // Worked cases: 5 images selected, 4 in the validation and 3 matching gives missing 1
            // and new 0; 6 selected with all 4 matching gives missing 0 and new 2; with no match
            // every selected image counts as new. When any are missing, new stays 0 even if more
            // images were selected.
            newImages = 0;
            missingImages = 0;
            if (existingImages > 0)
            {
                if (existingImages < validationTotal)
                {
                    missingImages = validationTotal - existingImages;
                }
                else if (userTotal > validationTotal)
                {
                    newImages = userTotal - validationTotal;
                }
            }
            else
            {
                newImages = userTotal;
            }

            // Format arguments in order: selected total, existing, missing, new.
            string text = string.Format(Cognex.InSight.Validation.Resources.Validation.ImagesExistingMissingNew, userTotal, existingImages, missingImages, newImages);
            mView.NumberOfImagesText = text;
        }

        public void OnAdd()
        {
            // Applies the pending folder, rebuilds the tree from it, then recounts the selected
            // path against the folder just applied.
            ValidationInfo.ImageFolder = mPendingFolder;
            CreateImageNodes();
            UpdatePendingFolder();
        }

        public void OnCredentialsChanged()
        {
            string userName = mView.UserName;
            string passWord = mView.Password;
            string reEnterPW = mView.ReEnterPassword;
            string domain = mView.Domain;
            string errorString = string.Empty;
            bool lockButton = false;

            // String.Equals is a case-sensitive ordinal comparison. On a mismatch nothing is
            // written to ValidationInfo, so it keeps the last matching credentials.
            if (!passWord.Equals(reEnterPW))
            {
                errorString = Cognex.InSight.Validation.Resources.Validation.PasswordsDoNotMatch;
                lockButton = true;
            }
            else
            {
                ValidationInfo.UserName = userName;
                ValidationInfo.PasswordInternal = passWord;
                ValidationInfo.Domain = domain;
            }

            // On a match the empty string clears any earlier mismatch error.
            mView.SetErrorString(errorString);
            mView.SetLock(lockButton);
        }

        public void OnBrowseClick()
        {
            mView.ShowFolderBrowserDialog(mView.SelectedPath);
        }

        public void OnFolderSelected(string path)
        {
            // Adds the path to the recent list and reloads the combo, then reads the selection
            // back from it; both the combo and the browser dialog route a folder into SelectedPath
            // this way.
            ValidationOptions.Options.AddMruPath(path);
            mView.SetMruPaths(ValidationOptions.Options.MruPaths.ToArray());
            SelectedPath = mView.SelectedPath;
        }

        internal void OnClosing()
        {
            mView.SetNodes(null);
        }

        public void OnNodeSelected(RadTreeNode node)
        {
            SelectedNode = node;
        }

        private RadTreeNode SelectedNode
        {
            get
            {
                return mSelectedNode;
            }

            set
            {
                mSelectedNode = value;

                string imageFile = string.Empty;

                if (mSelectedNode != null)
                {
                    // Only a node whose Tag is an ImageAction produces a URL. Any other node, or
                    // no node, leaves an empty file name, so nothing is sent.
                    var imageBase = mSelectedNode.Tag as ImageBase;
                    if (imageBase != null)
                    {
                        var pageAction = imageBase as ImageAction;
                        if (pageAction != null)
                        {
                            imageFile = pageAction.GetUrl(ValidationInfo);
                        }
                    }
                }

                ImageFile = imageFile;
            }
        }

        private string ImageFile
        {
            get
            {
                return mImageFile;
            }

            set
            {
                mImageFile = value;
                // Sending is skipped for an empty name or when no service was found, as happens
                // while no camera is set.
                if (!string.IsNullOrEmpty(mImageFile) && VisionValidationService != null)
                {
                    VisionValidationService.SendImageToValidate(mImageFile, ValidationInfo, true);
                }
            }
        }
    }
}
