/*
 * Lists the constructor arguments to use when a class is built by default.
 */
using System;

namespace Cognex.Designer.Core
{
  [AttributeUsage(AttributeTargets.Class)]
  public class DefaultConstructionAttribute : Attribute
  {
    private readonly object[] mConstructorParameters;

    public object[] ConstructorParameters => this.mConstructorParameters;

    /// <summary>
    /// A null argument array becomes an empty one, so ConstructorParameters is never null.
    /// </summary>
    public DefaultConstructionAttribute(params object[] constructorParameters) => this.mConstructorParameters = constructorParameters ?? new object[0];
  }
}
