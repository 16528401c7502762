/*
 * Type editor that edits values with a CollectionSettingsEditControl, binding through that
 * control's ValueProperty.
 */
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.Sequences.IDE.Internal.Editors;

namespace Cognex.Designer.Sequences.IDE.Internal.TypeEditors
{
    public class CollectionSettingsEditor : TypeEditor<CollectionSettingsEditControl>
    {
        protected override void SetValueDependencyProperty()
        {
            ValueProperty = CollectionSettingsEditControl.ValueProperty;
        }
    }
}
