using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Telerik.WinControls.UI;
using Cognex.Telvaren.JobValidation.ImageActions;

namespace Cognex.InSight.Validation.Wizard
{
    /// <summary>
    /// The view interface for the Define Defects panel.
    /// </summary>
    public interface IDefineDefectView
    {
        #region accessing data
        /// <summary>
        /// Gets or sets the local image file.
        /// </summary>
        /// <value>The local image file.</value>
        string LocalImageFile { get; set; }

        /// <summary>
        /// Gets or sets the current image file.
        /// </summary>
        /// <value>The current image file.</value>
        string CurrentImageFile { get; set; }

        /// <summary>
        /// Gets or sets the image file tool tip.
        /// </summary>
        /// <value>The image file tool tip.</value>
        string ImageFileToolTip { get; set; }

        /// <summary>
        /// Sets the image files.
        /// </summary>
        /// <param name="files">The files.</param>
        void SetImageFiles(List<string> files);

        /// <summary>
        /// Sets the defects.
        /// </summary>
        /// <param name="defects">The defects.</param>
        /// <param name="selected">The node to be selected.</param>
        /// <param name="edit">true to put selected node into edit mode.</param>
        void SetDefects(List<RadTreeNode> defects, RadTreeNode selected, bool edit);
        #endregion
        
        #region enabling controls
        /// <summary>
        /// Gets or sets a value indicating whether [first image enabled].
        /// </summary>
        /// <value><c>true</c> if [first image enabled]; otherwise, <c>false</c>.</value>
        bool FirstImageEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [previous image enabled].
        /// </summary>
        /// <value><c>true</c> if [previous image enabled]; otherwise, <c>false</c>.</value>
        bool PreviousImageEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [next image enabled].
        /// </summary>
        /// <value><c>true</c> if [next image enabled]; otherwise, <c>false</c>.</value>
        bool NextImageEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [last image enabled].
        /// </summary>
        /// <value><c>true</c> if [last image enabled]; otherwise, <c>false</c>.</value>
        bool LastImageEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [rename defect enabled].
        /// </summary>
        /// <value><c>true</c> if [rename defect enabled]; otherwise, <c>false</c>.</value>
        bool RenameDefectEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [delete defect enabled].
        /// </summary>
        /// <value><c>true</c> if [delete defect enabled]; otherwise, <c>false</c>.</value>
        bool DeleteDefectEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [test action type enabled].
        /// </summary>
        /// <value><c>true</c> if [test action type enabled]; otherwise, <c>false</c>.</value>
        bool TestActionTypeEnabled { get; set; }
        #endregion

        #region setting edit control
        /// <summary>
        /// Sets the test control.
        /// </summary>
        /// <param name="editControl">The edit control.</param>
        void SetTestControl(Control editControl);
        #endregion

        #region setting test action type
        /// <summary>
        /// Sets the test action types.
        /// </summary>
        /// <param name="testActionTypes">The test action types.</param>
        void SetTestActionTypes(List<string> testActionTypes);

        /// <summary>
        /// Sets the type of the test action.
        /// </summary>
        /// <param name="index">The index.</param>
        void SetTestActionType(int index);
        #endregion

        /// <summary>
        /// Sets the defect help.
        /// </summary>
        /// <param name="text">The text.</param>
        void SetDefectHelp(string text);

        /// <summary>
        /// Gets the form.
        /// </summary>
        /// <returns></returns>
        Form GetForm();

        /// <summary>
        /// Sets the tree icons.
        /// </summary>
        /// <param name="images">The images.</param>
        void SetTreeIcons(List<Image> images);

        /// <summary>
        /// Gets or sets the image status.
        /// </summary>
        /// <value>The image status.</value>
        ImagePassFailStatus ImageStatus { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="IDefineDefectView"/> is locked.
        /// </summary>
        /// <value><c>true</c> if lock; otherwise, <c>false</c>.</value>
        bool Lock { get; set; }
    }
}
