using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Cognex.InSight.Controls.ViewModels
{
    /// <summary>
    /// What undoing an enum argument's embedding needs: the argument, its code when embedded and the choices
    /// (code, name) that fit in one cell's expression.
    /// </summary>
    public class EnumUndoParameters
    {
        public string Name { get; set; }

        public int Code { get; set; }

        public IReadOnlyList<KeyValuePair<int, string>> Choices { get; set; }

        /// <summary>The choice list as written in a cell: the code, then each choice's name quoted.</summary>
        public string Expression => string.Join(",", new[] { Code.ToString(CultureInfo.InvariantCulture) }.Concat(Choices.Select(c => "\"" + c.Value + "\"")));
    }

    /// <summary>Builds the expressions that embed an argument's edit into a cell.</summary>
    public static class EditExpressionGenerator
    {
        /// <summary>
        /// The undo data of an enum argument: the current code and the choices in code order, as many as fit
        /// in an expression of <paramref name="maxExpressionLength"/> characters.
        /// </summary>
        public static EnumUndoParameters GetEnumUndoParameters(string name, int maxExpressionLength, IEnumerable<KeyValuePair<int, string>> choices, object value)
        {
            var parameters = new EnumUndoParameters
            {
                Name = name,
                Code = Convert.ToInt32(value ?? 0, CultureInfo.InvariantCulture),
                Choices = new List<KeyValuePair<int, string>>(),
            };
            var kept = new List<KeyValuePair<int, string>>();
            foreach (var choice in choices.OrderBy(c => c.Key))
            {
                kept.Add(choice);
                var trial = new EnumUndoParameters { Name = name, Code = parameters.Code, Choices = kept };
                if (maxExpressionLength > 0 && trial.Expression.Length > maxExpressionLength)
                {
                    kept.RemoveAt(kept.Count - 1);
                    break;
                }
            }
            parameters.Choices = kept;
            return parameters;
        }
    }
}
