/*
 * Exported once, under both the SystemInformationBase and ISystemInformation contracts, as a
 * shared instance that reports which assemblies and package features belong to the VisionPro IDE.
 * The constructor builds a fixed list of assemblies once, resolving most entries through each
 * assembly's AssemblyReference.Get, and stores it in a field. SystemAssemblies returns that same
 * stored list on every read. AdditionalFeatures returns the three VisionPro feature names kept in
 * another field. Neither value changes after construction.
 */
namespace Cognex.Designer.VisionPro.IDE.Exports
{
    using Cognex.Designer.Core;
    using Cognex.Designer.VisionPro.Common;
    using System.Collections.Generic;
    using System.Composition;
    using System.Reflection;

    /// <summary>
    /// This class contains information about all the assemblies that have something to do with the IDE.
    /// </summary>
    [Shared]
    [Export(typeof(SystemInformationBase))]
    [Export(typeof(ISystemInformation))]
    public class IdeSystemInformation : SystemInformationBase
    {
        /// <summary>
        /// The same array instance is returned on every read of AdditionalFeatures, so anything
        /// written into it by a caller is seen by all later readers.
        /// </summary>
        private readonly string[] _additionalFeatures = new[] { PackageFeatureNames.VisionPro, PackageFeatureNames.VisionPro_IDE, PackageFeatureNames.VisionPro_Projects };
        /// <summary>
        /// Set only in the constructor and typed as IEnumerable, so SystemAssemblies exposes the
        /// list for enumeration without its List members.
        /// </summary>
        private readonly IEnumerable<Assembly> _systemAssemblies;

        /// <summary>
        /// Because the class is marked [Shared], a System.Composition container creates one
        /// instance, so this list is built once per container rather than once per import.
        /// </summary>
        public IdeSystemInformation()
        {
            // Every entry is resolved while the constructor runs, so each referenced assembly must
            // be loadable at that moment. The list keeps the order written here, and that is the
            // order SystemAssemblies yields. Duplicate entries would not be removed. The
            // Remoting.CogSocket entry is found through a type's Assembly rather than an
            // AssemblyReference helper.
            var resolvedAssemblies = new List<Assembly>
            {
                // Core and IDE
                Communications.AssemblyReference.Get,
                Core.AssemblyReference.Get,

                Database.AssemblyReference.Get,

                Devices.AssemblyReference.Get,
                Devices.IDE.AssemblyReference.Get,

                Devices.IO.AssemblyReference.Get,
                Devices.IO.IDE.AssemblyReference.Get,

                Editor.AssemblyReference.Get,
                Editor.WPF.AssemblyReference.Get,

                Designer.IDE.AssemblyReference.Get,
                Designer.IDE.Controls.AssemblyReference.Get,
                Designer.IDE.Explorer.AssemblyReference.Get,

                Designer.Implementation.AssemblyReference.Get,

                Recipes.AssemblyReference.Get,
                Recipes.IDE.AssemblyReference.Get,

                Resources.AssemblyReference.Get,
                Resources.IDE.AssemblyReference.Get,

                Scripting.AssemblyReference.Get,
                Scripting.IDE.AssemblyReference.Get,

                Sequences.AssemblyReference.Get,
                Sequences.IDE.AssemblyReference.Get,

                Serialization.Json.AssemblyReference.Get,

                Templates.IDE.AssemblyReference.Get,

                Themes.AssemblyReference.Get,

                UI.Utils.AssemblyReference.Get,
                Utils.AssemblyReference.Get,

                // WebHMI
                WebServices.AssemblyReference.Get,
                WebHMI.Controls.AssemblyReference.Get,
                WebHMI.IDE.AssemblyReference.Get,

                typeof(Remoting.CogSocket.CogSocketMessage).Assembly, // Remoting.CogSocket

                // Designer features
                Scripting.JavaScript.AssemblyReference.Get,
                Scripting.JavaScript.IDE.AssemblyReference.Get,
                Alarms.AssemblyReference.Get,
                Alarms.IDE.AssemblyReference.Get,
                AuditTrail.AssemblyReference.Get,
                AuditTrail.IDE.AssemblyReference.Get,
                Authentication.AssemblyReference.Get,
                Authentication.IDE.AssemblyReference.Get,
                Components.AssemblyReference.Get,
                Components.IDE.AssemblyReference.Get,
                Database.IDE.AssemblyReference.Get,
                Database.Services.AssemblyReference.Get,
                HMI.AssemblyReference.Get,
                HMI.Controls.AssemblyReference.Get,
                HMI.IDE.AssemblyReference.Get,
                Imaging.AssemblyReference.Get,
                Plugin.AssemblyReference.Get,
                PerformanceProfiler.AssemblyReference.Get,
                ProjectLocalization.AssemblyReference.Get,
                ProjectLocalization.IDE.AssemblyReference.Get,
                Scripting.CSharp.AssemblyReference.Get,
                Scripting.CSharp.IDE.AssemblyReference.Get,

                // VisionPro Designer
                VisionPro.AssemblyReference.Get,
                VisionPro.CommCard.AssemblyReference.Get,
                VisionPro.Common.AssemblyReference.Get,
                VisionPro.Compatibility.AssemblyReference.Get,
                VisionPro.Controls.AssemblyReference.Get,
                VisionPro.Controls.Extended.AssemblyReference.Get,
                VisionPro.IDE.AssemblyReference.Get,
                VisionPro.Implementation.AssemblyReference.Get,
                VisionPro.Projects.AssemblyReference.Get,

                Windows.AssemblyReference.Get,
            };

            // The List is stored as is, with no copy, sorting or de-duplication.
            this._systemAssemblies = resolvedAssemblies;
        }

        /// <inheritdoc />
        protected override string[] AdditionalFeatures => _additionalFeatures;

        /// <inheritdoc />
        public override IEnumerable<Assembly> SystemAssemblies => this._systemAssemblies;
    }
}
