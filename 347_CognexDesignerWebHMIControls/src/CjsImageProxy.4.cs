/*
 * Exposes an image control's source resource and its size as designer properties, each backed by a
 * private field. Each setter stores a new value and calls NotifyChange with the property's name.
 * Assigning a value equal to the current one returns without notifying.
 */
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.WebHMI.Controls.DataProviders;
namespace Cognex.Designer.WebHMI.Controls;
[Category("Data Display")]
[DisplayName("Image")]
[Description(typeof(ControlResources), nameof(ControlResources.CjsImageProxy_Description))]
[DefaultComponentName("Image")]
[TypeName("CjsImage")]
public class CjsImageProxy : CjsControlBaseProxy
{
    [AccessedThroughProperty("Resource")]
    string _Resource;
    [AccessedThroughProperty("Width")]
    double _Width;
    [AccessedThroughProperty("Height")]
    double _Height;
    /// <summary>
    /// The value is chosen through the filtered combo box type editor paired with ResourceProvider.
    /// The check uses object.Equals, so assigning null over null also returns early.
    /// </summary>
    [Saved]
    [Bindable]
    [Category(typeof(ControlResources), nameof(ControlResources.CjsImageProxy_Props_Resource_Category))]
    [DisplayName("Resource")]
    [Editable(EditableType.Yes)]
    [TypeEditor("webhmi_filteredcomboboxeditor", typeof(ResourceProvider))]
    public string Resource
    {
        get { return _Resource; }
        set
        {
            if (object.Equals(value, _Resource))
                return;
            _Resource = value;
            NotifyChange(nameof(Resource));
        }
    }
    [Editable(EditableType.Yes)]
    [Bindable]
    [Saved]
    [DisplayName("Width")]
    [Category(typeof(ControlResources), nameof(ControlResources.CjsImageProxy_Props_Width_Category))]
    public override double Width
    {
        get { return _Width; }
        set
        {
            // The boxed double comparison uses Double.Equals, so assigning NaN while the field
            // already holds NaN counts as unchanged, unlike ==.
            if (object.Equals(value, _Width))
                return;
            _Width = value;
            NotifyChange(nameof(Width));
        }
    }
    [Editable(EditableType.Yes)]
    [Saved]
    [Category(typeof(ControlResources), nameof(ControlResources.CjsImageProxy_Props_Height_Category))]
    [DisplayName("Height")]
    [Bindable]
    public override double Height
    {
        get { return _Height; }
        set
        {
            if (object.Equals(value, _Height))
                return;
            _Height = value;
            NotifyChange(nameof(Height));
        }
    }
    public CjsImageProxy()
    {
    }
}
