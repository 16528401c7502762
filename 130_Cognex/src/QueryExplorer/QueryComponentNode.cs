/*
 * An explorer tree node for a query component. Its text is the query's name, and its description
 * combines the query's name, parameter list, option lines and query text. Its default action opens
 * the query editor. The node cannot be dragged or hold children, and finishing a rename raises two
 * property change notifications.
 */
#pragma warning disable 1591

namespace QueryExplorer
{
    using System;
    using System.Linq;
    using System.Windows.Media;
    using Cognex.Designer.Database;
    using Cognex.Designer.Database.IDE.Properties;

    internal class QueryComponentNode : Cognex.Designer.IDE.Explorer.Nodes.Internal.ProjectComponentNode
    {
        public override string DefaultActionName
        {
            get
            {
                return Resources.Edit;
            }
        }

        public override string Description
        {
            get
            {
                string info = "";
                // The subject is cast through object to IQuery, so a subject of another type
                // throws InvalidCastException here.
                IQuery query = (IQuery)(object)base.Subject;

                // The publish row line appears only for a positive count; zero or a negative count
                // omits it.
                if (query.NumberRowsToPublish > 0)
                {
                    info += string.Format(Resources.RowsToPublish01, query.NumberRowsToPublish, Environment.NewLine);
                }

                if (query.ReverseIndex)
                {
                    info += Resources.RowIndexIsReversed0;
                }

                if (query.IsUpdateOnParameterValueChangedEnabled)
                {
                    info += string.Format(Resources.ParamChangeUpdateDelay0ms1, query.ParameterValueChangedWaitPeriod, Environment.NewLine);
                }

                string parameters = "";
                var queryParameters = query.QueryParameters;
                // The length check matters because Aggregate without a seed throws on an empty
                // sequence; null or empty parameters leave the list as an empty string.
                if (queryParameters != null && queryParameters.Length > 0)
                {
                    // Each parameter is formatted from its type name and name, then joined with a
                    // separator between neighbours, so three parameters give "p1 sep p2 sep p3".
                    parameters = queryParameters
                        .Select(parameter => string.Format(ResourceProvider.ResourceStrings.JxtiUUpX2a(6436), parameter.TypeName, parameter.Name))
                        .Aggregate((current, next) => string.Concat(current, ResourceProvider.ResourceStrings.JxtiUUpX2a(7208), next));
                }

                return string.Format(ResourceProvider.ResourceStrings.JxtiUUpX2a(6096), new object[] { query.QueryName, parameters, info, Environment.NewLine, query.QueryText });
            }
        }

        public override ImageSource Icon
        {
            get
            {
                return Cognex.Designer.IDE.Internal.AssemblyResourceLoader.GetImage(new Uri(ResourceProvider.ResourceStrings.JxtiUUpX2a(6136)));
            }
        }

        public override string Text
        {
            get
            {
                // Text and the default action cast the subject to the concrete Query class, unlike
                // Description, which uses the interface.
                return ((Cognex.Designer.Database.Internal.Query)base.Subject).QueryName;
            }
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
            DatabaseCommands.EditQuery((Cognex.Designer.Database.Internal.Query)base.Subject);
        }

        public override void OnEndRename()
        {
            // The base rename runs before the two notifications are raised.
            base.OnEndRename();
            base.OnPropertyChanged(ResourceProvider.ResourceStrings.JxtiUUpX2a(6044));
            base.OnPropertyChanged(ResourceProvider.ResourceStrings.JxtiUUpX2a(6302));
        }
    }
}
