/*
 * Exposes the assembly that declares IApplicationComponent, resolved once when the type
 * initializes.
 */
using System.Reflection;

namespace Cognex.Designer.Core
{
  public abstract class AssemblyReference
  {
    public static readonly Assembly Get = typeof (IApplicationComponent).GetTypeInfo().Assembly;
  }
}
