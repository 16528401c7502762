using System.Reflection;

namespace Cognex.Designer.Modbus.IDE
{
    /// <summary>
    /// This class is used to access the assembly referenced by the IDE.config
    /// </summary>
    public abstract class AssemblyReference
    {
        // Use this field when another class needs to access a resource or a class defined within this assembly
        public static readonly Assembly Get;

        /// <summary>
        /// Runs once before Get is first read, so every caller shares one Assembly instance.
        /// </summary>
        static AssemblyReference()
        {
            Get = Assembly.GetExecutingAssembly();
        }
    }
}
