/*
 * Shows a task as an explorer tree node and keeps the node's children in step with the task's
 * Sequence components. When the subject is set, the node rebuilds its children and subscribes to
 * the subject's collection and property events; before the subject is replaced, it unsubscribes.
 * Collection adds and removes update single child nodes, and any other change rebuilds them all.
 * The document manager opens editors for the task and for new sequences, and blocks dropped on the
 * node are recorded with the telemetry service.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Controls;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Themes;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Explorer
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    // Explorer node to display task.
    internal class TaskNode : ProjectComponentNode, ICategoryNode
    {
        /// <summary>
        /// Used to open editors for the task and for sequences created from this node.
        /// </summary>
        private readonly IDocumentManager _documentManager;
        private readonly ISystemInformation _systemInformation;
        /// <summary>
        /// Passed unchanged to each Sequence that AddNewItemToParent creates.
        /// </summary>
        private readonly IEnumerable<ITaskContentVerifier> _taskContentVerifiers;
        /// <summary>
        /// Shared with child SequenceNodes and used for block-added events on drop.
        /// </summary>
        private readonly ITelemetryService _telemetryService;

        public TaskNode(Task task, IDocumentManager documentManager, IDevEnvModeProvider modeProvider,
            IRegister register, ISystemInformation systemInformation, ITelemetryService telemetry,
            [ImportMany] IEnumerable<ITaskContentVerifier> taskContentVerifiers)
            : base(modeProvider, register)
        {
            _documentManager = documentManager;
            _systemInformation = systemInformation;
            _taskContentVerifiers = taskContentVerifiers;
            _telemetryService = telemetry;
            // Assigned after the services, so they are already set for any child building that the
            // new subject starts.
            Subject = task;
        }

        public override string DefaultActionName => Resources.Edit;

        #region TooltipProvider

        public override string Description
        {
            get
            {
                var task = Subject as Task;
                if (task == null)
                {
                    return null;
                }

                // A tooltip from a provider takes priority; the trigger summary is only formatted
                // when that returns null.
                var desc = GetTooltipFromProvider(task);
                return desc ?? string.Format(
                           Resources.TriggerType31TriggerEnabled01Triggers,
                           task.TriggerEnabled,
                           Environment.NewLine,
                           task.QueueTriggers,
                           task.TriggerName);
            }
        }

        #endregion

        public override ImageSource Icon => Images.TaskItemIcon;

        // Adds a new item to the parent.
        public void AddNewItemToParent(string pathToFolder = null)
        {
            // If the subject turns out not to be a container, this new sequence is dropped and no
            // editor opens.
            var newSequence = new Sequence(Register, _systemInformation, _taskContentVerifiers);
            var parent = Subject as IProjectComponentContainer;
            if (parent == null)
            {
                return;
            }

            // If the subject raises CollectionChanged for this addition, the Add branch below
            // creates the sequence's node.
            parent.AddChild(newSequence);
            _documentManager.OpenEditor(newSequence);
        }

        // Determines if the given drag event can be dropped.
        public override bool CanDrop(DragEventArgs e)
        {
            if (!IsEnabled)
            {
                return false;
            }

            // A disabled node refuses every drop; otherwise simple blocks are accepted before the
            // base rules are checked.
            return DragDropManager.GetSimpleBlocksFromDragEvent(e).Any() || base.CanDrop(e);
        }

        // Determines if this node can have children.
        public override bool CanHaveChildren()
        {
            return true;
        }

        // Drops the blocks from drag event.
        public override void Drop(DragEventArgs e)
        {
            // The blocks are put into an array so the drag data is read only once and the array
            // can be both tested and passed on.
            var blocks = DragDropManager.GetSimpleBlocksFromDragEvent(e).ToArray();
            if (!blocks.Any())
            {
                // Drops without simple blocks are left to the base node's handling.
                base.Drop(e);
                return;
            }

            // One telemetry event is sent for each block returned, carrying the block's runtime
            // type name.
            foreach (var block in DragDropManager.AddSimpleBlock((Sequence)Subject, blocks))
            {
                _telemetryService.Track(TelemetryEvents.Opc.BlockAdded,
                    new Dictionary<string, string>
                        {{"BlockType", block.GetType().Name}, {"Location", "Task"}});
            }

            // Marks the routed drag event handled so elements further up do not process the same
            // drop.
            e.Handled = true;
        }

        // Executes the default action.
        public override void ExecuteDefaultAction()
        {
            var task = Subject as Task;
            if (task == null)
            {
                return;
            }

            // Subjects that are not a Task fall through the check above and open nothing.
            _documentManager.OpenEditor(task);
        }

        // Executes the open properties.
        protected override void ExecuteOpenProperties()
        {
            var task = Subject as Task;
            if (task == null)
            {
                return;
            }

            var window = new TaskPropertiesWindow(task.TaskStartGenerator);
            var result = WindowManager.ShowCenteredDialog(window);
            // ShowCenteredDialog gives a nullable result, so false or null both leave the task's
            // trigger unchanged.
            if (result == true)
            {
                task.TaskStartGenerator = window.ViewModel.SelectedTaskTrigger.TriggerGenerator;
            }
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            // Children are rebuilt before the subscriptions, so the event handlers only see
            // changes made after the rebuild.
            UpdateChildren();

            var collection = Subject as INotifyCollectionChanged;
            if (collection != null)
            {
                collection.CollectionChanged += OnSubjectCollectionChanged;
            }

            var notifyPropChanged = Subject as INotifyPropertyChanged;
            if (notifyPropChanged != null)
            {
                notifyPropChanged.PropertyChanged += OnSubjectPropertyChanged;
            }
        }

        protected override void OnSubjectChanging()
        {
            // Unsubscribes from the outgoing subject, matching OnSubjectChanged, so events from a
            // replaced task no longer change this node.
            base.OnSubjectChanging();

            var oldCollection = Subject as INotifyCollectionChanged;
            if (oldCollection != null)
            {
                oldCollection.CollectionChanged -= OnSubjectCollectionChanged;
            }

            var oldPropChanged = Subject as INotifyPropertyChanged;
            if (oldPropChanged != null)
            {
                oldPropChanged.PropertyChanged -= OnSubjectPropertyChanged;
            }
        }

        private void AddItem(object item)
        {
            // Uses an exact type match, so other component types and types derived from Sequence
            // get no node.
            if (item.GetType() == typeof(Sequence))
            {
                AddChild(GetSequenceNode(item));
            }
        }

        // Occurs when [subject collection changed].
        private void OnSubjectCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Each new item goes through AddItem, so only Sequence items produce nodes.
                    foreach (var item in e.NewItems)
                    {
                        AddItem(item);
                    }
                    break;

                case NotifyCollectionChangedAction.Remove:
                    foreach (var item in e.OldItems)
                    {
                        // Items with no matching node are ignored by RemoveChild.
                        RemoveChild(item);
                    }
                    break;

                // Replace, Move and Reset actions carry no simple add or remove list, so the whole
                // child list is rebuilt.
                default:
                    UpdateChildren();
                    break;
            }
        }

        // Creates a sequence node for the given sequence.
        private IBaseNode GetSequenceNode(object item)
        {
            return new SequenceNode(item as Sequence, _documentManager, ModeProvider, Register, _telemetryService);
        }

        // Updates the children.
        private void UpdateChildren()
        {
            var project = Subject as IProjectComponentContainer;

            // Remove obsolete nodes.
            var childNodes = Children.ToArray();
            for (var i = 0; i < childNodes.Length; i++)
            {
                childNodes[i].Remove();
            }

            // Add new nodes.
            if (project == null)
            {
                return;
            }

            // Children are added in the container's ChildComponents order, which fixes their order
            // in the tree.
            var projectComponents = project.ChildComponents.ToArray();
            for (var i = 0; i < projectComponents.Length; i++)
            {
                var child = projectComponents[i];
                AddItem(child);
            }
        }

        // Removes the node whose subject is the given child.
        private void RemoveChild(object child)
        {
            // Nodes are matched by reference equality on Subject, so the node for this exact
            // object instance is removed.
            var nodeToRemove = Find<IBaseNode>(n => n.Subject == child, this);
            if (nodeToRemove == null)
            {
                return;
            }

            nodeToRemove.Remove();
        }

        private void OnSubjectPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to any listed property make the node report a new Description, so the
            // tooltip can show current trigger values.
            TryRaiseDescriptionPropertyChanged(e, "Description", "TooltipProvider", "TriggerType",
                "TriggerEnabled", "QueueTriggers", "TriggerName");
        }
    }
}
