/*
 * Picks a DataTemplate for a property-grid item by looking up the item's runtime type in a
 * dictionary filled through AddTemplate. It falls back to the base selector for null items and for
 * types that have no registered template.
 */
namespace Cognex.Designer.IDE.Controls.Internal;

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

public class PropertyGridDataTemplateSelector : DataTemplateSelector
{
    #region Fields
    private readonly Dictionary<Type, DataTemplate> templates;
    #endregion


    #region Constructor
    public PropertyGridDataTemplateSelector()
    {
        templates = new Dictionary<Type, DataTemplate>();
    }
    #endregion


    #region Public methods
    /// <summary>
    /// Registering a type a second time replaces its earlier template instead of throwing.
    /// </summary>
    public void AddTemplate(Type type, DataTemplate template) => templates[type] = template;
    #endregion


    #region DataTemplateSelector overrides
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        // The lookup uses the exact runtime type, so a subclass of a registered type does not
        // match and goes to the base selector.
        if (item != null && templates.TryGetValue(item.GetType(), out var datatemplate))
        {
            return datatemplate;
        }

        return base.SelectTemplate(item, container);
    }
    #endregion
}
