namespace Cognex.Designer.Database.IDE.Internal.Explorer.Nodes
{
  using System;
  using System.Linq;
  using System.Windows.Media;
  using Cognex.Designer.Core.Internal;
  using Cognex.Designer.Database.IDE.Internal.Actions;
  using Cognex.Designer.Database.IDE.Properties;
  using Cognex.Designer.Database.Internal;
  using Cognex.Designer.Editor.Modes;
  using Cognex.Designer.IDE;
  using Cognex.Designer.IDE.Explorer.Nodes;
  using Cognex.Designer.IDE.Explorer.Nodes.Internal;
  using Cognex.Designer.IDE.Internal;

  using Query = Cognex.Designer.Database.Internal.Query;

  /// <summary>
  /// A node representing a <see cref="Query"/> object.
  /// </summary>
  /// <seealso cref="Cognex.Designer.IDE.Explorer.Nodes.Internal.ProjectComponentNode" />
  internal class QueryNode : ProjectComponentNode
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="QueryNode" /> class.
    /// </summary>
    /// <param name="query">The query.</param>
    /// <param name="modeProvider">The mode provider.</param>
    /// <param name="register">The register.</param>
    public QueryNode(IQuery query, IDevEnvModeProvider modeProvider, IRegister register)
      : base(modeProvider, register)
    {
      // The subject is stored as the IQuery passed in, but Text and ExecuteDefaultAction cast it
      // to the concrete Query class, so any other IQuery implementation fails there with an
      // invalid cast.
      this.Subject = query;

      // Registers database and table nodes as compatible node types for this node.
      this.AddCompatibleType(typeof(DatabaseNode));
      this.AddCompatibleType(typeof(TableNode));
    }

    /// <summary>
    /// The name of the default action.
    /// </summary>
    /// <value>The name of the default action.</value>
    public override string DefaultActionName => Resources.Edit;

    /// <summary>
    /// A verbose description of the object represented by the node.
    /// </summary>
    /// <value>The description.</value>
    public override string Description
    {
      get
      {
        var query = (IQuery)this.Subject;
        var text = string.Empty;

        // Zero or a negative count adds no rows line to the description.
        if (query.NumberRowsToPublish > 0)
        {
          text += string.Format(Resources.RowsToPublish01, query.NumberRowsToPublish, Environment.NewLine);
        }

        if (query.ReverseIndex)
        {
          text += Resources.RowIndexIsReversed0;
        }

        if (query.IsUpdateOnParameterValueChangedEnabled)
        {
          text += string.Format(Resources.ParamChangeUpdateDelay0ms1, query.ParameterValueChangedWaitPeriod, Environment.NewLine);
        }

        var parameterNameAndTypes = string.Empty;

        // A null or empty parameter array gives empty parentheses; the check is needed because
        // Aggregate without a seed throws on an empty sequence.
        if (query.QueryParameters != null && query.QueryParameters.Length != 0)
        {
          // Joins "type name" pairs with commas, e.g. parameters (int, id) and (string, tag) give
          // "int id, string tag".
          parameterNameAndTypes =
            query.QueryParameters.Select(arg => $"{arg.TypeName} {arg.Name}").Aggregate((c, n) => c + ", " + n);
        }

        // Layout is name(parameters), then the option lines, then a newline and the query text.
        return $"{query.QueryName}({parameterNameAndTypes}){text}{Environment.NewLine}{query.QueryText}";
      }
    }

    /// <summary>
    /// Gets the icon.
    /// </summary>
    /// <value>The icon.</value>
    public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri(@"Cognex.Designer.Database.IDE;component/Resources/database.png", UriKind.Relative));

    /// <summary>
    /// Gets the text.
    /// </summary>
    /// <value>The text.</value>
    public override string Text => ((Query)this.Subject).QueryName;

    /// <summary>
    /// Determines whether this instance can drag.
    /// </summary>
    /// <returns><c>false</c>.</returns>
    public override bool CanDrag()
    {
      return false;
    }

    /// <summary>
    /// Determines whether this instance can have children.
    /// </summary>
    /// <returns><c>false</c>.</returns>
    public override bool CanHaveChildren()
    {
      return false;
    }

    /// <summary>
    /// Executes the default action.
    /// </summary>
    public override void ExecuteDefaultAction()
    {
      Database.EditQuery((Query)this.Subject);
    }

    /// <summary>
    /// Called to end renaming the node.
    /// </summary>
    public override void OnEndRename()
    {
      base.OnEndRename();
      // Both the displayed text and the "Name" property are raised after a rename, so bindings on
      // either one refresh.
      this.OnPropertyChanged(nameof(this.Text));
      this.OnPropertyChanged("Name");
    }
  }
}
