/*
 * Captures the executing assembly once in the static constructor, after
 * RuntimeBootstrap.Initialize runs, and exposes it through the read-only Get field.
 */
using System.Reflection;
namespace Cognex.Designer.VisionPro.CommCard
{
    public abstract class AssemblyReference
    {
        static AssemblyReference()
        {
            RuntimeBootstrap.Initialize();
            Get = Assembly.GetExecutingAssembly();
            return;
        }

        public static readonly Assembly Get;
        private static AssemblyReference instance;

        /// <summary>
        /// True while the static instance field is still null.
        /// </summary>
        internal static bool HasNoInstance()
        {
            return instance == null;
        }

        internal static AssemblyReference GetInstance()
        {
            return instance;
        }
    }
}
