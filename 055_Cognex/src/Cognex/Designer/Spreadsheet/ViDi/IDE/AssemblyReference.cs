/*
 * Exposes the assembly that holds this type through a static read-only field that the static
 * constructor sets once.
 */
namespace Cognex.Designer.Spreadsheet.ViDi.IDE
{
    using System.Reflection;

    public abstract class AssemblyReference
    {
        public static readonly Assembly Get;
        static AssemblyReference() => Get = Assembly.GetExecutingAssembly();
    }
}
