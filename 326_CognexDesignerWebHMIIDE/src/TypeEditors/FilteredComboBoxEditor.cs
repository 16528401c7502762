/*
 * Combo box type editor whose items come from a data provider type passed as the first option. Any
 * further options go to that type's constructor. After the base editor attaches, the provider's
 * data, display path and value path configure the combo box, and the initial value is selected. If
 * the first option is not a Type, or the instance is not an IFilteredDataProvider, only the base
 * behaviour applies.
 */
using Cognex.Designer.IDE.TypeEditors;
using System;
using System.Linq;
using Cognex.Designer.WebHMI.Controls.DataProviders;

namespace Cognex.Designer.WebHMI.IDE.TypeEditors
{
    [ExportTypeEditor("webhmi_filteredcomboboxeditor")]
    class FilteredComboBoxEditor : ComboBoxEditor
    {
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            Type type = (options.FirstOrDefault() as Type);
            base.Attach(initialValue, expectedDataType, options);
            if (type != null)
            {
                object[] parameters = options.Skip(1).ToArray();
                IFilteredDataProvider filteredDataProvider;
                if (parameters.Any())
                {
                    // The remaining options are wrapped in one array, so the constructor receives
                    // a single object[] argument rather than one argument per option.
                    filteredDataProvider = (Activator.CreateInstance(type, new object[] { parameters }) as IFilteredDataProvider);
                }
                else
                {
                    filteredDataProvider = (Activator.CreateInstance(type) as IFilteredDataProvider);
                }
                if (filteredDataProvider != null)
                {
                    base.Editor.ItemsSource = filteredDataProvider.GetData();
                    if (filteredDataProvider.GetDisplayPath() != null)
                    {
                        base.Editor.DisplayMemberPath = filteredDataProvider.GetDisplayPath();
                    }
                    if (filteredDataProvider.GetValuePath() != null)
                    {
                        base.Editor.SelectedValuePath = filteredDataProvider.GetValuePath();
                    }
                    // Selection is set last, after ItemsSource and SelectedValuePath, so the
                    // initial value is matched against the provider's items.
                    base.Editor.SelectedValue = initialValue;
                }
            }
        }
    }
}
