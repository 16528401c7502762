/*
 * Exposes the assembly that contains this class through one static field, captured once when the
 * type is initialized.
 */
namespace Cognex.Designer.InSight.IO.IDE
{
    using System.Reflection;

    public static class AssemblyReference
    {
        /// <summary>
        /// Gets the assembly.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
