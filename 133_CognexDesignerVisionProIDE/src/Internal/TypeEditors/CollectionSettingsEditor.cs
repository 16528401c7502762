/*
 * Registers, through the ExportTypeEditor attribute, a type editor for
 * PinCollectionVisibilitySettings values that uses CollectionSettingsEditControl as its editing
 * control.
 */
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.VisionPro.IDE.Internal.Editors;
using Cognex.Designer.VisionPro.Internal.Helpers;

namespace Cognex.Designer.VisionPro.IDE.Internal.TypeEditors;

/// <summary>
/// Settings Editor for <see cref="PinCollectionVisibilitySettings"/>.
/// </summary>
[ExportTypeEditor("", typeof(PinCollectionVisibilitySettings))]
public class CollectionSettingsEditor : TypeEditor<CollectionSettingsEditControl>
{
    /// <inheritdoc/>
    protected override void SetValueDependencyProperty()
    {
        // Tells the base TypeEditor which dependency property of the control holds the edited
        // value.
        ValueProperty = CollectionSettingsEditControl.ValueProperty;
    }
}
