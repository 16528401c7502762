/*
 * Shows a task as an explorer tree node whose children are nodes for the Sequence components it
 * contains. OnSubjectChanged rebuilds the children and subscribes to the subject's property and
 * collection events, and OnSubjectChanging unsubscribes them. Collection events then add or remove
 * single child nodes, or trigger a full rebuild. Property changes to the three trigger settings
 * refresh the tooltip text built in Description.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.Watermark;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Categories;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Themes;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Explorer
{
	/// <summary>
	/// Children are kept in step with the subject's ChildComponents, and only exact Sequence
	/// instances get nodes.
	/// </summary>
	internal class TaskNode : ProjectComponentNode, ICategoryNode, IBaseNode, IComparable<IBaseNode>, INotifyPropertyChanged, IViewModel
	{
		public override ImageSource Icon
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return AssemblyResourceLoader.GetImage(new Uri(Images.SequenceItem));
			}
		}

		public override string DefaultActionName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Resources.Edit;
			}
		}

		public override string Description
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A subject that is not a Task yields no description at all.
				Task task = base.Subject as Task;
				if (task == null)
				{
					return null;
				}
				// A tooltip supplied by a provider takes precedence over the trigger summary built
				// below.
				string text = ExplorerBaseNode.GetTooltipFromProvider(task);
				if (text != null)
				{
					return text;
				}
				// The arguments fill format slots 0 to 3 in order: TriggerEnabled, a line break,
				// QueueTriggers, then TriggerName.
				return string.Format(Resources.TriggerType31TriggerEnabled01Triggers, new object[]
				{
					task.TriggerEnabled,
					Environment.NewLine,
					task.QueueTriggers,
					task.TriggerName
				});
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool CanHaveChildren()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddNewItemToParent(string pathToFolder = null)
		{
			// The sequence is created before the container check, so a subject that is not a
			// container leaves it unattached and no editor is opened.
			Sequence sequence = new Sequence(base.Register);
			IProjectComponentContainer projectComponentContainer = base.Subject as IProjectComponentContainer;
			if (projectComponentContainer != null)
			{
				// No node is added here; if the container raises CollectionChanged for this
				// addition, Subject_CollectionChanged creates the SequenceNode.
				projectComponentContainer.AddChild(sequence);
				base.DocumentManager.OpenEditor(sequence, "");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ExecuteDefaultAction()
		{
			Task task = base.Subject as Task;
			if (task != null)
			{
				base.DocumentManager.OpenEditor(task, "");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnSubjectChanging()
		{
			// Detaching from the outgoing subject stops its later events from editing this node's
			// children and avoids duplicate handlers once the new subject is attached.
			INotifyPropertyChanged notifyPropertyChanged = base.Subject as INotifyPropertyChanged;
			if (notifyPropertyChanged != null)
			{
				notifyPropertyChanged.PropertyChanged -= this.Subject_PropertyChanged;
			}
			INotifyCollectionChanged notifyCollectionChanged = base.Subject as INotifyCollectionChanged;
			if (notifyCollectionChanged != null)
			{
				notifyCollectionChanged.CollectionChanged -= this.Subject_CollectionChanged;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnSubjectChanged()
		{
			// Children are rebuilt before subscribing, so the initial fill is not driven by event
			// handlers.
			this.PopulateChildNode();
			INotifyPropertyChanged notifyPropertyChanged = base.Subject as INotifyPropertyChanged;
			if (notifyPropertyChanged != null)
			{
				notifyPropertyChanged.PropertyChanged += this.Subject_PropertyChanged;
			}
			INotifyCollectionChanged notifyCollectionChanged = base.Subject as INotifyCollectionChanged;
			if (notifyCollectionChanged != null)
			{
				notifyCollectionChanged.CollectionChanged += this.Subject_CollectionChanged;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Subject_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.Action == NotifyCollectionChangedAction.Add)
			{
				foreach (object item in e.NewItems)
				{
					this.TryAddChild(item);
				}
			}
			else if (e.Action == NotifyCollectionChangedAction.Remove)
			{
				foreach (object item2 in e.OldItems)
				{
					this.TryRemoveChild(item2);
				}
			}
			else
			{
				// Replace, Move and Reset are not handled item by item; all children are rebuilt
				// from the current ChildComponents.
				this.PopulateChildNode();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TryAddChild(object b)
		{
			IBaseNode parent = this;
			// Exact type comparison skips subclasses of Sequence as well as every other component
			// type.
			if (b.GetType() == typeof(Sequence))
			{
				parent.AddChild(this.CreateNode(b));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private IBaseNode CreateNode(object b)
		{
			return new SequenceNode(b as Sequence, base.DocumentManager, (IDevEnvModeProvider)base.ModeProvider, base.Register);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TryRemoveChild(object b)
		{
			// A match needs the node's Subject to be the very item removed; if none matches,
			// nothing happens.
			IBaseNode baseNode = ExplorerBaseNode.Find<IBaseNode>((IBaseNode n) => n.Subject == b, this);
			if (baseNode != null)
			{
				baseNode.Remove();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PopulateChildNode()
		{
			// The snapshot is required because Remove changes Children while it is being iterated.
			foreach (IBaseNode baseNode in base.Children.ToArray())
			{
				baseNode.Remove();
			}
			IProjectComponentContainer projectComponentContainer = base.Subject as IProjectComponentContainer;
			if (projectComponentContainer != null)
			{
				foreach (IProjectComponent item in projectComponentContainer.ChildComponents.ToArray())
				{
					this.TryAddChild(item);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Subject_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only changes to these three properties, which feed the fallback description, refresh
			// Description.
			base.TryRaiseDescriptionPropertyChanged(e, new string[]
			{
				"QueueTriggers",
				"TriggerEnabled",
				"TriggerName"
			});
		}
	}
}
