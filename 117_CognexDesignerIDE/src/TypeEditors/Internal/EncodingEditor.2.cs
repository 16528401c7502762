/*
 * A combo box editor for Encoding values. Attach fills the list with an Encoding for each entry
 * the runtime reports, sorted by display name, and resolves the initial value into an Encoding
 * kept in m_encoding; that value may be an Encoding, a code page number or an encoding name.
 * BindTo runs after the base binding and, only if that binding left nothing selected, selects the
 * list entry with the saved code page.
 */
using System.Linq;
using System.Text;
using System.Windows.Controls;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("", typeof(Encoding))]
    internal class EncodingEditor : ComboBoxEditor
    {
        private Encoding m_encoding;

        public override void Attach(object initialValue, System.Type expectedDataType, params object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            // Each EncodingInfo is turned into an Encoding so that BindTo can match list items by
            // CodePage.
            this.Editor.ItemsSource = Encoding.GetEncodings()
                     .Select(e => e.GetEncoding())
                     .OrderBy(e => e.EncodingName)
                     .ToArray();

            this.Editor.DisplayMemberPath = Strings.EncodingName;

            Encoding encoding = initialValue as Encoding;
            // Values of any other type leave the encoding null. An unknown code page or name makes
            // GetEncoding throw, which ends Attach before m_encoding is set.
            if (encoding == null && initialValue != null)
            {
                if (initialValue is int)
                {
                    encoding = Encoding.GetEncoding((int) initialValue);
                }
                else if (initialValue is string)
                {
                    encoding = Encoding.GetEncoding((string) initialValue);
                }
            }

            m_encoding = encoding;
        }

        public override void BindTo(object source, string path)
        {
            base.BindTo(source, path);
            // The match is made by CodePage, so an equal encoding is found even if it is not the
            // same object as the list item.
            if (this.Editor.SelectedItem == null && m_encoding != null)
                this.Editor.SelectedItem = Editor.ItemsSource.Cast<Encoding>().FirstOrDefault(a => a.CodePage == m_encoding.CodePage);
        }
    }
}
