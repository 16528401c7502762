using System;
using System.Reflection;
using System.Collections;
using System.ComponentModel;

namespace Cognex.VisionPro.Implementation
{

  /// <summary>
  /// CogMethodDescriptor allows arbitrary methods to participate in the
  /// <see cref="System.ComponentModel"/> architecture as if they were
  /// ordinary properties.
  /// </summary>
  /// <remarks>
  /// <para>A CogMethodDescriptor derives from <see cref="CogPropertyDescriptor"/>.</para>
  /// <para>Minimally, a CogMethodDescriptor has a name and a getter. The name is used
  /// in a PropertyGrid display, and the getter allows that PropertyGrid to display
  /// some value.</para>
  /// <para>A method may be supplied as a setter, allowing for a writable property rather
  /// than a read-only, as well.  In addition, it is entirely possible that the same method
  /// will serve as both a getter and a setter, creating an inherently read-write property
  /// descriptor.  (One example where it makes sense is with Measurements from the 
  /// <see cref="Cognex.VisionPro.ImageProcessing.CogAccuFlexTool"/> - here, it is convenient
  /// to create a "Measured" property descriptor which is neither read-only nor write-only,
  /// but both.)</para>
  /// <para>In case it is not readily apparent, the names "Getter" and "Setter" refer to
  /// functions or methods which "get" (i.e. "return", "answer", or "reply" with) a value,
  /// and "set" (i.e. "accept" or "assign") a value, respectively.</para>
  /// <para>The <see cref="CogMethodDescriptor"/> contains both the name of the item being
  /// described, and also its alt-name for display purposes, only the display name will be
  /// shown in most PropertyGrid contexts.  This distinction is primarily of interest to
  /// environments with support for automatic logging, such as the
  /// <see cref="Cognex.VisionPro.ToolBlock.CogToolBlock">CogToolBlock,</see> which
  /// allows property values to be logged on each run.  Although the
  /// <see cref="CogMethodDescriptor"/> class allows the distinct name and alt-name to be
  /// assigned in the constructor, most tools will wish to omit this level of granularity,
  /// and reuse the name twice.</para>
  /// </remarks>
  public class CogMethodDescriptor : CogPropertyDescriptor
  {
    private readonly string   name_;
    private readonly string   displayName_;
    private readonly MethodInfo getterMethodInfo_;
    private readonly object[] getterArgs_;
    private readonly MethodInfo setterMethodInfo_;
    private readonly object[] setterArgs_;

    /// <summary>
    /// Constructs a new <see cref="CogMethodDescriptor"/> building it from a supplied
    /// <see cref="MethodInfo"/> object and an array containing the extra arguments to
    /// be passed to the <see cref="MethodInfo"/> object each time it is invoked.  Note
    /// that the constructor determines whether it is being used for a read-only, write-only,
    /// or read-write property.</summary>
    /// <param name="descriptorName">The descriptor's name (and alt-name).  Must not be null.</param>
    /// <param name="getterMethodInfo">The getter method info.  Must not be null except when the
    /// descriptor is intended for a write-only property.</param>
    /// <param name="getterArgs"> Any additional arguments that this getter requires.
    /// Any arguments array that does not match the input arguments required by getter method will
    /// result in an exception being raised</param>
    /// <param name="setterMethodInfo">The setter method info, if the descriptor is intended
    /// for a writable property.  Must not be null unless the descriptor is intended for a
    /// read-only property.</param>
    /// <param name="setterArgs"> Any additional arguments that this setter requires.
    /// Any arguments array that does not match the input arguments required by setter method will
    /// result in an exception being raised</param>
    /// <param name="componentType">The <see cref="Type"/> of the component containing this
    /// descriptor.  Must not be null.</param>
    /// <exception cref="ArgumentNullException">Thrown if:<list type="bullet">
    /// <item>descriptorName is null, or</item>
    /// <item>componentType is null, or</item>
    /// <item>both getterMethodInfo and setterMethodInfo are null, or</item>
    /// <item>getterMethodInfo is null and getterArgs is not null, or</item>
    /// <item>setterMethodInfo is null and setterArgs is not null.</item></list></exception>
    /// <exception cref="ArgumentException">Thrown if:<list type="bullet">
    /// <item>getterMethodInfo has a return type of void (<see langword="Sub"/> to Visual Basic programmers), or</item>
    /// <item>getterMethodInfo accepts a different number of arguments than getterArgs, or</item>
    /// <item>setterMethodInfo accepts no arguments, or</item>
    /// <item>setterMethodInfo accepts a different number of arguments than setterArgs plus one extra
    /// argument for the "value" parameter which is part of a setter method.</item></list></exception>
    public CogMethodDescriptor (string descriptorName, 
                                MethodInfo getterMethodInfo, 
                                object[] getterArgs, 
                                MethodInfo setterMethodInfo, 
                                object[] setterArgs,
                                Type componentType) 
    : base (new CogSyntheticPropertyDescriptor (getterMethodInfo != null ? 
                                                getterMethodInfo : 
                                                setterMethodInfo, componentType))
    {
      // The base descriptor wraps the getter when one is given and otherwise the setter, so the
      // getter decides the base PropertyType and attributes whenever both are supplied.
      if (descriptorName == null)
        throw new ArgumentNullException ("descriptorName");
      if (getterMethodInfo == null && setterMethodInfo == null)
        throw new ArgumentNullException ("getterMethodInfo", "Cannot supply null for both getterMethodInfo and setterMethodInfo");

      // check getter's compatibility
      if (getterMethodInfo == null)
      {
        if (getterArgs != null)
          throw new ArgumentNullException ("getterMethodInfo", "Cannot supply a null getterMethodInfo with a non-null getterArgs");
      }
      else
      {
        if (getterMethodInfo.ReturnType == typeof (void))
          throw new ArgumentException ("The return value of getterMethodInfo cannot be void");

        // A parameterless getter accepts either null or an empty array for getterArgs. A getter
        // with parameters needs an array of exactly that length; for example, Get(int i, string s)
        // needs two arguments.
        if (getterMethodInfo.GetParameters ().Length == 0)
        {
          if (getterArgs != null && getterMethodInfo.GetParameters ().Length != getterArgs.Length)
            throw new ArgumentException ("The number of getterMethodInfo parameters isn't equal to the number of arguments supplied in getterArgs");
        }
        else
        {
          if (getterArgs == null || getterMethodInfo.GetParameters ().Length != getterArgs.Length)
            throw new ArgumentException ("The number of getterMethodInfo parameters isn't equal to the number of arguments supplied in getterArgs");
        }
      }

      // check setter's compatibility
      if (setterMethodInfo == null)
      {
        if (setterArgs != null)
          throw new ArgumentNullException ("setterMethodInfo", "Cannot supply a null setterMethodInfo with a non-null setterArgs");
      }
      else
      {
        // The setter's last parameter receives the assigned value, and setterArgs supplies only
        // the parameters before it. For example, Set(int index, double v) needs a setterArgs array
        // of length 1. A one-parameter setter accepts null or an empty array.
        if (setterMethodInfo.GetParameters ().Length == 0)
          throw new ArgumentException ("Cannot supply a setterMethodInfo that takes fewer than one argument", "setterMethodInfo");

        if (setterMethodInfo.GetParameters ().Length == 1)
        {
          if (setterArgs != null && setterMethodInfo.GetParameters ().Length != setterArgs.Length + 1)
            throw new ArgumentException ("The number of setterMethodInfo parameters isn't equal to one more than the number of arguments supplied in setterArgs");
        }
        else
        {
          if (setterArgs == null || setterMethodInfo.GetParameters ().Length != setterArgs.Length + 1)
            throw new ArgumentException ("The number of setterMethodInfo parameters isn't equal to one more than the number of arguments supplied in setterArgs");
        }
      }

      name_ = descriptorName;
      // The display name is built from the getter's arguments when there is a getter, and
      // otherwise from the setter's. A read-write descriptor therefore shows the getter's
      // arguments.
      object[] descriptorArgs;
      if (getterMethodInfo != null)
        descriptorArgs = getterArgs;
      else
        descriptorArgs = setterArgs;
      displayName_ = Internal.CogToolTerminals.FormatNameAsParameterizedMethod (descriptorName, descriptorArgs);
      getterMethodInfo_ = getterMethodInfo;
      setterMethodInfo_ = setterMethodInfo;
      getterArgs_       = getterArgs;
      setterArgs_       = setterArgs;
    }

    /// <summary>
    /// Get the <see cref="MethodInfo"/> for the getter method for this descriptor.
    /// </summary>
    public MethodInfo GetterMethodInfo
    {
      get
      {
        return getterMethodInfo_;
      }
    }

    /// <summary>
    /// Get the additional arguments required by the getter method.
    /// </summary>
    /// <returns>The additional arguments required by the getter method.</returns>
    public object[] GetGetterArguments()
    {
      return getterArgs_;
    }

    /// <summary>
    /// Get the <see cref="MethodInfo"/> for the setter method for this descriptor.
    /// </summary>
    public MethodInfo SetterMethodInfo
    {
      get
      {
        return setterMethodInfo_;
      }
    }

    /// <summary>
    /// Get the additional arguments required by the setter method.
    /// </summary>
    /// <returns>The additional arguments required by the setter method.</returns>
    public object[] GetSetterArguments()
    {
      return setterArgs_;
    }

    /// <inheritdoc />
    public override string Name
    {
      get
      {
        return name_;
      }
    }

    /// <inheritdoc />
    public override string DisplayName
    {
      get
      {
        return displayName_;
      }
    }

    /// <inheritdoc />
    public override Type PropertyType
    {
      get
      {
        return base.PropertyType;
      }
    }

    /// <inheritdoc />
    public override object GetValue (object component)
    {
      // getterArgs_ is null for a parameterless getter that was given no arguments, and Invoke
      // treats null as an empty argument list.
      if (getterMethodInfo_ == null)
        throw new ApplicationException ("This PropertyDescriptor is not readable");
      return getterMethodInfo_.Invoke (component, getterArgs_);
    } 

    /// <inheritdoc />
    public override void SetValue (object component, object value)
    {
      if (setterMethodInfo_ == null)
        throw new ApplicationException ("This PropertyDescriptor is not writeable");
      // A fresh list is built on each call, so setterArgs_ is never modified. The value is
      // appended last, matching the constructor's rule. For example, setterArgs {3} with value 1.5
      // invokes Set(3, 1.5).
      ArrayList argList = setterArgs_ != null ? new ArrayList (setterArgs_) : new ArrayList ();
      argList.Add (value);
      setterMethodInfo_.Invoke (component, argList.ToArray ());
    }

    /// <inheritdoc />
    public override bool IsReadOnly
    {
      get
      {
        // The descriptor is writable exactly when a setter was supplied. This ignores what the
        // wrapped base member would report, which for a one-parameter method is read-only.
        return setterMethodInfo_ == null;
      }
    }
  }
}
