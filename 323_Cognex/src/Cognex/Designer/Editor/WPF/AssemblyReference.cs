/*
 * Exposes the executing assembly through one shared static field.
 */
using System.Reflection;

namespace Cognex.Designer.Editor.WPF
{
    public abstract class AssemblyReference
    {
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
