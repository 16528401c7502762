using System.Linq;
using System.Text.RegularExpressions;
using Cognex.Designer.Alarms.IDE.Properties;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.IDE.Internal.Search;

namespace Cognex.Designer.Alarms.IDE.Search
{
    using Resources = Cognex.Designer.Alarms.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Exported as an ISystemSearcher so that composition picks this searcher up alongside the
    /// other system searchers.
    /// </summary>
    [System.Composition.Export(typeof(ISystemSearcher))]
    public class AlarmSearcher : ComponentReferenceSearcher<Alarm>
    {
        /// <summary>
        /// Searches for errors.
        /// </summary>
        /// <param name="alarm">The alarm.</param>
        /// <returns>The Errors if any otherwise an empty array.</returns>
        public override ErrorInformation[] FindErrors(Alarm alarm)
        {
            // A missing condition is checked first, so an alarm gets at most one error, and the
            // check below can read ExpressionData without a null test.
            if (alarm.ExpressionData == null)
            {
                return new[]
                {
                    new ErrorInformation("Expression", Resources.AlarmHasNoCondition,
                        alarm.Handle.Name, true, new NavigationParameter[0])
                };
            }
            
            // A tree that exists but is not connected counts as invalid, the same as having no
            // tree at all.
            if (alarm.ExpressionData.ExpressionTree == null || !alarm.ExpressionData.ExpressionTree.IsConnected)
            {
                return new[]
                {
                    new ErrorInformation("Expression", Resources.AlarmConditionIsNotValid,
                        alarm.Handle.Name, true, new NavigationParameter[0])
                };
            }

            return new ErrorInformation[0];
        }

        /// <summary>
        /// Searches for references.
        /// </summary>
        /// <param name="alarm">The alarm.</param>
        /// <param name="filter">The filter.</param>
        /// <returns>
        /// The found References if any otherwise an empty array.
        /// </returns>
        public override TagSearchReference[] FindWithFilter(Alarm alarm, Regex filter)
        {
            // Expression takes precedence. The expression tree is searched only when Expression is
            // null.
            if (alarm.Expression != null)
            {
                return FindReferencesInExpression(alarm, alarm.Expression, filter, UseReferenceSearch);
            }

            if (alarm.ExpressionData != null && alarm.ExpressionData.ExpressionTree != null)
            {
                return FindReferencesInExpression(alarm, alarm.ExpressionData.ExpressionTree, filter, UseReferenceSearch);
            }

            return new TagSearchReference[0];
        }

        /// <summary>
        /// Searches for references.
        /// </summary>
        /// <param name="a">The alarm.</param>
        /// <param name="expression">The expression.</param>
        /// <param name="filter">The filter.</param>
        /// <param name="useReferenceSearch">if set to <c>true</c> [use reference search].</param>
        /// <returns>The found References if any otherwise an empty array.</returns>
        private static TagSearchReference[] FindReferencesInExpression(Alarm a, Expression expression, Regex filter, bool useReferenceSearch)
        {
            // Each matching tag reference becomes one entry that names the alarm, the referenced
            // source and the editor label.
            return expression
                .GetTagReferences(filter)
                .Where(t => CheckReference(t, useReferenceSearch, filter))
                .Select(t => new TagSearchReference(a.Handle.Name, t.SourceHandle.Name, Resources.AlarmEditor))
                .ToArray();
        }
    }
}
