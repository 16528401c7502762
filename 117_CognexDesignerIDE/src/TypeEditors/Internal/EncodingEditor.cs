/*
 * Offers every encoding the runtime reports, sorted by display name, for Encoding properties.
 * Attach turns an initial value given as a name, a code page or an Encoding into encodingToFind.
 * BindTo then preselects the list entry with the same code page if the binding left nothing
 * selected.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
  [ExportTypeEditor("", new Type[] { typeof(Encoding) })]
  internal class EncodingEditor : ComboBoxEditor
  {
    private Encoding encodingToFind;

    public override void Attach(object initialValue, Type expectedDataType, object[] options)
    {
      base.Attach(initialValue, expectedDataType, options);
      // ToArray fills the list once, so BindTo can cast the same items back to Encoding.
      Editor.ItemsSource = Encoding.GetEncodings().Select(e => e.GetEncoding()).OrderBy(e => e.EncodingName).ToArray();
      Editor.DisplayMemberPath = nameof (Encoding.EncodingName);
      Encoding encoding;
      switch (initialValue)
      {
        case string encodingName:
          // GetEncoding throws for a name or code page it does not know.
          encoding = Encoding.GetEncoding(encodingName);
          break;
        case int codepage:
          encoding = Encoding.GetEncoding(codepage);
          break;
        default:
          // Any other type, including null, gives null, so nothing is preselected.
          encoding = initialValue as Encoding;
          break;
      }
      encodingToFind = encoding;
    }

    public override void BindTo(object source, string path)
    {
      base.BindTo(source, path);
      if (Editor.SelectedItem == null)
        Editor.SelectedItem = Editor.ItemsSource
                                     .Cast<Encoding>()
                                     .FirstOrDefault(this.EncodingPredicate);
    }

    private bool EncodingPredicate(Encoding e)
    {
      // Matching by code page lets an initial 65001 select the UTF-8 entry even when the instances
      // differ.
      return this.encodingToFind != null && e.CodePage == this.encodingToFind.CodePage;
    }
  }
}
