/*
 * Marks a property as bindable. The parameterless form and the default both leave Bindable true,
 * so only an explicit false turns it off.
 */
using System;

namespace Cognex.Designer.Core
{
  [AttributeUsage(AttributeTargets.Property)]
  public sealed class BindableAttribute : Attribute
  {
    public BindableAttribute()
    {
    }

    /// <summary>The HMI controls' form, <c>[Bindable(true)]</c>.</summary>
    public BindableAttribute(bool bindable)
    {
      Bindable = bindable;
    }

    public bool Bindable { get; } = true;
  }
}
