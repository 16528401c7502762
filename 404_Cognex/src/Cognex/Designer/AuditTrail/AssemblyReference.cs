/*
 * Exposes the assembly holding this code through a static field set once when the type is first
 * used.
 */
namespace Cognex.Designer.AuditTrail
{
  public abstract class AssemblyReference
  {
    public static readonly System.Reflection.Assembly Get;
    static AssemblyReference()
    {
      Get = System.Reflection.Assembly.GetExecutingAssembly();
    }
  }
}
