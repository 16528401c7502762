/*
 * Registers a row-header style loaded from a resource dictionary in the application resources, and
 * makes rows of this type use a style keyed by their own type; both run once, in the static
 * constructor, before the first row is built.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace App.Grids.Theming
{
    class ThemedDataGridRow: DataGridRow
    {
        static ThemedDataGridRow()
        {
            Bootstrapper.kOuEAFPzZoOKV();
            var rowHeaderStyle = new ResourceDictionary() { Source = new Uri((string)StringResources.JpGNKflTRc(112), UriKind.RelativeOrAbsolute) }[typeof(DataGridRowHeader)];
            if (Application.Current.Resources != null)
            {
                // At index 0 this dictionary has the lowest precedence among merged dictionaries,
                // so any header style merged later overrides it.
                var rowHeaderResources = new ResourceDictionary() { { typeof(DataGridRowHeader), rowHeaderStyle } };
                ((Application.Current.Resources)).MergedDictionaries.Insert(0, rowHeaderResources);
            }
            // Without this override, WPF would keep applying the base DataGridRow style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ThemedDataGridRow), new FrameworkPropertyMetadata(typeof(ThemedDataGridRow)));
        }

        public ThemedDataGridRow()
        {
            Bootstrapper.kOuEAFPzZoOKV();
        }
    }

}
