using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

using Cognex.VisionProUI.Controls.Properties;
using MivaNix.Meta;
using MivaNix.Meta.Implementation;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    /// <summary>
    /// Editing grid for viewing VPro objects.
    /// </summary>
    public class PropertyGrid : UserControl
    {
        #region Constructors

        /// <summary>
        /// Initializes this control.
        /// </summary>
        public PropertyGrid()
        {
            this.InitializeComponent();
            // NodeImages values are indices into this image list.
            _propTreeView.ImageList = _imageList1;

            // Selection events are forwarded as the grid's own SelectedPropertyChanging and
            // SelectedPropertyChanged events.
            _propTreeView.BeforeSelect += this.propTreeView_BeforeSelect;
            _propTreeView.AfterSelect += this.propTreeView_AfterSelect;
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Called when the subject is about to change. May be used to detect if
        /// there are changes to be saved.
        /// </summary>
        public event SubjectChangeEventHandler SubjectChanging;

        /// <summary>
        /// Occurs after the subject has changed.
        /// </summary>
        public event SubjectChangeEventHandler SubjectChanged;

        /// <summary>
        /// Occurs when the selected property is changing.
        /// </summary>
        public event SelectedPropertyChangingEventHandler SelectedPropertyChanging;

        /// <summary>
        /// Occurs after the selected property has changed.
        /// </summary>
        public event SelectedPropertyChangedEventHandler SelectedPropertyChanged;

        /// <summary>
        /// Occurs when the selected property is synthesized using reflection
        /// but was not loaded correctly.
        /// </summary>
        public event EventHandler SelectedPropertyInvalid;

        /// <summary>
        /// Occurs when a member info node is going to be loaded. This event
        /// can be used to dynamically determine whether a node should be
        /// loaded in the grid or not.
        /// </summary>
        public event QueryMemberInfoLoadEventHandler QueryMemberInfoLoad;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the object whose properties are shown in the grid.
        /// </summary>
        /// <value>May be null.</value>
        public object Subject
        {
            get { return _subject; }
            set
            {
                // Assigning the same reference raises no events and does not refresh the tree.
                if (!StaticUtilities.IsSameReference(value, _subject))
                {
                    object oldSubject = _subject;
                    // Raised before the assignment, so handlers still read the old subject from
                    // Subject.
                    this.OnSubjectChanging(value);
                    _subject = value;
                    // The tree is rebuilt before SubjectChanged is raised.
                    this.OnSubjectChanged(oldSubject);
                }
            }
        }

        /// <summary>
        /// Gets or sets the currently selected property.
        /// </summary>
        /// <remarks>If the grid is not visible, the selection is applied
        /// once it becomes visible.</remarks>
        public PropertyPath SelectedProperty
        {
            get
            {
                // Walking up from the selected node and popping the stack yields a root-first
                // path. For example, a selection at subject type → A → B gives [type, A, B],
                // including any subclass type nodes on the way. With no selection the path is
                // empty.
                Stack<IMemberMeta> memberStack = new Stack<IMemberMeta>();
                for (TreeNode node = _propTreeView.SelectedNode as TreeNode; node != null; node = node.Parent as TreeNode)
                {
                    memberStack.Push(node.MemberInfo);
                }

                MemberMetaCollection path = new MemberMetaCollection();
                foreach (IMemberMeta member in memberStack)
                {
                    path.Add(member);
                }

                return new PropertyPath(this.Subject, path);
            }
            set
            {
                // While hidden, only the last assigned path is kept. OnVisibleChanged applies it
                // later.
                if (!this.Visible)
                {
                    _delayedSelection = value;
                    return;
                }

                // Cleared before applying, so a failure here is not retried on the next visibility
                // change.
                _delayedSelection = null;
                // When the subject reference differs, this rebuilds the tree through
                // OnSubjectChanged before the path is walked.
                this.Subject = value.Subject;

                System.Windows.Forms.TreeNodeCollection nodes = _propTreeView.Nodes;
                // A path may start either with the subject's type node or directly with one of its
                // members. When the first entry does not name the top node, the search begins one
                // level down, inside the expanded top node.
                if (value.Path.Count > 0 && nodes.Count > 0 &&
                    ((TreeNode)nodes[0]).MemberInfo.FormatNameForPath() != value.Path[0].FormatNameForPath())
                {
                    nodes[0].Expand();
                    nodes = nodes[0].Nodes;
                }

                // Makes BeforeSelect and AfterSelect report userSelection as false. The finally
                // block restores it when a path entry is unsupported.
                _programmaticSelection = true;
                try
                {
                    TreeNode node = null;
                    foreach (IMemberMeta member in value.Path)
                    {
                        node = FindMemberInfoNode(nodes, member);
                        if (node == null)
                        {
                            // A member missing from the tree is synthesized without a parent
                            // instance, so it has no value and is drawn gray. Member kinds other
                            // than the two below are not supported.
                            if (member is PropertyMeta propInfo)
                            {
                                node = new TreeNode(propInfo, null);
                                nodes.Add(node);
                            }
                            else if (member is FakePropertyMeta fakeInfo)
                            {
                                node = new TreeNode(fakeInfo, null);
                                nodes.Add(node);
                            }
                            else
                            {
                                throw new NotSupportedException(member?.Name);
                            }

                            if (node != null && node.Parent != null && !node.Parent.IsExpanded)
                            {
                                try
                                {
                                    // BeforeExpand is detached while the parent expands. Otherwise
                                    // it would clear and repopulate the parent's children,
                                    // discarding the node just synthesized. The finally block
                                    // re-attaches it even if Expand throws.
                                    _propTreeView.BeforeExpand -= this.propTreeView_BeforeExpand;
                                    node.Parent.Expand();
                                }
                                finally
                                {
                                    _propTreeView.BeforeExpand += this.propTreeView_BeforeExpand;
                                }
                            }
                        }

                        // Reference comparison with the last path entry. If the same member
                        // instance also appears earlier in the path, that earlier node is selected
                        // as well.
                        if (StaticUtilities.IsSameReference(member, value.Path[value.Path.Count - 1]))
                        {
                            node.EnsureVisible();
                            _propTreeView.SelectedNode = node;
                        }
                        else
                        {
                            // A plain placeholder child lets Expand take effect on a node with no
                            // children yet. BeforeExpand then clears it and loads the real
                            // members. FindMemberInfoNode skips such placeholders because they are
                            // not PropertyGrid.TreeNode.
                            if (node.Nodes.Count == 0)
                            {
                                node.Nodes.Add(new System.Windows.Forms.TreeNode());
                            }
                            node.Expand();
                        }

                        nodes = node.Nodes;
                    }
                }
                finally
                {
                    _programmaticSelection = false;
                }
            }
        }

        #endregion

        #region Internal Structures

        /// <summary>
        /// A structure containing the information required to uniquely identify
        /// a property within <see cref="PropertyGrid" />.
        /// </summary>
        public class PropertyPath
        {
            #region Constructors

            public PropertyPath(object subject, MemberMetaCollection path)
            {
                this.Subject = subject;
                // A null path is rejected; the subject may be null.
                this.Path = path ?? throw new ArgumentNullException(nameof(path));
            }

            #endregion

            #region Public Properties

            public object Subject { get; }

            public MemberMetaCollection Path { get; }

            /// <summary>
            /// Determines whether the property being is readable.
            /// </summary>
            /// <value>True if it is a property (non-field); otherwise, false.</value>
            public bool ReadableProperty
            {
                get
                {
                    // An empty path, or a member of another kind, counts as readable.
                    IMemberMeta lastInfo = (this.Path.Count > 0) ?
                        this.Path[this.Path.Count - 1] : null;

                    PropertyMeta info = lastInfo as PropertyMeta;
                    if (info is PropertyMeta)
                        return info.IsProperty;
                    if (lastInfo is FakePropertyMeta fakeInfo)
                        return fakeInfo.IsProperty;
                    return true;
                }
            }

            /// <summary>
            /// Determines whether the property being referenced can be assigned to.
            /// </summary>
            /// <value>True if it is writable; otherwise, false.</value>
            public bool WritableProperty
            {
                get { return AssignableProperty(this.Path); }
            }

            #endregion

            #region Private Methods

            /// <summary>
            /// Determines whether the property can be assigned to or not.
            /// </summary>
            /// <param name="path">The path to the property.</param>
            /// <returns>True if it is assignable; otherwise, false.</returns>
            /// <exception cref="ArgumentNullException">If path is null.</exception>
            /// <remarks>This method ignores <see cref="MethodMeta" />-based types (i.e. no
            /// modification is considered done to a returned object reference).</remarks>
            private static bool AssignableProperty(MemberMetaCollection path)
            {
                if ((path == null))
                    throw new ArgumentNullException(nameof(path));

                // An empty path, or a member other than a property or fake property, is not
                // assignable.
                IMemberMeta lastInfo = (path.Count > 0) ? path[path.Count - 1] : null;

                if (lastInfo is TypeMeta)
                {
                    MemberMetaCollection parentPath = new MemberMetaCollection();
                    for (int i = 0; i < path.Count - 1; i++)
                    {
                        parentPath.Add(path[i]);
                    }
                    return AssignableProperty(parentPath);
                }

                if (lastInfo is PropertyMeta)
                    return !(lastInfo as PropertyMeta).IsReadOnly;
                if (lastInfo is FakePropertyMeta)
                    return !(lastInfo as FakePropertyMeta).IsReadOnly;

                return false;
            }

            #endregion
        }

        #endregion

        #region Internal Classes

        internal class TreeNode : System.Windows.Forms.TreeNode
        {
            #region Constructors

            /// <summary>
            /// Initializes a new instance of the <see cref="PropertyGrid.TreeNode"/> class.
            /// </summary>
            /// <param name="propInfo">The property info (may not be null).</param>
            /// <param name="parentObj">The parent object from where the value can be queried from (may be null).</param>
            /// <exception cref="ArgumentNullException">If propInfo is null.</exception>
            public TreeNode(PropertyMeta propInfo, object parentObj)
            {
                this.MemberInfo = propInfo ?? throw new ArgumentNullException(nameof(propInfo));
                this.MemberType = propInfo.PropertyType;
                string propName = propInfo.Name;

                // Any exception while reading the value is swallowed and the value is treated as
                // null, so one failing getter does not stop the tree from loading.
                if (parentObj != null)
                {
                    try
                    {
                        this.MemberValue = propInfo.GetValue(parentObj);
                    }
                    catch
                    {
                        this.MemberValue = null;
                    }
                }
                else
                {
                    this.MemberValue = null;
                }

                this.Initialize(GenerateDisplayText(propName, this.MemberType, this.MemberValue, (parentObj != null)),
                    (int)NodeImages.Property, (parentObj != null));
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="PropertyGrid.TreeNode"/> class.
            /// </summary>
            /// <param name="propInfo">The fake property info (may not be null).</param>
            /// <param name="parentObj">The parent object from where the value can be queried from (may be null).</param>
            /// <exception cref="ArgumentNullException">If propInfo is null.</exception>
            public TreeNode(FakePropertyMeta propInfo, object parentObj)
            {
                this.MemberInfo = propInfo ?? throw new ArgumentNullException(nameof(propInfo));
                this.MemberType = propInfo.PropertyType;

                if (parentObj != null)
                {
                    try
                    {
                        this.MemberValue = propInfo.GetValue(parentObj);
                    }
                    catch
                    {
                        this.MemberValue = null;
                    }
                }
                else
                {
                    this.MemberValue = null;
                }

                // Fake properties are labelled by their path form rather than by Name.
                string path = propInfo.FormatNameForPath();
                this.Initialize(GenerateDisplayText(path, this.MemberType, this.MemberValue, (parentObj != null)),
                    (int)NodeImages.FakeProperty, parentObj != null);
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="PropertyGrid.TreeNode"/> class.
            /// </summary>
            /// <param name="memberType">Type of the member (may not be null).</param>
            /// <param name="memberValue">The member value (may be null).</param>
            public TreeNode(TypeMeta memberType, object memberValue)
            {
                this.MemberInfo = memberType;
                this.MemberType = memberType;
                this.MemberValue = memberValue;
                // Type nodes always count as having a valid parent.
                this.Initialize(this.MemberType.Name, true);
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="PropertyGrid.TreeNode"/> class.
            /// </summary>
            /// <param name="memberType">Type of the member (may not be null).</param>
            /// <param name="memberValue">The member value (may be null).</param>
            /// <param name="isInstanceNode">Indicates whether the node is standalone instance or part of a Member.</param>
            public TreeNode(TypeMeta memberType, object memberValue, bool isInstanceNode)
            {
                this.MemberInfo = memberType;
                this.MemberType = memberType;
                this.MemberValue = memberValue;
                this._isInstanceNode = isInstanceNode;
                this.Initialize(this.MemberType.Name, true);
            }

            #endregion

            #region Public Properties

            public IMemberMeta MemberInfo { get; set; }

            public TypeMeta MemberType { get; set; }

            /// <summary>
            /// Gets the current member value (null if valueless).
            /// </summary>
            /// <value>May be null.</value>
            public object MemberValue { get; set; }

            /// <summary>
            /// Gets the prospective parent instance that contains the member that the node represents.
            /// </summary>
            public TreeNode ProspectiveParent { get; set; }

            #endregion

            #region Internal Methods

            /// <summary>
            /// Generates the display text for the specified member type, value, and name.
            /// </summary>
            /// <param name="memberName">Name of the member (may not be null).</param>
            /// <param name="memberType">Type of the member (may not be null).</param>
            /// <param name="memberValue">The member value (may be null).</param>
            /// <param name="showNullValue">Force 'null' values to be shown.</param>
            /// <returns>A formatted string containing display text for the TreeNode.</returns>
            internal static string GenerateDisplayText(string memberName, TypeMeta memberType, object memberValue, bool showNullValue)
            {
                // For example, name Exposure, type Double and value 0.5 give "Exposure <Double> =
                // 0.5". The value is formatted with the current culture, which filter matching
                // sees.
                string text = $"{memberName} <{memberType.Name}>";

                // "= null" is added only when there was a parent instance to read from.
                if (memberValue == null && showNullValue)
                {
                    // have to explicitly add null if query the type of members from assembly
                    text = $"{text} = {"null"}";
                }
                else if (memberValue != null
                    && !memberType.IsClass
                    && !memberType.IsInterface)
                {
                    // all value-typed values will be converted to a string
                    text = $"{text} = {memberValue}";
                }
                else if (memberValue is string)
                {
                    // Other non-null class or interface values get no value suffix.
                    text = $"{text} = \"{memberValue}\"";
                }

                return text;
            }

            #endregion

            #region Private Methods

            private void Initialize(string nodeText, bool validParent)
            {
                int imageIndex;
                if (this.MemberType.IsClass)
                {
                    imageIndex = (int)NodeImages.Class;
                }
                else if (this.MemberType.IsInterface)
                {
                    imageIndex = (int)NodeImages.Interface;
                }
                else
                {
                    // Value types get no icon; -1 leaves the node's image indices unchanged.
                    imageIndex = -1;
                }

                   this.Initialize(nodeText, imageIndex, validParent);
            }

            private void Initialize(string nodeText, int imageIndex, bool validParent)
            {
                this.Text = nodeText;

                if (imageIndex != -1)
                {
                    this.ImageIndex = imageIndex;
                    this.SelectedImageIndex = imageIndex;
                }

                // A node without a value is drawn gray.
                if (this.MemberValue == null)
                {
                    // Exception rule - void methods should not be rendered gray or ignored
                    if (this.MemberType.Name == "void" && validParent)
                    { } // no-op
                    else
                    {
                        this.ForeColor = System.Drawing.Color.Gray;
                    }
                }
            }

            #endregion

            #region Member Variables

            private bool _isInstanceNode;

            #endregion
        }

        /// <summary>
        /// Defines event data for <see cref="SubjectChanging" /> and
        /// <see cref="SubjectChanged" />.
        /// </summary>
        public class SubjectChangeEventArgs : EventArgs
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="SubjectChangeEventArgs" />
            /// class.
            /// </summary>
            /// <param name="oldSubject">Old subject. May be null.</param>
            /// <param name="newSubject">New subject. May be null.</param>
            public SubjectChangeEventArgs(object oldSubject, object newSubject)
            {
                this.OldSubject = oldSubject;
                this.NewSubject = newSubject;
            }

            /// <summary>
            /// Gets the new subject.
            /// </summary>
            /// <value>
            /// The new subject.
            /// </value>
            /// <remarks>May be null.</remarks>
            public object NewSubject { get; }

            /// <summary>
            /// Gets the old subject.
            /// </summary>
            /// <value>
            /// The old subject.
            /// </value>
            /// <remarks>May be null.</remarks>
            public object OldSubject { get; }
        }

        /// <summary>
        /// Defines event data for <see cref="SelectedPropertyChanging" /> and
        /// <see cref="SelectedPropertyChanged" />.
        /// </summary>
        public class SelectedPropertyChangeEventArgs : EventArgs
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="SelectedPropertyChangeEventArgs" />
            /// class.
            /// </summary>
            /// <param name="path">The property path. May not be null.</param>
            /// <param name="userSelection">If the change was not selected programmatically. 
            /// Grid won't stop if the change was initiated by user. Otherwise it will.</param>
            public SelectedPropertyChangeEventArgs(PropertyPath path, bool userSelection)
            {
                this.Path = path;
                this.UserSelection = userSelection;
            }

            /// <summary>
            /// Gets the property path.
            /// </summary>
            /// <value>
            /// The path to this property or null.
            /// </value>
            public PropertyPath Path { get; }

            /// <summary>
            /// Grid won't stop if the change was initiated by user.
            /// </summary>
            public bool UserSelection { get; }
        }

        /// <summary>
        /// Defines event data for <see cref="QueryMemberInfoLoad" />.
        /// </summary>
        public class QueryMemberInfoLoadEventArgs : EventArgs
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="QueryMemberInfoLoadEventArgs" />
            /// class.
            /// </summary>
            /// <param name="instance">The parent instance that contains this member (may be null).</param>
            /// <param name="memberInfo">Member info describing this member (may not be null).</param>
            public QueryMemberInfoLoadEventArgs(object instance, IMemberMeta memberInfo)
            {
                this.Instance = instance;
                this.MemberInfo = memberInfo;
            }

            /// <summary>
            /// Gets the instance.
            /// </summary>
            /// <value>The parent instance that contains this member.</value>
            /// <remarks>May be null.</remarks>
            public object Instance { get; }

            /// <summary>
            /// Gets the member info.
            /// </summary>
            /// <value>
            /// The member info.
            /// </value>
            /// <remarks>May not be null.</remarks>
            public IMemberMeta MemberInfo { get; }

            /// <summary>
            /// Gets or sets a value indicating whether this <see cref="QueryMemberInfoLoadEventArgs"/> is cancel.
            /// </summary>
            /// <value><c>true</c> if cancel; otherwise, <c>false</c>.</value>
            public bool Cancel { get; set; }
        }

        /// <summary>
        /// Represents the method that will handle the <see cref="SelectedPropertyChanged" /> callback.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PropertyGrid.SelectedPropertyChangeEventArgs"/> instance
        /// containing the event data.</param>
        public delegate void SelectedPropertyChangedEventHandler(object sender, SelectedPropertyChangeEventArgs e);

        /// <summary>
        /// Represents the method that will handle the <see cref="SelectedPropertyChanging" /> callback.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PropertyGrid.SelectedPropertyChangeEventArgs"/> instance
        /// containing the event data.</param>
        public delegate void SelectedPropertyChangingEventHandler(object sender, SelectedPropertyChangeEventArgs e);

        /// <summary>
        /// Represents the method that will handle both the <see cref="SubjectChanging" /> and the
        /// <see cref="SubjectChanged" /> callback.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PropertyGrid.SubjectChangeEventArgs"/> instance containing the
        /// event data.</param>
        public delegate void SubjectChangeEventHandler(object sender, SubjectChangeEventArgs e);

        /// <summary>
        /// Represents the method that will handle the <see cref="QueryMemberInfoLoad" /> callback.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PropertyGrid.QueryMemberInfoLoadEventArgs"/> instance containing the
        /// event data.</param>
        public delegate void QueryMemberInfoLoadEventHandler(object sender, QueryMemberInfoLoadEventArgs e);

        #endregion

        #region Protected Methods

        /// <inheritdoc />
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (this.Visible && (_delayedSelection != null))
            {
                try
                {
                    // Any failure while applying the stored path is reported through
                    // SelectedPropertyInvalid instead of being thrown from the visibility change.
                    this.SelectedProperty = _delayedSelection;
                }
                catch
                {
                    this.OnSelectedPropertyInvalid();
                }
            }
        }

        /// <summary>
        /// Refreshes the contents of the grid.
        /// </summary>
        /// <param name="userSelection">True if the user selects a property. False if it is done programmatically.
        /// Grid doesn't stop if the change is initiated by user, but
        /// otherwise it will.</param>
        protected virtual void RefreshContents(bool userSelection = false)
        {
            // With no subject, the tree and selection are left as they are and no selection events
            // are raised.
            if (this._subject == null)
                return;

            // Captured before the rebuild because the old nodes, and with them the selection, are
            // replaced.
            PropertyPath oldPath = this.SelectedProperty;

            TypeMeta typeMeta =
                this._subject.GetType().GetTypeMeta();
            TreeNode subjectContainerNode = new TreeNode(typeMeta, this._subject);

            // The old top node is reused for its expansion states only when it is the single root
            // and names the same type as the new one.
            TreeNode oldTopLevelNode = (_propTreeView.Nodes.Count == 1) &&
                PropertyGrid.AreEquivalent(((TreeNode)_propTreeView.Nodes[0]).MemberInfo, subjectContainerNode.MemberInfo) ?
                (TreeNode)_propTreeView.Nodes[0] : null;
            if ((oldTopLevelNode != null))
                _propTreeView.Nodes.Remove(oldTopLevelNode);
            _propTreeView.Nodes.Clear();
            _propTreeView.Nodes.Add(subjectContainerNode);

            // The filter must not be null. A null filter counts as active and reaches
            // string.Contains, which throws on null. string.Empty turns filtering off.
            if (_searchBarFilter != string.Empty)
            {
                // Filter mode builds the tree eagerly and without the sibling cap, so matches deep
                // in the tree can be found before non-matching branches are pruned.
                this.PopulateNodes(subjectContainerNode, typeMeta, this._subject, FilterInspectionDepth, true);
                // While this flag is set, BeforeExpand leaves the already populated children alone
                // and AfterExpand collapses level-5 nodes. Neither handler runs RemoveFilterNodes;
                // that is done once afterwards.
                _expandingAllForFilter = true;
                subjectContainerNode.ExpandAll();
                _expandingAllForFilter = false;
                this.RemoveFilterNodes(subjectContainerNode, _searchBarFilter);
            }
            else
            {
                // Depth 1 builds only the subject's direct members. Deeper levels are loaded on
                // expand.
                this.PopulateNodes(subjectContainerNode, typeMeta, this._subject, 1, false);
            // expand the subject node and any previously expanded nodes
                if (oldTopLevelNode != null)
                {
                    if (oldTopLevelNode.IsExpanded)
                    {
                        subjectContainerNode.Expand();
                        this.CopyNodesExpandedStates(oldTopLevelNode.Nodes, subjectContainerNode.Nodes);
                    }
                    else
                    {
                        subjectContainerNode.Collapse();
                    }
                }
                else
                {
                    subjectContainerNode.Expand();
                }
            }

            // Brackets the reselection. Setting SelectedProperty below can raise its own Changing
            // and Changed pair through BeforeSelect and AfterSelect, with userSelection false.
            this.OnSelectedPropertyChanging(userSelection);
            try
            {
                if (_searchBarFilter != string.Empty)
                {
                    string oldSelectedNodeText = string.Empty;

                    // The old selection is kept only if its recomputed display text contains the
                    // filter. This is the same test RemoveFilterNodes applies, so a kept path
                    // points at a node that survived pruning.
                    IPropertyMeta oldInfo = oldPath.Path.LastOrDefault() as IPropertyMeta;
                    if (oldInfo != null)
                    {
                        object oldValue;
                        try
                        {
                            // A value that cannot be read shows as null, matching how nodes render
                            // unreadable values.
                            oldValue = TypeMeta.GetValue(oldPath.Subject, TypeMeta.ConvertMemberMetaCollectionToPath(oldPath.Path), true);
                        }
                        catch (Exception)
                        {
                            oldValue = null;
                        }

                        oldSelectedNodeText = TreeNode.GenerateDisplayText(oldInfo.Name, oldInfo.PropertyType, oldValue, oldPath.Subject != null);
                    }

                    if (oldSelectedNodeText.Contains(_searchBarFilter))
                    {
                        this.SelectedProperty = oldPath;
                    }
                    else
                    {
                        //Select the subject if old property members don't match the filter and are not in the tree.
                        this.SelectedProperty = new PropertyPath(this.Subject, new MemberMetaCollection());
                    }
                }
                else
                    this.SelectedProperty = oldPath;
            }
            catch (Exception e)
            {
                // A path that cannot be reselected is reported to the user instead of thrown.
                // SelectedPropertyChanged is still raised afterwards.
                MessageBox.Show(string.Format(CultureInfo.CurrentCulture,
                    Resources.RkNotAccessFromView,
                    TypeMeta.ConvertMemberMetaCollectionToPath(oldPath.Path, oldPath.Subject)), e.Message);
            }
            this.OnSelectedPropertyChanged(userSelection);
        }
        #endregion

        #region Event Handlers

        private void propTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            using (new WaitCursor())
            {
                // clear any dummy nodes and try to add this node's children
                TreeNode checkTreeNode = (TreeNode)e.Node;

                // During ExpandAll for a filter, children were already built and pruned. Clearing
                // them here would lose that work.
                if (!_expandingAllForFilter)
                {
                    checkTreeNode.Nodes.Clear();
                    if (_searchBarFilter != string.Empty)
                    {
                        // Unlike the refresh in filter mode, this call keeps the sibling cap.
                        this.PopulateNodes(checkTreeNode, checkTreeNode.MemberType, checkTreeNode.MemberValue, FilterInspectionDepth);
                    }
                    else
                    {
                        // Depth 2 adds the node's members plus one level beneath them.
                        this.PopulateNodes(checkTreeNode, checkTreeNode.MemberType, checkTreeNode.MemberValue, 2, false);
                    }
                }
            }
        }

        private void propTreeView_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // In filter mode the subject is populated FilterInspectionDepth (6) levels deep. With
            // the subject at level 0, nodes exist down to level 6. ExpandAll opens everything, and
            // collapsing each level-5 node keeps the level-6 leaves hidden.
            if (_expandingAllForFilter && e.Node.Level == 5)
                e.Node.Collapse();
            else
                ((TreeNode)e.Node).EnsureVisible();

            // Prunes the freshly loaded subtree, including the expanded node itself if nothing in
            // it matches.
            if (_searchBarFilter != string.Empty && !_expandingAllForFilter)
                this.RemoveFilterNodes(e.Node, _searchBarFilter);
        }

        private void propTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            this.OnSelectedPropertyChanging(!_programmaticSelection);
        }

        private void propTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.OnSelectedPropertyChanged(!_programmaticSelection);
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ResourceManager resources = new ResourceManager(typeof(PropertyGrid));
            this._propTreeView = new System.Windows.Forms.TreeView();
            this._imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // _propTreeView
            // 
            this._propTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._propTreeView.HideSelection = false;
            this._propTreeView.ImageIndex = -1;
            this._propTreeView.Location = new System.Drawing.Point(0, 0);
            this._propTreeView.Name = "_propTreeView";
            this._propTreeView.SelectedImageIndex = -1;
            this._propTreeView.Size = new System.Drawing.Size(150, 150);
            this._propTreeView.TabIndex = 0;
            this._propTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.propTreeView_BeforeExpand);
            this._propTreeView.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.propTreeView_AfterExpand);
            // 
            // _imageList1
            // 
            this._imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this._imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageList1.ImageStream")));
            this._imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // PropertyGrid
            // 
            this.Controls.Add(this._propTreeView);
            this.Name = "PropertyGrid";
            this.ResumeLayout(false);
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Filters the property grid tree nodes based on user's keyword search.
        /// </summary>
        /// <param name="searchBarFilter">String used to filter the property grid based on user's keyword search. (i.e. distortionmap)</param>
        internal void FilterPropTreeNodes(string searchBarFilter)
        {
            // Redraw is suspended while the whole tree is rebuilt. The refresh reports the change
            // as a user selection.
            _propTreeView.BeginUpdate();
            _searchBarFilter = searchBarFilter;
            this.RefreshContents(true);
            _propTreeView.EndUpdate();
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Called when the subject changing event is invoked internally.
        /// </summary>
        /// <param name="newSubject">The new subject.</param>
        protected void OnSubjectChanging(object newSubject)
        {
            if (SubjectChanging != null)
            {
                SubjectChangeEventArgs e =
                    new SubjectChangeEventArgs(this._subject, newSubject);
                SubjectChanging(this, e);
            }
        }

        /// <summary>
        /// Called when the subject changed event is invoked internally.
        /// </summary>
        /// <param name="oldSubject">The old subject.</param>
        protected void OnSubjectChanged(object oldSubject)
        {
            // Runs before SubjectChanged so that handlers see the rebuilt tree.
            this.RefreshContents();
            if (SubjectChanged != null)
            {
                SubjectChangeEventArgs e =
                    new SubjectChangeEventArgs(oldSubject, this._subject);
                SubjectChanged(this, e);
            }
        }

        /// <summary>
        /// Called when the selected property changing event is invoked internally.
        /// </summary>
        /// <param name="userSelection">True if the user selects a property. False if it is done programmatically.
        /// Grid doesn't stop if the change is initiated by user, but
        /// otherwise it will.</param>
        protected void OnSelectedPropertyChanging(bool userSelection)
        {
            // The path is built only when someone is subscribed.
            if (this.SelectedPropertyChanging != null)
            {
                SelectedPropertyChangeEventArgs e =
                    new SelectedPropertyChangeEventArgs(this.SelectedProperty, userSelection);
                this.SelectedPropertyChanging(this, e);
            }
        }

        /// <summary>
        /// Called when the selected property changed event is invoked internally.
        /// </summary>
        /// <param name="userSelection">True if the user selects a property. False if it is done programmatically.
        /// Grid doesn't stop if the change is initiated by user, but
        /// otherwise it will.</param>
        protected void OnSelectedPropertyChanged(bool userSelection)
        {
            if (this.SelectedPropertyChanged != null)
            {
                SelectedPropertyChangeEventArgs e =
                    new SelectedPropertyChangeEventArgs(this.SelectedProperty, userSelection);
                this.SelectedPropertyChanged(this, e);
            }
        }

        /// <summary>
        /// Called when the application selects a property that cannot be
        /// identified internally.
        /// </summary>
        protected void OnSelectedPropertyInvalid()
        {
            if (this.SelectedPropertyInvalid != null)
            {
                // The event data is null, so handlers must not use e.
                this.SelectedPropertyInvalid(this, null);
            }
        }

        /// <summary>
        /// Called when the member node is loaded and being queried to see
        /// whether this member should be loaded or not.
        /// </summary>
        /// <param name="obj">Instance (may be null).</param>
        /// <param name="memberInfo">Member info (may not be null).</param>
        /// <returns>
        /// True if the node should be loaded; otherwise, false.
        /// </returns>
        protected virtual bool OnQueryMemberInfoLoad(object obj, IMemberMeta memberInfo)
        {
            // Without subscribers every member loads. Any handler setting Cancel suppresses the
            // node.
            bool shouldLoadNode = true;
            if (this.QueryMemberInfoLoad != null)
            {
                QueryMemberInfoLoadEventArgs e = new QueryMemberInfoLoadEventArgs(obj, memberInfo);
                this.QueryMemberInfoLoad(this, e);
                shouldLoadNode = !e.Cancel;
            }
            return shouldLoadNode;
        }

        #endregion

        #region Private Methods

        private static bool AreEquivalent(IMemberMeta m1, IMemberMeta m2)
        {
            // Members are matched by their path name, not by identity, so two members with the
            // same path name are treated as the same node.
            return m1.FormatNameForPath() == m2.FormatNameForPath();
        }

        /// <summary>
        /// Copies the expanded state of source tree view collection
        /// to the destination.
        /// </summary>
        /// <param name="fromNodes">The source.</param>
        /// <param name="toNodes">The destination.</param>
        private void CopyNodesExpandedStates(System.Windows.Forms.TreeNodeCollection fromNodes, System.Windows.Forms.TreeNodeCollection toNodes)
        {
            foreach (TreeNode node in toNodes)
            {
                TreeNode prevNode = this.FindSimilarNode(node, fromNodes);
                if ((prevNode != null) && prevNode.IsExpanded)
                {
                    // Expand fires BeforeExpand, which rebuilds node.Nodes, so the recursion
                    // matches against the freshly built children.
                    node.Expand();
                    CopyNodesExpandedStates(prevNode.Nodes, node.Nodes);
                }
                else
                {
                    // Nodes with no expanded counterpart in the old tree are collapsed.
                    node.Collapse();
                }
            }
        }

        /// <summary>
        /// Finds the member info node that is identified by the specified tree node.
        /// </summary>
        /// <param name="nodes">The nodes to search.</param>
        /// <param name="mi">The IMemberMeta info interface.</param>
        /// <returns>The member info node or null if not found.</returns>
        private static TreeNode FindMemberInfoNode(System.Windows.Forms.TreeNodeCollection nodes, IMemberMeta mi)
        {
            foreach (object obj in nodes)
            {
                // Placeholder children are plain TreeNodes and are skipped. The first match wins.
                if ((obj is TreeNode) && AreEquivalent(((TreeNode)obj).MemberInfo, mi))
                {
                    return (TreeNode)obj;
                }
            }

            return null;
        }

        /// <summary>
        /// Finds the similar tree node from a tree view collection.
        /// </summary>
        /// <param name="node">
        /// The node containing member meta data that will be used to
        /// lookup in the specified collection of nodes.
        /// </param>
        /// <param name="nodesToSearch">
        /// The nodes to search.
        /// </param>
        /// <returns>
        /// A similar node.
        /// </returns>
        private TreeNode FindSimilarNode(TreeNode node, System.Windows.Forms.TreeNodeCollection nodesToSearch)
        {
            foreach (TreeNode checkNode in nodesToSearch.OfType<TreeNode>())
            {
                if (AreEquivalent(checkNode.MemberInfo, node.MemberInfo))
                {
                    return checkNode;
                }
            }
            return null;
        }

        /// <summary>
        /// Populates the nodes based on the properties of the specified type.
        /// </summary>
        /// <param name="containerNode">The container tree node.</param>
        /// <param name="typeMeta">Type meta.</param>
        /// <param name="obj">The instance (may be null).</param>
        /// <param name="depth">The depth.</param>
        private void PopulateNodes(TreeNode containerNode, TypeMeta typeMeta, object obj, int depth, bool shouldLimitSiblings = true)
        {
            // Depth counts remaining levels; 0 adds nothing.
            if (depth == 0)
                return;

            System.Windows.Forms.TreeNodeCollection nodes = containerNode.Nodes;

            // if this class is a subclass and is a supported type,
            // add a node to reveal its base class properties
            if ((obj != null))
            {
                TypeMeta subclassMeta = (obj.GetType()).GetTypeMeta();

                // When the runtime type differs by name from the declared one and is public, an
                // extra node exposes the runtime type's members. Only this node is offered to
                // QueryMemberInfoLoad here.
                if ((subclassMeta != null) && (subclassMeta.Name != typeMeta.Name) &&
                    ((obj.GetType()).IsPublic))
                {
                    TreeNode subclassNode = new TreeNode(subclassMeta, obj, true);
                    // Set before recursing, for the same reason as for member nodes below: Parent
                    // stays null until the Add that follows.
                    subclassNode.ProspectiveParent = containerNode;

                    if (this.OnQueryMemberInfoLoad(obj, subclassNode.MemberInfo))
                    {
                        this.PopulateNodes(subclassNode, subclassMeta, obj, depth - 1, shouldLimitSiblings);

                        nodes.Add(subclassNode);
                    }
                }
            }

            // Protected objects still get the subclass node above but list no members. Otherwise
            // members named in FilteredOutTypes are dropped first. With shouldLimitSiblings, the
            // 50-member cap is applied before sorting by name. So the first 50 members in the
            // order GetMemberMetas yields are kept and then sorted, and a later member is not
            // shown even if its name would sort first.
            if (GuiProtectUtils.IsProtected(obj))
                return;

            // obtain a set of property infos
            foreach (IMemberMeta mi in TypeMeta.GetMemberMetas(obj, typeMeta, !IsResultSubNode(containerNode)).Where(m => !FilteredOutTypes.Contains(m.Name)).Take(shouldLimitSiblings ? MaxSiblingNodes : int.MaxValue).OrderBy(m => m.Name))
            {
                TreeNode childNode = null;
                if (mi.IsFake)
                {
                    FakePropertyMeta fpi = (FakePropertyMeta)mi;
                    if (fpi.IsPropertyForIndexer())
                    {
                        childNode = new TreeNode(fpi, obj);
                    }
                    else if (fpi.IsPropertyForMethod())
                    {
                        childNode = new TreeNode(fpi, obj);
                    }
                    else
                    {
                        // An unsupported fake member aborts the whole population, and the
                        // exception propagates out of RefreshContents.
                        throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture,
                            @"Unsupported {0} TypeMeta detected: {1}.",
                            nameof(FakePropertyMeta), mi));
                    }
                }
                else
                {
                    childNode = new TreeNode((PropertyMeta)mi, obj);
                }
                // ProspectiveParent is set before recursing because the child joins the tree only
                // after its own children are built. Until then its Parent is null, so
                // IsResultSubNode has to follow ProspectiveParent to reach its ancestors.
                childNode.ProspectiveParent = containerNode;

                // Only class, interface or class-holding Variant members get children; other value
                // types stay leaves.
                if (childNode.MemberType.IsClass)
                {
                    this.PopulateNodes(childNode, childNode.MemberType, childNode.MemberValue, depth - 1, shouldLimitSiblings);
                }
                else if (childNode.MemberType.IsInterface)
                {
                    this.PopulateNodes(childNode, childNode.MemberType, childNode.MemberValue, depth - 1, shouldLimitSiblings);
                }
                else if (childNode.MemberType.Name == "Variant"
                    && childNode.MemberInfo.IsClass)
                {
                    // This case is for variant that hold class type value.
                    this.PopulateNodes(childNode, childNode.MemberType, childNode.MemberValue, depth - 1, shouldLimitSiblings);
                }

                nodes.Add(childNode);
            }
        }

        private void RemoveFilterNodes(System.Windows.Forms.TreeNode baseNode, string searchBarFilter)
        {
            // Nodes are collected first and removed afterwards, because removing while enumerating
            // Nodes would change the collection being walked.
            List<System.Windows.Forms.TreeNode> treeNodesToRemove = new List<System.Windows.Forms.TreeNode>();
            this.IdentifyNodesToFilter(baseNode, searchBarFilter, treeNodesToRemove);

            foreach (System.Windows.Forms.TreeNode node in treeNodesToRemove)
            {
                node.Remove();
            }
        }

        private bool HasNodeThatMatchesFilter(System.Windows.Forms.TreeNode nodeToInspect, string searchBarFilter)
        {
            // Matching is a case-sensitive ordinal substring test on the display text, so it can
            // hit the member name, the type name or the value. A node is kept if it or any
            // descendant matches. For example, with filter "Exposure", a parent whose child reads
            // "Exposure <Double> = 0.5" stays, while a non-matching sibling of that child is
            // removed.
            if (nodeToInspect.Text.Contains(searchBarFilter))
            {
                return true;
            }

            foreach (System.Windows.Forms.TreeNode node in nodeToInspect.Nodes)
            {
                if (this.HasNodeThatMatchesFilter(node, searchBarFilter))
                {
                    return true;
                }
            }
            return false;
        }

        private void IdentifyNodesToFilter(System.Windows.Forms.TreeNode containerNode, string searchBarFilter, List<System.Windows.Forms.TreeNode> treeNodesToRemove)
        {
            if (!HasNodeThatMatchesFilter(containerNode, searchBarFilter))
            {
                treeNodesToRemove.Add(containerNode);
            }

            foreach (System.Windows.Forms.TreeNode childNode in containerNode.Nodes)
            {
                this.IdentifyNodesToFilter(childNode, searchBarFilter, treeNodesToRemove);
            }
        }

        /// <summary>
        /// Determines whether the specified node is under the results
        /// node.
        /// </summary>
        /// <param name="node">The node to inspect.</param>
        /// <returns>
        /// True if the node is part of the subtree under Result property, otherwise false.
        /// </returns>
        /// <exception cref="ArgumentNullException">If the node is null.</exception>
        private static bool IsResultSubNode(TreeNode node)
        {
            if ((node == null))
                throw new ArgumentNullException(nameof(node));
            if (node.MemberInfo is PropertyMeta)
            {
                PropertyMeta pi = (PropertyMeta)node.MemberInfo;
                // A writable property is never treated as a result sub-node, whatever its
                // ancestors are.
                if (!pi.IsReadOnly)
                {
                    return false;
                }
                if (pi.GetDeclaringType() is MivaNix.Meta.TypeMeta)
                {
                    MivaNix.Meta.TypeMeta declType = (MivaNix.Meta.TypeMeta)pi.GetDeclaringType();
                    IPropertyMeta resultPi = declType.GetPropertyByName("Sf" + pi.Name);
                    if (resultPi != null)
                    {
                        if (resultPi.IsStatic &&
                            resultPi.GetType().IsPublic)
                            return true;
                    }
                }
                // A read-only property marks the start of a result subtree when its declaring type
                // has a static property with the same name prefixed by "Sf", such as Results and
                // SfResults. Otherwise the answer is inherited from the tree parent or from the
                // prospective parent.
                return ((node.Parent != null) &&
                    PropertyGrid.IsResultSubNode((TreeNode)node.Parent)) ||
                    ((node.ProspectiveParent != null) &&
                    PropertyGrid.IsResultSubNode(node.ProspectiveParent));
            }
            return ((node.Parent != null) &&
                PropertyGrid.IsResultSubNode((TreeNode)node.Parent)) ||
                ((node.ProspectiveParent != null) &&
                PropertyGrid.IsResultSubNode(node.ProspectiveParent));
        }

        #endregion

        #region Member Variables
#pragma warning disable IDE1006
        private bool _expandingAllForFilter = false;
        /// <summary>
        /// With the subject at level 0, nodes are built down to level 6.
        /// </summary>
        private const int FilterInspectionDepth = 6;
        /// <summary>
        /// Upper bound on members listed under one parent when the cap applies.
        /// </summary>
        private const int MaxSiblingNodes = 50;
#pragma warning restore IDE1006
        private Cognex.VisionProUI.Controls.Implementation.Internal.PropertyGrid.PropertyPath _delayedSelection;
        private System.Windows.Forms.ImageList _imageList1;
        private System.ComponentModel.IContainer components;
        private bool _programmaticSelection = false;
        private System.Windows.Forms.TreeView _propTreeView;
        private object _subject;
        /// <summary>
        /// Members with these names are never listed.
        /// </summary>
        private static readonly string[] FilteredOutTypes = new string[] { "Parent", "Inputs", "Outputs", "ToString", "GetTypeMeta", "GetToolBlockOwner" };
        private string _searchBarFilter = string.Empty;

        #endregion
    }

    /// <summary>
    /// The indices of the member tree's node images in the grid's image list, in the order the grid names them.
    /// </summary>
    internal enum NodeImages
    {
        Property,
        FakeProperty,
        Class,
        Interface
    }
}
