/*
 * Holds an ordered list of conversion rules and builds property grid item view models for an
 * object using the first rule that matches it.
 */
using System.Collections.Generic;

namespace Cognex.Designer.IDE.Controls.Internal
{
    public class PropertyGridItemViewModelFactory
    {
        private readonly List<ElementToPropertyGridItemsConversionRule> m_rules =
            new List<ElementToPropertyGridItemsConversionRule>();

        public void AddRule(ElementToPropertyGridItemsConversionRule rule)
        {
            // Rules are checked in the order they are added, so earlier rules take priority.
            m_rules.Add(rule);
        }

        internal IEnumerable<IPropertyGridItemViewModel> CreateViewModels(object obj)
        {
            foreach (var rule in m_rules)
            {
                if (rule.IsMatch(obj))
                {
                    // The first match decides the result even when it yields no items; later rules
                    // are not consulted.
                    return rule.CreateViewModels(obj);
                }
            }

            // When no rule matches, the result is an empty array rather than null.
            return new IPropertyGridItemViewModel[0];
        }
    }
}
