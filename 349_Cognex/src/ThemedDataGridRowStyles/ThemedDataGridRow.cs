/*
 * Gives DataGrid rows a theme. The static constructor loads a resource dictionary from the path
 * returned by LoadResourcePath, takes its DataGridRowHeader style, and merges that style into the
 * application resources. It then keys the row's default style on its own type.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Automation;
namespace ThemedDataGridRowStyles
{
    internal class ThemedDataGridRow : DataGridRow
    {
        static ThemedDataGridRow()
        {
            InitializeComponent();

            System.Windows.ResourceDictionary themeDictionary = new ResourceDictionary();
            themeDictionary.Source = new Uri((string)LoadResourcePath(188), UriKind.RelativeOrAbsolute);
            object headerStyle = themeDictionary[typeof(System.Windows.Controls.Primitives.DataGridRowHeader)];

            if (Application.Current.Resources != null)
            {
                System.Windows.ResourceDictionary headerDictionary = new ResourceDictionary();
                headerDictionary.Add(typeof(System.Windows.Controls.Primitives.DataGridRowHeader), headerStyle);
                // Index 0 gives this dictionary the lowest precedence among merged dictionaries,
                // so header styles merged later still win.
                Application.Current.Resources.MergedDictionaries.Insert(0, headerDictionary);
            }

            // Without this override, rows would keep resolving the base DataGridRow default style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ThemedDataGridRow), new FrameworkPropertyMetadata(typeof(ThemedDataGridRow)));
        }

        public ThemedDataGridRow()
        {
            InitializeComponent();
        }

        internal static void InitializeComponent()
        {
            Q0nZanwnUL5wYFWhOp.yIQZO35m92xwyQZiBx.wPlgpaLzwVUL7();
        }

        internal static object LoadResourcePath(int index)
        {
            return ci7vbWMVq5p4eNnv2V.FZC3vhKhJeEChuwSqf.zKrphuh53o(index);
        }
    }
}
