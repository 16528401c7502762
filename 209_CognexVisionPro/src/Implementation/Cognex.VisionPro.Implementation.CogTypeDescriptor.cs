/*
 * Presents a value as if it were a property of a chosen type, so it reads as a cast of that type.
 * The nested descriptor can chain onto another PropertyDescriptor: reads go through the inner
 * descriptor first and are then converted, and writes try the cast type before the inner
 * descriptor's own type. CogTypeDescriptor wraps it and replaces the display name with a
 * cast-style label built from the type's full name.
 */
using System;
using System.ComponentModel;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Implementation
{
  /// <summary>
  /// CogTypeDescriptor allows arbitrary instances to participate in the
  /// <see cref="System.ComponentModel"/> architecture as if they were
  /// ordinary properties.
  /// </summary>
  /// <remarks>
  /// <para>A CogTypeDescriptor derives from <see cref="CogPropertyDescriptor"/>
  /// and presents the described value as a cast to the given type.</para>
  /// </remarks>
  public class CogTypeDescriptor : CogPropertyDescriptor
  {
    private readonly Type typeInfo_;
    private class CogSyntheticTypeDescriptor : PropertyDescriptor
    {
      private readonly Type propertyType_;
      /// <summary>
      /// The optional inner descriptor; when null, the component passed in is itself the value
      /// being cast.
      /// </summary>
      private readonly PropertyDescriptor _pd;

      public CogSyntheticTypeDescriptor(Type propertyType, PropertyDescriptor pd) : base(propertyType.Name, null)
      {
        if (propertyType == null)
          throw new ArgumentNullException("propertyType");

        propertyType_ = propertyType;
        _pd = pd;
      }

      public override object GetValue(object component)
      {
        if (_pd != null) component = _pd.GetValue(component);

        if (component == null) return component;

        // A value already assignable to the cast type is returned as is. Two value types are
        // converted, so casting to double turns an int 3 into 3.0. Any other value is returned
        // unchanged.
        if (propertyType_.IsAssignableFrom(component.GetType())) return component;
        if (component.GetType().IsValueType && propertyType_.IsValueType)
          return System.Convert.ChangeType(component, propertyType_);
        return component;
      }

      public override void SetValue(object component, object value)
      {
        if (component == null)
          throw new ArgumentNullException("component");

        // A null value cannot be checked against either type, so it is written through the inner
        // descriptor without any conversion.
        if ((_pd != null) && (value == null))
        {
          _pd.SetValue(component, value);
          return;
        }

        // The value is first tried against the cast type. If it does not fit or that throws, the
        // inner descriptor's own property type is tried next.
        bool badCast = false;
        try
        {
          // With a cast type of double and an int value of 5, the type is not assignable, but both
          // are value types, so 5.0 is stored through the inner descriptor.
          if ((_pd != null) && propertyType_.IsAssignableFrom(value.GetType()))
          {
            _pd.SetValue(component, value);
          }
          else
          if (value.GetType().IsValueType && propertyType_.IsValueType)
          {
            _pd.SetValue(component, System.Convert.ChangeType(value, propertyType_));
          }
          else
          {
            // A reference value that does not fit the cast type moves on to the inner descriptor's
            // type. With no inner descriptor, badCast stays false and the method returns here.
            badCast = (_pd != null);
          }
        }
        catch
        {
          badCast = true;
        }

        if (!badCast)
          return;

        // The fallback tries the inner descriptor's own property type, first as a direct
        // assignment and then as a value-type conversion.
        if ((_pd != null) && (value != null) && _pd.PropertyType.IsAssignableFrom(value.GetType()))
        {
          _pd.SetValue(component, value);
          return;
        }

        if ((_pd != null) && _pd.PropertyType.IsValueType && 
          (value != null) && value.GetType().IsValueType)
        {
          _pd.SetValue(component, System.Convert.ChangeType(value, _pd.PropertyType));
          return;
        }

        // Reached when no conversion fits; the message names both the supplied type and the cast
        // type.
        throw new InvalidCastException(
          string.Format("Inavlid Cast - Cannot assign instance of type ({0}) to property expecting type ({1})",
          value.GetType().Name, this.propertyType_.Name));
      }

      public override AttributeCollection Attributes
      {
        get
        {
          return new AttributeCollection(null);
        }
      }

      public override bool CanResetValue(object component)
      {
        return false;
      }

      public override Type ComponentType
      {
        get
        {
          // This is the declaring type of the cast type, which is null unless that type is nested.
          return propertyType_.DeclaringType;
        }
      }

      public override string DisplayName
      {
        get
        {
          // The type's short name is wrapped in parentheses, so a cast to Double displays as
          // "(Double)".
          return "(" + this.Name + ")";
        }
      }

      public override string Description
      {
        get
        {
          return "";
        }
      }

      public override bool IsReadOnly
      {
        get 
        {
          // Without an inner descriptor there is nowhere to store a value.
          if (_pd == null) return true;
          return _pd.IsReadOnly;
        }
      }

      public override string Name
      {
        get
        {
          return base.Name;
        }
      }

      public override Type PropertyType
      {
        get
        {
          return propertyType_;
        }
      }

      public override void ResetValue(object component)
      {
        throw new NotSupportedException();
      }

      public override bool ShouldSerializeValue(object component)
      {
        return true;
      }
    }
    public CogTypeDescriptor(Type typeInfo, PropertyDescriptor pd) :
      base(new CogSyntheticTypeDescriptor(typeInfo, pd))
    {
      if (typeInfo == null)
        throw new ArgumentNullException("typeInfo");
      // Kept so DisplayName can build the cast label from the type's full name.
      typeInfo_ = typeInfo;
    }

    /// <inheritdoc />
    public override string DisplayName
    {
      get
      {
        return CogToolTerminals.FormatNameAsCast(
          CogTypeResolveUtils.RemoveStrongNameDetails(typeInfo_.FullName));
      }
    }
  }
}
