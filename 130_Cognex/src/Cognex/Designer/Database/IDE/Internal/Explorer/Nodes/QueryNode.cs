using Cognex.Designer.Core.Internal;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Database.IDE.Internal.Actions;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using System;
using System.Linq;
using System.Windows.Media;
using static System.Environment;

namespace Cognex.Designer.Database.IDE.Internal.Explorer.Nodes
{
    using Resources = Cognex.Designer.Database.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Explorer node for database queries.
    /// </summary>
    internal class QueryNode : ProjectComponentNode
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QueryNode"/> class.
        /// </summary>
        /// <param name="query">Query component to associate with the node.</param>
        /// <param name="register">A reference to the component register.</param>
        public QueryNode(IQuery query, IDevEnvModeProvider modeProvider, IRegister register)
            : base(modeProvider, register)
        {
            Subject = query;
            // Lets this node relate to database and table nodes, the parents a query can sit
            // under.
            AddCompatibleType(typeof(DatabaseNode));
            AddCompatibleType(typeof(TableNode));
        }

        #region Overloads of ExplorerBaseNode

        /// <summary>
        /// Gets the name of the default action (i.e. "Edit" <see cref="Resources.Edit"/>).
        /// </summary>
        public override string DefaultActionName { get { return Resources.Edit; } }

        /// <summary>
        /// Gets the description text to display in the description window.
        /// </summary>
        public override string Description
        {
            get
            {
                IQuery queryComponent = Subject as IQuery;
                string qParameters = "";
                string qSettings = "";

                // Aggregate without a seed throws on an empty sequence, so a null or empty
                // parameter list must skip it and leave the list blank.
                if (queryComponent.QueryParameters != null
                    && queryComponent.QueryParameters.Length > 0)
                {
                    // Two parameters of types int and string named id and name give "int id,
                    // string name".
                    qParameters = queryComponent.QueryParameters
                                                .Select(arg => string.Format("{0} {1}", arg.TypeName, arg.Name))
                                                .Aggregate((c, n) => c + ", " + n);
                }

                // The row count is listed only when positive. Zero or less leaves it out.
                if (queryComponent.NumberRowsToPublish > 0)
                {
                    qSettings += string.Format(Resources.RowsToPublish01, queryComponent.NumberRowsToPublish, NewLine);
                }
                if (queryComponent.ReverseIndex)
                {
                    qSettings += Resources.RowIndexIsReversed0;
                }
                if (queryComponent.IsUpdateOnParameterValueChangedEnabled)
                {
                    // The wait period is listed only while update on parameter change is enabled.
                    qSettings += string.Format(Resources.ParamChangeUpdateDelay0ms1, queryComponent.ParameterValueChangedWaitPeriod, NewLine);
                }

                // The argument order must match the _QueryDescription placeholders: name,
                // parameters, settings, line break, query text.
                return string.Format(Resources._QueryDescription, queryComponent.QueryName, qParameters, qSettings, NewLine, queryComponent.QueryText);
            }
        }

        /// <summary>
        /// Gets the icon to be displayed for the node.
        /// </summary>
        public override ImageSource Icon { get { return AssemblyResourceLoader.GetImage(new Uri("Resources/Database_2.png", UriKind.Relative)); } }

        /// <summary>
        /// Gets the text to be displayed in the project/solution explorer.
        /// </summary>
        public override string Text
        {
            get
            {
                // Unlike Description, this reads the subject as the concrete Query type rather
                // than IQuery.
                var subject = Subject as Query;
                return subject.QueryName;
            }
        }

        #endregion

        /// <summary>
        /// Returns a value indicating whether the node can be dragged.
        /// </summary>
        /// <returns></returns>
        public override bool CanDrag()
        {
            return false;
        }

        /// <summary>
        /// Returns a value indicating whether the node can have child nodes.
        /// </summary>
        /// <returns>True if the node may have children, false otherwise.</returns>
        public override bool CanHaveChildren()
        {
            return false;
        }

        /// <summary>
        ///  Executes the default action (i.e. edits the query).
        /// </summary>
        public override void ExecuteDefaultAction()
        {
            Actions.Database.EditQuery(Subject as Query);
        }

        /// <summary>
        /// Notification method that is called when an in-place rename operation ended.
        /// </summary>
        public override void OnEndRename()
        {
            base.OnEndRename();
            // The query name shows in both the node text and the description, so both are
            // refreshed after a rename.
            OnPropertyChanged("SubjectName");
            OnPropertyChanged("Description");
        }
    }
}
