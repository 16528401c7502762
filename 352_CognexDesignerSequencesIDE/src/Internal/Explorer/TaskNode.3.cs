/*
 * Explorer tree node for a task: it supplies the icon, the edit action and the tooltip, lets the
 * user add sequences to the task, and mirrors the task's child sequences as SequenceNode children.
 * When the subject is set, OnSubjectChanged rebuilds the children from the container's
 * ChildComponents and then subscribes to property and collection notifications. OnSubjectChanging
 * unsubscribes from the outgoing subject first. Collection adds and removes update single
 * children, any other collection action triggers a full rebuild, and changes to the trigger
 * properties refresh the description.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Themes;
using Cognex.Designer.Utils.Internal;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Internal.Explorer
{
    internal partial class TaskNode : ProjectComponentNode, ICategoryNode
    {
        public override ImageSource Icon
        {
            get
            {
                return AssemblyResourceLoader.GetImage(new Uri(Images.SequenceItem));
            }
        }

        public override string DefaultActionName
        {
            get
            {
                return Resources.Edit;
            }
        }

        public override string Description
        {
            get
            {
                Task task = null;
                string tooltip = default(string);


                // Returns null when the subject is not a Task. Otherwise a tooltip from the
                // provider takes precedence, and the fallback format gets TriggerEnabled, a
                // newline, QueueTriggers and TriggerName as arguments 0 to 3.
                task = (Subject as Task);
                if (task == null)
                {
                    return null;
                }
                tooltip = (string)ExplorerBaseNode.GetTooltipFromProvider(task);
                return ((tooltip != null) ? tooltip : (string)string.Format(Resources.TriggerType31TriggerEnabled01Triggers, task.TriggerEnabled, Environment.NewLine, task.QueueTriggers, task.TriggerName));
            }
        }

        /// <summary>
        /// Returns true regardless of the current child count, including an empty container.
        /// </summary>
        public override bool CanHaveChildren()
        {
            return true;
        }

        public void AddNewItemToParent(string pathToFolder = null)
        {
            Sequence sequence = default(Sequence);
            IProjectComponentContainer container = default(IProjectComponentContainer);


            // The sequence is bound to Register. If the subject is not a container, the sequence
            // is dropped and no editor opens. Its tree node is not created here; it can only come
            // from OnCollectionChanged if the container raises an Add.
            sequence = new Sequence(Register);
            container = (Subject as IProjectComponentContainer);
            if (container != null)
            {
                container.AddChild(sequence);
                documentManager.OpenEditor(sequence, "");
            }
        }

        public override void ExecuteDefaultAction()
        {
            Task task = default(Task);


            task = (Subject as Task);
            if (task != null)
            {
                documentManager.OpenEditor(task, "");
            }
        }

        protected override void OnSubjectChanging()
        {
            INotifyPropertyChanged s = default(INotifyPropertyChanged);
            INotifyCollectionChanged c = default(INotifyCollectionChanged);


            // Handlers are detached from the subject that is still in place, so the old subject's
            // events stop reaching this node after the swap.
            base.OnSubjectChanging();
            s = (Subject as INotifyPropertyChanged);
            if (s != null)
            {
                s.PropertyChanged -= SubjectOnPropertyChanged;
            }
            c = (Subject as INotifyCollectionChanged);
            if (c != null)
            {
                c.CollectionChanged -= OnCollectionChanged;
            }
        }

        protected override void OnSubjectChanged()
        {
            INotifyPropertyChanged s = default(INotifyPropertyChanged);
            INotifyCollectionChanged c = default(INotifyCollectionChanged);


            base.OnSubjectChanged();
            // The rebuild reads ChildComponents directly before subscribing; later additions
            // arrive item by item through OnCollectionChanged.
            RefreshChildren();
            s = (Subject as INotifyPropertyChanged);
            if (s != null)
            {
                s.PropertyChanged += SubjectOnPropertyChanged;
            }
            c = (Subject as INotifyCollectionChanged);
            if (c != null)
            {
                c.CollectionChanged += OnCollectionChanged;
            }
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs changes)
        {
            // Add and Remove are handled per item. Replace, Move and Reset fall back to rebuilding
            // every child, which also covers events whose item lists are empty or null.
            if (changes.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var item in changes.NewItems)
                {
                    CollectionChangeAddItem(item);
                }
            }
            else if (changes.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var item in changes.OldItems)
                {
                    CollectionChangeRemoveItem(item);
                }
            }
            else
            {
                RefreshChildren();
            }
        }


        private void CollectionChangeAddItem(object item)
        {
            IBaseNode parent = default(IBaseNode);


            parent = this;
            // Uses an exact type comparison, so subclasses of Sequence and all other component
            // types get no node.
            if (item.GetType() == typeof(Sequence))
            {
                parent.AddChild(CreateChildNode(item));
            }
        }

        private IBaseNode CreateChildNode(object item)
        {
            return new SequenceNode(item as Sequence, documentManager, ModeProvider, Register);
        }

        private void CollectionChangeRemoveItem(object item)
        {
            IBaseNode node = default(IBaseNode);


            // Matches the node whose Subject is the removed item, using object reference equality
            // and searching from this node. If no node wraps the item, nothing changes.
            node = ExplorerBaseNode.Find<IBaseNode>((IBaseNode n) => n.Subject == item, this);
            if (node != null)
            {
                node.Remove();
            }
        }

        private void RefreshChildren()
        {
            IProjectComponentContainer container = default(IProjectComponentContainer);
            IBaseNode[] children = null;


            // Snapshots the children because Remove alters Children during the loop;
            // ChildComponents is copied for the same reason before nodes are added.
            children = Children.ToArray();
            for (int index = 0; index < children.Length; index = index + 1)
            {
                children[index].Remove();
            }
            container = (Subject as IProjectComponentContainer);
            if (container != null)
            {
                foreach (IProjectComponent child in container.ChildComponents.ToArray())
                {
                    CollectionChangeAddItem(child);
                }
            }
        }

        private void SubjectOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these three properties feed the fallback tooltip text, so only they raise a
            // Description change.
            TryRaiseDescriptionPropertyChanged(e, new string[]
            {
                "TriggerEnabled",
                "TriggerName",
                "QueueTriggers"
            });
        }
    }

}
