/*
 * Holds in a static field, set once by the static constructor, the assembly containing this code.
 */
using System.Composition;
using System.Reflection;
using Cognex.Designer.Core.BaseBlocks;
using Cognex.Designer.Core;

namespace Cognex.Designer.Sequences
{
    public abstract class AssemblyReference
    {
        public static readonly Assembly Get;

        static AssemblyReference()
        {
            Get = Assembly.GetExecutingAssembly();
        }
    }
}
