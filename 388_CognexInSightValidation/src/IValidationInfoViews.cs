/*
 * Declares the contracts for the setup, assertion, image and validation views. Each view is given
 * lists of tree nodes and images to show, and an edit control to host. Boolean properties turn its
 * commands on or off. IValidationView is public; the other interfaces have default internal
 * access. The last two interfaces describe objects that can be renamed or switched on and off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Cognex.InSight.Validation
{
    /// <summary>
    /// The view shows two image lists: one for symbol nodes and one for setup nodes.
    /// </summary>
    interface ISetupControl
    {
        void SetSymbols(List<TreeNode> nodes);

        void SetSymbolImages(List<Image> images);

        void SetSetupImages(List<Image> images);

        Boolean AddSetupEnabled { get; set; }
        Boolean AddFolderEnabled { get; set; }
        Boolean DeleteEnabled { get; set; }

        /// <summary>
        /// The setup tree hangs under this root, and SetCurrentSetup marks the selected entry
        /// within it.
        /// </summary>
        void SetRootSetupNode(TreeNode node);

        void SetCurrentSetup(TreeNode selectedNode);
        void SetSetupEditControl(Control control);

        void RenameSetup();
    }

    interface IAssertionsView
    {
        void SetSymbols(List<TreeNode> nodes);

        void SetSymbolImages(List<Image> images);

        void SetAssertionImages(List<Image> images);

        Boolean AddAssertionEnabled { get; set; }
        Boolean AddFolderEnabled { get; set; }
        Boolean DeleteEnabled { get; set; }

        void SetRootAssertionNode(TreeNode node);

        void SetCurrentAssertion(TreeNode selectedNode);
        void SetAssertionEditControl(Control control);
        /// <summary>
        /// The index refers to the list passed to SetAssertionTypes.
        /// </summary>
        void SetAssertionType(int index);
        void SetAssertionTypes(List<String> types);

        Boolean AssertionTypeEnabled { get; set; }

        void RenameAssertion();
    }

    interface IImagesView
    {
        String ImageFolderPath { get; }

        void SetImageFolderPaths(List<String> paths);

        Boolean AddImagesEnabled { get; set; }

        void SetNodes(List<TreeNode> nodes);
        void SetSelectedNode(TreeNode node);
        void SetImages(List<Image> images);
        void Rename();

        bool RenameEnabled { get; set; }

        bool RemoveEnabled { get; set; }

        bool PassEnabled { get; set; }

        bool PassChecked { get; set; }

        void SetImageFileName(String fileName);
    }

    public interface IValidationView
    {
        void SetNodes(List<TreeNode> nodes);

        void SetAssertions(List<TreeNode> nodes, TreeNode selectedNode);
        void SetAssertionTypes(List<String> types);

        Int32 AssertionTypeIndex { get; set; }
        Boolean AssertionTypeEnabled { get; set; }

        void ClearAssertionSelection();
        void ClearSymbolSelection();

        void SetAssertionEditControl(Control editCtl);

        Boolean AddAssertionEnabled { get; set; }
        Boolean DeleteAssertionEnabled { get; set; }

        void SetImageFiles(List<TreeNode> fileNodes);

        String ImageFolderPath { get; set; }

        Boolean RemoveImageEnabled { get; set; }
    }

    /// <summary>
    /// Implemented by objects whose display name can be edited.
    /// </summary>
    interface IValidationName
    {
        String Name { get; set; }
    }

    /// <summary>
    /// Implemented by objects that can be switched on or off.
    /// </summary>
    interface IValidationNode
    {
        Boolean Enabled { get; set; }
    }
}
