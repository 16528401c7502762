using System.Windows.Forms;
using Cognex.Telvaren.JobValidation;

namespace Cognex.InSight.Validation.Wizard
{
    /// <summary>
    /// The view interface for the Locate Image Directory panel.
    /// </summary>
    public interface IRootImageDirectoryView
    {
        /// <summary>
        /// Sets the mru paths.
        /// </summary>
        /// <param name="paths">The paths.</param>
        void SetMruPaths(string[] paths);
        /// <summary>
        /// Gets the selected path.
        /// </summary>
        /// <value>The selected path.</value>
        string SelectedPath { get; }

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>The name of the user.</value>
        string UserName { get; set; }
        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        string Password { get; set; }
        /// <summary>
        /// Gets or sets the re enter password.
        /// </summary>
        /// <value>The re enter password.</value>
        string ReEnterPassword { get; set; }
        /// <summary>
        /// Gets or sets the ftp port number.
        /// </summary>
        /// <value>The ftp port number.</value>
        int FtpPortNumber { get; set; }
        /// <summary>
        /// Gets or sets the domain.
        /// </summary>
        /// <value>The domain.</value>
        string Domain { get; set; }
        /// <summary>
        /// Gets or sets the unknown image.
        /// </summary>
        /// <value>The unknown image.</value>
        TelvarenValidationInfo.UnknownImageHandling UnknownImage { get; set; }

        /// <summary>
        /// Sets the error string.
        /// </summary>
        /// <param name="errorString">The error string.</param>
        void SetErrorString(string errorString);

        /// <summary>
        /// Sets the directory warning string.
        /// </summary>
        /// <param name="warning">The warning.</param>
        void SetDirectoryWarningString(string warning);

        /// <summary>
        /// Sets the lock on the wizard.
        /// </summary>
        /// <param name="lockWizard">if set to <c>true</c>, lock the wizard.</param>
        /// <remarks>This is called to prevent navigation while the browse folders dialog is 
        /// waiting for network drives to respond, which could take a long time.</remarks>
        void SetLock(bool lockWizard);
        /// <summary>
        /// Shows the folder browser dialog.
        /// </summary>
        /// <param name="path">The path.</param>
        void ShowFolderBrowserDialog(string path);

        /// <summary>
        /// Gets or sets the image count text.
        /// </summary>
        /// <value>The image count text.</value>
        string NumberOfImagesText { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [apply enabled].
        /// </summary>
        /// <value><c>true</c> if [apply enabled]; otherwise, <c>false</c>.</value>
        bool ApplyEnabled { get; set; }

        /// <summary>
        /// Gets the form.
        /// </summary>
        /// <returns></returns>
        Form GetForm();
    }
}
