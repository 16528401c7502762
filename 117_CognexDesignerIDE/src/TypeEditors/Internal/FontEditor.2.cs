/*
 * Combo-box type editor used for font family, weight, stretch and style properties. On attach it
 * fills the list with the names of the installed system font families, sorted alphabetically.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("Font", typeof(FontFamily), typeof(System.Windows.FontWeight), typeof(System.Windows.FontStretch), typeof(System.Windows.FontStyle))]
    class FontEditor : ComboBoxEditor
    {
        public override void Attach(object initialValue, System.Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            this.Editor.ItemsSource = GetAllFontNames();
        }

        private static string[] GetAllFontNames()
        {
            ICollection<FontFamily> fontFamilies = System.Windows.Media.Fonts.SystemFontFamilies;
            // FontFamily.ToString gives the family's source name, so the items are plain strings
            // rather than FontFamily objects.
            var stringFontFamilies = fontFamilies.Select(f => f.ToString());

            var orderedFontNames = stringFontFamilies.OrderBy(f => f);

            return orderedFontNames.ToArray();
        }
    }
}
