/*
 * Supplies system information for the deployer under two export contracts, which share one
 * instance. The constructor fixes the system assemblies to the executing assembly and the core
 * library's assembly and declares no additional features. Both properties only return these stored
 * values.
 */
using System.Collections.Generic;
using System.Composition;
using System.Reflection;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.VisionPro.Common;
using Cognex.Designer.VisionPro.Projects;

namespace Cognex.Designer.Deployer.Internal.Exports
{
    [Export(typeof(SystemInformationBase))]
    [Export(typeof(ISystemInformation))]
    [Shared]
    class DeployerSystemInformation : SystemInformationBase
    {
        private readonly IEnumerable<Assembly> _systemAssemblies;
        private readonly string[] _features;
		
		[ImportingConstructor]
        public DeployerSystemInformation()
        {
            // This is an empty array rather than null, so callers that iterate it see no features.
            _features = new string[] { };
            _systemAssemblies = new List<Assembly>()
            {
                Assembly.GetExecutingAssembly(),
                Cognex.Designer.Core.AssemblyReference.Get
            };
        }

        public override IEnumerable<Assembly> SystemAssemblies
        {
            get { return _systemAssemblies; }
        }
        protected override string[] AdditionalFeatures
        {
            get { return _features; }
        }
    }
}
