/*
 * Caches the executing assembly in a static field, set once by the static constructor before first
 * use.
 */
using System.Reflection;

namespace Cognex.Designer.Scripting.CSharp.IDE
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
