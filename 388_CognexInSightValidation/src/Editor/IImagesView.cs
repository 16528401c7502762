using System.Collections.Generic;
using System.Drawing;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Validation.Editor
{
    /// <summary>
    /// Represents the editor's view of the image folder: the folder chosen (with its most recently
    /// used list), the credentials of a network folder, and the tree of the images found in it.
    /// </summary>
    internal interface IImagesView
    {
        /// <summary>
        /// Sets the most recently used folders the folder box offers.
        /// </summary>
        void SetMruPaths(string[] paths);

        /// <summary>
        /// Gets the folder the user chose.
        /// </summary>
        string SelectedPath { get; }

        /// <summary>
        /// Gets or sets the user name of the network folder.
        /// </summary>
        string UserName { get; set; }

        /// <summary>
        /// Gets or sets the password of the network folder.
        /// </summary>
        string Password { get; set; }

        /// <summary>
        /// Gets or sets the password entered a second time, to be compared with <see cref="Password"/>.
        /// </summary>
        string ReEnterPassword { get; set; }

        /// <summary>
        /// Gets or sets the domain of the network folder's user.
        /// </summary>
        string Domain { get; set; }

        /// <summary>
        /// Shows why the folder or its credentials can't be used; empty when they can.
        /// </summary>
        void SetErrorString(string errorString);

        /// <summary>
        /// Locks or unlocks the wizard's way on while the folder can't be used.
        /// </summary>
        void SetLock(bool lockWizard);

        /// <summary>
        /// Lets the user browse for a folder, starting at the given path.
        /// </summary>
        void ShowFolderBrowserDialog(string path);

        /// <summary>
        /// Gets or sets the text that tells how many images the folder holds.
        /// </summary>
        string NumberOfImagesText { get; set; }

        /// <summary>
        /// Sets the icons of the image tree.
        /// </summary>
        void SetTreeIcons(List<Image> images);

        /// <summary>
        /// Sets the nodes of the image tree; null clears it.
        /// </summary>
        void SetNodes(List<RadTreeNode> nodes);
    }
}
