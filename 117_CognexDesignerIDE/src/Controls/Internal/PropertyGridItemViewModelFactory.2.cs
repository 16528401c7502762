/*
 * Turns an object into property-grid item view models by checking an ordered list of conversion
 * rules, added through AddRule, and using the first rule that matches.
 */
namespace Cognex.Designer.IDE.Controls.Internal;

using System.Collections.Generic;

public class PropertyGridItemViewModelFactory
{
    #region Fields
    private readonly List<ElementToPropertyGridItemsConversionRule> rules;
    #endregion


    #region Constructor
    public PropertyGridItemViewModelFactory()
    {
        rules = new List<ElementToPropertyGridItemsConversionRule>();
    }
    #endregion


    #region Public methods
    public void AddRule(ElementToPropertyGridItemsConversionRule rule)
        => rules.Add(rule);
    #endregion


    #region Internal methods
    internal IEnumerable<IPropertyGridItemViewModel> CreateViewModels(object obj)
    {
        // Rules are tried in the order they were added, and the first match wins, so any later
        // rule that also matches is never used.
        foreach (var rule in rules)
        {
            if (rule.IsMatch(obj))
            {
                return rule.CreateViewModels(obj);
            }
        }

        // When no rule matches, the result is an empty sequence rather than null.
        return new IPropertyGridItemViewModel[] { };
    }
    #endregion
}
