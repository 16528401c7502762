/*
 * Holds the assembly containing this code, captured once at type initialization.
 */
using System.Reflection;

namespace Cognex.Designer.Themes
{
    public abstract class AssemblyReference
    {
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
