/*
 * Wraps a single property or method, given as reflection metadata, so it can act as a
 * PropertyDescriptor; a Type is refused. Reading and writing go through CogToolTerminals.GetValue
 * and SetValue, and the reported property type comes from CogToolTerminals.GetReturnType, so
 * properties and methods follow the same path. CogIndexedPropertyDescriptor and
 * CogMethodDescriptor build one of these and pass it to their base class.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Collections;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Implementation
{

  // CogSyntheticPropertyDescriptor wraps a MemberInfo in a PropertyDescriptor
  // base class.  It knows how to handle either properties or methods.

  internal class CogSyntheticPropertyDescriptor : PropertyDescriptor
  {
    /// <summary>
    /// The wrapped member; every member-specific answer below (name, attributes, writability,
    /// value) is read from it.
    /// </summary>
    private MemberInfo memberInfo_;
    private Type       componentType_;

    public CogSyntheticPropertyDescriptor(
      MemberInfo memberInfo, 
      Type componentType) : 
        base(memberInfo.Name, null)
    {
      if (memberInfo == null || componentType == null)
        throw new ArgumentNullException(memberInfo == null ? "memberInfo" : "componentType");

      if (memberInfo is Type)
        throw new ArgumentException("MemberInfo of type Type is not supported", "memberInfo");

      memberInfo_    = memberInfo;
      componentType_ = componentType;
    }

    public override object GetValue(object component)
    {
      return CogToolTerminals.GetValue(component, memberInfo_);
    }

    public override void SetValue(object component, object value)
    {
      CogToolTerminals.SetValue(component, memberInfo_, value);
    }

    public override AttributeCollection Attributes
    {
      get
      {
        ArrayList attrs = new ArrayList();
        // Passing true also collects inherited attributes; anything that is not an Attribute is
        // dropped so the typed array cast below succeeds. A new collection is built on each get.
        foreach(object o in memberInfo_.GetCustomAttributes(true))
        {
          if (o is Attribute)
            attrs.Add(o);
        }
        return new AttributeCollection((Attribute[])attrs.ToArray(typeof(Attribute)));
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
        return componentType_;
      }
    }

    public override string DisplayName
    {
      get
      {
        return memberInfo_.Name;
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
        // A property is writable only if it has a setter.
        if (memberInfo_ is PropertyInfo)
          return !((PropertyInfo)memberInfo_).CanWrite;
        if (memberInfo_ is MethodInfo)
        {
          // A CogMethodInfo is always reported read-only, whatever its parameters.
          if (memberInfo_ is CogToolTerminals.CogMethodInfo)
            return true;
          // A method with exactly one parameter is read-only, while one with zero or two or more
          // parameters counts as writable.
          if (((MethodInfo)memberInfo_).GetParameters().Length == 1)
            return true;
          return false;
        }
        // Any other member kind, such as a field or event, is read-only.
        return true;
      }
    }

    public override string Name
    {
      get
      {
        return memberInfo_.Name;
      }
    }

    public override Type PropertyType
    {
      get
      {
        return CogToolTerminals.GetReturnType(memberInfo_);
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
}
