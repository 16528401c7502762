/*
 * Exposes the assembly that holds this code through a static field, which the static constructor
 * sets once before first use.
 */
using System.Reflection;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics;

namespace Cognex.Designer.HMI.IDE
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
