/*
 * Represents a database query as an Explorer tree node, reading everything it shows from the query
 * object held in Subject. The label is the query name, and the description lists the publish row
 * count, the reversed-index flag, the parameter-change delay, the parameter signature and the
 * query text. The default action opens the query in the native editor. The node has no children
 * and cannot be dragged, and it raises change notifications after a rename.
 */
using System;
using System.Linq;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.Database;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal;

namespace DatabaseQueryNodes
{
    internal class QueryNode : ProjectComponentNode
    {
        public QueryNode()
        {
            // Registering Query ties this node to Query subjects; Text and ExecuteDefaultAction
            // cast Subject to Query and would throw for any other type.
            AddCompatibleType(typeof(Query));
        }

        public override ImageSource Icon
        {
            get
            {
                Uri uri = new Uri("/Database.IDE;component/Project/Images/Query16.png", UriKind.Relative);
                return AssemblyResourceLoader.GetImage(uri);
            }
        }

        public override string Text
        {
            get
            {
                Query query = (Query)base.Subject;
                return query.QueryName;
            }
        }

        public override string DefaultActionName
        {
            get { return Resources.Edit; }
        }

        public override string Description
        {
            get
            {
                IQuery query = (IQuery)base.Subject;
                string extraDesc = "";
                // Each optional part is appended only when set; the row-count and delay formats
                // take Environment.NewLine as a separate argument.
                if (query.NumberRowsToPublish > 0)
                    extraDesc += string.Format(Resources.RowsToPublish01, query.NumberRowsToPublish, Environment.NewLine);
                if (query.ReverseIndex)
                    extraDesc += Resources.RowIndexIsReversed0;
                if (query.IsUpdateOnParameterValueChangedEnabled)
                    extraDesc += string.Format(Resources.ParamChangeUpdateDelay0ms1, query.ParameterValueChangedWaitPeriod, Environment.NewLine);
                string parameters = "";
                // The length check matters because Aggregate without a seed throws on an empty
                // sequence; for example, parameters int id and string name yield "int id, string
                // name".
                if (query.QueryParameters != null && query.QueryParameters.Length > 0)
                {
                    parameters = query.QueryParameters.Select(p => $"{p.TypeName} {p.Name}").Aggregate((c, n) => c + ", " + n);
                }
                return string.Format(Resources.QueryDescriptionFormat, query.QueryName, parameters, extraDesc, Environment.NewLine, query.QueryText);
            }
        }

        public override void ExecuteDefaultAction()
        {
            QueryEditing.DatabaseActions.EditQueryNative((Query)Subject);
        }

        public override bool CanHaveChildren()
        {
            return false;
        }

        public override bool CanDrag()
        {
            return false;
        }

        public override void OnEndRename()
        {
            // Raising Text and Subject after the base rename lets bound views re-read the label,
            // which comes from QueryName.
            base.OnEndRename();
            OnPropertyChanged("Text");
            OnPropertyChanged("Subject");
        }
    }
}
