namespace Cognex.Designer.IDE.Controls.ViewModel
{
  using System;
  using System.Linq;
  using System.Windows.Media;
  using Cognex.Designer.Core;
  using Cognex.Designer.Core.Functions;
  using Cognex.Designer.Core.Functions.Internal;
  using Cognex.Designer.Core.Internal;
  using Cognex.Designer.Editor.Modes;
  using Cognex.Designer.IDE.Internal;
  using Cognex.Designer.IDE.Internal.Search;
  using Cognex.Designer.IDE.Properties;
  using Cognex.Designer.UI.TreeView;
  using Cognex.Designer.UI.Utils;
  using Cognex.Designer.Utils;
  using Cognex.Diagnostics.Annotations;
  using Cognex.ServiceLocator;

  /// <summary>
  /// Function node implements a functions node info provider
  /// </summary>
  public class FunctionNodeInfoProvider : ComponentNodeInfoProvider<IFunction>
  {
    /// <summary>
    /// Shared by every function node, so the icon is loaded once per process rather than once per
    /// node.
    /// </summary>
    private static readonly ImageSource functionNodeImage = AssemblyResourceLoader.GetImage(new Uri("Cognex.Designer.IDE;component/Images/function.ico", UriKind.RelativeOrAbsolute));

    /// <summary>
    /// Function from code
    /// </summary>
    private IFunction function;

    /// <summary>
    /// Initializes a new instance of the <see cref="FunctionNodeInfoProvider"/> class.
    /// </summary>
    /// <param name="function">The function.</param>
    public FunctionNodeInfoProvider(IFunction function)
      : base(function)
    {
      this.function = function;
      this.Icon = functionNodeImage;
    }

    /// <summary>
    /// Invoked when [model changed].
    /// </summary>
    protected override void OnModelChanged()
    {
      IFunction function = this.InternalModel as IFunction;
      // The same function means nothing changed. This return also skips base.OnModelChanged.
      if (function == this.function)
      {
        return;
      }
      
      this.function = function;

      if (this.function != null)
      {
        // Type and ReturnType both come from the function's return type. Filtering and display
        // read them separately.
        this.Type = this.function.ReturnType;
        this.ReturnType = this.function.ReturnType;
        this.ArgumentsString = this.InternalArgumentsString;
      }
      else
      {
        this.Type = null;
        this.ReturnType = null;
        // ArgumentsString keeps its previous text when the model becomes null.
        this.IsReadOnly = false;
      }

      base.OnModelChanged();
    }

    /// <summary>
    /// Returns the entries for this element that can be added to the context menu.
    /// </summary>
    /// <returns>The entries for this element that can be added to the context menu.</returns>
    [SuppressSpelling]
    public override ContextMenuEntry[] GetContextMenuItems()
    {
      return new[]
      {
        new ContextMenuEntry()
        {
          Header = Resources._FindReferences,
          Tooltip = Resources.FindReferences,
          Command = new RelayCommand(o => WhereUsedFinder(o), o => Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Design)
        }
      };
    }

    /// <summary>
    /// Returns the display text when the user initiates dragdrop.
    /// </summary>
    [SuppressSpelling]
    public override string GetDragText()
    {
      string insertText = string.Empty;

      foreach (ArgumentDescriptor argument in this.function.Arguments)
      {
        // Each argument becomes a named argument bound to a variable of the same name. For
        // arguments x and y this gives "x=x,y=y,".
        insertText += string.Format("{0}={0},", argument.Name);
      }

      // TrimEnd strips every trailing ',' or ' ', not the exact pair. "x=x,y=y," becomes
      // "F(x=x,y=y)". With no arguments the result is "F()".
      insertText = insertText.TrimEnd(", ".ToCharArray());
      insertText = string.Format("{0}({1})", this.function.Handle.Name, insertText);

      return insertText;
    }

    /// <summary>
    /// Adds argument list.
    /// </summary>
    /// <returns>String std arguments.</returns>
    private string InternalArgumentsString
    {
      get
      {
        string result = string.Empty;
        foreach (ArgumentDescriptor argument in this.function.Arguments)
        {
          result += string.Format("{0} {1}, ", argument.TypeName, argument.Name);
        }

        // For (int a, string b) this gives "int a, string b". No arguments gives an empty string.
        result = result.TrimEnd(", ".ToCharArray());

        return result;
      }
    }

    /// <summary>
    /// WhereUsedFinder to perform a search of the current function.
    /// </summary>
    /// <param name="o">The element provider of the selected function.</param>
    private static void WhereUsedFinder(object o)
    {
      // The command parameter must be a non-null RegisterTreeNodeViewModel array. Only the first
      // node is searched, and an empty array does nothing.
      RegisterTreeNodeViewModel functionProvider = ((RegisterTreeNodeViewModel[])o).FirstOrDefault();

      if (functionProvider == null)
      {
        return;
      }

      Searcher.OpenSearch(functionProvider.InfoProvider.Component.Handle.Name, true);
    }

    /// <summary>
    /// Filter funtions by name and type.
    /// </summary>
    /// <param name="filter">Filter to evaluate if node can be displayed</param>
    /// <returns>
    ///   <em>true</em> if this instance can be filtered; otherwise, <em>false</em>.
    /// </returns>
    public override bool Filter(IRegisterBrowserFilter filter)
    {
      // Only the true case can show a node. With functions disabled, every function node is
      // hidden.
      switch (filter.EnableFunctions)
      {
        case true:
          // Obsolete functions are hidden whatever the filter text.
          if (this.function.IsObsolete)
          {
            return false;
          }

          if (filter.FilterByToDataType != null)
          {
            // The argument order differs between the two type checks: return type first here,
            // filter type first below.
            if (!TypeHelper.IsTypeCompatible(this.function.ReturnType, filter.FilterByToDataType, true))
            {
              return false;
            }
          }

          if (filter.FilterByFromDataType != null)
          {
            if (!TypeHelper.IsTypeCompatible(filter.FilterByFromDataType, this.function.ReturnType, true))
            {
              return false;
            }
          }

          // The name is tried first. The displayed return type is only matched when the name
          // fails, and a null one hides the node.
          if (StringUtil.SearchTermMatches(this.function.Handle.Name, filter.FilterText))
          {
            return true;
          }

          if (this.DisplayedReturnType == null)
          {
            return false;
          }

          return StringUtil.SearchTermMatches(this.DisplayedReturnType, filter.FilterText);
      }

      return false;
    }
  }
}
