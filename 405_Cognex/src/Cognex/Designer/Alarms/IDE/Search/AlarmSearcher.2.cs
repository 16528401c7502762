/*
 * Reports configuration errors in alarm conditions and finds the tags those conditions reference,
 * for the system search. FindErrors checks the expression data in order: missing data gives a "no
 * condition" error, and a missing or unconnected expression tree gives a "not valid" error.
 * FindWithFilter searches the alarm's Expression when it is set, otherwise its expression tree,
 * and returns an empty array when neither exists. Both search routes go through the private
 * overload.
 */
namespace Cognex.Designer.Alarms.IDE.Search
{
    using System;
    using System.Composition;
    using System.Linq;
    using System.Text.RegularExpressions;
    using Cognex.Designer.Alarms.IDE.Properties;
    using Cognex.Designer.IDE.Internal.Search;

    [Export(typeof(ISystemSearcher))]
    public class AlarmSearcher : ComponentReferenceSearcher<Alarm>
    {
        /// <inheritdoc />
        public override ErrorInformation[] FindErrors(Alarm alarm)
        {
            // The checks run from outer to inner, so each null test guards the member access in
            // the next one. Each failure returns a single error tied to the alarm's name.
            if (alarm.ExpressionData == null)
            {
                return new[]
                {
                    new ErrorInformation("Expression", Resources.AlarmHasNoCondition, alarm.Handle.Name, true, Array.Empty<NavigationParameter>())
                };
            }

            if (alarm.ExpressionData.ExpressionTree == null)
            {
                return new[]
                {
                    new ErrorInformation("Expression", Resources.AlarmConditionIsNotValid, alarm.Handle.Name, true, Array.Empty<NavigationParameter>())
                };
            }

            return alarm.ExpressionData.ExpressionTree.IsConnected == false
                ? new[]
                {
                    new ErrorInformation("Expression", Resources.AlarmConditionIsNotValid, alarm.Handle.Name, true, Array.Empty<NavigationParameter>())
                }
                : new ErrorInformation[0];
        }

        /// <inheritdoc />
        public override TagSearchReference[] FindWithFilter(Alarm alarm, Regex filter)
        {
            // Expression takes precedence, so the expression tree is searched only when Expression
            // is null.
            if (alarm.Expression != null)
            {
                return this.FindWithFilter(alarm, alarm.Expression, filter, this.UseReferenceSearch);
            }

            if (alarm.ExpressionData == null)
            {
                return new TagSearchReference[0];
            }

            if (alarm.ExpressionData.ExpressionTree == null)
            {
                return new TagSearchReference[0];
            }

            return this.FindWithFilter(alarm, alarm.ExpressionData.ExpressionTree, filter, this.UseReferenceSearch);
        }

        /// <summary>
        /// Keeps each tag reference that matches the filter and that CheckReference accepts under
        /// the reference-search setting. It maps each one to a result naming the alarm, the
        /// referenced source and this searcher.
        /// </summary>
        private TagSearchReference[] FindWithFilter(Alarm alarm, Cognex.Designer.Core.Expressions.Expression expression, Regex filter, bool useReferenceSearch)
        {
            return
                expression
                    .GetTagReferences(filter)
                    .Where(t => CheckReference(t, useReferenceSearch, filter))
                    .Select(t => new TagSearchReference(alarm.Handle.Name, t.SourceHandle.Name, this.Name, Array.Empty<NavigationParameter>()))
                    .ToArray();
        }
    }
}
