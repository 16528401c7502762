/*
 * Exports one shared instance under both ISystemInformation and SystemInformationBase, so each
 * import of either contract gets the same object. It lists the executing assembly and the assembly
 * given by Cognex.Designer.Core.AssemblyReference.Get as the system assemblies.
 */
using System.Collections.Generic;
using System.Composition;
using System.Reflection;
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Common;
using Cognex.Designer.VisionPro.Implementation;
using Cognex.Designer.VisionPro.Interfaces;

namespace SystemInfo
{
    [Shared, Export(typeof(ISystemInformation))]
    [Export(typeof(SystemInformationBase))]
    internal class SystemInformation : SystemInformationBase
    {
        private readonly IEnumerable<Assembly> _systemAssemblies;
        private readonly string[] _additionalFeatures;

        [ImportingConstructor]
        public SystemInformation()
        {
            // The list is built once here and the same instance is returned on every read of
            // SystemAssemblies.
            _systemAssemblies = new List<Assembly> { Assembly.GetExecutingAssembly(), Cognex.Designer.Core.AssemblyReference.Get };
        }

        public override IEnumerable<Assembly> SystemAssemblies
        {
            get { return _systemAssemblies; }
        }

        protected override string[] AdditionalFeatures
        {
            get
            {
                return _additionalFeatures;
            }
        }
    }
}
