/*
 * Combo box type editor whose items come from a data provider type passed in the options. The
 * first option is the provider type, and any later options become its constructor arguments. The
 * provider supplies the items and, when it returns them non-null, the display and value member
 * paths. Finally the initial value is selected.
 */
using System;
using System.Linq;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.WebHMI.Controls.DataProviders;

namespace Cognex.Designer.WebHMI.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("webhmi_filteredcomboboxeditor")]
    internal class FilteredComboBoxEditor : ComboBoxEditor
    {
        /// <inheritdoc />
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            // If options is empty or its first entry is not a Type, the editor keeps what the base
            // Attach set up.
            Type dataProviderType = options.FirstOrDefault() as Type;
            object[] dataProviderConstructorParameters;
            IFilteredDataProvider dataProvider;

            if (dataProviderType == null)
            {
                return;
            }

            dataProviderConstructorParameters = options.Skip(1).ToArray();

            // Example: options {typeof(P), 5} calls P's constructor with 5, while options
            // {typeof(P)} uses its parameterless constructor.
            if (dataProviderConstructorParameters.Any())
            {
                dataProvider = Activator.CreateInstance(dataProviderType, dataProviderConstructorParameters) as IFilteredDataProvider;
            }
            else
            {
                dataProvider = Activator.CreateInstance(dataProviderType) as IFilteredDataProvider;
            }

            // A created object that does not implement IFilteredDataProvider becomes null through
            // the "as" cast and is ignored.
            if (dataProvider != null)
            {
                Editor.ItemsSource = dataProvider.GetData();

                if (dataProvider.GetDisplayPath() != null)
                {
                    Editor.DisplayMemberPath = dataProvider.GetDisplayPath();
                }

                if (dataProvider.GetValuePath() != null)
                {
                    Editor.SelectedValuePath = dataProvider.GetValuePath();
                }

                // The value is selected last, after ItemsSource and SelectedValuePath are in
                // place, so it can be matched through the value path.
                Editor.SelectedValue = initialValue;
            }
        }
    }
}
