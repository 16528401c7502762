/*
 * Holds the assembly running this code, captured once at type initialization.
 */
using System.Reflection;

namespace Cognex.Designer.Devices.IO
{
    public abstract class AssemblyReference
    {
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
