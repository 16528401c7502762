/*
 * Exposes this library's own assembly, captured once at type initialization.
 */
using System.Reflection;

namespace Cognex.Filmstrip
{
    public static class AssemblyReference
    {
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
