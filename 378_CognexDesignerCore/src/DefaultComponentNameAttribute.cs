/*
 * Carries a default name for a component, given at construction and read back as ComponentName.
 */
using System;

namespace Cognex.Designer.Core
{
  public class DefaultComponentNameAttribute : Attribute
  {
    private readonly string DefaultName;

    public DefaultComponentNameAttribute(string defaultName) => this.DefaultName = defaultName;

    public string ComponentName => this.DefaultName;
  }
}
