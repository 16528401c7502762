/*
 * Fills a combo-box editor with the name of every system font family, sorted alphabetically. The
 * list is set after the base attach has run.
 */
namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    using Xceed.Wpf.Toolkit;

    [ExportTypeEditor("Font", typeof(FontFamily), typeof(FontWeight), typeof(FontStretch), typeof(FontStyle))]
    internal class FontEditor : ComboBoxEditor
    {
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);
            this.Editor.ItemsSource = GetFontNames();
        }

        /// <summary>
        /// Each family's ToString text is sorted with the default string ordering, and the array is
        /// built again on every Attach call.
        /// </summary>
        private static string[] GetFontNames()
        {
            return Fonts
                .SystemFontFamilies
                .Select(f => f.ToString())
                .OrderBy(f => f)
                .ToArray();
        }
    }
}
