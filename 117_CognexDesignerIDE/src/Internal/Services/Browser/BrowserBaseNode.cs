using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using ICSharpCode.TreeView;

namespace Cognex.Designer.IDE.Internal.Services.Browser
{
    /// <summary>
    /// The base node.
    /// </summary>
    public abstract class BrowserBaseNode : SharpTreeNode
    {
        /// <summary>
        /// The List of all the children.
        /// </summary>
        private readonly IDictionary<string, BrowserBaseNode> childListByName;

        /// <summary> 
        /// Containes the state. 
        /// </summary>
        private bool areLazyChildrenLoaded;

        /// <summary>
        /// The filter settings.
        /// </summary>
        private FilterSettings filterSettings;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected BrowserBaseNode()
        {
            this.childListByName = new Dictionary<string, BrowserBaseNode>();
            this.filterSettings = new FilterSettings();
            Children.CollectionChanged += this.ChildrenChanged;
            // Children are added directly and are never loaded on demand by the tree view.
            this.LazyLoading = false;
        }

        /// <summary>
        /// Gets or sets the FilterSettings.
        /// </summary>
        public FilterSettings FilterSettings
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.filterSettings;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Equal settings do nothing. This stops a recursive filter pass from running again
                // over a subtree that is already filtered.
                if (this.filterSettings.Equals(value))
                {
                    return;
                }

                this.filterSettings = value;
                this.OnFilterSettingsChanged();
                // Runs after the filter so that namespaces whose contents are all filtered out are
                // hidden as well.
                this.HideEmptyNamespaceNodes(this);
            }
        }

        /// <summary>
        /// If anything is in the child list, then the expander button should present. If not hide it. Also we need to tell the "tree" view widget
        /// that we have children and hit might not have them yet.
        /// </summary>
        public override bool ShowExpander
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Hidden children do not count, so a node whose children are all filtered out
                // shows no expander.
                return this.Children.Any(a => !a.IsHidden);
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not the user can expand the hierarchy below this node.
        /// </summary>
        public override bool CanExpandRecursively
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the Icon for the Category: None.
        /// </summary>
        public override object Icon
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/IDE;component/Resources/Icons/Category/None.ico"));
            }
        }

        /// <summary>
        /// Gets the current node path (including all ancestors) with '.' as path separator.
        /// </summary>
        /// <returns>
        /// The path of the node.
        /// </returns>
        public string Path
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string previousPath = null;

                // The root's own text starts the path. A parent path that is empty adds no leading
                // dot, so "A" instead of ".A".
                if (this.IsRoot)
                {
                    return this.Text.ToString();
                }

                previousPath = ((BrowserBaseNode)this.Parent).Path;
                if (string.IsNullOrEmpty(previousPath))
                {
                    return this.Text.ToString();
                }

                return previousPath + "." + this.Text;
            }
        }

        /// <summary>
        /// Method that searches the Node-Collection by Name.
        /// </summary>
        /// <param name="text">the name of the searched node.</param>
        /// <returns>If found, return the Node, otherwise return null.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BrowserBaseNode GetChildByName(string text)
        {
            BrowserBaseNode result;

            if (!this.childListByName.TryGetValue(text, out result))
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Filter this node.
        /// </summary>
        /// <param name="settings">The given settings.</param>
        /// <returns>Gets whether to recurse in the children of this node,add this node to the matched set, or hide this node.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual FilterResult Filter(FilterSettings settings)
        {
            // With no search term everything matches. Otherwise this base node is hidden unless a
            // subclass matches it.
            return string.IsNullOrEmpty(settings.SearchTerm) ? FilterResult.Match : FilterResult.Hidden;
        }

        /// <summary>
        /// Returns if the node can be deleted.
        /// </summary>
        /// <returns> 
        /// The node can be deleted. 
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool CanDelete()
        {
            // The node can be deleted only if every descendant can, because each child applies
            // this same check. A node without children returns true.
            return this.Children.All(a => a.CanDelete());
        }

        /// <summary>
        /// Deletes the node. and its children.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Delete()
        {
            if (this.CanDelete())
            {
                base.Delete();
            }
        }

        /// <summary>
        /// Adds a node as a child of the this node and sort it.
        /// </summary>
        /// <param name="node"> The node which should be added as a child.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddChild(BrowserBaseNode node)
        {
            this.AddChild(node, false);
        }

        /// <summary>
        /// Add a node as a child, sorted by its text unless it should be inserted unsorted.
        /// </summary>
        /// <param name="node">The node which should be added as a child.</param>
        /// <param name="insertUnsorted">Appends the new node at the end of the children.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddChild(BrowserBaseNode node, bool insertUnsorted)
        {
            if (insertUnsorted)
            {
                this.Children.Add(node);
            }
            else
            {
                // Example: with children "/1/", "/2/" and "/5/", the text "/3/" gets index 2. Any
                // other text is placed by ordinal order, where "B" sorts before "a".
                var index = GetInsertionIndex(node.Text.ToString(), this.Children);
                this.Children.Insert(index, node);
            }

            this.RecursiveFilter();
            // Raised for listeners that watch removal state, since adding a child changes the
            // structure here.
            this.RaisePropertyChanged("IsRemoved");
        }

        /// <summary>
        /// Gets the level of the parent.
        /// </summary>
        /// <param name="i">The level of the parent.</param>
        /// <returns>The real parent node.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SharpTreeNode GetParentAtLevel(int i)
        {
            SharpTreeNode result = this;
            // Walks up through the parents. i must lie between 0 and this node's Level. A larger
            // value walks past the root, where Parent is null.
            while (result.Level != i)
            {
                result = result.Parent;
            }

            return result;
        }
        
        /// <summary>
        /// Move this node to the given new parent.
        /// </summary>
        /// <param name="newParentNode">The new Parentnode.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MoveTo(BrowserBaseNode newParentNode)
        {
            // Moving to the current parent keeps the node where it is. Otherwise it is re-inserted
            // in sorted position under the new parent.
            if (this.Parent == newParentNode)
            {
                return;
            }

            ((BrowserBaseNode)this.Parent).Children.Remove(this);
            newParentNode.AddChild(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MoveChildrenTo(string nodePath, BrowserBaseNode[] children, bool createIfDoesNotExist = true)
        {
            // Level 0 is the tree root, and the cast assumes that this is always a
            // BrowserRootNode.
            var root = (BrowserRootNode)this.GetParentAtLevel(0);
            BrowserBaseNode parentNode;

            // Returns before the lookup, so an empty move never creates the target path.
            if (children.Length == 0)
            {
                return;
            }

            parentNode = (BrowserBaseNode)root.FindNodeByFullName(nodePath);
            if (parentNode == null)
            {
                // When creation is not allowed, a missing target path throws instead of being
                // created.
                if (!createIfDoesNotExist)
                {
                    throw new Exception(nodePath + " does not exist!");
                }

                parentNode = (BrowserBaseNode)root.AddChildByFullName(nodePath);
            }

            foreach(var node in children)
            {
                node.MoveTo(parentNode);
            }
        }

        /// <summary>
        /// Moves the children to a new parent. If children is null move all children.
        /// </summary>
        /// <param name="children">The children which should be moved.</param>
        /// <param name="newParent">The new parent.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MoveChildrenTo(BrowserBaseNode newParent, BrowserBaseNode[] children = null)
        {
            if (children == null)
            {
                // A copy, because each move removes the node from this Children collection.
                children = this.Children.OfType<BrowserBaseNode>().ToArray();
            }

            foreach (var node in children)
            {
                node.MoveTo(newParent);
            }
        }

        /// <summary>
        /// Checks if node can be dragged.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        /// <returns>True if all nodes can be dragged, otherwise false.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool CanDrag(SharpTreeNode[] nodes)
        {
            return nodes.All(n => n is BrowserBaseNode);
        }

        /// <summary>
        /// Starts the drag.
        /// </summary>
        /// <param name="dragSource">The drag source.</param>
        /// <param name="nodes">The nodes.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void StartDrag(DependencyObject dragSource, SharpTreeNode[] nodes)
        {
            var copy = this.Copy(nodes);
            DragDrop.DoDragDrop(dragSource, copy, DragDropEffects.All);
        }

        /// <summary>
        /// Copys this node to the given parameter.
        /// </summary>
        /// <param name="nodes">The nodes to be copied.</param>
        /// <returns>DataObject with paths.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override IDataObject Copy(SharpTreeNode[] nodes)
        {
            var fileNames = new List<string>();
            foreach (var node in nodes.OfType<BrowserBaseNode>())
            {
                fileNames.Add(node.GetDragText());
            }

            var dataObject = new DataObject("XmlFileDrag", fileNames);
            // nodes must hold at least one element, and all of them must be BrowserBaseNode, or
            // First and Cast throw. The plain text carries only the first node's path, while the
            // custom format carries all of them.
            dataObject.SetText(nodes.Cast<BrowserBaseNode>().First().GetDragText());
            return dataObject;
        }

        /// <summary>
        /// Gets the drag text.
        /// </summary>
        /// <returns> The path of the node as text. </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string GetDragText()
        {
            return this.Path;
        }

        /// <summary>
        /// Remove this node from tree.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Remove()
        {
            // A copy is taken because each child's removal changes this Children collection during
            // the loop.
            var nodes = Children.Cast<BrowserBaseNode>().ToList();

            foreach (var node in nodes)
            {
                node.Remove();
            }

            this.RemoveCore();
            this.OnRemoved();
        }

        /// <summary>
        /// Method for removeing the node.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemoveCore()
        {
            // The root has no parent to detach from.
            if (this.IsRoot == true)
            {
                /* Removing the RootNode is not useful */
                return;
            }

            /* Remove this node from the parent */
            ((BrowserBaseNode)Parent).RemoveChild(this);
        }

        /// <summary>
        /// Removes a child from this node if exists.
        /// </summary>
        /// <param name="treeNode">The node to be removed.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemoveChild(BrowserBaseNode treeNode)
        {
            if (treeNode == null)
            {
                return;
            }

            this.Children.Remove(treeNode);
            this.RaisePropertyChanged("IsRemoved");

            // A namespace exists only to hold children. When its last child goes, it removes
            // itself, and this can go on up through its ancestors.
            if (this.Children.Count == 0 && this is NamespaceNode)
            {
                this.Remove();
            }
        }

        /// <summary>
        /// Which method can be overwritten to notify any type that it has been removed. 
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void OnRemoved()
        {
        }

        /// <summary>
        /// Called when filter settings have changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnFilterSettingsChanged()
        {
            this.RaisePropertyChanged("Text");

            if (this.IsVisible)
            {
                foreach (var child in this.Children.OfType<BrowserBaseNode>())
                {
                    this.Filter(child);
                }
            }
            else
            {
                // A node that is not visible is not filtered now. The flag marks the filter as
                // pending, and RecursiveFilter applies it the next time a child is added.
                this.areLazyChildrenLoaded = true;
            }
        }

        /// <summary>
        /// Containes specific logic for the Node.
        /// </summary>
        /// <returns>Recurse if the node has children, otherwise hidden.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected FilterResult RecuseIfNeccessary()
        {
            /* If no Childs are in the List anymore don't recurse any more */
            return this.Children.Count > 0 ? FilterResult.Recurse : FilterResult.Hidden;
        }

        /// <summary>
        /// Method to react on name changes and reorganise the node, so that it sorts the node main node or later alphabetisch.
        /// </summary>
        /// <param name="previousName">The name of the node used to be.</param>
        /// <param name="currentName">The name of the node chould be.</param>
        /// <param name="newShortName">The new entity name of the current node.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void NameChanged(string previousName, string currentName, out string newShortName)
        {
            var namespaceList = BrowserBaseNode.GetNameSpaceList(currentName).ToArray();
            BrowserRootNode root = null;
            BrowserBaseNode insertPoint = null;
            BrowserBaseNode parentNode;
            BrowserBaseNode existingNode;
            string address;
            var name = namespaceList.Last();

            if (this.Parent == null)
            {
                newShortName = name;
                return;
            }

            parentNode = (BrowserBaseNode)this.Parent;
            // Builds the parent path from every part but the last. Example: "A.B.C" is reversed to
            // C,B,A, then C is dropped, and folding gives "B." and then "A.B.", which Trim turns
            // into "A.B".
            address = Enumerable.Reverse(namespaceList).Skip(1).Aggregate(string.Empty, (a, b) => b + "." + a).Trim('.');

            /*Find new parent node*/
            root = (BrowserRootNode)GetParentAtLevel(0);
            // A name with no dots belongs directly under the root. Any other name needs its
            // namespace path, and that path is created when it does not exist yet.
            if (namespaceList.Length != 1)
            {
                insertPoint = (BrowserBaseNode)root.FindNodeByFullName(address);
                if (insertPoint == null)
                {
                    insertPoint = (BrowserBaseNode)root.AddChildByFullName(address);
                }
            }
            else
            {
                insertPoint = root;
            }

            // The node is itself the namespace it is being renamed into. It hands its children to
            // a freshly found or created node at that address and removes itself. The empty short
            // name tells the caller that this node no longer exists.
            if (this == insertPoint)
            {
                parentNode.RemoveChild(this);
                insertPoint = (BrowserBaseNode)root.AddChildByFullName(address);
                this.MoveChildrenTo(insertPoint);
                this.Remove();
                newShortName = string.Empty;
                return;
            }

            // This is looked up before the move, so it can only find a different node that already
            // holds the new name.
            existingNode = insertPoint.Children.OfType<BrowserBaseNode>().SingleOrDefault(n => n.Text.ToString().Equals(name));

            /*Move childs to parent*/
            this.MoveChildrenTo(previousName, this.Children.OfType<BrowserBaseNode>().ToArray(), true);
            this.MoveTo(insertPoint);
            // Two siblings with the same name are merged into one. The children of the node that
            // was already there move into this node, and that node is then removed.
            if (existingNode != null)
            {
                existingNode.MoveChildrenTo(this);
                existingNode.Remove();
            }

            // Namespaces left empty by the move are removed bottom-up, until an ancestor still has
            // children or is not a namespace.
            while (parentNode != null && parentNode.Children.Count == 0 && parentNode is NamespaceNode)
            {
                var grandParent = parentNode.Parent;
                parentNode.Remove();
                parentNode = (BrowserBaseNode)grandParent;
            }

            newShortName = name;
        }

        /// <summary>
        /// Keeps the lookup of the children by name in sync with the children.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ChildrenChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // The lookup holds only children whose Text is a string, and a duplicate name keeps
            // the last child added. Reset and the other actions rebuild the whole lookup from
            // Children.
            string name;

            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    // The key is the child's current Text. A child renamed after it was added may
                    // therefore leave its old key behind.
                    foreach (var item in e.OldItems.OfType<BrowserBaseNode>().Select(a => a.Text as string))
                    {
                        if (item != null)
                        {
                            this.childListByName.Remove(item);
                        }
                    }

                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    foreach (BrowserBaseNode item in e.NewItems.OfType<BrowserBaseNode>())
                    {
                        name = item.Text as string;
                        if (name != null)
                        {
                            this.childListByName[name] = item;
                        }
                    }

                    break;

                default:
                    this.childListByName.Clear();
                    foreach (BrowserBaseNode item in this.Children.OfType<BrowserBaseNode>())
                    {
                        name = item.Text as string;
                        if (name != null)
                        {
                            this.childListByName[name] = item;
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Hides the namespace nodes below the given node that have only hidden children.
        /// </summary>
        /// <param name="node">The node to start with.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HideEmptyNamespaceNodes(BrowserBaseNode node)
        {
            // The children are handled before their parent, so a parent sees their final hidden
            // state. This pass only hides nodes and never shows them again. A namespace with no
            // children is hidden, because All is true on an empty list.
            foreach (var child in node.Children.OfType<BrowserBaseNode>())
            {
                this.HideEmptyNamespaceNodes(child);
            }

            if ((node is NamespaceNode) && node.Children.All(a => a.IsHidden))
            {
                node.IsHidden = true;
            }
        }

        /// <summary>
        /// Loads the children and applies a pending filter to them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RecursiveFilter()
        {
            // The pending filter runs once only: the flag is cleared before the children are
            // filtered.
            this.EnsureLazyChildren();
            if (!this.areLazyChildrenLoaded)
            {
                return;
            }

            // Cleared first so that filtering the children cannot apply the same pending filter a
            // second time.
            this.areLazyChildrenLoaded = false;
            foreach (var child in this.Children.OfType<BrowserBaseNode>())
            {
                this.Filter(child);
            }
        }

        /// <summary>
        /// Filters the node.
        /// </summary>
        /// <param name="node">Node which should be filtered.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Filter(BrowserBaseNode node)
        {
            // With no settings every child matches. Each child gets its own clone, so no two nodes
            // share one settings object.
            var filterResult = this.FilterSettings == null ? FilterResult.Match : node.Filter(this.FilterSettings);
            var originalFilterSettings = this.FilterSettings == null ? null : (FilterSettings)this.FilterSettings.Clone();

            switch (filterResult)
            {
                case FilterResult.Hidden:
                    node.IsHidden = true;
                    break;

                case FilterResult.Match:
                    // Setting the child's FilterSettings runs its OnFilterSettingsChanged, and
                    // that filters the child's own children in turn. When the settings are equal,
                    // the setter returns early and the subtree is left as it is.
                    node.FilterSettings = originalFilterSettings;
                    node.IsHidden = false;
                    break;

                case FilterResult.Recurse:
                    node.FilterSettings = originalFilterSettings;
                    node.RecursiveFilter();
                    // A node that only recurses stays visible only if a child is still visible. A
                    // node with no children counts as all hidden, so it is hidden.
                    node.IsHidden = node.Children.All(child => child.IsHidden);
                    break;

                case FilterResult.MatchAndRecurse:
                    node.FilterSettings = originalFilterSettings;
                    node.RecursiveFilter();
                    node.IsHidden = false;
                    break;

                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>Gets the insertion index.</summary>
        /// <param name="address">The address.</param>
        /// <param name="collection">The collection.</param>
        /// <returns>The index.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal static int GetInsertionIndex(string address, IEnumerable<SharpTreeNode> collection)
        {
            var splitChar = "/".ToCharArray();
            var result = 0;

            // Array addresses such as "/7/" are ordered by number, so "/10/" follows "/9/" instead
            // of coming before "/2/" as text would. Children without an array address are stepped
            // over and counted, so they never stop the scan.
            if (BrowserBaseNode.CheckAddressForArray(address))
            {
                // Trim removes only the slashes around the number, so the text must hold nothing
                // but slashes and digits, or Convert.ToInt32 throws a FormatException.
                var actualNumber = Convert.ToInt32(address.Trim(splitChar));

                foreach (var node in collection)
                {
                    if (CheckAddressForArray(node.Text.ToString()))
                    {
                        var nodeNumber = Convert.ToInt32(node.Text.ToString().Trim(splitChar));
                        if (nodeNumber > actualNumber)
                        {
                            break;
                        }
                    }

                    result++;
                }

                return result;
            }

            // The scan goes past children whose text is equal, so a new node lands after any of
            // the same name, and equal names keep the order they were added in.
            foreach (var node in collection)
            {
                var numCode = string.Compare(node.Text.ToString(), address, StringComparison.Ordinal);
                if (numCode > 0)
                {
                    break;
                }

                result++;
            }

            return result;
        }

        /// <summary>
        /// Gets the namespace list of the given name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The namespace list.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal static string[] GetNameSpaceList(string name)
        {
            return name.Split(".".ToCharArray());
        }

        /// <summary>
        /// Checks the given name if it's a array.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <returns>True if it is a array, otherwise false.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal static bool CheckAddressForArray(string address)
        {
            var regex = new Regex(@"\/[0-9]*\/");
            var matches = regex.Match(address);

            return matches.Success;
        }

        /// <summary>
        /// Finds the node by its full name and returns it.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The node if found, otherwise NULL.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal BrowserBaseNode FindNodeByFullName(string name)
        {
            BrowserBaseNode resultNode;
            foreach (var browserBaseNode in this.Children.OfType<BrowserBaseNode>())
            {
                if (browserBaseNode.Path.Equals(name))
                {
                    return browserBaseNode;
                }

                resultNode = browserBaseNode.FindNodeByFullName(name);
                if (resultNode != null)
                {
                    return resultNode;
                }
            }

            return null;
        }
    }
}
