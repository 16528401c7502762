/*
 * Shows a task as an explorer tree node whose children are one node per Sequence the task holds.
 * When a new subject is set, the node rebuilds its children and then subscribes to the subject's
 * property and collection notifications. Before the subject is replaced, it unsubscribes from the
 * old one. Collection adds and removes are applied node by node, and any other collection change
 * rebuilds all children. Changes to the trigger settings may refresh the Description tooltip.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Themes;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Explorer
{
    internal class TaskNode : ProjectComponentNode, ICategoryNode
    {
        public override ImageSource Icon
        {
            get { return AssemblyResourceLoader.GetImage(new Uri(Images.SequenceItem)); }
        }

        public override string DefaultActionName
        {
            get { return Resources.Edit; }
        }

        public override string Description
        {
            get
            {
                // Returns null when the subject is not a Task. Text from a tooltip provider takes
                // precedence over the built-in trigger summary.
                var task = Subject as Task;

                if (task == null)
                {
                    return null;
                }

                string description = ExplorerBaseNode.GetTooltipFromProvider(task);

                if (description != null)
                {
                    return description;
                }

                // The format string receives TriggerEnabled, a newline, QueueTriggers and
                // TriggerName as arguments 0 to 3, in that order.
                return string.Format(Resources.TriggerType31TriggerEnabled01Triggers, task.TriggerEnabled, Environment.NewLine, task.QueueTriggers, task.TriggerName);
            }
        }

        public override bool CanHaveChildren()
        {
            return true;
        }

        /// <summary>
        /// pathToFolder is not used. If the subject is not a container, the new sequence is neither
        /// added nor opened. Its child node appears only through the container's collection
        /// notification, not from this method.
        /// </summary>
        public void AddNewItemToParent(string pathToFolder = null)
        {
            var newSequence = new Sequence(Register);

            var container = Subject as IProjectComponentContainer;

            if (container != null)
            {
                container.AddChild(newSequence);

                xDocumentManager.OpenEditor(newSequence);
            }
        }

        public override void ExecuteDefaultAction()
        {
            var task = Subject as Task;

            if (task != null)
            {
                xDocumentManager.OpenEditor(task);
            }
        }

        protected override void OnSubjectChanging()
        {
            // Subject still holds the outgoing object here, so the handlers are detached from the
            // subject being replaced.
            base.OnSubjectChanging();

            var subject = Subject as INotifyPropertyChanged;

            if (subject != null)
            {
                subject.PropertyChanged -= SubjectOnPropertyChanged;
            }

            var newSequences = Subject as INotifyCollectionChanged;

            if (newSequences != null)
            {
                newSequences.CollectionChanged -= NewSequencesCollectionChanged;
            }
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            // Children are rebuilt before subscribing, so the initial population does not depend
            // on any notification.
            RecreateChildren();

            var subject = Subject as INotifyPropertyChanged;

            if (subject != null)
            {
                subject.PropertyChanged += SubjectOnPropertyChanged;
            }

            var newSequences = Subject as INotifyCollectionChanged;

            if (newSequences != null)
            {
                newSequences.CollectionChanged += NewSequencesCollectionChanged;
            }
        }

        void NewSequencesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are applied per item; Replace, Move and Reset fall through to a
            // full rebuild.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (object item in e.NewItems)
                {
                    AddItem(item);
                }

                return;
            }

            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (object item in e.OldItems)
                {
                    RemoveItem(item);
                }

                return;
            }

            RecreateChildren();
        }

        void RemoveItem(object item)
        {
            // The search starts at this node and matches by reference, comparing each node's
            // Subject with the removed item.
            IBaseNode result = ExplorerBaseNode.Find<IBaseNode>(n => n.Subject == item, this);

            if (result != null)
            {
                result.Remove();
            }
        }

        void AddItem(object sender)
        {
            IBaseNode parent = this;

            // This is an exact type check, so subclasses of Sequence and any other child component
            // get no node.
            if (sender.GetType() == typeof(Sequence))
            {
                parent.AddChild(CreateNodeFromItem(sender));
            }
        }

        IBaseNode CreateNodeFromItem(object item)
        {
            // This is only reached from AddItem with an exact Sequence, so the cast does not yield
            // null there.
            var sequence = item as Sequence;
            return new SequenceNode(sequence, xDocumentManager, ModeProvider, Register);
        }

        void RecreateChildren()
        {
            // Children are copied to an array first, so removing them does not change the
            // collection being enumerated.
            foreach (IBaseNode child in Children.ToArray())
            {
                child.Remove();
            }

            var container = Subject as IProjectComponentContainer;

            if (container != null)
            {
                // A snapshot of the child components is iterated. Each one passes through AddItem,
                // so non-Sequence components are skipped here too.
                foreach (IProjectComponent childComponent in container.ChildComponents.ToArray())
                {
                    AddItem(childComponent);
                }
            }
        }

        void SubjectOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the three trigger properties shown in Description are passed, so other property
            // changes leave the tooltip untouched.
            TryRaiseDescriptionPropertyChanged(e, Common.PropertyName.TriggerEnabled, Common.PropertyName.TriggerName, Common.PropertyName.QueueTriggers);
        }
    }
}
