/*
 * Picks a DataTemplate by the exact runtime type of the bound item, using templates registered
 * through AddTemplate, and otherwise defers to the base selector.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;

namespace Cognex.Designer.IDE.Controls.Internal
{
    public class PropertyGridDataTemplateSelector : DataTemplateSelector
    {
        private readonly Dictionary<Type, DataTemplate> m_templates =
            new Dictionary<Type, DataTemplate>();

        public void AddTemplate(Type type, DataTemplate template)
        {
            // The indexer replaces any template already registered for the same type.
            m_templates[type] = template;
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate template;
            // Only an exact type match counts; base classes and interfaces are not searched, and a
            // null item throws here.
            if (m_templates.TryGetValue(item.GetType(), out template))
            {
                return template;
            }

            // The base DataTemplateSelector returns null.
            return base.SelectTemplate(item, container);
        }
    }
}
