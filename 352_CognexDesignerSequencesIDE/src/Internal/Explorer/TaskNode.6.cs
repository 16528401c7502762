using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Themes;

namespace Cognex.Designer.Sequences.IDE.Internal.Explorer
{
    /// <summary>
    /// This class represents item node in Project Explorer that references sequence from the solution.
    /// </summary>
    internal partial class TaskNode : ProjectComponentNode, ICategoryNode
    {
        /// <summary>
        /// Gets the icon.
        /// </summary>
        /// <value>
        /// The icon.
        /// </value>
        public override ImageSource Icon
        {
            get { return AssemblyResourceLoader.GetImage(new Uri(Images.SequenceItem)); }
        }

        /// <summary>
        /// Gets the name of the default action.
        /// </summary>
        /// <value>
        /// The name of the default action.
        /// </value>
        public override string DefaultActionName
        {
            get { return Resources.Edit; }
        }

        /// <summary>
        /// 	<para>Gets the description for the node.</para>
        /// </summary>
        /// <value>
        /// 	<para>The description of the node.</para>
        /// </value>
        public override string Description
        {
            get
            {
                // A subject that is not a Task gives no description.
                Task task = Subject as Task;
                if (task == null)
                {
                    return null;
                }

                // A tooltip from the provider takes precedence; the formatted trigger summary is
                // used only when it returns null.
                string tooltip = GetTooltipFromProvider(task);
                if (tooltip != null)
                {
                    return tooltip;
                }

                // Argument order follows the format string's placeholders: index 0 is
                // TriggerEnabled, 1 is the line break, 2 is QueueTriggers, 3 is TriggerName.
                return string.Format(
                    Resources.TriggerType31TriggerEnabled01Triggers,
                    task.TriggerEnabled,
                    Environment.NewLine,
                    task.QueueTriggers,
                    task.TriggerName);
            }
        }

        /// <summary>
        /// Determines whether this instance can have children.
        /// </summary>
        /// <returns>
        /// Indicates whether or not this instance can have children.
        /// </returns>
        public override bool CanHaveChildren()
        {
            return true;
        }

        /// <summary>
        /// Adds a new sequence to the task and opens it in an editor.
        /// </summary>
        public void AddNewItemToParent(string pathToFolder = null)
        {
            Sequence seq = new Sequence(Register);
            // If the subject is not a container, the new sequence is neither added nor opened.
            IProjectComponentContainer container = Subject as IProjectComponentContainer;
            if (container != null)
            {
                // Adding the child raises CollectionChanged, which is expected to create the child
                // node through OnSubjectCollectionChanged.
                container.AddChild(seq);
                documentManager.OpenEditor(seq, string.Empty);
            }
        }

        /// <summary>
        /// Executes the default action for this node.
        /// In case of Sequence/Task node, default action will open an editor window
        /// containing the task appended to the Subject property. 
        /// </summary>
        public override void ExecuteDefaultAction()
        {
            // If the subject is not a Task, the default action does nothing.
            Task task = Subject as Task;
            if (task != null)
            {
                documentManager.OpenEditor(task, string.Empty);
            }
        }

        /// <summary>
        /// Unsubscribes handlers for the Subject.
        /// </summary>
        protected override void OnSubjectChanging()
        {
            // Handlers are detached from the outgoing subject here so it no longer updates this
            // node after the subject is replaced.
            INotifyPropertyChanged subject = Subject as INotifyPropertyChanged;
            if (subject != null)
            {
                subject.PropertyChanged -= OnSubjectPropertyChanged;
            }

            INotifyCollectionChanged actions = Subject as INotifyCollectionChanged;
            if (actions != null)
            {
                actions.CollectionChanged -= OnSubjectCollectionChanged;
            }
        }

        /// <summary>
        /// Subscribes handlers for the Subject.
        /// </summary>
        protected override void OnSubjectChanged()
        {
            // Children are rebuilt before the handlers are attached.
            UpdateActionChildren();

            INotifyPropertyChanged subject = Subject as INotifyPropertyChanged;
            if (subject != null)
            {
                subject.PropertyChanged += OnSubjectPropertyChanged;
            }

            INotifyCollectionChanged actions = Subject as INotifyCollectionChanged;
            if (actions != null)
            {
                actions.CollectionChanged += OnSubjectCollectionChanged;
            }
        }

        /// <summary>
        /// Remove drops only the matching child nodes and Add appends new ones; any other change
        /// (Reset, Replace, Move) rebuilds the whole child list from the container.
        /// </summary>
        private void OnSubjectCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyCollectionChangedAction action = e.Action;
            if (action == NotifyCollectionChangedAction.Remove)
            {
                foreach (object item in e.OldItems)
                {
                    RemoveNode(item);
                }

                return;
            }
            else if (action != NotifyCollectionChangedAction.Add)
            {
                UpdateActionChildren();
                return;
            }

            foreach (var item in e.NewItems)
            {
                AddNode(item);
            }
        }

        private void AddNode(object item)
        {
            // Exact type match, so components of any other type, including types derived from
            // Sequence, never get a child node.
            if (item.GetType() != typeof(Sequence))
            {
                return;
            }

            ((IBaseNode)this).AddChild(CreateSequenceNode(item));
        }

        private IBaseNode CreateSequenceNode(object item)
        {
            return new SequenceNode(item as Sequence, documentManager, ModeProvider, Register);
        }

        private void RemoveNode(object item)
        {
            // Only the first node whose Subject is the removed item is matched; if none is found,
            // nothing happens.
            IBaseNode childToRemove = ExplorerBaseNode.Find<IBaseNode>(child => child.Subject == item, this);

            if (childToRemove != null)
            {
                childToRemove.Remove();
            }
        }

        private void UpdateActionChildren()
        {
            // Remove all nodes.
            IBaseNode[] allChildren = Children.ToArray();
            // Children is copied to an array first because removing a node changes the collection
            // being walked.
            for (int i = 0; i < allChildren.Length; i++)
            {
                allChildren[i].Remove();
            }

            // Add new nodes.
            IProjectComponentContainer container = Subject as IProjectComponentContainer;
            if (container != null)
            {
                // ChildComponents is also copied to an array before nodes are added for each
                // entry.
                foreach (var component in container.ChildComponents.ToArray())
                {
                    AddNode(component);
                }
            }
        }

        private void OnSubjectPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these four property names raise a change of Description, so the tooltip
            // refreshes when trigger settings change.
            TryRaiseDescriptionPropertyChanged(e, "TriggerType", "TriggerEnabled", "QueueTriggers", "TriggerName");
        }
    }
}
