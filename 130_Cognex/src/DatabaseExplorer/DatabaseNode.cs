/*
 * Shows a database as an explorer tree node whose children are table nodes and query nodes, kept
 * in step with the database's collections. When the subject is replaced, OnSubjectChanging
 * detaches the collection-change handler from the old subject. OnSubjectChanged then rebuilds the
 * children and attaches the handler to the new subject's own collection and to its CurrentTables.
 * Add and Remove events are applied item by item, and any other action rebuilds the whole child
 * list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Database;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using DatabaseNodes;
using Initialization;
using QueryNodes;
using Resources;
using TableNodes;

namespace DatabaseExplorer
{
	internal class DatabaseNode : ProjectComponentNode
	{
		/// <summary>
		/// Set only in the constructor; Icon and Description read this field, while all child
		/// handling works from Subject instead.
		/// </summary>
		private IDatabase database;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DatabaseNode(IDatabase database)
		{
			InitializeModule();
			this.database = database;
			Subject = database;
			base.AddCompatibleType(typeof(DatabaseCategoryNode));
		}

		public override ImageSource Icon
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A disconnected database gets the resource image; a connected one returns null.
				if (!database.IsConnected)
				{
					return AssemblyResourceLoader.GetImage(new Uri(ResourceStrings.myQ2J4el3E(174)));
				}
				return null;
			}
		}

		public override string Description
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (database == null)
				{
					return string.Empty;
				}
				return string.Format(ResourceStrings.myQ2J4el3E(316), database.ConnectionString);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool CanHaveChildren()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnSubjectChanging()
		{
			base.OnSubjectChanging();
			// Subject still holds the outgoing object here, so this undoes exactly the two
			// subscriptions made in OnSubjectChanged; otherwise the old database would keep
			// updating this node.
			INotifyCollectionChanged notifyCollectionChanged = Subject as INotifyCollectionChanged;
			if (notifyCollectionChanged != null)
			{
				notifyCollectionChanged.CollectionChanged -= new NotifyCollectionChangedEventHandler(OnCollectionChanged);
			}
			IDatabase subjectDatabase = Subject as IDatabase;
			if (subjectDatabase != null)
			{
				subjectDatabase.CurrentTables.CollectionChanged -= new NotifyCollectionChangedEventHandler(OnCollectionChanged);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();
			// Children are rebuilt from the new subject before its events are attached.
			RebuildChildren();
			INotifyCollectionChanged notifyCollectionChanged = Subject as INotifyCollectionChanged;
			if (notifyCollectionChanged != null)
			{
				notifyCollectionChanged.CollectionChanged += new NotifyCollectionChangedEventHandler(OnCollectionChanged);
			}
			IDatabase subjectDatabase = Subject as IDatabase;
			if (subjectDatabase != null)
			{
				subjectDatabase.CurrentTables.CollectionChanged += new NotifyCollectionChangedEventHandler(OnCollectionChanged);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Replace, Move and Reset actions all fall through to a full rebuild.
			switch (e.Action)
			{
			case NotifyCollectionChangedAction.Add:
				foreach (object item in e.NewItems)
				{
					AddItemNode(item);
				}
				break;
			case NotifyCollectionChangedAction.Remove:
				foreach (object item in e.OldItems)
				{
					RemoveItemNode(item);
				}
				break;
			default:
				RebuildChildren();
				break;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddItemNode(object node)
		{
			IBaseNode parent = this;
			// A query with a Table goes under that table's node, and the table node is created
			// first if none exists. A query with a null Table goes directly under this node.
			if (node is IQuery)
			{
				IQuery query = (IQuery)node;
				if (query.Table != null)
				{
					// The cast to object makes this a reference comparison between the node's
					// Subject and the query's table.
					TableExplorerNode tableNode = ((IEnumerable)Children).OfType<TableExplorerNode>().FirstOrDefault(t => t.Subject == (object)query.Table);
					if (tableNode == null)
					{
						tableNode = new TableExplorerNode((ITableProxy)query.Table);
						parent.AddChild(tableNode);
					}
					parent = tableNode;
				}
				parent.AddChild(new QueryNode(query));
				return;
			}
			// Any item that is not an IQuery is cast to ITableProxy, so an item of another type
			// throws InvalidCastException.
			ITableProxy table = (ITableProxy)node;
			// Skips a table whose node already exists, for example one created earlier to hold a
			// query.
			if (!((IEnumerable<IBaseNode>)parent.Children).Any(n => n.Subject == (object)table))
			{
				parent.AddChild(new TableExplorerNode(table));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemoveItemNode(object item)
		{
			// The search starts at this node and also reaches queries nested under table nodes; if
			// nothing matches, nothing is removed.
			IBaseNode iBaseNode = ExplorerBaseNode.Find<IBaseNode>(n => n.Subject == item, (IBaseNode)this);
			iBaseNode?.Remove();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RebuildChildren()
		{
			// The children are copied to an array first because Remove changes Children while the
			// loop runs.
			foreach (IBaseNode child in ((IEnumerable<IBaseNode>)Children).ToArray())
			{
				child.Remove();
			}
			IProjectComponentContainer container = Subject as IProjectComponentContainer;
			if (container != null)
			{
				// Components are added before CurrentTables, so a table node already made for a
				// query is not added a second time.
				foreach (IProjectComponent projectComponent in container.ChildComponents.ToArray())
				{
					AddItemNode(projectComponent);
				}
			}
			IDatabase iDatabase = Subject as IDatabase;
			if (iDatabase == null)
			{
				return;
			}
			ITableProxy[] array = iDatabase.CurrentTables.ToArray();
			foreach (ITableProxy tableProxy in array)
			{
				AddItemNode(tableProxy);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeModule()
		{
			Bootstrapper.U8yshIYz6qjZT();
		}
	}
}
