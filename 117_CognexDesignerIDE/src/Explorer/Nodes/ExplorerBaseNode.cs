/*
 * Provides shared behaviour for explorer tree nodes: deciding whether dragged nodes may be dropped
 * here and then either importing them as a template or moving them, creating uniquely named
 * folders, searching the tree, and validating renames against the register. The constructor builds
 * the default-action command and subscribes the node to its own PropertyChanged. Through that
 * subscription, a FolderName change writes the node's folder path back into its subject, and a
 * Text change asks the parent to reorder this child. Subclasses declare which node types they
 * accept through AddCompatibleType and RemoveCompatibleType, and move checks read that list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.Internal;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using Cognex.Designer.IDE.Internal.Templating;

namespace Cognex.Designer.IDE.Explorer.Nodes
{
    public abstract class ExplorerBaseNode : BaseNode
    {
        // Handle names join a parent's name and a short name with a dot (Handle.GetFullName).
        private const string HandleSeparator = ".";
        /// <summary>
        /// Node types this node accepts on a move drop or as folders. Entries can repeat because
        /// AddCompatibleType does not check for them, so GetCompatibleTypes removes duplicates
        /// before use.
        /// </summary>
        private readonly List<Type> m_compatibleTypes = new List<Type>();
        private IDevEnvModeProvider m_modeProvider;
        private IRegister m_register;

        protected ExplorerBaseNode(IDevEnvModeProvider modeProvider, IRegister register)
        {
            ModeProvider = modeProvider;
            Register = register;

            // The command ignores its parameter and runs ExecuteDefaultAction, enabled only while
            // CanExecuteDefaultAction is true.
            _executeDefault = new RelayCommand(ExecuteDefaultFn, CanExecuteDefaultFn);

            // Listening to its own notifications keeps the subject's DisplayFolder and the
            // parent's ordering in step with this node.
            PropertyChanged += ExplorerBaseNode_PropertyChanged;
        }

        #region Properties

        public IDevEnvModeProvider ModeProvider
        {
            get => m_modeProvider;
            private set => m_modeProvider = value;
        }

        public IRegister Register
        {
            get => m_register;
            private set => m_register = value;
        }

        #endregion

        public override void AddChild(IBaseNode node)
        {
            base.AddChild(node);
            // Expanding the node makes the newly added child visible straight away.
            IsExpanded = true;
        }

        /// <summary>
        /// By default the default action is enabled only in Program mode.
        /// </summary>
        public virtual bool CanExecuteDefaultAction => ModeProvider.Mode == DevEnvMode.Program;

        /// <summary>
        /// This is evaluated on every read and also updates RenameErrorMessage as a side effect.
        /// </summary>
        public override bool IsRenameValid => GetIsRenameValid();

        /// <summary>
        /// Both the base check and the "DragDropNode" data format are required; a template import
        /// is tried before a plain move.
        /// </summary>
        public override bool CanDrop(DragEventArgs e)
        {
            if (base.CanDrop(e))
            {
                if (!e.Data.GetDataPresent("DragDropNode"))
                    return false;

                var list = DropDataFormat.GetBaseNodeList(e.Data);

                if (CheckNodesForTemplate(list))
                    return true;

                return CheckNodesForMove(list);
            }

            return false;
        }

        public override void Drop(DragEventArgs e)
        {
            // The template test is repeated here so that Drop picks the same branch CanDrop
            // accepted.
            var list = DropDataFormat.GetBaseNodeList(e.Data);

            if (CheckNodesForTemplate(list))
                PerformTemplateImport(list);
            else
                PerformNodesMove(list);

            e.Handled = true;
        }

        public virtual bool CanCreateFolder()
        {
            return IsEnabled && m_compatibleTypes.Contains(typeof(ExplorerFolderNode));
        }

        public virtual void CreateNewFolder()
        {
            var baseTitle = Strings.New_Folder;

            // check for collision, if so, number next one
            var items = (from c in Children orderby c.Text select c).Where(c => c.Text.StartsWith(Strings.New_Folder));
            int index = 1;
            while (items.Any(item => item.Text.Equals(baseTitle, StringComparison.OrdinalIgnoreCase)))
            {
                baseTitle = $"{Strings.New_Folder}{index}";
                index++;
            }

            // The folder shares this node's mode provider and register; AddChild also expands this
            // node.
            var newFolder = new ExplorerFolderNode(baseTitle, ModeProvider, Register);
            AddChild(newFolder);
        }

        #region Visitor Methods

        /// <exclude />
        public static T FindChildBy<T>(string displayText, ref ObservableCollection<IBaseNode> childList) where T : IBaseNode
        {
            T node = default(T);

            // The search is depth-first: folders are never matched themselves, only searched.
            // Every non-folder child must be a T because it is cast directly.
            foreach (var child in childList)
            {
                if (child is ExplorerFolderNode)
                {
                    ObservableCollection<IBaseNode> tmpList = child.Children;
                    node = FindChildBy<T>(displayText, ref tmpList);
                    // The list was passed by ref, so it is written back to the folder's Children.
                    child.Children = tmpList;
                    if (node != null)
                        break;
                    continue;
                }

                var newNode = (T)child;
                if (newNode.Text.Equals(displayText, StringComparison.OrdinalIgnoreCase))
                    return newNode;
            }

            return node;
        }

        /// <exclude />
        public static T Find<T>(Func<T, bool> matchCondition, IBaseNode baseNode)
            where T : class, IBaseNode
        {
            // The search is pre-order: the node itself is tested before its descendants, and it
            // returns null when nothing matches.
            if (baseNode is T TBaseNode)
            {
                if (matchCondition(TBaseNode))
                    return TBaseNode;
            }

            foreach (IBaseNode n in baseNode.Children)
            {
                T matchingChild = Find(matchCondition, n);
                if (matchingChild != null)
                    return matchingChild;
            }
            return null;
        }

        /// <exclude />
        public static T FindChildBy<T, TC>(int ptr, ObservableCollection<IBaseNode> childList)
            where T : class, IBaseNode
            where TC : class, IApplicationComponent
        {
            T node = default(T);

            // This works like the text search, but it matches on the Ptr of the subject's handle;
            // children whose subject is null are skipped.
            foreach (var child in childList)
            {
                if (child is ExplorerFolderNode)
                {
                    node = FindChildBy<T, TC>(ptr, child.Children);
                    if (node != null)
                        break;
                    continue;
                }

                var newNode = (T)child;
                var subject = (TC)newNode.Subject;
                if (subject?.Handle.Ptr == ptr)
                    return newNode;
            }

            return node;
        }

        #endregion Visitor Methods

        public void InvokePathChangedEvent()
        {
            // Raising a change for Parent makes bindings that show this node's location refresh.
            OnPropertyChanged(() => Parent);
        }

        public virtual List<Type> GetCompatibleTypes()
        {
            return m_compatibleTypes.Distinct().ToList();
        }

        protected static string GetTooltipFromProvider(object obj)
        {
            // Builds ITooltipProvider<T> for the runtime type of obj, so obj must not be null; the
            // result is null when no provider is registered.
            var tooltipProviderInterface = typeof(ITooltipProvider<>).MakeGenericType(obj.GetType());
            var instance = Locator.Current.GetInstanceOrDefault(tooltipProviderInterface) as ITooltipProvider;

            return instance?.GetTooltip(obj);
        }

        protected virtual bool GetIsRenameValid()
        {
            // Subjects that are not components, or have no handle, are always valid to rename.
            // Otherwise ObjectRegister checks RenameTempText against the register and supplies the
            // error text.
            var subjectComponent = Subject as IApplicationComponent;

            if (subjectComponent?.Handle != null)
            {
                string errorMessage = null;
                var isValid = ObjectRegister.IsRenameValid(Register, (Handle)subjectComponent.Handle, RenameTempText, ref errorMessage);
                RenameErrorMessage = errorMessage;
                return isValid;
            }

            return true;
        }

        protected string GetNewFullPath(string newName)
        {
            if (Subject is IApplicationComponent subjectComponent)
            {
                // For example, with a parent handle named "Root" and newName "Tool1", the result
                // is "Root.Tool1"; a handle without a parent gets newName unchanged.
                if (subjectComponent.Handle.Parent != null)
                    return $"{((Handle)subjectComponent.Handle).Parent.Name}{HandleSeparator}{newName}";
            }

            return newName;
        }

        protected void TryRaiseDescriptionPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e, params string[] propertyNames)
        {
            // This notifies both description properties whenever e names any of the listed
            // properties.
            if (propertyNames.Any(p => p.Equals(e.PropertyName)))
            {
                OnPropertyChanged("Description");
                OnPropertyChanged("TypeDescription");
            }
        }

        private void ExplorerBaseNode_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "FolderName")
            {
                if (Subject is IDisplayFolder dispFolder)
                {
                    // The folder path is measured from the nearest CategoryNode ancestor; with
                    // none, nothing is written.
                    var category = FindAncestor((n) => TypeHelper.IsSubType(n.GetType(), typeof(CategoryNode))) as CategoryNode;
                    if (category == null)
                        return;

                    string folderPath = category.GetPathToNode(this);
                    // The last Text.Length characters (this node's own name) are removed to leave
                    // only the folder part, but only when the path is longer than the name.
                    if (Text.Length < folderPath.Length)
                        folderPath = folderPath.Remove(folderPath.Length - Text.Length);

                    dispFolder.DisplayFolder = folderPath;
                }
            }
            else if (e.PropertyName == "Text")
            {
                // Renaming can change the sort position, so the parent reorders this child.
                if (Parent is BaseNode parent)
                    parent.ReOrderChild(this);
            }
        }

        #region Template Helper Methods

        /// <exclude />
        protected void AddCompatibleType(Type type)
        {
            m_compatibleTypes.Add(type);
        }

        /// <exclude />
        protected void RemoveCompatibleType(Type type)
        {
            // Only the first matching entry is removed if duplicates were added.
            if (m_compatibleTypes.Contains(type))
                m_compatibleTypes.Remove(type);
        }
        #endregion

        /// <exclude />
        private bool CheckNodesForMove(List<IBaseNode> nodeList)
        {
            // Every dragged node and all its descendants count, so a folder is only accepted if
            // everything inside it is accepted too.
            var list = nodeList.SelectMany(a => GetTypesForNode(a)).Distinct().ToList();

            if (!VerifyTypeList(list))
                return false;

            // A move is refused when a dragged node's name matches an existing child, ignoring
            // case.
            if (nodeList.Any(n => HasNodeWithMatchingName(n)))
                return false;

            return true;
        }

        /// <exclude />
        private IEnumerable<Type> GetTypesForNode(IBaseNode node)
        {
            var types = new List<Type>();

            // This node's own type comes first, followed by the types of its whole subtree.
            types.Add(node.GetType());

            // Recursive call
            foreach (var child in node.Children)
                types.AddRange(GetTypesForNode(child));

            return types;
        }

        /// <exclude />
        private bool VerifyTypeList(IEnumerable<Type> typeList)
        {
            var compatibleTypes = GetCompatibleTypes();

            // A type passes when it equals a compatible type or derives from one.
            if (typeList.Any(t => !compatibleTypes.Any(c => c == t || t.IsSubclassOf(c))))
                return false;

            return true;
        }

        /// <exclude />
        protected void PerformNodesMove(List<IBaseNode> nodeList)
        {
            // Move the nodes from the list to this node
            for (int i = 0; i < nodeList.Count; ++i)
            {
                var item = nodeList[i];

                // Moving stops at the first root node; nodes before it in the list have already
                // been moved.
                if (item.IsRoot)
                    break;

                item.MoveTo(this);
            }
        }

        protected bool CheckNodesForTemplate(List<IBaseNode> nodeList)
        {
            var container = Subject as IProjectComponentContainer;
            if (container == null)
                return false;

            // Only a subject that is a project component container can take a template import, and
            // only when TemplateUtils reports some drag effect.
            return TemplateUtils.GetDragEffect(nodeList, container) != DragDropEffects.None;
        }

        protected void PerformTemplateImport(IEnumerable<IBaseNode> nodes)
        {
            // The cast assumes CheckNodesForTemplate has already confirmed the subject is a
            // container.
            TemplateUtils.DefaultNodeImport((IProjectComponentContainer)Subject, nodes);
        }

        /// <exclude />
        private bool HasNodeWithMatchingName(IBaseNode node)
        {
            return Children.Any(c => c.Text.Equals(node.Text, StringComparison.OrdinalIgnoreCase));
        }

        /// <exclude />
        protected ExplorerBaseNode GetNonFolderAncestor()
        {
            IBaseNode node = Parent;

            // Folders are skipped upward; the result is null if the first non-folder ancestor is
            // missing or is not an ExplorerBaseNode.
            while (node is ExplorerFolderNode)
                node = node.Parent;

            return node as ExplorerBaseNode;
        }

        /// <summary>
        /// Command adapters that ignore the command parameter.
        /// </summary>
        private void ExecuteDefaultFn(object obj)
        {
            ExecuteDefaultAction();
        }

        private bool CanExecuteDefaultFn(object obj)
        {
            return CanExecuteDefaultAction;
        }
    }
}
