/*
 * Gives code a static handle to the assembly that contains this type.
 */
using System.Reflection;

namespace Cognex.Designer.Alarms.IDE
{
    public abstract class AssemblyReference
    {
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
