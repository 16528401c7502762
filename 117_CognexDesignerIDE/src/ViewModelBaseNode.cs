/*
 * Serves as a base tree-node view model that implements IBaseNode with backing fields for tree
 * state and fixed defaults for everything else. Virtual members such as Text, Icon, IsRoot and
 * Level return empty or false values until a subclass overrides them. The non-virtual behaviour
 * methods return constants or do nothing, and the paired members delegate to one another:
 * CanDelete calls CanRemove, Delete calls Remove, and DefaultCommand calls ExecuteDefaultAction.
 * Property setters only store their value.
 */
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Cognex.Designer.IDE
{
    public abstract class ViewModelBaseNode : ViewModelBase, IBaseNode
    {
        /// <summary>
        /// This is null until a collection is assigned through Children. Nothing in this class
        /// creates or fills it.
        /// </summary>
        private ObservableCollection<IBaseNode> _children;
        private bool _isEnabled;
        private bool _isExpanded;
        private bool _isRenaming;
        private bool _isSelected;
        private bool _isVisible;
        private IBaseNode _parent;
        private string _renameTempText;
        private string _removeConfirmationMessage;
        private object _subject;

        public virtual bool CanRename
        {
            get { return false; }
        }

        public ObservableCollection<IBaseNode> Children
        {
            get { return this._children; }
            set { this._children = value; }
        }

        public virtual double CustomIndex
        {
            get { return 0; }
        }

        public virtual string DefaultActionName
        {
            get { return string.Empty; }
        }

        public virtual ICommand DefaultCommand
        {
            get
            {
                // Each read builds a new RelayCommand that ignores its parameter and runs
                // ExecuteDefaultAction, which is empty here.
                return new RelayCommand(param => this.ExecuteDefaultAction());
            }
        }

        public virtual ICommand PropertiesCommand
        {
            get
            {
                // The command's action is empty, so executing it has no effect unless a subclass
                // overrides the property.
                return new RelayCommand(param => { });
            }
        }

        public virtual string Description
        {
            get { return string.Empty; }
        }

        public virtual string HelpTopic
        {
            get { return string.Empty; }
        }

        public virtual ImageSource Icon
        {
            get { return null; }
        }

        public bool IsEnabled
        {
            get { return this._isEnabled; }
            set { this._isEnabled = value; }
        }

        public bool IsExpanded
        {
            get { return this._isExpanded; }
            set
            {
                // An unchanged value returns early, so the field is only written when the state
                // actually flips.
                if (value == this._isExpanded)
                {
                    return;
                }

                this._isExpanded = value;
            }
        }

        public virtual bool IsRenameValid
        {
            get { return false; }
        }

        public virtual bool IsRenaming
        {
            get { return this._isRenaming; }
            set
            {
                if (value == this._isRenaming)
                {
                    return;
                }

                this._isRenaming = value;
            }
        }

        public virtual bool IsRoot
        {
            get { return false; }
        }

        public virtual bool IsSelected
        {
            get { return this._isSelected; }
            set { this._isSelected = value; }
        }

        public virtual bool IsVisible
        {
            get { return this._isVisible; }
            set
            {
                if (value == this._isVisible)
                {
                    return;
                }

                this._isVisible = value;
            }
        }

        public virtual int Level
        {
            get { return 0; }
        }

        public IBaseNode Parent
        {
            get { return this._parent; }
            set { this._parent = value; }
        }

        public string RenameTempText
        {
            get { return this._renameTempText; }
            set { this._renameTempText = value; }
        }

        public string RemoveConfirmationMessage
        {
            get { return this._removeConfirmationMessage; }
            // Only derived types can set the message. It pairs with RemoveRequiresConfirmation,
            // which always returns true here.
            protected set { this._removeConfirmationMessage = value; }
        }

        public virtual object Subject
        {
            get { return this._subject; }
            set { this._subject = value; }
        }

        public virtual string Text
        {
            get { return string.Empty; }
        }

        public virtual object ToolTip
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Adding through this method leaves Children untouched, so the collection changes only
        /// when it is replaced or edited directly.
        /// </summary>
        public void AddChild(IBaseNode child) { }

        public bool CanDrag()
        {
            return false;
        }

        public bool CanDrop(DragEventArgs e)
        {
            return false;
        }

        public bool CanHaveChildren()
        {
            return false;
        }

        public bool CanRemove()
        {
            return false;
        }

        public bool CanDelete()
        {
            // CanRemove returns false, so deletion is also reported as not allowed.
            return this.CanRemove();
        }

        public bool CheckIfNodeIsAncestor(IBaseNode node)
        {
            return false;
        }

        public bool CheckIfNodeIsDescendent(IBaseNode node)
        {
            return false;
        }

        public IDataObject Copy(IBaseNode[] nodes)
        {
            return null;
        }

        public virtual void Drop(DragEventArgs e) { }

        public void ExecuteDefaultAction() { }

        public IBaseNode FindAncestor(Func<IBaseNode, bool> matchCondition)
        {
            throw new NotImplementedException();
        }

        public string GetPathToNode(IBaseNode node)
        {
            throw new NotImplementedException();
        }

        public void MoveTo(IBaseNode target) { }

        public void OnEndRename() { }

        public bool RemoveRequiresConfirmation()
        {
            return true;
        }

        public void Remove() { }

        public void RemoveChild(IBaseNode baseNode) { }

        /// <summary>
        /// Deletion and removal share one path, and both are empty here.
        /// </summary>
        public void Delete()
        {
            this.Remove();
        }

        public void StartDrag(DependencyObject dragSource, IBaseNode[] nodes) { }

        public void StartRename() { }

        /// <summary>
        /// This method hides the inherited ToString with new rather than overriding it. The cast to
        /// object therefore dispatches virtually to the nearest real override in the hierarchy
        /// instead of calling back into this method, which avoids recursion.
        /// </summary>
        public new string ToString()
        {
            return ((object)this).ToString();
        }

        /// <summary>
        /// Every pair of nodes compares as equal, so sorting by this comparison imposes no order of
        /// its own.
        /// </summary>
        public int CompareTo(IBaseNode other)
        {
            return 0;
        }
    }
}
