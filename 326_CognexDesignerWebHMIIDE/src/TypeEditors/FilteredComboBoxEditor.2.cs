/*
 * Fills a combo box editor from a data provider named in the editor options. The first option is
 * the provider type and the remaining options are its constructor arguments.
 */
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.WebHMI.Controls.DataProviders;
using System;
using System.Linq;

namespace Cognex.Designer.WebHMI.IDE.TypeEditors
{
    [ExportTypeEditor("webhmi_filteredcomboboxeditor")]
    class FilteredComboBoxEditor : ComboBoxEditor
    {
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            var providerType = options.FirstOrDefault() as Type;
            if (providerType == null)
                return;

            object[] parameters = options.Skip(1).ToArray();

            IFilteredDataProvider dataProvider;
            // Activator chooses the constructor that matches the remaining options. With no
            // remaining options, the parameterless constructor is used.
            if (parameters.Any())
                dataProvider = Activator.CreateInstance(providerType, parameters) as IFilteredDataProvider;
            else
                dataProvider = Activator.CreateInstance(providerType) as IFilteredDataProvider;

            // A type that does not implement IFilteredDataProvider leaves the base editor's setup
            // unchanged.
            if (dataProvider == null)
                return;

            Editor.ItemsSource = dataProvider.GetData();

            if (dataProvider.GetDisplayPath() != null)
                Editor.DisplayMemberPath = dataProvider.GetDisplayPath();

            if (dataProvider.GetValuePath() != null)
                Editor.SelectedValuePath = dataProvider.GetValuePath();

            // Set after the items and the value path, so the initial value is matched through the
            // provider's value path.
            Editor.SelectedValue = initialValue;
        }
    }
}
