/*
 * Shows one database query as a leaf in the project explorer, with the query held as the node's
 * Subject. Text gives the query name, and Description builds a multi-line summary of parameters,
 * publishing options and query text. The default action opens that query's configuration. After a
 * rename, both Text and Description are re-announced, since the summary also starts with the name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Cognex.Designer.Database;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Query = Cognex.Designer.Database.Internal.Query;
namespace QueryExplorer
{
  internal class QueryNode : ProjectComponentNode
  {
    public override string Text
    {
      get
      {
        // Text and ExecuteDefaultAction cast Subject to the concrete Query, while Description
        // reads it only through IQuery.
        Query subject = (Query) this.Subject;
        return subject.QueryName;
      }
    }

    public override ImageSource Icon
    {
      get
      {
        return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Database.IDE;component/Resources/Query.png"));
      }
    }

    public override string Description
    {
      get
      {
        IQuery query = (IQuery) this.Subject;
        string str1;
        // The length check matters because Aggregate without a seed throws on an empty sequence,
        // so no parameters yields an empty string instead.
        if (query.QueryParameters != null && query.QueryParameters.Length > 0)
        {
          IEnumerable<string> source = query.QueryParameters.Select<QueryParameter, string>((Func<QueryParameter, string>) (QueryParameter_ => string.Format("{0} {1};", (object) QueryParameter_.TypeName, (object) QueryParameter_.Name)));
          Func<string, string, string> func = (Func<string, string, string>) ((x, y) => x + " " + y);
          // Entries are joined with a space, so parameters int a and string b give "int a; string
          // b;".
          str1 = source.Aggregate<string>(func);
        }
        else
          str1 = "";
        string str2 = "";
        if (query.NumberRowsToPublish > 0)
          str2 = str2 + string.Format("\r\nNumberRowsToPublish = {0}{1}", (object) query.NumberRowsToPublish, (object) System.Environment.NewLine);
        if (query.ReverseIndex)
          str2 += string.Format("\r\nReverseIndex = True{0}", (object) System.Environment.NewLine);
        if (query.IsUpdateOnParameterValueChangedEnabled)
          str2 += string.Format("\r\nParameterValueChangedWaitPeriod = {0}{1}", (object) query.ParameterValueChangedWaitPeriod, (object) System.Environment.NewLine);
        // Each optional setting carries its own leading \r\n and trailing newline. With only
        // NumberRowsToPublish = 5 set, the lines are Name, Parameters, blank, NumberRowsToPublish
        // = 5, blank, Query. With no settings, one blank line precedes Query.
        return string.Format("Name = {0}\r\nParameters = {1}\r\n{2}{3}Query = {4}", (object) query.QueryName, (object) str1, (object) str2, (object) System.Environment.NewLine, (object) query.QueryText);
      }
    }

    public override string DefaultActionName
    {
      get
      {
        return "CONFIGURE_ACTION";
      }
    }

    public QueryNode(IQuery query)
    {
      this.Subject = (object) query;
      this.AddCompatibleType(typeof (DatabaseNodes.DatabaseNode));
      this.AddCompatibleType(typeof (QueryParameterNodes.QueryParameterNode));
    }

    public override bool CanDrag()
    {
      return false;
    }

    public override bool CanHaveChildren()
    {
      return false;
    }

    public override void ExecuteDefaultAction()
    {
      Commands.QueryCommands.Configure((Query) this.Subject);
    }

    public override void OnEndRename()
    {
      base.OnEndRename();
      this.RaisePropertyChanged("Text");
      this.RaisePropertyChanged("Description");
    }
  }
}
