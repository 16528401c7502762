namespace Cognex.Designer.Database.IDE.Internal.Explorer.Nodes
{
  using System;
  using System.ComponentModel;
  using System.Linq;
  using System.Windows.Media;
  using Cognex.Designer.Core.Internal;
  using Cognex.Designer.Core.ObjectModel.Internal;
  using Cognex.Designer.Database.IDE.Internal.Actions;
  using Cognex.Designer.Database.IDE.Properties;
  using Cognex.Designer.Database.Internal;
  using Cognex.Designer.Editor.Modes;
  using Cognex.Designer.IDE;
  using Cognex.Designer.IDE.Explorer.Nodes;
  using Cognex.Designer.IDE.Internal;

  /// <summary>
  /// A node representing a <see cref="ITableProxy"/> object.
  /// </summary>
  /// <seealso cref="Cognex.Designer.IDE.Explorer.Nodes.ExplorerBaseNode" />
  internal class TableNode : ExplorerBaseNode
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TableNode" /> class.
    /// </summary>
    /// <param name="table">The table.</param>
    /// <param name="modeProvider">The mode provider.</param>
    /// <param name="register">The register.</param>
    public TableNode(ITableProxy table, IDevEnvModeProvider modeProvider, IRegister register)
      : base(modeProvider, register)
    {
      // Assigning Subject is expected to run OnSubjectChanged, which hooks the PropertyChanged
      // handler.
      this.Subject = table;
      this.AddCompatibleType(typeof(DatabaseNode));
    }

    /// <summary>
    /// The name of the default action.
    /// </summary>
    /// <value>The name of the default action.</value>
    public override string DefaultActionName => ((ITableProxy)this.Subject).Parent.IsEditable ? Resources.Edit : string.Empty;

    /// <summary>
    /// A verbose description of the object represented by the node.
    /// </summary>
    /// <value>The description.</value>
    public override string Description
    {
      get
      {
        var table = (ITableProxy)this.Subject;
        var tableAccessMode = string.Empty;

        // When all three flags are set the list is built directly, so no trailing separator needs
        // trimming.
        if (table.AccessMode == (TableAccessMode.Read | TableAccessMode.Write | TableAccessMode.Append))
        {
          tableAccessMode = Resources.Read + Resources.Comma + Resources.Write + Resources.Comma + Resources.Append;
        }
        else
        {
          if (table.AccessMode.HasFlag(TableAccessMode.Read))
          {
            tableAccessMode += Resources.Read + Resources.Comma;
          }

          if (table.AccessMode.HasFlag(TableAccessMode.Write))
          {
            tableAccessMode += Resources.Write + Resources.Comma;
          }

          if (table.AccessMode.HasFlag(TableAccessMode.Append))
          {
            tableAccessMode += Resources.Append;
          }

          // Strips the trailing comma and space, e.g. Read and Write alone give "Read, Write"
          // rather than "Read, Write, ".
          tableAccessMode = tableAccessMode.TrimEnd(' ', ',');
        }

        tableAccessMode = string.Format(Resources.AccessMode01BufferSize21, tableAccessMode, Environment.NewLine, table.BufferSize);
        // The first column is formatted apart from the rest, and First() throws if the table has
        // no data columns, so the description requires at least one column.
        var description = tableAccessMode + string.Format(Resources.Column01, SystemTypeResolver.TypeToName(table.DataColumns.First().DataType), table.DataColumns.First().Name);

        foreach (var c in table.DataColumns.Skip(1))
        {
          description += string.Format(Resources.Column01, SystemTypeResolver.TypeToName(c.DataType), c.Name);
        }

        return description;
      }
    }

    /// <summary>
    /// Gets the icon.
    /// </summary>
    /// <value>The icon.</value>
    public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri(@"Cognex.Designer.Database.IDE;component/Resources/tableWizard.png", UriKind.Relative));

    /// <summary>
    /// Gets the text.
    /// </summary>
    /// <value>The text.</value>
    public override string Text => ((ITableProxy)this.Subject).Name;

    /// <summary>
    /// Determines whether this instance [can delete].
    /// </summary>
    /// <returns><c>true</c> if this instance [can delete]; otherwise, <c>false</c>.</returns>
    public override bool CanDelete()
    {
      // Tables can be deleted only while their parent database is editable, matching the empty
      // default action name shown for read-only databases.
      return ((ITableProxy)this.Subject).Parent.IsEditable;
    }

    /// <summary>
    /// Determines whether this instance can have children.
    /// </summary>
    /// <returns><c>true</c>.</returns>
    public override bool CanHaveChildren()
    {
      return true;
    }

    /// <summary>
    /// Deletes this instance.
    /// </summary>
    public override void Delete()
    {
      Database.DeleteTable((ITableProxy)this.Subject);
    }

    /// <summary>
    /// Executes the default action.
    /// </summary>
    public override void ExecuteDefaultAction()
    {
      Database.EditTable((ITableProxy)this.Subject);
    }

    /// <summary>
    /// Called when [subject changed].
    /// </summary>
    protected override void OnSubjectChanged()
    {
      base.OnSubjectChanged();

      // Subscribing here and unsubscribing in OnSubjectChanging keeps the node attached only to
      // its current subject, so a replaced subject no longer raises updates on this node.
      if (this.Subject is INotifyPropertyChanged o)
      {
        o.PropertyChanged += this.Subject_PropertyChanged;
      }
    }

    /// <summary>
    /// Called when [subject changing].
    /// </summary>
    protected override void OnSubjectChanging()
    {
      base.OnSubjectChanging();

      if (this.Subject is INotifyPropertyChanged o)
      {
        o.PropertyChanged -= this.Subject_PropertyChanged;
      }
    }

    private void Subject_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Only changes to DataColumns, IsEditable, AccessMode or BufferSize refresh the description,
      // since those are the properties whose changes are passed on.
      this.TryRaiseDescriptionPropertyChanged(e, "DataColumns", "IsEditable", "AccessMode", "BufferSize");
    }
  }
}
