/*
 * Registers a type editor for PinCollectionVisibilitySettings values that hosts a
 * CollectionSettingsEditControl and uses that control's ValueProperty as the dependency property
 * the edited value flows through.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.TypeEditors
{
    using Cognex.Designer.IDE.TypeEditors;
    using Cognex.Designer.VisionPro.IDE.Internal.Editors;
    using Cognex.Designer.VisionPro.Internal.Helpers;

    [Cognex.Designer.IDE.TypeEditors.ExportTypeEditor("", typeof(PinCollectionVisibilitySettings))]
    public class CollectionSettingsEditor : TypeEditor<CollectionSettingsEditControl>
    {
        protected override void SetValueDependencyProperty()
        {
            ValueProperty = CollectionSettingsEditControl.ValueProperty;
        }
    }
}
