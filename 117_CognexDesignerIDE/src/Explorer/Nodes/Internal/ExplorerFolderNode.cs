using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.IDE.Explorer.Nodes.Internal
{
    /// <summary>
    /// Represents an explorer node that represents an editable folder
    /// in the tree, whose name can be set by the user.
    /// </summary>
    public class ExplorerFolderNode : ExplorerBaseNode
    {
        private string folderName;

        /// <summary>
        /// Creates a new folder node for the explorer tree with the given name.
        /// </summary>
        /// <param name="name">
        /// The name of the folder.
        /// </param>
        /// <param name="modeProvider">
        /// An object that supplies the IDE's project and edit mode.
        /// </param>
        /// <param name="register">
        /// The register passed on to the base node.
        /// </param>
        public ExplorerFolderNode(string name, IDevEnvModeProvider modeProvider, IRegister register) : base(modeProvider, register)
        {
            // Adds folder nodes to this node's compatible types.
            AddCompatibleType(typeof(ExplorerFolderNode));
            FolderName = name;

            // Keeps Icon in step with IsExpanded and passes name changes on to folder children.
            this.PropertyChanged += this.OnOwnPropertyChanged;
            this.Children.CollectionChanged += this.OnChildrenCollectionChanged;
        }

        #region IExplorerNode Members
        /// <summary>
        /// Determines whether the tree node can be dragged.
        /// A tree node can be dragged if it's not the tree root, it's not
        /// on the first level, it's not being renamed, and all of its
        /// children can be dragged.
        /// </summary>
        /// <returns>
        /// True if this node can be dragged to a different tree position;
        /// otherwise false.
        /// </returns>
        public override bool CanDrag()
        {
            // check for root node
            if (this.IsRoot || this.Level == 1)
            {
                return false;
            }

            if (this.IsRenaming)
            {
                return false;
            }

            // check for children that can't be dragged
            if (this.Children.Any(child => child.CanDrag() == false))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Determines whether the tree node can be deleted. A node can be
        /// deleted if all of its children can be deleted.
        /// </summary>
        /// <returns>
        /// True if this node can be deleted from the tree; otherwise false.
        /// </returns>
        public override bool CanDelete()
        {
            // An empty folder can always be deleted. Every child is cast to ExplorerBaseNode, so a
            // child of another type throws InvalidCastException.
            return this.Children.All(b => ((ExplorerBaseNode) b).CanDelete());
        }

        /// <summary>
        /// Determines whether the tree node can be renamed. A node can be
        /// renamed if it is enabled.
        /// </summary>
        /// <returns>True if this node can be renamed in the tree; otherwise false.</returns>
        public override bool CanRename
        {
            get { return this.IsEnabled; }
        }

        /// <summary>
        /// Gets the description of the tree node, which is empty for folders.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }

        /// <summary>
        /// Determines whether the tree node can have child nodes.
        /// A folder node always can.
        /// </summary>
        /// <returns>
        /// Always true.
        /// </returns>
        public override bool CanHaveChildren()
        {
            return true;
        }

        /// <summary>
        /// Gets or sets the folder name for this tree node.
        /// </summary>
        /// <returns>
        /// The tree node's folder name.
        /// </returns>
        public string FolderName
        {
            get
            {
                return this.folderName;
            }

            set
            {
                this.folderName = value;
                this.OnPropertyChanged(() => this.FolderName);
                this.OnPropertyChanged(() => this.Text);
            }
        }

        /// <summary>
        /// Determines whether removing this node requires confirmation.
        /// This is the case if any of its child nodes requires confirmation.
        /// </summary>
        /// <returns>True if removal must be confirmed; otherwise False.</returns>
        public override bool RemoveRequiresConfirmation()
        {
            // if any child node asks for removal confirmation,
            // this folder node asks for it as well
            if (Children.Any(c => c.RemoveRequiresConfirmation()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the text of the tree node, which is its folder name.
        /// </summary>
        /// <returns>
        /// The tree node's folder name.
        /// </returns>
        public override string Text
        {
            get { return this.FolderName; }
        }

        /// <summary>
        /// Gets the icon to display next to the tree node.
        /// </summary>
        /// <returns>
        /// An ImageSource with the icon to display next to the tree node.
        /// </returns>
        public override ImageSource Icon
        {
            get
            {
                return this.IsExpanded
                       ? AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.IDE;component/Explorer/Nodes/Images/Folder.png"))
                       : AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.IDE;component/Explorer/Nodes/Images/FolderClosed.png"));
            }
        }

        /// <summary>
        /// Deletes the underlying resource referenced by this explorer node.
        /// </summary>
        public override void Delete()
        {
            // Iterates over a copy, so the loop stays valid if a child's Delete changes
            // this.Children. Children go first, then the folder itself.
            foreach (var child in this.Children.ToList())
            {
                ((ExplorerBaseNode)child).Delete();
            }

            this.Remove();
        }

        /// <summary>
        /// Called to allow notification of the tree node that it has completed a rename action.
        /// </summary>
        public override void OnEndRename()
        {
            // Trimmed the same way as in GetIsRenameValid, so the stored name is the one that was
            // validated. Setting FolderName raises Text, and OnOwnPropertyChanged then notifies
            // folder children of a path change before this node raises its own.
            this.FolderName = this.RenameTempText.Trim();
            this.OnPropertyChanged("RenameTempText");
            this.OnPropertyChanged("Text");
            this.InvokePathChangedEvent();
        }

        /// <summary>
        /// Called to get a list of Type objects for the 
        /// Compatible Types List. Combines the results of the
        /// base class with those of the nearest non-folder ancestor.
        /// </summary> 
        /// <returns>The list of compatible types.</returns>
        public override List<Type> GetCompatibleTypes()
        {
            var compatibleTypes = base.GetCompatibleTypes();
            var nonFolderAncestor = GetNonFolderAncestor();
            // With no non-folder ancestor, only the base list is returned.
            if (nonFolderAncestor != null)
            {
                compatibleTypes.AddRange(nonFolderAncestor.GetCompatibleTypes());
            }
            return compatibleTypes;
        }

        #endregion

        #region ExplorerBaseNode Overrides
        /// <summary>
        /// Verifies whether the inputted (rename) name for this node is valid.
        /// </summary>
        /// <returns>True if valid; otherwise false</returns>
        protected override bool GetIsRenameValid()
        {
            // A null rename text is rejected here instead of failing at Trim.
            if (this.RenameTempText == null)
            {
                return false;
            }

            var newName = this.RenameTempText.Trim();
            // A name of only spaces trims to empty and is rejected.
            if (string.IsNullOrEmpty(newName))
            {
                return false;
            }

            if (!IsFolderNameValid(newName))
            {
                return false;
            }

            // if this node is a root folder node -- skip the sibling name comparison
            if (this.IsRoot)
            {
                return true;
            }

            // Keeping the current name, or changing only its case, is always accepted, e.g.
            // renaming "Data" to "DATA".
            if (newName.Equals(this.Text, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            // Only folder siblings can clash. A non-folder sibling with the same text does not
            // block the rename. Matching ignores case, so "data" clashes with a sibling "Data".
            using (var e = this.Parent.Children.OfType<ExplorerFolderNode>().GetEnumerator())
            {
                ExplorerFolderNode comparableNode;

                while (e.MoveNext())
                {
                    comparableNode = e.Current;
                    if (comparableNode == this)
                    {
                        continue;
                    }

                    if (comparableNode.Text.Equals(newName, StringComparison.OrdinalIgnoreCase))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        static private bool IsFolderNameValid(string newName)
        {
            // Only letters, digits, '.', '_' and space pass. For example, "My Data_1.v2" is valid
            // and "a-b" is not. char.IsLetterOrDigit also accepts non-ASCII letters and digits.
            // Leading and trailing spaces are trimmed before this check.
            return newName.All(chr => char.IsLetterOrDigit(chr) || chr == '.' || chr == '_' || chr == ' ');
        }

        #endregion

        #region Event Handlers

        private void OnChildrenCollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
        {
            this.OnPropertyChanged("Icon");
        }

        private void OnOwnPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsExpanded"))
            {
                this.OnPropertyChanged("Icon");
            }
            else if (e.PropertyName == "Text")
            {
                foreach (var child in this.Children.OfType<ExplorerBaseNode>())
                {
                    // Only children that are folders themselves, either display-folder subjects or
                    // folder nodes, are told of the path change.
                    if (child.Subject is IDisplayFolder || child is ExplorerFolderNode)
                    {
                        child.InvokePathChangedEvent();
                    }
                }
            }
        }

        #endregion
    }
}
