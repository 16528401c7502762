/*
 * A combo box listing the system tag types, showing each item's Text, with SelectedValue giving
 * the chosen item's Value.
 */
using Cognex.Designer.Core.Tags;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Controls.Internal
{
    public class DataTypeEditor : ComboBox
    {
        public DataTypeEditor()
        {
            DisplayMemberPath = "Text";
            SelectedValuePath = "Value";
            ItemsSource = SystemTags.SystemTagTypes;
        }
    }
}
