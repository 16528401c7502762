using System;
using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.JobValidation.ImageActions;
using Cognex.Telvaren.Services;
using Cognex.Common;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Validation.Resources;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Biz = Cognex.InSight.Validation.Resources.Validation;

namespace Cognex.InSight.Validation.Wizard
{
    using ImageFolder = Cognex.Telvaren.JobValidation.ImageActions.ImageFolder;
    /// <summary>
    /// School me on a pattern because obviously this is not the easiest way to manage the view :)
    /// </summary>
    public class RootImageDirectoryController
    {
        /// <summary>
        /// The view is fixed at construction. Every other input (sensor, display, job info) arrives
        /// later through the properties, and ValidationInfo must be set before BeginEdit, because
        /// BeginEdit reads it straight away.
        /// </summary>
        private readonly IRootImageDirectoryView mView;

        /// <summary>
        /// What I need to produce the image folders
        /// </summary>
        private SolmetorInSight mInSight;

        /// <summary>
        /// What I need to play nice with InSight Explorer
        /// </summary>
        private SolmetorInSightDisplay mDisplay;

        /// <summary>
        /// My stuff - read and write to this
        /// </summary>
        private TelvarenValidationInfo mValidationInfo;

        /// <summary>
        /// Set by any key except Return. Cleared once the typed text has been applied, on Return or
        /// on Leave, so only text typed since the last apply is applied on Leave.
        /// </summary>
        private bool mKeysPressed;
        private String mSelectedPath;
        /// <summary>
        /// The folder scanned for the current selection. It is only written to the job in EndEdit.
        /// Null means there is nothing to apply.
        /// </summary>
        private ImageFolder mPendingFolder;
        /// <summary>
        /// Variant name to defects table, keyed by full image path. It is rebuilt on every
        /// non-empty selection, rekeyed from old to new paths, and handed to SetImageFolder with
        /// the pending folder.
        /// </summary>
        private Hashtable mVariantHash;

        /// <summary>
        /// Holding the Please Wait form to a member enables easy cancelling!
        /// </summary>
        private PleaseWaitDialog mPleaseWaitDlg;

        /// <summary>
        /// Ctor required to create this controller.
        /// </summary>
        /// <param name="view">The view this controller drives</param>
        public RootImageDirectoryController(IRootImageDirectoryView view)
        {
            mView = view;
        }

        #region Properties

        public SolmetorInSight InSight
        {
            get { return mInSight; }
            set { mInSight = value; }
        }

        public SolmetorInSightDisplay Display
        {
            get { return mDisplay; }
            set { mDisplay = value; }
        }

        public TelvarenValidationInfo ValidationInfo
        {
            get { return mValidationInfo; }
            set { mValidationInfo = value; }
        }

        #endregion Properties

        /// <summary>
        /// When begining edit, we need to remember the old selection for cancel, and update state for display as well (namely buttons)
        /// </summary>
        public void BeginEdit()
        {
            // The job's current folder is added to the recent list first. The explorer playback
            // folder is used only if the list is still empty afterwards.
            ValidationOptions options = ValidationOptions.Options;

            // Append the existing path to the validation info to the MRU list in the dialog
            if (!String.IsNullOrEmpty(ValidationInfo.ImageFolder.Name))
            {
                options.AddMruPath(ValidationInfo.ImageFolder.Name);
            }

            // If the MRU is empty, or is unusable, use the current InSight selection in Explorer
            if (options.MruPaths.Count == 0 && Display != null)
            {
                options.AddMruPath(Display.Recorder.PlaybackFolder);
            }

            mView.SetMruPaths(options.MruPaths.ToArray());
            // Assigning the path here runs the full folder scan, so BeginEdit can block behind the
            // wait dialog until the scan finishes or is cancelled.
            SelectedPath = mView.SelectedPath;

            mView.UserName = ValidationInfo.UserName;
            mView.Password = ValidationInfo.PasswordInternal;
            mView.ReEnterPassword = ValidationInfo.PasswordInternal;
            mView.FtpPortNumber = ValidationInfo.FtpPortNumber;
            mView.Domain = ValidationInfo.Domain;
            mView.ApplyEnabled = false; // Enable when the user changes one the fields.
            mView.UnknownImage = ValidationInfo.UnknownImage;
        }

        /// <summary>
        /// Leaving the control - apply changes, and cleanup
        /// </summary>
        public void EndEdit()
        {
            // Nothing reaches ValidationInfo before this point. Cancelling the page before EndEdit
            // leaves the job's folder untouched.
            if (mPendingFolder != null)
            {
                ValidationInfo.SetImageFolder(mPendingFolder, mVariantHash, action => DefineDefectController.IsJobPassFailTest(mInSight, action));
            }

            // Just release this sucker so we don't have a memory leak.
            mPendingFolder = null;
        }

        /// <summary>
        /// Browse for a folder.
        /// </summary>
        public void OnBrowseClick()
        {
            mView.ShowFolderBrowserDialog(mView.SelectedPath);
        }

        /// <summary>
        /// Path selected via dialog - don't make these promiscuous - trying to make this unobtrusive
        /// </summary>
        /// <param name="path">Full path and file name</param>
        public void OnFolderSelected(String path)
        {
            Uri uri;
            if (Uri.TryCreate(path, UriKind.Absolute, out uri))
            {
                // If we get a good path form source, then throw that in the MRU without validation.
                SelectedPath = path;
                ValidationOptions.Options.AddMruPath(SelectedPath);
                mView.SetMruPaths(ValidationOptions.Options.MruPaths.ToArray());
            }
            else
            {
                // The rejected text is not applied: SelectedPath keeps its previous value and no
                // scan runs.
                mView.NumberOfImagesText = Biz.UnableToAccessFolder;
            }
        }

        private void ValidateSelectedPath()
        {
            string warning = null;
            string tmpPath = mView.SelectedPath;

            // Warns only when the sensor runs tests in firmware and the path is an absolute
            // non-FTP location, such as C:\images. FTP, relative or empty paths clear the warning,
            // because null is passed to the view.
            if (!String.IsNullOrEmpty(tmpPath)
                && mInSight != null
                && mInSight.Sensor.FirmwareDrivenTestRunSupported
                && Uri.TryCreate(tmpPath, UriKind.Absolute, out var uri)
                && uri.Scheme != Uri.UriSchemeFtp)
            {
                warning = Biz.TestRunOnFirmwareWarning;
            }

            mView.SetDirectoryWarningString(warning);
        }

        /// <summary>
        /// Retyping the selected directory means we don't care about previous counts anymore . . . 
        /// </summary>
        public void OnFolderTextChanged()
        {
            // The count is cleared on every keystroke so it never describes a different path from
            // the one shown.
            mView.NumberOfImagesText = String.Empty;
            ValidateSelectedPath();
        }

        /// <summary>
        /// Return applies the typed path right away; any other key marks the text as edited
        /// so that it gets applied on Leave below....
        /// </summary>
        /// <param name="keyCode"></param>
        public void OnFolderKeyDown(Keys keyCode)
        {
            if (keyCode == Keys.Return)
            {
                // Clearing the flag stops the Leave that usually follows from scanning the same
                // path a second time.
                OnFolderSelected(mView.SelectedPath);
                mKeysPressed = false;
            }
            else
            {
                mKeysPressed = true;
            }
        }

        /// <summary>
        /// Lets layer away from the framework if we can just so that I don't feel weird about calling into it from here....
        /// </summary>
        public void OnFolderLeave()
        {
            // Tabbing through the box without typing does not trigger a rescan.
            if (mKeysPressed)
            {
                mKeysPressed = false;
                OnFolderSelected(mView.SelectedPath);
            }
        }

        /// <summary>
        /// Per credentials has been modified, set enabled state and potentially error string....
        /// </summary>
        public void OnUserCredentialsTextChanged()
        {
            // The view must return non-null text here. The comparison is ordinal and
            // case-sensitive, and two empty fields count as a match.
            String pass1 = mView.Password;
            String pass2 = mView.ReEnterPassword;
            String errorStr = String.Empty;
            bool okEnabled = true;

            // All other values more or less go directly from UI to the saved credentials, but check for password mismatch!
            if (!pass1.Equals(pass2))
            {
                errorStr = Biz.PasswordsDoNotMatch;
                okEnabled = false;
            }

            // The shown count was produced with the old credentials, so it no longer holds.
            mView.NumberOfImagesText = String.Empty;
            mView.ApplyEnabled = okEnabled;
            mView.SetErrorString(errorStr);
        }

        /// <summary>
        /// This is silly - offer the check box to set this property at least for now . . . 
        /// </summary>
        public void OnUnknownImageChanged()
        {
            // Written to the job immediately, not held back for Apply or EndEdit.
            ValidationInfo.UnknownImage = mView.UnknownImage;
        }

        /// <summary>
        /// Once edits are confirmed, save the credentials to the model . . . 
        /// </summary>
        public void OnApplyCredentials()
        {
            String userName = mView.UserName;
            String pass1 = mView.Password;
            String pass2 = mView.ReEnterPassword;
            int portNumber = mView.FtpPortNumber;
            string domain = mView.Domain;

            String errorStr = String.Empty;

            // Set only on a mismatch. In that case the job keeps its previous credentials, and the
            // view is locked until the passwords agree.
            bool eatLock = false;

            if (!pass1.Equals(pass2))
            {
                errorStr = Biz.PasswordsDoNotMatch;
                eatLock = true;
            }
            else
            {
                ValidationInfo.UserName = userName;
                ValidationInfo.PasswordInternal = pass1;
                ValidationInfo.FtpPortNumber = portNumber;
                ValidationInfo.Domain = domain;

                // Keep apply button state here . . . because controller methods use this globally for path validation and should be redone!
                mView.ApplyEnabled = false;
            }

            mView.SetErrorString(errorStr);
            // The rescan that follows runs even after a mismatch, using whatever credentials the
            // job holds at that point.
            mView.SetLock(eatLock);

            // We should lock this up so the edit label matches the ok button/username/password state.
            OnFolderSelected(mView.SelectedPath);
        }

        #region IRootImageDirectoryController Members

        /// <summary>
        /// Path setter so that the View on this can be more or less dumb
        /// </summary>
        private String SelectedPath
        {
            get { return mSelectedPath; }
            set
            {
                mSelectedPath = value;

                // This text stays unless the scan yields a folder with a URL. An empty path
                // therefore also shows it.
                String dirCount = Biz.UnableToAccessFolder;
                int existing = 0;
                int missing = 0;

                // If the string is empty, start over with an empty folder.....
                if (String.IsNullOrEmpty(mSelectedPath))
                {
                    // An empty selection stages an empty folder, so EndEdit replaces the job's
                    // folder with nothing.
                    mPendingFolder = new ImageFolder();
                }
                else
                {
                    // Modeless to allow for cancel!
                    mPleaseWaitDlg = new PleaseWaitDialog();

                    // Declared outside the try so the finally block can re-enable the owner.
                    Form dlgOwner = null;
                    try
                    {
                        mPleaseWaitDlg.StartPosition = FormStartPosition.Manual;
                        dlgOwner = mView.GetForm();
                        if (dlgOwner != null)
                        {
                            // Disabling the owner leaves the wait dialog's Cancel as the only
                            // thing the user can act on during the scan. The finally block always
                            // re-enables it.
                            dlgOwner.Enabled = false;
                            mPleaseWaitDlg.Owner = dlgOwner;
                            // Centres over the owner. For example, an owner at X=100 and 800 wide
                            // with a 300-wide dialog gives X = 100 + 250 = 350; Y is worked the
                            // same way.
                            mPleaseWaitDlg.Location = new System.Drawing.Point(mPleaseWaitDlg.Owner.Location.X + (mPleaseWaitDlg.Owner.Width - mPleaseWaitDlg.Width) / 2, mPleaseWaitDlg.Owner.Location.Y + (mPleaseWaitDlg.Owner.Height - mPleaseWaitDlg.Height) / 2);
                            mPleaseWaitDlg.TopMost = true;
                            mPleaseWaitDlg.Message = Biz.ScanningForImagesPleaseWait;
                            mPleaseWaitDlg.CancelVisible = true;
                            mPleaseWaitDlg.Show();

                            // Force re-draw
                            Application.DoEvents();
                        }
                        else
                        {
                            // With no owner form no dialog is shown, so CheckForCancel never
                            // reports a cancel and the scan cannot be stopped.
                            mPleaseWaitDlg = null;
                        }

                        // Build hash table for populate image status information
                        mVariantHash = new Hashtable();
                        // Variant names must be unique, because Hashtable.Add throws on a repeated
                        // key.
                        foreach (var variant in ValidationInfo.VariantNames)
                        {
                            var defectsHash = ValidationInfo.GetDefectsHashTable(variant);
                            mVariantHash.Add(variant, defectsHash);
                        }
                        ImageFolder folder = ImageFiles.CreateImageFolder(mSelectedPath, ValidationInfo, CheckForCancel);
                        if (folder != null)
                        {
                            mPendingFolder = folder;
                        }
                        else
                        {
                            // A null result, for example after a cancel, keeps the earlier pending
                            // folder. Only the remembered path falls back: to that folder, or else
                            // to the job's current folder.
                            if (mPendingFolder == null)
                            {
                                // Evil though - if we cancel, we want to set it back to the way it was before the user hit apply, which may be back in the future if they do not close the dialog!
                                mSelectedPath = ValidationInfo.ImageFolder.Path;
                            }
                            else
                            {
                                mSelectedPath = mPendingFolder.Path;
                            }
                        }

                        if (mPendingFolder != null)
                        {
                            // Transfer pass/fail status of folder and path from old to new image folder
                            Hashtable oldPathHash = ImageFiles.GetRelativePathHash(ValidationInfo.ImageFolder, false);
                            Hashtable newPathHash = ImageFiles.GetRelativePathHash(mPendingFolder, false);

                            // A missing url indicates that the folder is not accessible
                            if (mPendingFolder.GetUrl(ValidationInfo) != null)
                            {
                                foreach (var key in oldPathHash.Keys)
                                {
                                    // Non-string keys are counted neither as existing nor as
                                    // missing.
                                    if (key is String)
                                    {
                                        if (newPathHash.Contains(key))
                                        {
                                            ImageAction oldImageAction = oldPathHash[key] as ImageAction;
                                            ImageAction newImageAction = newPathHash[key] as ImageAction;

                                            // A path found in both folders counts as existing only
                                            // when both entries are ImageActions.
                                            if (oldImageAction != null && newImageAction != null)
                                            {
                                                string oldFullPath = oldImageAction.Path;
                                                string newFullPath = newImageAction.Path;

                                                existing++;

                                                // Copy the properties that I care about
                                                newImageAction.IsNew = oldImageAction.IsNew;
                                                foreach (var status in oldImageAction.Variants)
                                                {
                                                    newImageAction.AddVariant(status.Variant, status.Status);
                                                }

                                                // Copy defect decorations as well
                                                foreach (string variantName in ValidationInfo.VariantNames)
                                                {
                                                    // Relies on mVariantHash holding an entry for every
                                                    // name in the list it was built from above.
                                                    Hashtable variantHash = mVariantHash[variantName] as Hashtable;
                                                    Hashtable defHash = variantHash[oldFullPath] as Hashtable;
                                                    if (defHash != null)
                                                    {
                                                        // Removing before adding matters when the old and
                                                        // new full paths are equal; otherwise Add would
                                                        // throw on the existing key.
                                                        variantHash.Remove(oldFullPath);
                                                        variantHash.Add(newFullPath, defHash);
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            missing++;
                                        }
                                    }
                                }

                                // For example, 10 images in the new folder with 7 matched and 3
                                // old ones gone gives 10 images, 7 existing, 3 missing and 10 - 7
                                // = 3 new.
                                int images = newPathHash.Keys.Count;
                                int additional = images - existing;

                                dirCount = String.Format(Biz.ImagesExistingMissingNew, images, existing, missing, additional);
                            }
                        }
                        else
                        {
                            // Reached only when the scan returned null and no earlier folder was
                            // pending, so no count is shown.
                            dirCount = String.Empty;
                        }
                    }
                    finally
                    {
                        // Runs on exceptions as well, so the owner form is never left disabled.
                        if (mPleaseWaitDlg != null)
                        {
                            mPleaseWaitDlg.Close();
                            if (dlgOwner != null)
                            {
                                dlgOwner.Enabled = true;
                                dlgOwner.Focus();
                            }
                            mPleaseWaitDlg = null;
                        }
                    }
                }

                mView.NumberOfImagesText = dirCount;
                ValidateSelectedPath();
            }
        }

        /// <summary>
        /// Stealing this from Explorer on how to check if the cancel was pressed - stealing is 
        /// easier than trying to expose the retrieveImages.CheckCancelled method for just this purpose and copy/pasting.....
        /// </summary>
        /// <param name="sender">Null</param>
        /// <param name="e">CancelEventArgs we need to shove Cancel to true</param>
        private void CheckForCancel(object sender, CancelEventArgs e)
        {
            // DoEvents is poopy because it means the dialog can be resized out from the underline control!
            Application.DoEvents();

            // DoEvents above lets a Cancel click be processed during the synchronous scan. Without
            // a dialog this never cancels.
            if (mPleaseWaitDlg != null && mPleaseWaitDlg.Canceled)
            {
                e.Cancel = true;
            }
        }

        #endregion IRootImageDirectoryController Members
    }
}
