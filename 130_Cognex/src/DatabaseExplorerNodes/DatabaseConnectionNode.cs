/*
 * Keeps an explorer node's children in step with a database subject: tables become child nodes,
 * and queries sit under their table's node, or directly under this node when they have no table.
 * When the subject changes, the children are rebuilt and the node subscribes to the subject's
 * collection and property events. Before the subject changes, those handlers are detached. After
 * that, add and remove events update children one item at a time, other collection actions trigger
 * a full rebuild, and events raised off the UI thread are moved onto it.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Database;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using DatabaseQueryNodes;
using Resources2;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using TableNodes;

namespace DatabaseExplorerNodes
{
	internal partial class DatabaseConnectionNode : ProjectComponentNode
	{
		public override string Description
		{
			get
			{
				// Without a database the description is empty rather than a formatted connection
				// string.
				if (this._database == null)
				{
					return string.Empty;
				}
				return string.Format(Resources.ConnectionString0, this._database.ConnectionString);
			}
		}

		public override ImageSource Icon
		{
			get
			{
				if (!this._database.IsConnected)
				{
					return AssemblyResourceLoader.GetImage(new Uri(ResourceStrings.m0eTB7NjES(5810)));
				}
				return AssemblyResourceLoader.GetImage(new Uri(ResourceStrings.m0eTB7NjES(1980)));
			}
		}

		public override bool CanHaveChildren()
		{
			return true;
		}

		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();
			// The full rebuild covers what the new subject already holds; the subscriptions below
			// handle only later changes.
			this.UpdateView();
			INotifyCollectionChanged notifyCollectionChanged = base.Subject as INotifyCollectionChanged;
			if (notifyCollectionChanged != null)
			{
				notifyCollectionChanged.CollectionChanged += this.RefreshView;
			}
			IDatabase databaseTable = base.Subject as IDatabase;
			if (databaseTable != null)
			{
				// The database's table list is watched separately from the subject's own
				// collection, so both component and table changes reach RefreshView.
				databaseTable.CurrentTables.CollectionChanged += this.RefreshView;
			}
			INotifyPropertyChanged notifyPropertyChanged = base.Subject as INotifyPropertyChanged;
			if (notifyPropertyChanged != null)
			{
				notifyPropertyChanged.PropertyChanged += this.NotifyPropertyChanged;
			}
			// Two property-change notifications tell bindings to re-read values tied to the new
			// subject.
			base.OnPropertyChanged(ResourceStrings.m0eTB7NjES(6032));
			base.OnPropertyChanged(ResourceStrings.m0eTB7NjES(6044));
		}

		protected override void OnSubjectChanging()
		{
			// Handlers come off the old subject before it is replaced; otherwise it would keep
			// changing this node after the switch.
			base.OnSubjectChanging();
			INotifyCollectionChanged notifyCollectionChanged = base.Subject as INotifyCollectionChanged;
			if (notifyCollectionChanged != null)
			{
				notifyCollectionChanged.CollectionChanged -= this.RefreshView;
			}
			IDatabase databaseTable = base.Subject as IDatabase;
			if (databaseTable != null)
			{
				databaseTable.CurrentTables.CollectionChanged -= this.RefreshView;
			}
			INotifyPropertyChanged notifyPropertyChanged = base.Subject as INotifyPropertyChanged;
			if (notifyPropertyChanged != null)
			{
				notifyPropertyChanged.PropertyChanged -= this.NotifyPropertyChanged;
			}
		}

		private void AddTable(object sender)
		{
			// The parent starts as this node and is switched to a table node when the query
			// belongs to a table.
			IBaseNode parent = this;
			IQuery query = sender as IQuery;
			if (query == null)
			{
				// Anything that is not a query is cast to a table proxy, and a table that already
				// has a child node is skipped, so repeated adds do not duplicate it.
				ITableProxy table = (ITableProxy)sender;
				if (base.Children.Any<IBaseNode>((IBaseNode n) => n.Subject == table))
				{
					return;
				}
				parent.AddChild(new TableNode(table, base.ModeProvider, base.Register));
				return;
			}
			if (query.Table != null)
			{
				// For example, with two queries on table T, the first finds no node for T, so it
				// creates one and nests its query under it; the second finds that node and nests
				// there too.
				TableNode child = (from t in base.Children.OfType<TableNode>()
				where t.Subject == query.Table
				select t).FirstOrDefault<TableNode>();
				if (child == null)
				{
					child = new TableNode(query.Table, base.ModeProvider, base.Register);
					parent.AddChild(child);
				}
				parent = child;
			}
			parent.AddChild(new QueryNode(query, base.ModeProvider, base.Register));
		}

		private void RefreshView(object sender, NotifyCollectionChangedEventArgs e)
		{
			Application application = Application.Current;
			// Off the UI thread, the same call is queued on the dispatcher with the same arguments
			// and this call returns; with no Application it runs directly.
			if (application != null && !application.CheckAccess())
			{
				Application.Current.Dispatcher.BeginInvoke(new Action(() => this.RefreshView(sender, e)));
				return;
			}
			if (e.Action == NotifyCollectionChangedAction.Add)
			{
				foreach (object obj in e.NewItems)
				{
					this.AddTable(obj);
				}
				return;
			}
			if (e.Action == NotifyCollectionChangedAction.Remove)
			{
				foreach (object item in e.OldItems)
				{
					this.RemoveChildNode(item);
				}
				return;
			}
			// Reset, Replace and Move actions fall through to a full rebuild instead of being
			// applied item by item.
			this.UpdateView();
		}

		private void NotifyPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only one property name is forwarded, re-raised as the first notification
			// OnSubjectChanged sends.
			if (e.PropertyName == ResourceStrings.m0eTB7NjES(6070))
			{
				base.OnPropertyChanged(ResourceStrings.m0eTB7NjES(6032));
			}
		}

		private void UpdateView()
		{
			// Children are copied to an array first because Remove changes the collection being
			// walked.
			IBaseNode[] array = base.Children.ToArray<IBaseNode>();
			for (int i = 0; i < array.Length; i++)
			{
				array[i].Remove();
			}
			IProjectComponentContainer projectComponentContainer = base.Subject as IProjectComponentContainer;
			if (projectComponentContainer != null)
			{
				// Components go in before the current tables, so queries create their table nodes
				// first and the table pass reuses them where the subject matches.
				IProjectComponent[] array2 = projectComponentContainer.ChildComponents.ToArray<IProjectComponent>();
				for (int i = 0; i < array2.Length; i++)
				{
					IProjectComponent q = array2[i];
					this.AddTable(q);
				}
			}
			IDatabase databaseTable = base.Subject as IDatabase;
			if (databaseTable != null)
			{
				foreach (ITableProxy tableProxy in databaseTable.CurrentTables.ToArray<ITableProxy>())
				{
					this.AddTable(tableProxy);
				}
			}
		}

		private void RemoveChildNode(object item)
		{
			// Nothing is removed if no node with this subject exists, e.g. one already removed.
			ExplorerBaseNode.Find<IBaseNode>((IBaseNode n) => n.Subject == item, this)?.Remove();
		}
	}
}
