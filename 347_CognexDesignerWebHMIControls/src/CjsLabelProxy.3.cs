/*
 * Holds a label control's text, font size, border and alignment as designer properties, and
 * overrides several members of the font-and-icon base to give them their own fields. Each setter
 * compares the incoming value with its field and returns early on a match. Otherwise it stores the
 * value and raises NotifyChange with the property name, so listeners see one notification per real
 * change.
 */
using System;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using System.Windows.Media;
using Cognex.Designer.WebHMI.Controls;
namespace Cognex.Designer.WebHMI.Controls;
/// <summary>
/// The attribute points automatic tag binding at Text for values of type string, double, bool or
/// int.
/// </summary>
[AutoTagBindTarget("Label", false, "Text", new Type[] { typeof(string), typeof(double), typeof(bool), typeof(int) })]
[Category("Data Display")]
[DisplayName("Label")]
[Description(typeof(ControlResources), nameof(ControlResources.CjsLabelProxy_Description))]
[DefaultComponentName("Label")]
[TypeName("CjsLabel")]
public class CjsLabelProxy : CjsControlWithFontAndIconProxy
{
    [AccessedThroughProperty("Text")]
    string _Text;
    [AccessedThroughProperty("FontSize")]
    int _FontSize;
    [AccessedThroughProperty("BorderSize")]
    int _BorderSize;
    [AccessedThroughProperty("BorderColor")]
    CjsColor _BorderColor;
    [AccessedThroughProperty("TextAlignment")]
    CjsTextAlignment _TextAlignment;
    // Text is virtual, so a derived label can replace this getter and setter. Its check uses
    // string ==, which compares contents and treats two nulls as equal; for example, setting "OK"
    // over "OK" fires nothing.
    [Editable(EditableType.Yes)]
    [Saved]
    [Bindable]
    [Category(typeof(ControlResources), nameof(ControlResources.CjsLabelProxy_Props_Text_Category))]
    [DisplayName("Text")]
    public virtual string Text
    {
        get { return _Text; }
        set
        {
            if (value == _Text)
                return;
            _Text = value;
            NotifyChange(nameof(Text));
        }
    }
    [Editable(EditableType.Yes)]
    [Bindable]
    [Saved]
    [Category(typeof(ControlResources), nameof(ControlResources.CjsLabelProxy_Props_FontSize_Category))]
    [DisplayName("Font Size")]
    public override int FontSize
    {
        get { return _FontSize; }
        set
        {
            // The int is boxed for object.Equals, which gives the same result as ==. For example,
            // 12 over 12 returns, while 14 over 12 stores the value and notifies "FontSize".
            if (object.Equals(value, _FontSize))
                return;
            _FontSize = value;
            NotifyChange(nameof(FontSize));
        }
    }
    [Editable(EditableType.Yes)]
    [Saved]
    [Category(typeof(ControlResources), nameof(ControlResources.CjsLabelProxy_Props_BorderSize_Category))]
    [Bindable]
    [DisplayName("Border Size")]
    public override int BorderSize
    {
        get { return _BorderSize; }
        set
        {
            if (object.Equals(value, _BorderSize))
                return;
            _BorderSize = value;
            NotifyChange(nameof(BorderSize));
        }
    }
    [Editable(EditableType.Yes)]
    [Saved]
    [Category(typeof(ControlResources), nameof(ControlResources.CjsLabelProxy_Props_BorderColor_Category))]
    [Bindable]
    [DisplayName("Border Color")]
    public override CjsColor BorderColor
    {
        get { return _BorderColor; }
        set
        {
            // Whether an assignment counts as a change depends on how CjsColor implements Equals.
            // Under value equality, an equal color built separately is skipped.
            if (object.Equals(value, _BorderColor))
                return;
            _BorderColor = value;
            NotifyChange(nameof(BorderColor));
        }
    }
    [Editable(EditableType.Yes)]
    [Saved]
    [Category(typeof(ControlResources), nameof(ControlResources.CjsLabelProxy_Props_TextAlignment_Category))]
    [Bindable]
    [DisplayName("Text Alignment")]
    public override CjsTextAlignment TextAlignment
    {
        get { return _TextAlignment; }
        set
        {
            if (object.Equals(value, _TextAlignment))
                return;
            _TextAlignment = value;
            NotifyChange(nameof(TextAlignment));
        }
    }
    public CjsLabelProxy()
    {
    }
}
