/*
 * Shows a database in the explorer tree as a node whose children mirror its tables and queries.
 * When the subject is set, OnSubjectChanged rebuilds the children and subscribes to collection and
 * property notifications. OnSubjectChanging detaches the same handlers before the subject is
 * replaced, so the two methods must stay symmetric. Collection events add or remove child nodes,
 * moved onto the UI thread when needed. Property events refresh the icon, the children or the
 * description.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.Database.Services;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.QueryEditor;

namespace Cognex.Designer.Database.IDE.Internal.Explorer.Nodes
{
	internal class DatabaseNode : ProjectComponentNode
	{
		private readonly IDatabase _database;

		public DatabaseNode(IDatabase database, IDevEnvModeProvider modeProvider, IRegister register)
			: base(modeProvider, register)
		{
			_database = database;
			base.Subject = database;
			AddCompatibleType(typeof(DatabaseCategoryServiceNode));
		}

		public override string Description
		{
			get
			{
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
				if (!_database.IsConnected)
				{
					return AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Database.IDE;component/Images/disconnected_database.ico", UriKind.Relative));
				}
				return AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Database.IDE;component/Images/Database_16.png", UriKind.Relative));
			}
		}

		public override bool CanHaveChildren()
		{
			return true;
		}

		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();
			// Despite its name, RemoveAllTables clears every child and then repopulates the
			// children from the new subject.
			RemoveAllTables();
			// The subject may raise collection events itself and also through CurrentTables; both
			// feed the same handler.
			if (base.Subject is INotifyCollectionChanged notifyCollectionChanged)
			{
				notifyCollectionChanged.CollectionChanged += Subject_CollectionChanged;
			}
			if (base.Subject is IDatabase database)
			{
				database.CurrentTables.CollectionChanged += Subject_CollectionChanged;
			}
			if (base.Subject is INotifyPropertyChanged notifyPropertyChanged)
			{
				notifyPropertyChanged.PropertyChanged += Subject_PropertyChanged;
			}
			// Icon and Description both depend on the subject, so bindings are told to re-read
			// them.
			OnPropertyChanged("Icon");
			OnPropertyChanged(nameof(Description));
		}

		protected override void OnSubjectChanging()
		{
			base.OnSubjectChanging();
			// The handlers are detached from the old subject first; otherwise its events would
			// keep editing this node after replacement.
			if (base.Subject is INotifyCollectionChanged notifyCollectionChanged)
			{
				notifyCollectionChanged.CollectionChanged -= Subject_CollectionChanged;
			}
			if (base.Subject is IDatabase database)
			{
				database.CurrentTables.CollectionChanged -= Subject_CollectionChanged;
			}
			if (base.Subject is INotifyPropertyChanged notifyPropertyChanged)
			{
				notifyPropertyChanged.PropertyChanged -= Subject_PropertyChanged;
			}
		}

		/// <summary>
		/// Objects that are not queries are treated as tables. A query with no table sits directly
		/// under the database. A query with a table goes under that table's node, which is created
		/// if absent.
		/// </summary>
		private void AddNode(object obj)
		{
			IQuery query = obj as IQuery;
			if (query == null)
			{
				ITableProxy table = (ITableProxy)obj;
				// Tables are matched by reference, so adding the same proxy twice yields one node.
				if (!base.Children.Any((IBaseNode c) => c.Subject == table))
				{
					AddChild(new TableNode(table, base.ModeProvider, base.Register));
				}
				return;
			}
			if (query.Table == null)
			{
				AddChild(new QueryNode(query, base.ModeProvider, base.Register));
				return;
			}
			// If a query arrives before its table, the TableNode is created here. The table's own
			// later Add is then skipped by the duplicate check above.
			TableNode tableNode = base.Children.OfType<TableNode>().FirstOrDefault((TableNode t) => t.Subject == query.Table);
			if (tableNode == null)
			{
				tableNode = new TableNode(query.Table, base.ModeProvider, base.Register);
				AddChild(tableNode);
			}
			tableNode.AddChild(new QueryNode(query, base.ModeProvider, base.Register));
		}

		private void Subject_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Events raised off the UI thread are re-posted asynchronously to the dispatcher with
			// the same arguments. With no current Application they run inline.
			Application application = Application.Current;
			if (application != null && !application.CheckAccess())
			{
				application.Dispatcher.BeginInvoke(new Action(() => Subject_CollectionChanged(sender, e)), Array.Empty<object>());
				return;
			}
			if (e.Action == NotifyCollectionChangedAction.Add)
			{
				foreach (object newItem in e.NewItems)
				{
					AddNode(newItem);
				}
			}
			else if (e.Action == NotifyCollectionChangedAction.Remove)
			{
				foreach (object oldItem in e.OldItems)
				{
					RemoveTableNode(oldItem);
				}
			}
			else
			{
				RemoveAllTables();
			}
		}

		private void Subject_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Maps subject property names onto the node properties that depend on them.
			if (e.PropertyName == "IsConnected")
			{
				OnPropertyChanged("Icon");
			}
			else if (e.PropertyName == "CurrentTables")
			{
				OnPropertyChanged("Children");
			}
			else if (e.PropertyName == "ConnectionString")
			{
				OnPropertyChanged(nameof(Description));
			}
		}

		private void RemoveAllTables()
		{
			// The children are copied to an array first, because Remove alters the collection
			// during the loop.
			IBaseNode[] currentNodesCopy = base.Children.ToArray();
			for (int i = 0; i < currentNodesCopy.Length; i++)
			{
				currentNodesCopy[i].Remove();
			}
			IProjectComponentContainer projectComponentContainer = base.Subject as IProjectComponentContainer;
			if (projectComponentContainer != null)
			{
				// Both sources are copied to arrays so that nodes can be added while the
				// underlying collections change.
				IProjectComponent[] currentTablesCopy = projectComponentContainer.ChildComponents.ToArray();
				foreach (IProjectComponent proxy in currentTablesCopy)
				{
					AddNode(proxy);
				}
			}
			IDatabase database = base.Subject as IDatabase;
			if (database != null)
			{
				ITableProxy[] currentTablesCopy2 = database.CurrentTables.ToArray();
				ITableProxy[] array = currentTablesCopy2;
				foreach (ITableProxy proxy2 in array)
				{
					AddNode(proxy2);
				}
			}
		}

		private void RemoveTableNode(object subject)
		{
			// The search starts at this node and can reach nested query nodes. It removes the
			// first match it finds, and does nothing when nothing matches.
			ExplorerBaseNode.Find((IBaseNode n) => n.Subject == subject, this)?.Remove();
		}
	}
}
