/*
 * Keeps an explorer node's children and display in step with its database subject. When a subject
 * is set, its child components and current tables are rebuilt as child nodes, and change handlers
 * are attached to it. The same handlers are detached before the subject changes. Added or removed
 * items add or remove single nodes, and any other collection change rebuilds every child. Queries
 * are placed under the node for their table, while table proxies sit directly under this node.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Utils;

namespace Cognex.Designer.Database.IDE.Internal.Explorer.Nodes
{
	internal partial class DatabaseNode : ProjectComponentNode
	{
		/// <summary>
		/// Children are rebuilt before the handlers are attached. One handler serves both the
		/// subject's own collection and its CurrentTables. These subscriptions must match the ones
		/// removed in OnSubjectChanging, or an old subject would keep adding its items to this
		/// tree.
		/// </summary>
		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();
			this.DelayedInitChildren();
			INotifyCollectionChanged notifyCollectionChanged = base.Subject as INotifyCollectionChanged;
			bool flag4 = notifyCollectionChanged == null;
			bool flag12 = !flag4;
			bool flag8 = flag12;
			if (flag8)
			{
				notifyCollectionChanged.CollectionChanged += this.connections_CollectionChanged;
			}
			IDatabase database = base.Subject as IDatabase;
			bool flag5 = database != null;
			bool flag9 = flag5;
			if (flag9)
			{
				database.CurrentTables.CollectionChanged += this.connections_CollectionChanged;
			}
			INotifyPropertyChanged notifyPropertyChanged = base.Subject as INotifyPropertyChanged;
			bool flag3 = notifyPropertyChanged != null;
			if (flag3)
			{
				notifyPropertyChanged.PropertyChanged += this.DatabaseNode_PropertyChanged;
			}
			// Both values are computed from the subject, so bindings are told to read them again.
			this.OnPropertyChanged("Description");
			this.OnPropertyChanged("Icon");
		}

		/// <summary>
		/// Detaches the three handlers that OnSubjectChanged attached to the current subject.
		/// </summary>
		protected override void OnSubjectChanging()
		{
			base.OnSubjectChanging();
			INotifyCollectionChanged notifyCollectionChanged = base.Subject as INotifyCollectionChanged;
			bool flag7 = notifyCollectionChanged != null;
			if (flag7)
			{
				notifyCollectionChanged.CollectionChanged -= this.connections_CollectionChanged;
			}
			IDatabase database = base.Subject as IDatabase;
			bool flag = database != null;
			if (flag)
			{
				database.CurrentTables.CollectionChanged -= this.connections_CollectionChanged;
			}
			INotifyPropertyChanged notifyPropertyChanged = base.Subject as INotifyPropertyChanged;
			bool flag4 = notifyPropertyChanged != null;
			if (flag4)
			{
				notifyPropertyChanged.PropertyChanged -= this.DatabaseNode_PropertyChanged;
			}
		}

		public override string Description
		{
			get
			{
				IDatabase database = this.Database;
				bool flag = database == null;
				if (flag)
				{
					return string.Empty;
				}
				return string.Format(Resources.ConnectionString0, database.ConnectionString);
			}
		}

		public override ImageSource Icon
		{
			get
			{
				IDatabase database = this.Database;
				// A missing database counts as disconnected and gets the plain icon.
				bool flag = database == null || !database.IsConnected;
				ImageSource result;
				if (flag)
				{
					result = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Database.IDE.Base;component/Resources/DatabaseNode_DB.png", UriKind.Relative));
				}
				else
				{
					result = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Database.IDE.Base;component/Resources/DatabaseNode_DB_Connected.png", UriKind.Relative));
				}
				return result;
			}
		}

		public override bool CanHaveChildren()
		{
			return true;
		}

		/// <summary>
		/// A query whose Table is set goes under the direct child TableNode with that same Table
		/// object. That node is created first if absent. A query with a null Table goes directly
		/// under this node. Any item that is not an IQuery must be an ITableProxy, or the cast
		/// throws.
		/// </summary>
		private void AddChild(object item)
		{
			IBaseNode registeredParent = this;
			IQuery query = item as IQuery;
			bool flag5 = query != null;
			if (flag5)
			{
				bool flag6 = query.Table != null;
				if (flag6)
				{
					TableNode table = base.Children.OfType<TableNode>().FirstOrDefault((TableNode t) => t.Subject == query.Table);
					bool flag7 = table == null;
					if (flag7)
					{
						table = new TableNode(query.Table, base.ModeProvider, base.Register);
						registeredParent.AddChild(table);
					}
					registeredParent = table;
				}
				registeredParent.AddChild(new QueryNode(query, base.ModeProvider, base.Register));
			}
			else
			{
				ITableProxy tableProxy = (ITableProxy)item;
				// A proxy already present as the subject of a direct child is skipped, such as a
				// table node created earlier for a query.
				bool flag3 = registeredParent.Children.Any((IBaseNode x) => x.Subject == tableProxy);
				bool flag4 = !flag3;
				if (flag4)
				{
					registeredParent.AddChild(new TableNode(tableProxy, base.ModeProvider, base.Register));
				}
			}
		}

		private void connections_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Events raised off the UI thread are re-posted to the dispatcher and handled there.
			// With no Application, they are handled inline.
			bool flag = Application.Current != null && !Application.Current.CheckAccess();
			if (flag)
			{
				Application.Current.Dispatcher.BeginInvoke(new Action(delegate()
				{
					this.connections_CollectionChanged(sender, e);
				}), new object[0]);
			}
			else
			{
				bool flag6 = e.Action == NotifyCollectionChangedAction.Add;
				bool flag7 = flag6;
				if (flag7)
				{
					foreach (object obj in e.NewItems)
					{
						this.AddChild(obj);
					}
				}
				else
				{
					bool flag8 = e.Action == NotifyCollectionChangedAction.Remove;
					bool flag9 = flag8;
					if (flag9)
					{
						foreach (object item in e.OldItems)
						{
							this.RemoveChild(item);
						}
					}
					else
					{
						// Reset, Replace and Move are not handled one item at a time, so the whole
						// child set is rebuilt.
						this.DelayedInitChildren();
					}
				}
			}
		}

		private void RemoveChild(object item)
		{
			IBaseNode baseNode = ExplorerBaseNode.Find<IBaseNode>(delegate(IBaseNode n)
			{
				bool flag = n.Subject == item;
				return flag;
			}, this);
			// Nothing is removed if no node in this subtree has the removed item as its subject.
			if (baseNode != null)
			{
				baseNode.Remove();
			}
		}

		private void DelayedInitChildren()
		{
			// The children are copied to an array first, so removing nodes does not change the
			// collection being looped over.
			IBaseNode[] array = base.Children.ToArray<IBaseNode>();
			for (int i = 0; i < array.Length; i++)
			{
				array[i].Remove();
			}
			IProjectComponentContainer projectComponentContainer = base.Subject as IProjectComponentContainer;
			bool flag = projectComponentContainer != null;
			bool flag2 = flag;
			if (flag2)
			{
				// Components are added before the current tables. Queries therefore create their
				// table nodes first, and the later proxy pass skips any proxy that is already the
				// subject of a child.
				IProjectComponent[] array2 = projectComponentContainer.ChildComponents.ToArray<IProjectComponent>();
				for (int i = 0; i < array2.Length; i++)
				{
					this.AddChild(array2[i]);
				}
			}
			IDatabase database = base.Subject as IDatabase;
			bool flag3 = database != null;
			bool flag4 = flag3;
			if (flag4)
			{
				ITableProxy[] array3 = database.CurrentTables.ToArray<ITableProxy>();
				for (int i = 0; i < array3.Length; i++)
				{
					this.AddChild(array3[i]);
				}
			}
		}

		private void DatabaseNode_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			bool flag = e.PropertyName == "ConnectionString";
			bool flag2 = flag;
			if (flag2)
			{
				// A change to the connection string updates the description.
				this.OnPropertyChanged("Description");
			}
			// Only a change in connection state alters which icon is chosen.
			if (e.PropertyName == "IsConnected")
			{
				this.OnPropertyChanged("Icon");
			}
		}
	}
}
