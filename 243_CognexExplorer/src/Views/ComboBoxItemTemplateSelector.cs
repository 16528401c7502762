/*
 * Chooses a data template for each ComboBox item, with one list of templates for the closed box
 * and another for the drop-down rows. If the container's templated parent is a ComboBox, it
 * searches SelectedItemTemplate; otherwise it searches ItemTemplates. A template whose DataType
 * equals the item's runtime type wins. Failing that, the first template with no DataType is used,
 * and failing both, null. Both lists must be set before rendering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Explorer.Views
{
    public class ComboBoxItemTemplateSelector : DataTemplateSelector
    {
        #region Properties

        private List<DataTemplate> _itemTemplates;
        private List<DataTemplate> _selectedItemTemplate;

        public List<DataTemplate> SelectedItemTemplate
        {
            get { return this._selectedItemTemplate; }
            set { _selectedItemTemplate = value; }
        }

        public List<DataTemplate> ItemTemplates
        {
            get { return _itemTemplates; }
            set { _itemTemplates = value; }
        }

        #endregion


        #region SelectTemplate

        public override DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            var hasParent = false;

            if (container is FrameworkElement)
            {
                FrameworkElement element = container as FrameworkElement;
                if (element != null)
                {
                    DependencyObject dependencyObject = (DependencyObject)element.TemplatedParent;
                    if (dependencyObject != null)
                    {
                        if (dependencyObject is ComboBox)
                        {
                            hasParent = true;
                        }
                    }
                }
            }

            var itemTemplates = ItemTemplates;

            if (hasParent)
            {
                itemTemplates = SelectedItemTemplate;
            }

            var itemType = item != null ? item.GetType() : null;
            // If the item is a Foo and the list is [A (no DataType), B (DataType Foo)], B is
            // returned; a Bar item gets A. For a null item, a template with no DataType matches on
            // the next line too.
            var template = itemTemplates.FirstOrDefault(x => x.DataType == null);
            var result = itemTemplates.FirstOrDefault(x => x.DataType as Type == itemType);
            if (result != null) return result;
            if (template != null) return template;

            return null;
        }

        #endregion

    }
}
