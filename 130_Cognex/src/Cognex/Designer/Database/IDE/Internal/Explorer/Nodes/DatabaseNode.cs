using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.Database.IDE.Internal.Explorer.Nodes
{
    using Resources = Cognex.Designer.Database.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	/// <summary>
  /// A explorer node representing the <see cref="IDevService"/> node for the database category
  /// </summary>
  [System.Composition.Export(typeof(IDevService))]
  [System.Composition.Shared]
  internal class DatabaseCategoryServiceNode : ServiceCategoryNode
  {
    /// <inheritdoc />
    public override string Description => Resources.ConfigureApplicationDatabases;

    /// <inheritdoc />
    public override string HelpTopic => "VS_UG_Access_Databases";

    /// <inheritdoc />
		public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/DesignerDatabaseService;component/Resources/UI/ExplorerView/DataBase_16.png"));

    /// <summary>
    /// Gets the category display index
    /// </summary>
    public override int Index { get { return 8; } }

    [System.Composition.ImportingConstructor]
    public DatabaseCategoryServiceNode(IDevEnvModeProvider modeProvider, IRegister register)
      : base(Resources.Databases, modeProvider, register)
    {
    }

    /// <summary>
    /// Databases are added through the explorer's menu items, not through this call.
    /// </summary>
    public override void AddNewItemToParent(string pathToFolder = null)
    {
    }

    protected override IBaseNode CreateNode(object subject)
    {
      return new DatabaseNode((IDatabase)subject, ModeProvider, Register);
    }
  }

  internal class DatabaseNode : ProjectComponentNode
  {
    private readonly IDatabase _database;

    /// <summary>
    /// Initializes a new instance of the <see cref="DatabaseNode"/> class.
    /// </summary>
    /// <param name="database">The database.</param>
    /// <param name="modeProvider">The mode provider.</param>
    /// <param name="register">The register.</param>
    public DatabaseNode(IDatabase database, IDevEnvModeProvider modeProvider, IRegister register)
      : base(modeProvider, register)
    {
      _database = database;
      Subject = database;

      AddCompatibleType(typeof(DatabaseCategoryServiceNode));
    }

    /// <inheritdoc />
    public override string Description
    {
      get
      {
        // A null database yields an empty description instead of a formatted string.
        if (_database == null)
          return string.Empty;

        return string.Format(Resources.ConnectionString0, _database.ConnectionString);
      }
    }

    /// <inheritdoc />
    public override ImageSource Icon
    {
      get
      {
        // The outline icon marks a database reported as disconnected. With no database, the normal
        // icon is shown.
        if (_database != null && _database.IsConnected == false)
          return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/DesignerDatabaseService;component/Resources/UI/ExplorerView/DBOutline_16.png"));

        return (ImageSource)AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/DesignerDatabaseService;component/Resources/UI/ExplorerView/DataBase_16.png"));
      }
    }

    /// <inheritdoc />
    public override bool CanHaveChildren()
    {
      return (true);
    }

    /// <summary>
    /// Called when [subject changed].
    /// </summary>
    protected override void OnSubjectChanged()
    {
      base.OnSubjectChanged();

      OnNodeInsertInvalidate();

      if (Subject is IDatabase database)
      {
        // CurrentTables is watched separately from the subject's own collection events, and both
        // feed the same handler.
        database.CurrentTables.CollectionChanged += OnCollectionChanged;
      }

      if (Subject is INotifyPropertyChanged notifyPropertyChanged)
        notifyPropertyChanged.PropertyChanged += OnSubjectPropertyChanged;

      if (Subject is INotifyCollectionChanged notifyCollectionChanged)
        notifyCollectionChanged.CollectionChanged += OnCollectionChanged;

      // Raised after the handlers are attached, so bindings read the new subject's values.
      OnPropertyChanged(nameof(Description));
      
      OnPropertyChanged(nameof(Icon));
    }

    /// <summary>
    /// Called when [subject changing].
    /// </summary>
    protected override void OnSubjectChanging()
    {
      base.OnSubjectChanging();

      // Must undo exactly what OnSubjectChanged attached, or the old subject keeps calling into
      // this node.
      if (Subject is IDatabase database)
      {
        database.CurrentTables.CollectionChanged -= OnCollectionChanged;
      }

      if (Subject is INotifyCollectionChanged notifyCollectionChanged)
        notifyCollectionChanged.CollectionChanged -= OnCollectionChanged;

      if (Subject is INotifyPropertyChanged notifyPropertyChanged)
        notifyPropertyChanged.PropertyChanged -= OnSubjectPropertyChanged;
    }

    /// <summary>
    /// Adds the table to the existing table node or adds the query to its respective table node
    /// </summary>
    /// <param name="subject">The subject to add the node for</param>
    private void AddSubjectNode(object subject)
    {
      switch (subject)
      {
        case IQuery query:
          IBaseNode parentNode = this;

          if (query.Table != null)
          {
            // A query goes under the node of its table, which is created on demand. A query
            // without a table sits directly under the database.
            var tableNode = this.Children.OfType<TableNode>().FirstOrDefault(t => t.Subject == query.Table);

            if (tableNode == null)
            {
              tableNode = new TableNode(query.Table, ModeProvider, this.Register);
              
              AddChild(tableNode);
            }

            parentNode = tableNode;
          }
          
          parentNode.AddChild(new QueryNode(query, ModeProvider, this.Register));
          
          break;

        case ITableProxy t:
          // Skip a table that already has a node, for example one created earlier for a query.
          if (!Children.Any(c => c.Subject == t))
            AddChild(new TableNode(t, ModeProvider, Register));
          break;
      }
    }

    /// <summary>
    /// Called when [collection changed].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="args">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
    private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
    {
      var app = Application.Current;
      var isBackgroundThread = app != null && !app.CheckAccess();

      if (isBackgroundThread)
      {
        // Re-posts the same call on the UI thread, because this handler changes Children; the
        // return keeps the background call from touching them. Without an Application, the work
        // runs on the calling thread.
        app.Dispatcher.BeginInvoke((Action) (() => OnCollectionChanged(sender, args)));
        return;
      }

      if (args.Action == NotifyCollectionChangedAction.Add)
      {
        foreach (var subject in args.NewItems)
          AddSubjectNode(subject);
      }
      else if (args.Action == NotifyCollectionChangedAction.Remove)
      {
        foreach (var item in args.OldItems)
          RemoveNode(item);
      }
      else
      {
        // Any action other than Add or Remove, such as Reset or Move, rebuilds all children from
        // the subject.
        OnNodeInsertInvalidate();
      }
    }

    /// <summary>
    /// Called when [subject property changed].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="args">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
    private void OnSubjectPropertyChanged(object sender, PropertyChangedEventArgs args)
    {
      // Only these two properties affect what the node shows; other changes are ignored.
      if (args.PropertyName == nameof(IDatabase.IsConnected))
        OnPropertyChanged(nameof(Icon));
      else if (args.PropertyName == nameof(IDatabase.ConnectionString))
        OnPropertyChanged(nameof(Description));
    }

    /// <summary>
    /// Removes all child nodes and adds them again from the subject's components and tables
    /// </summary>
    private void OnNodeInsertInvalidate()
    {
      // Take a snapshot first, since each Remove changes Children while the loop runs.
      var children = Children.ToArray();

      for (var i = 0; i < children.Length; ++i)
        children[i].Remove();

      // Components go in before tables, so a table that already got a node through one of its
      // queries is skipped by the ITableProxy case instead of being added twice.
      var projCmpts = (Subject as IProjectComponentContainer)?.ChildComponents.ToArray();

      if (projCmpts != null)
      {
        for (var i = 0; i < projCmpts.Length; ++i)
          AddSubjectNode(projCmpts[i]);
      }

      if (Subject is IDatabase database)
      {
        var tables = database.CurrentTables.ToArray();

        for (var i = 0; i < tables.Length; ++i)
          AddSubjectNode(tables[i]);
      }
    }

    /// <summary>
    /// Removes the subject from any of the nodes at any level
    /// </summary>
    /// <param name="subject">The subject to remove</param>
    private void RemoveNode(object subject)
    {
      // Searches the whole subtree, so a query under a table node is found too. Only the first
      // match is removed, and nothing happens when none matches.
      var node = ExplorerBaseNode.Find<IBaseNode>(n => n.Subject == subject, this);

      node?.Remove();
    }
  }
}
