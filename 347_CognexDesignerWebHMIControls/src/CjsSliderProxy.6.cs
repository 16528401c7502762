/*
 * Holds the design-time settings of a slider control: thumb look (color, size, corner radius and
 * its unit) plus the numeric range, step and current value. Every property follows one pattern:
 * the setter compares the new value with its backing field and, only when they differ, stores it
 * and raises NotifyChange with the property's name. Value is the only member in this class marked
 * Published with read access. No setter checks any other property, so Min, Max, Step and Value can
 * be assigned in any order.
 */
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls {
  /// <summary>
  /// Represents the a proxy of the Slider control.
  /// </summary>
  [CategoryAttribute("Controls")]
  [TypeName("CjsSlider")]
  [Description(typeof(ControlResources), "CjsSliderProxy_Description")]
  [DisplayName("Slider")]
  [DefaultComponentName("Slider")]
  public class CjsSliderProxy : CjsControlBaseProxy {

    /// <summary>
    /// Each field backs exactly one property; until set, the ints hold 0 and the string holds null.
    /// </summary>
    private CjsColor _thumbColor;
    private int _thumbSize;
    /// <summary>
    /// The thumb radius is kept as a string and is not parsed here; its unit is stored separately
    /// in _thumbCornerRadiusUnit.
    /// </summary>
    private string _thumbCornerRadius;
    private CjsCornerRadiusUnit _thumbCornerRadiusUnit;
    private int _step;
    private int _min;
    private int _max;
    private int _value;

    /// <summary>
    /// The color of the thumb.
    /// </summary>
    [Category("Thumb")]
    [Bindable]
    [DisplayName("Thumb Color")]
    [Editable(EditableAttribute.EditValueModes.HiddenInComponentEditor)]
    [Saved()]
    public CjsColor ThumbColor {
      get {
        return _thumbColor;
      }
      set {
        // The static Equals compares both sides as objects and copes with null on either side, so
        // an unchanged value raises no notification.
        if (!Equals(value, _thumbColor)) {
          _thumbColor = value;
          // The name passed to NotifyChange matches the property name, so renaming the property
          // means renaming this string too.
          NotifyChange("ThumbColor");
        }
      }
    }
    /// <summary>
    /// The width of the thumb.
    /// </summary>
    [Category("Frequently Used")]
    [DisplayName("Thumb Size")]
    [Editable(EditableAttribute.EditValueModes.HiddenInComponentEditor)]
    [Bindable]
    [Saved()]
    public int ThumbSize {
      get {
        return _thumbSize;
      }
      set {
        if (!Equals(value, _thumbSize)) {
          _thumbSize = value;
          NotifyChange("ThumbSize");
        }
      }
    }
    /// <summary>
    /// The corner radius of the thumb.
    /// </summary>
    [Category("Thumb")]
    [DisplayName("Thumb Corner Radius")]
    [Editable(EditableAttribute.EditValueModes.HiddenInComponentEditor)]
    [Bindable]
    [Saved()]
    public string ThumbCornerRadius {
      get {
        return _thumbCornerRadius;
      }
      set {
        if (!Equals(value, _thumbCornerRadius)) {
          _thumbCornerRadius = value;
          NotifyChange("ThumbCornerRadius");
        }
      }
    }
    /// <summary>
    /// The unit of the corner radius of the thumb.
    /// </summary>
    [Category("Thumb")]
    [DisplayName("Thumb Corner Radius Unit")]
    [Editable(EditableAttribute.EditValueModes.HiddenInComponentEditor)]
    [Saved()]
    public CjsCornerRadiusUnit ThumbCornerRadiusUnit {
      get {
        return _thumbCornerRadiusUnit;
      }
      set {
        if (!Equals(value, _thumbCornerRadiusUnit)) {
          _thumbCornerRadiusUnit = value;
          NotifyChange("ThumbCornerRadiusUnit");
        }
      }
    }
    /// <summary>
    /// The step of the slider.
    /// </summary>
    [Category("Frequently Used")]
    [DisplayName("Step")]
    [Editable(EditableAttribute.EditValueModes.HiddenInComponentEditor)]
    [Bindable]
    [Saved()]
    public int Step {
      get {
        return _step;
      }
      set {
        // Any int is stored, including 0 or a negative step.
        if (!Equals(value, _step)) {
          _step = value;
          NotifyChange("Step");
        }
      }
    }
    /// <summary>
    /// The minimal value of the slider.
    /// </summary>
    [Category("Frequently Used")]
    [DisplayName("Min")]
    [Editable(EditableAttribute.EditValueModes.HiddenInComponentEditor)]
    [Bindable]
    [Saved()]
    public int Min {
      get {
        return _min;
      }
      set {
        // Min is not compared with Max, so a Min above Max is stored as given.
        if (!Equals(value, _min)) {
          _min = value;
          NotifyChange("Min");
        }
      }
    }
    /// <summary>
    /// The maximum value of the slider.
    /// </summary>
    [Category("Frequently Used")]
    [DisplayName("Max")]
    [Editable(EditableAttribute.EditValueModes.HiddenInComponentEditor)]
    [Bindable]
    [Saved()]
    public int Max {
      get {
        return _max;
      }
      set {
        // Max is not compared with Min or Value either.
        if (!Equals(value, _max)) {
          _max = value;
          NotifyChange("Max");
        }
      }
    }
    /// <summary>
    /// The value of the slider.
    /// </summary>
    [Category("Frequently Used")]
    [DisplayName("Value")]
    [Editable(EditableAttribute.EditValueModes.HiddenInComponentEditor)]
    [Bindable]
    [Published(TagCreationOption.AllowRead)]
    [Saved()]
    public int Value {
      get {
        return _value;
      }
      set {
        // Value is not clamped to the range: with Min 0 and Max 10, setting 15 stores 15 and
        // raises the "Value" notification.
        if (!Equals(value, _value)) {
          _value = value;
          NotifyChange("Value");
        }
      }
    }
  }
}
