/*
 * Builds and maintains the explorer tree node for a database connection, showing its connection
 * string as the description and a connect or disconnect icon. When the subject changes, the node
 * drops its event handlers from the old subject, rebuilds its children and subscribes to the new
 * one. Collection events from the subject and from its CurrentTables list are routed to the UI
 * thread and turned into added or removed child nodes. Queries are grouped under the node of their
 * table.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Database;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using ijayMFxLFSHPvtGkPv;
using TableExplorer;

namespace DatabaseConnectionNodes
{
	internal partial class DatabaseConnectionNode : ProjectComponentNode
	{
		public override string Description
		{
			get
			{
				// Without a database the description is an empty string rather than a formatted
				// connection string.
				if (_database != null)
				{
					return string.Format(Resources.ConnectionString0, _database.ConnectionString);
				}
				return string.Empty;
			}
		}

		public override ImageSource Icon
		{
			get
			{
				// The connect image is shown while disconnected and the disconnect image while
				// connected.
				if (!_database.IsConnected)
				{
					return AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Database.IDE;component/Database/img/connect.x16.png", UriKind.Relative));
				}
				return AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Database.IDE;component/Database/img/disconnect.x16.png", UriKind.Relative));
			}
		}

		public override bool CanHaveChildren()
		{
			return true;
		}

		protected override void OnSubjectChanging()
		{
			base.OnSubjectChanging();
			// These unsubscriptions mirror the subscriptions in OnSubjectChanged one for one, so
			// the outgoing subject's events stop reaching this node.
			INotifyCollectionChanged notifyCollectionChanged = base.Subject as INotifyCollectionChanged;
			if (notifyCollectionChanged != null)
			{
				notifyCollectionChanged.CollectionChanged -= OnCollectionChanged;
			}
			IDatabase database = base.Subject as IDatabase;
			if (database != null)
			{
				database.CurrentTables.CollectionChanged -= OnCollectionChanged;
			}
			INotifyPropertyChanged notifyPropertyChanged = base.Subject as INotifyPropertyChanged;
			if (notifyPropertyChanged != null)
			{
				notifyPropertyChanged.PropertyChanged -= OnSubjectPropertyChanged;
			}
		}

		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();
			// The children are rebuilt from the new subject's current state before any
			// subscription, so later events only apply changes on top of it.
			RefreshChildren();
			INotifyCollectionChanged notifyCollectionChanged = base.Subject as INotifyCollectionChanged;
			if (notifyCollectionChanged != null)
			{
				notifyCollectionChanged.CollectionChanged += OnCollectionChanged;
			}
			IDatabase database = base.Subject as IDatabase;
			if (database != null)
			{
				database.CurrentTables.CollectionChanged += OnCollectionChanged;
			}
			INotifyPropertyChanged notifyPropertyChanged = base.Subject as INotifyPropertyChanged;
			if (notifyPropertyChanged != null)
			{
				notifyPropertyChanged.PropertyChanged += OnSubjectPropertyChanged;
			}
			OnPropertyChanged("Description");
			base.OnPropertyChanged("PROPERTY_NAME");
		}

		private void AddNode(object item)
		{
			IBaseNode parent = this;
			// For a query whose Table is T, an existing TableNode for T is reused or a new one is
			// created, and the QueryNode goes under it. A query without a table goes directly
			// under this node.
			if (item is IQuery query)
			{
				if (query.Table != null)
				{
					TableNode tableNode = base.Children.OfType<TableNode>().FirstOrDefault(t => t.Subject == query.Table);
					if (tableNode == null)
					{
						tableNode = new TableNode((ITableProxy)query.Table, base.ModeProvider, base.Register);
						parent.AddChild(tableNode);
					}
					parent = tableNode;
				}
				parent.AddChild(new QueryNode(query, base.ModeProvider, base.Register));
				return;
			}
			// A table that is already a direct child is skipped, so a table reached both through a
			// query and through CurrentTables gets only one node.
			ITableProxy tableProxy = (ITableProxy)item;
			if (base.Children.Any(c => c.Subject == tableProxy))
			{
				return;
			}
			parent.AddChild(new TableNode(tableProxy, base.ModeProvider, base.Register));
		}

		private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			Application application = Application.Current;
			// Off the UI thread, the handler posts itself to the dispatcher and returns, so the
			// tree only changes on the UI thread. With no Application, it runs inline.
			if (application != null && !application.CheckAccess())
			{
				Application.Current.Dispatcher.BeginInvoke(new Action(() => OnCollectionChanged(sender, e)));
				return;
			}
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					foreach (object item in e.NewItems)
					{
						AddNode(item);
					}
					break;
				case NotifyCollectionChangedAction.Remove:
					foreach (object item in e.OldItems)
					{
						RemoveNodeFor(item);
					}
					break;
				// Any other action, such as Reset, Move or Replace, rebuilds all children.
				default:
					RefreshChildren();
					break;
			}
		}

		private void OnSubjectPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Name and ConnectionString changes refresh Description, IsConnected refreshes Icon,
			// and other properties are ignored.
			if (e.PropertyName == "Name")
			{
				OnPropertyChanged("Description");
			}
			else if (e.PropertyName == "ConnectionString")
			{
				OnPropertyChanged("Description");
			}
			else if (e.PropertyName == "IsConnected")
			{
				OnPropertyChanged("Icon");
			}
		}

		private void RefreshChildren()
		{
			// Children is copied to an array first, so the loop doesn't enumerate the collection
			// it removes nodes from.
			IBaseNode[] array = base.Children.ToArray();
			for (int i = 0; i < array.Length; i++)
			{
				array[i].Remove();
			}
			IProjectComponentContainer container = base.Subject as IProjectComponentContainer;
			if (container != null)
			{
				IProjectComponent[] array2 = container.ChildComponents.ToArray();
				for (int i = 0; i < array2.Length; i++)
				{
					IProjectComponent item = array2[i];
					AddNode(item);
				}
			}
			// Child components come first, then CurrentTables. Tables already created for queries
			// are skipped by AddNode.
			if (!(base.Subject is IDatabase database))
			{
				return;
			}
			ITableProxy[] array3 = database.CurrentTables.ToArray();
			foreach (ITableProxy item2 in array3)
			{
				AddNode(item2);
			}
		}

		private void RemoveNodeFor(object item)
		{
			// Searches this node's whole subtree, not just direct children, so a query nested
			// under its table node is found. If nothing matches, nothing is removed.
			ExplorerBaseNode.Find<IBaseNode>((IBaseNode n) => n.Subject == item, this)?.Remove();
		}
	}
}
