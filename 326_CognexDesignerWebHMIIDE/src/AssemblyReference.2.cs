/*
 * Exposes this assembly's own Assembly object through one shared static field.
 */
using System.Reflection;

namespace Cognex.Designer.WebHMI.IDE
{
    public static class AssemblyReference
    {
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
