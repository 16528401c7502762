/*
 * An AutoCompleteBox that, after its template is applied, finds the template part named "Text" and
 * gives it keyboard focus if it is a TextBox.
 */
namespace Cognex.Designer.IDE.Controls.Internal;

using System.ComponentModel;
using System.Windows.Controls;

public class AddressEditor : AutoCompleteBox
{
    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        TextBox TextBox = this.Template.FindName("Text", this) as TextBox;

        if (TextBox != null)
        {
            TextBox.Focus();
        }
    }
}
