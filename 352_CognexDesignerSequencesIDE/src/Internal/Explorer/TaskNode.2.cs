/*
 * Shows a sequencer task as a node in the project explorer and keeps its child nodes in step with
 * the task's child components, with one node per exact Sequence child. When the subject is
 * replaced, handlers are detached from the old subject, the children are rebuilt, and handlers are
 * attached to the new one. Collection events then add or remove single nodes, and property events
 * refresh the tooltip text. The default action opens the task in an editor, and adding a new item
 * creates a Sequence and opens it as well.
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
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Explorer
{
	internal partial class TaskNode : ProjectComponentNode, ICategoryNode
	{
		public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Sequences;component/resources/embedded/general/taskcategory24.png", UriKind.Relative));

		public override string DefaultActionName => Properties.Resources.Edit;

		public override string Description
		{
			get
			{
				if (base.Subject is Cognex.Designer.Sequences.Internal.Task subject)
				{
					// A tooltip from a provider takes precedence over the built-in trigger
					// summary.
					string tooltipFromProvider = ExplorerBaseNode.GetTooltipFromProvider(subject);
					if (tooltipFromProvider != null)
					{
						return tooltipFromProvider;
					}
					// The format receives TriggerEnabled, a line break, QueueTriggers and
					// TriggerName as arguments 0 to 3.
					return string.Format(Properties.Resources.TriggerType31TriggerEnabled01Triggers, subject.TriggerEnabled, Environment.NewLine, subject.QueueTriggers, subject.TriggerName);
				}
				return null;
			}
		}

		public override bool CanHaveChildren()
		{
			return true;
		}

		/// <summary>
		/// The Sequence is built before the container check, so for a subject that is not a
		/// container it is dropped and no editor opens.
		/// </summary>
		public void AddNewItemToParent(string pathToFolder = null)
		{
			IProjectComponentContainer projectComponentContainer = base.Subject as IProjectComponentContainer;
			Cognex.Designer.Sequences.Internal.Sequence sequence = new Cognex.Designer.Sequences.Internal.Sequence(base.Register);
			if (projectComponentContainer != null)
			{
				projectComponentContainer.AddChild(sequence);
				documentManager.OpenEditor(sequence, "");
			}
		}

		public override void ExecuteDefaultAction()
		{
			Cognex.Designer.Sequences.Internal.Task task = base.Subject as Cognex.Designer.Sequences.Internal.Task;
			if (task != null)
			{
				documentManager.OpenEditor(task, "");
			}
		}

		protected override void OnSubjectChanging()
		{
			// Detaching from the outgoing subject keeps its later events from altering this node
			// once a new subject is in place.
			base.OnSubjectChanging();
			INotifyPropertyChanged notifyPropertyChanged = base.Subject as INotifyPropertyChanged;
			if (notifyPropertyChanged != null)
			{
				notifyPropertyChanged.PropertyChanged -= Subject_PropertyChanged;
			}
			INotifyCollectionChanged notifyCollectionChanged = base.Subject as INotifyCollectionChanged;
			if (notifyCollectionChanged != null)
			{
				notifyCollectionChanged.CollectionChanged -= collectionChanged;
			}
		}

		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();
			// Children are rebuilt before the handlers are attached, so the first collection event
			// applies to an already populated node.
			Update();
			INotifyPropertyChanged notifyPropertyChanged = base.Subject as INotifyPropertyChanged;
			if (notifyPropertyChanged != null)
			{
				notifyPropertyChanged.PropertyChanged += Subject_PropertyChanged;
			}
			INotifyCollectionChanged notifyCollectionChanged = base.Subject as INotifyCollectionChanged;
			if (notifyCollectionChanged != null)
			{
				notifyCollectionChanged.CollectionChanged += collectionChanged;
			}
		}

		/// <summary>
		/// Add and Remove are applied item by item; Reset, Replace and Move fall through to a full
		/// rebuild.
		/// </summary>
		private void collectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.Action == NotifyCollectionChangedAction.Add)
			{
				foreach (object newItem in e.NewItems)
				{
					AddSequence(newItem);
				}
				return;
			}
			if (e.Action == NotifyCollectionChangedAction.Remove)
			{
				foreach (object oldItem in e.OldItems)
				{
					RemoveNodeForSubject(oldItem);
				}
				return;
			}
			Update();
		}

		private void AddSequence(object item)
		{
			IBaseNode baseNode = this;
			// An exact type match is required, so subclasses of Sequence and other component kinds
			// get no node.
			if (item.GetType() == typeof(Cognex.Designer.Sequences.Internal.Sequence))
			{
				baseNode.AddChild(CreateSequenceNode(item));
			}
		}

		private IBaseNode CreateSequenceNode(object item)
		{
			return new SequenceNode(item as Cognex.Designer.Sequences.Internal.Sequence, documentManager, base.ModeProvider, base.Register);
		}

		private void RemoveNodeForSubject(object item)
		{
			// Nodes are matched by reference equality of Subject; if nothing matches, the removal
			// is ignored.
			IBaseNode iBaseNode = ExplorerBaseNode.Find<IBaseNode>((IBaseNode n) => n.Subject == item, this);
			if (iBaseNode != null)
			{
				iBaseNode.Remove();
			}
		}

		private void Update()
		{
			// Copying to an array first keeps the loop stable while Remove changes Children.
			IBaseNode[] array2 = base.Children.ToArray();
			for (int i = 0; i < array2.Length; i++)
			{
				array2[i].Remove();
			}
			// A subject that is not a container leaves the node with no children.
			if (!(base.Subject is IProjectComponentContainer projectComponentContainer))
			{
				return;
			}
			IProjectComponent[] array = projectComponentContainer.ChildComponents.ToArray();
			for (int i = 0; i < array.Length; i++)
			{
				AddSequence(array[i]);
			}
		}

		private void Subject_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only these names feed Description, so other property changes do not refresh the
			// tooltip.
			TryRaiseDescriptionPropertyChanged(e, nameof(Subject), "TriggerName", "TriggerEnabled", "QueueTriggers");
		}
	}
}
