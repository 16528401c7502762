/*
 * Supplies system information to the composition container as one shared instance, exported under
 * both ISystemInformation and SystemInformationBase. The constructor fixes the assemblies that the
 * SystemAssemblies property reports.
 */
namespace SystemInfo
{
    using Cognex.Designer.Core;
    using Cognex.Designer.VisionPro.Common;
    using System.Collections.Generic;
    using System.Composition;
    using System.Reflection;

    [Export(typeof(ISystemInformation))]
    [Export(typeof(SystemInformationBase))]
    [Shared]
    internal class CognexSystemInfo : SystemInformationBase
    {
        private readonly IEnumerable<Assembly> assemblies;
        private readonly string[] additionalFeatures;

        [ImportingConstructor]
        public CognexSystemInfo()
        {
            // The list holds two assemblies: the executing assembly first, then the one from
            // AssemblyReference.Get.
            assemblies = new List<Assembly>
              {
                System.Reflection.Assembly.GetExecutingAssembly(),
                Cognex.Designer.Core.AssemblyReference.Get
              };
        }

        public override IEnumerable<System.Reflection.Assembly> SystemAssemblies => this.assemblies;

        protected override string[] AdditionalFeatures => this.additionalFeatures;
    }
}
