/*
 * Builds and maintains the explorer children of a database component: table nodes for its tables,
 * and query nodes placed under the node of the table each query uses. When the subject is set,
 * CreateTableNodes clears the children and rebuilds them from the child components and the current
 * tables. Collection-change handlers on both collections then keep the tree in step, adding or
 * removing single nodes or rebuilding on any other change. Handlers are attached in
 * OnSubjectChanged and detached in OnSubjectChanging, and changes raised off the UI thread are
 * re-posted to the application dispatcher.
 */
using App.TableExplorer;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Database;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using QueryExplorer;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

namespace DatabaseExplorer
{
    /// <summary>
    /// Explorer node of a database that shows its tables and places each <see cref="QueryExplorer.QueryComponentNode"/> below the node of its table.
    /// </summary>
    internal class DatabaseComponentNode : ProjectComponentNode
    {
        /// <see cref="Cognex.Designer.IDE.Explorer.IBaseNode.Description"/>
        public override string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // With no subject the description is empty; otherwise the connection string is
                // inserted into the resource format string.
                if (Subject == null)
                    return string.Empty;

                return string.Format(Resources.ConnectionString0, ((IDatabase)Subject).ConnectionString);
            }
        }

        /// <see cref="Cognex.Designer.IDE.Explorer.IBaseNode.Icon"/>
        public override ImageSource Icon
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Unlike Description, this getter has no null check, so it expects a subject that
                // implements IDatabase.
                if (!((IDatabase)Subject).IsConnected)
                    return AssemblyResourceLoader.GetImage(new Uri("/Cognex.Casting_Studio_Designer;component/Resources/disconnected.png", UriKind.Relative));
                return AssemblyResourceLoader.GetImage(new Uri("/Cognex.Casting_Studio_Designer;component/Resources/connected.png", UriKind.Relative));
            }
        }

        /// <see cref="Cognex.Designer.IDE.Explorer.Nodes.Internal.ProjectComponentNode.CanHaveChildren"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool CanHaveChildren() => true;

        /// <see cref="Cognex.Designer.IDE.Explorer.Nodes.Internal.ProjectComponentNode.OnSubjectChanged"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSubjectChanged()
        {
            // The children are rebuilt from the current state before subscribing, so the handlers
            // only need to apply later changes.
            base.OnSubjectChanged();
            CreateTableNodes();
            // The subject's own collection and its CurrentTables both feed the same handler, so
            // queries and tables arrive through one path.
            if (Subject is INotifyCollectionChanged subject)
                subject.CollectionChanged += OnTablesCollectionChanged;

            if (Subject is IDatabase database)
                database.CurrentTables.CollectionChanged += OnTablesCollectionChanged;

            if (Subject is INotifyPropertyChanged)
                ((INotifyPropertyChanged)Subject).PropertyChanged += new PropertyChangedEventHandler(DatabasePropertyChanged);

            // Description depends on the subject, so bindings are told to re-read it after the
            // swap.
            OnPropertyChanged(nameof(Description));
            OnPropertyChanged(ResourceProvider.ResourceStrings.JxtiUUpX2a(6044));
        }

        /// <inheritdoc /> 
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSubjectChanging()
        {
            base.OnSubjectChanging();
            // This runs while the old subject is still set, so it detaches the handlers that
            // OnSubjectChanged attached; removing a new PropertyChangedEventHandler instance works
            // because delegates compare by target and method.
            var oldSubject = Subject as INotifyCollectionChanged;
            if (oldSubject != null)
                oldSubject.CollectionChanged -= OnTablesCollectionChanged;
            var database = Subject as IDatabase;
            if (database != null)
                database.CurrentTables.CollectionChanged -= OnTablesCollectionChanged;
            var oldNotifyPropertyChangedSubject = Subject as INotifyPropertyChanged;
            if (oldNotifyPropertyChangedSubject != null)
                ((INotifyPropertyChanged)oldNotifyPropertyChangedSubject).PropertyChanged -= new PropertyChangedEventHandler(DatabasePropertyChanged);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddItem(object newItem)
        {
            // The parent starts as this node and moves down to a table node when a query has a
            // table.
            IBaseNode parentNode = this;
            if (newItem is IQuery)
            {
                IQuery query = (IQuery)newItem;
                if (query.Table != null)
                {
                    // The lookup compares subjects by reference and searches only direct children;
                    // if no node exists yet, one is created so the query still has a parent.
                    TableNode tableNode = Children.OfType<TableNode>().FirstOrDefault(node => node.Subject == (object)query.Table);
                    if (tableNode == null)
                    {
                        tableNode = new TableNode((ITableProxy)query.Table, ModeProvider, Register);
                        parentNode.AddChild((IBaseNode)tableNode);
                    }
                    parentNode = tableNode;
                }

                // A query with no table goes directly under the database node; queries get no
                // duplicate check.
                QueryComponentNode queryNode = new QueryComponentNode(query, ModeProvider, Register);
                parentNode.AddChild((IBaseNode)queryNode);
            }
            else
            {
                // Every item that is not a query is cast to ITableProxy, so any other type throws
                // here.
                ITableProxy table = (ITableProxy)newItem;
                // This skips a table whose node already exists, for example one created earlier
                // for a query that uses that table.
                if (parentNode.Children.Cast<IBaseNode>().Any(node => node.Subject == (object)table))
                    return;

                TableNode tableNode = new TableNode(table, ModeProvider, Register);
                parentNode.AddChild((IBaseNode)tableNode);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTablesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // When there is no WPF application, the change is applied inline; otherwise calls from
            // other threads re-invoke this method asynchronously on the dispatcher.
            if (Application.Current != null && !Application.Current.CheckAccess())
            {
                Action action = delegate
                {
                    OnTablesCollectionChanged(sender, e);
                };
                Application.Current.Dispatcher.BeginInvoke(action, Array.Empty<object>());
                return;
            }
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    {
                        {
                            foreach (object newItem in e.NewItems)
                            {
                                AddItem(newItem);
                            }

                            break;
                        }
                    }
                case NotifyCollectionChangedAction.Remove:
                    {
                        // RemoveTable matches any subject, so removed queries and removed tables
                        // are both handled here.
                        foreach (object oldItem in e.OldItems)
                        {
                            RemoveTable(oldItem);
                        }

                        break;
                    }
                // Replace, Move and Reset are not applied item by item; the whole child list is
                // rebuilt instead.
                default:
                    {
                        CreateTableNodes();
                        break;
                    }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DatabasePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a ConnectionString change affects Description; other property changes are
            // ignored.
            if (e.PropertyName == "ConnectionString")
                OnPropertyChanged(nameof(Description));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateTableNodes()
        {
            // The snapshot is needed because Remove changes Children while the loop runs.
            foreach (var baseNode in Children.Cast<IBaseNode>().ToArray())
                baseNode.Remove();

            var component = Subject as IProjectComponentContainer;
            if (component != null)
            {
                // Child components are added before current tables, so table nodes created for
                // queries are already present and the table pass skips them.
                foreach (var childComponent in component.ChildComponents.ToArray())
                {
                    AddItem(childComponent);
                }
            }

            var database = Subject as IDatabase;
            if (database != null)
            {
                foreach (var currentTable in database.CurrentTables.ToArray())
                {
                    AddItem(currentTable);
                }
            }
        }

        /// <summary>
        /// The node is found by the reference equality of its subject, starting the search from
        /// this node.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveTable(object table)
        {
            // When no node is found for the item, for example because it was already removed,
            // nothing is removed.
            ExplorerBaseNode.Find<IBaseNode>(BaseNode => BaseNode.Subject == table, this)?.Remove();
        }
    }
}
