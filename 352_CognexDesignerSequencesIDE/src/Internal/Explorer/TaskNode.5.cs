/*
 * Keeps an explorer tree node in step with one Task: it supplies the node's icon, its tooltip text
 * and its default edit action, and it lets the user add new Sequence children. Whenever the
 * Subject is replaced, OnSubjectChanging detaches the handlers from the old subject.
 * OnSubjectChanged then rebuilds the child nodes and attaches PropertyChanged and
 * CollectionChanged handlers to the new subject. After that, collection adds create child nodes,
 * removes delete the matching nodes, and any other collection action rebuilds all children.
 * Changes to the trigger properties refresh Description, and the properties dialog can replace the
 * task's start generator.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Explorer
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Composition;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.Nodes;
    using Cognex.Designer.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.Sequences.Internal;
    using Cognex.Designer.Sequences.IDE.Internal.Windows;
    using Cognex.Designer.Themes;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.Utils;
    using Cognex.Designer.Sequences.IDE.Properties;
    #endregion //Using Directives

    internal class TaskNode : ProjectComponentNode, ICategoryNode
    {
        private readonly ISystemInformation systemInformation;
        private readonly IDocumentManager documentManager;
        /// <summary>
        /// Passed on unchanged to every Sequence created through AddNewItemToParent.
        /// </summary>
        private readonly IEnumerable<ITaskContentVerifier> taskContentVerifiers;

        /// <summary>
        /// Constructor for TaskNode
        /// </summary>
        /// <param name="task">Task that the instance of this class represents.</param>
        /// <param name="documentManager">The document manager instance that enables
        /// associating documents with task nodes.</param>
        /// <param name="modeProvider">Provides the current development environment mode.</param>
        /// <param name="register">Provides access to global tag registers and their variables.</param>
        public TaskNode(Task task, IDocumentManager documentManager, IDevEnvModeProvider modeProvider, IRegister register, ISystemInformation systemInformation, [ImportMany]IEnumerable<ITaskContentVerifier> taskContentVerifiers)
            : base(modeProvider, register)
        {
            this.documentManager = documentManager;
            this.systemInformation = systemInformation;
            this.taskContentVerifiers = taskContentVerifiers;
            // Assigned after the other fields, so everything the node needs for its subject is
            // already in place.
            this.Subject = task;
        }

        /// <summary>
        /// Returns the image to be used for this node in the explorer.
        /// </summary>
        public override System.Windows.Media.ImageSource Icon
        {
            get { return Images.TaskItemIcon; }
        }

        #region Operations

        /// <summary>
        /// Gets the default action name for this node.
        /// </summary>
        public override string DefaultActionName
        {
            get { return Resources.Edit; }
        }

        /// <summary>
        /// Gets a value indicating whether this node can have children.
        /// </summary>
        /// <returns>Default value is true</returns>
        public override bool CanHaveChildren()
        {
            return true;
        }

        /// <summary>
        /// Add a new Sequence item to this node
        /// </summary>
        /// <param name="pathToFolder">deprecated</param>
        public void AddNewItemToParent(string pathToFolder=null)
        {
            // The new sequence shares this node's register, system information and verifiers.
            Sequence sequence = new Sequence(Register, systemInformation, taskContentVerifiers);

            // If the subject is not a container, the new sequence is discarded and no editor
            // opens.
            var container = Subject as IProjectComponentContainer;
            if (container != null)
            {
                container.AddChild(sequence);
                this.documentManager.OpenEditor(sequence);
            }
        }

        public override string Description
        {
            get
            {
                var task = Subject as Task;
                if (task != null)
                {
                    // A provider tooltip takes priority; the formatted trigger summary below is
                    // only the fallback.
                    var nodeType = GetTooltipFromProvider(task);
                    if (nodeType != null)
                        return nodeType;

                    // The format receives four arguments in this order: TriggerEnabled, a line
                    // break, QueueTriggers and TriggerName.
                    return String.Format(CultureInfo.CurrentCulture, Resources.TriggerType31TriggerEnabled01Triggers,
                        task.TriggerEnabled, Environment.NewLine, task.QueueTriggers, task.TriggerName);
                }
                // Any subject that is not a Task has no description.
                return null;
            }
        }

        /// <summary>
        /// Perform the default action on this node.
        /// </summary>
        public override void ExecuteDefaultAction()
        {
            var task = Subject as Task;
            if (task != null)
            {
                this.documentManager.OpenEditor(task);
            }
        }

        #endregion //Operations

        #region Overrides

        /// <summary>
        /// Handlers are detached from the outgoing subject so that it stops driving this node after
        /// being replaced.
        /// </summary>
        protected override void OnSubjectChanging()
        {
            base.OnSubjectChanging();

            INotifyPropertyChanged inpc = Subject as INotifyPropertyChanged;
            if (inpc != null)
            {
                inpc.PropertyChanged -= Subject_PropertyChanged;
            }

            INotifyCollectionChanged incc = Subject as INotifyCollectionChanged;
            if (incc != null)
            {
                incc.CollectionChanged -= Subject_CollectionChanged;
            }
        }
        
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            // Children are rebuilt from the new subject's current components before its change
            // events are attached.
            OnSubjectPropertyChanged();

            INotifyPropertyChanged inpc = Subject as INotifyPropertyChanged;
            if (inpc != null)
            {
                inpc.PropertyChanged += Subject_PropertyChanged;
            }

            INotifyCollectionChanged incc = Subject as INotifyCollectionChanged;
            if (incc != null)
            {
                incc.CollectionChanged += Subject_CollectionChanged;
            }
        }

        protected override void ExecuteOpenProperties()
        {
            var task = Subject as Task;

            // ReferenceEquals tests for null without invoking any overloaded equality operator.
            if (ReferenceEquals(task, null))
            {
                return;
            }
            var vm = new TaskPropertiesWindow(task.TaskStartGenerator);

            // Only an explicit true applies the change; false and null both leave the task
            // untouched.
            bool? result = WindowManager.ShowCenteredDialog(vm);

            if (result != true)
            {
                return;
            }

            // The selected trigger must be a TaskTriggerModel; its generator becomes the task's
            // new start generator.
            var trigger = ((TaskTriggerModel)vm.ViewModel.SelectedTaskTrigger).TriggerGenerator;
             task.TaskStartGenerator = trigger;
        }

        #endregion //Overrides

        #region Event Handlers        
        private void Subject_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    {
                        // Each added item goes through CreateChildNode, so only Sequence items
                        // gain a node.
                        foreach (var current in e.NewItems)
                        {
                            CreateChildNode(current);
                        }
                        break;
                    }
                case NotifyCollectionChangedAction.Remove:
                    {
                        foreach (var current in e.OldItems)
                        {
                            // Nodes are matched by subject reference from this node downward;
                            // removed items without a node are skipped.
                            var node = Find<IBaseNode>(n => n.Subject == current, this);
                            if (node != null)
                                node.Remove();
                        }
                        break;
                    }
                // Reset, Replace and Move are not handled item by item; the whole child list is
                // rebuilt instead.
                default:
                    {
                        OnSubjectPropertyChanged();
                        break;
                    }
            }
        }

        private void OnSubjectPropertyChanged()
        {
            // A snapshot is taken because Remove changes Children while the loop is running.
            var childNodes = Enumerable.ToArray(this.Children);

            for (int i = 0; i < childNodes.Length; i++)
                childNodes[i].Remove();

            var subject = Subject as IProjectComponentContainer;
            // A subject that is not a container yields an empty list, which leaves the node with
            // no children.
            var projectComponents = subject == null ? new IProjectComponent[] {} : Enumerable.ToArray(subject.ChildComponents);

            for(int i = 0; i < projectComponents.Length; i++)
            {            
                var pc = projectComponents[i];
                CreateChildNode(pc);
            }
        }

        private void CreateChildNode(object projectComponent)
        {
            Type type = projectComponent.GetType();
            // The check requires an exact type match, so subclasses of Sequence and all other
            // components get no node.
            if(type == typeof(Sequence))
            {
                this.AddChild(CreateSequenceNode(projectComponent));
            }
        }

        private IBaseNode CreateSequenceNode(object projectComponent)
        {   
            // The cast cannot yield null here, because CreateChildNode has already confirmed the
            // type.
            return new SequenceNode(projectComponent as Sequence, this.documentManager, this.ModeProvider, Register);                
        }

        private void Subject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these three properties feed the fallback description, so no other property
            // change refreshes it.
            this.TryRaiseDescriptionPropertyChanged(e, "TriggerEnabled", "QueueTriggers", "TriggerName");
        }
        #endregion //Event Handlers
    }
}
