/*
 * Holds the assembly containing this class in a static read-only field.
 */
using System.Reflection;

namespace Cognex.Designer.Windows
{
    public abstract class AssemblyReference
    {
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
