/*
 * Registers one shared MEF part under both SystemInformationBase and ISystemInformation that
 * reports the VisionPro IDE's feature identifiers and the assemblies the IDE loads. The
 * constructor builds both collections once and stores them in readonly fields. The two overrides
 * only return those stored references, so every importer of the shared instance sees the same
 * feature array and the same assembly list. AdditionalFeatures is protected, so only
 * SystemInformationBase and its derived types read the feature identifiers. SystemAssemblies is
 * public and is read through either exported contract.
 */
using System.Collections.Generic;
using System.Composition;
using System.Reflection;
using Cognex.Designer.Alarms;
using Cognex.Designer.AuditTrail;
using Cognex.Designer.Authentication;
using Cognex.Designer.Communications;
using Cognex.Designer.Components;
using Cognex.Designer.Core;
using Cognex.Designer.Database;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.IDE;
using Cognex.Designer.Editor.WPF;
using Cognex.Designer.HMI;
using Cognex.Designer.HMI.Controls;
using Cognex.Designer.Imaging;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Implementation;
using Cognex.Designer.Modbus;
using Cognex.Designer.Modbus.IDE;
using Cognex.Designer.OpcUa;
using Cognex.Designer.Plugin;
using Cognex.Designer.PerformanceProfiler;
using Cognex.Designer.ProjectLocalization;
using Cognex.Designer.ProjectLocalization.IDE;
using Cognex.Designer.Recipes;
using Cognex.Designer.Recipes.IDE;
using Cognex.Designer.Resources;
using Cognex.Designer.Resources.IDE;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.CSharp;
using Cognex.Designer.Scripting.CSharp.IDE;
using Cognex.Designer.Scripting.IDE;
using Cognex.Designer.Scripting.JavaScript;
using Cognex.Designer.Scripting.JavaScript.IDE;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.IDE;
using Cognex.Designer.Serialization.Json;
using Cognex.Designer.Templates.IDE;
using Cognex.Designer.Themes;
using Cognex.Designer.TwinCAT.ADS;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.Designer.VisionPro;
using Cognex.Designer.VisionPro.CommCard;
using Cognex.Designer.VisionPro.Common;
using Cognex.Designer.VisionPro.Compatibility;
using Cognex.Designer.VisionPro.Controls;
using Cognex.Designer.VisionPro.Controls.Extended;
using Cognex.Designer.VisionPro.Implementation;
using Cognex.Designer.VisionPro.Projects;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE;
using Cognex.Designer.WebServices;
using Cognex.Designer.Windows;

namespace Cognex.Designer.VisionPro.IDE.Exports
{
    /// <summary>
    /// VisionPro-specific system information
    /// </summary>
    [Shared]
    [Export(typeof(SystemInformationBase))]
    [Export(typeof(ISystemInformation))]
    public class IdeSystemInformation : SystemInformationBase
    {
        /// <summary>
        /// IDE-specific features
        /// </summary>
        private readonly string[] additionalFeatures;

        /// <summary>
        /// System assemblies to load
        /// </summary>
        private readonly IEnumerable<Assembly> systemAssemblies;

        /// <summary>
        /// Initializes a new instance of the <see cref="IdeSystemInformation"/> class.
        /// </summary>
        public IdeSystemInformation()
        {
            //Supported features
            this.additionalFeatures = new[]
            {
                "com.cognex.designer.feature.designer",
                "com.cognex.designer.feature.visionpro",
                "com.cognex.designer.feature.visionpro.designer"
            };

            // Each entry is an Assembly taken from a per-namespace AssemblyReference.Get member,
            // except the remoting assembly, which is reached through
            // typeof(CogSocketMessage).Assembly because that entry uses a type rather than a
            // reference class. Short forms such as Designer.Core resolve against the enclosing
            // Cognex namespace. The bare AssemblyReference.Get is resolved by C# lookup through
            // the enclosing namespaces, starting from Cognex.Designer.VisionPro.IDE.Exports,
            // before the using directives are considered. A List keeps the written order and does
            // not remove duplicates, so if two references yield the same assembly, it appears
            // twice. A new module's assembly is only reported if it is added to this list.
            List<Assembly> assemblies = new List<Assembly>
            {
                // Add all the assemblies that the IDE needs
                Cognex.Designer.Communications.AssemblyReference.Get,
                Designer.Core.AssemblyReference.Get,
                Designer.Database.AssemblyReference.Get,
                Designer.Devices.AssemblyReference.Get,
                Cognex.Designer.Devices.IDE.AssemblyReference.Get,
                Designer.Devices.IO.AssemblyReference.Get,
                Cognex.Designer.Devices.IO.IDE.AssemblyReference.Get,
                Designer.Editor.AssemblyReference.Get,
                Designer.Editor.WPF.AssemblyReference.Get,
                Designer.IDE.AssemblyReference.Get,
                Designer.IDE.Controls.AssemblyReference.Get,
                Designer.IDE.Explorer.AssemblyReference.Get,
                Designer.Implementation.AssemblyReference.Get,
                Designer.Recipes.AssemblyReference.Get,
                Designer.Recipes.IDE.AssemblyReference.Get,
                Designer.Resources.AssemblyReference.Get,
                Designer.Resources.IDE.AssemblyReference.Get,
                Designer.Scripting.AssemblyReference.Get,
                Designer.Scripting.IDE.AssemblyReference.Get,
                Designer.Sequences.AssemblyReference.Get,
                Designer.Sequences.IDE.AssemblyReference.Get,
                Designer.Serialization.Json.AssemblyReference.Get,                
                Designer.Templates.IDE.AssemblyReference.Get,
                Designer.Themes.AssemblyReference.Get,
                Designer.UI.Utils.AssemblyReference.Get,
                Designer.Utils.AssemblyReference.Get,
                Designer.WebServices.AssemblyReference.Get,
                Cognex.Designer.WebHMI.Controls.AssemblyReference.Get,
                Cognex.Designer.WebHMI.IDE.AssemblyReference.Get,
                typeof(Cognex.Remoting.CogSocket.CogSocketMessage).Assembly,
                Cognex.Designer.Scripting.JavaScript.AssemblyReference.Get,
                Cognex.Designer.Scripting.JavaScript.IDE.AssemblyReference.Get,
                Cognex.Designer.Alarms.AssemblyReference.Get,
                Cognex.Designer.Alarms.IDE.AssemblyReference.Get,
                Cognex.Designer.AuditTrail.AssemblyReference.Get,
                Cognex.Designer.AuditTrail.IDE.AssemblyReference.Get,
                Cognex.Designer.Authentication.AssemblyReference.Get,
                Cognex.Designer.Authentication.IDE.AssemblyReference.Get,
                Cognex.Designer.Components.AssemblyReference.Get,
                Cognex.Designer.Components.IDE.AssemblyReference.Get,
                Cognex.Designer.Database.IDE.AssemblyReference.Get,
                Cognex.Designer.Database.Services.AssemblyReference.Get,
                Cognex.Designer.HMI.AssemblyReference.Get,
                Cognex.Designer.HMI.Controls.AssemblyReference.Get,               
                Cognex.Designer.HMI.IDE.AssemblyReference.Get,
                Cognex.Designer.Imaging.AssemblyReference.Get,
                Cognex.Designer.Modbus.AssemblyReference.Get,                
                Cognex.Designer.Modbus.IDE.AssemblyReference.Get,
                Cognex.Designer.OpcUa.AssemblyReference.Get,
                Cognex.Designer.Plugin.AssemblyReference.Get,
                Cognex.Designer.PerformanceProfiler.AssemblyReference.Get,
                Cognex.Designer.ProjectLocalization.AssemblyReference.Get,
                Cognex.Designer.ProjectLocalization.IDE.AssemblyReference.Get,
                Cognex.Designer.Scripting.CSharp.AssemblyReference.Get,
                Cognex.Designer.Scripting.CSharp.IDE.AssemblyReference.Get,
                Cognex.Designer.TwinCAT.ADS.AssemblyReference.Get,  
                Cognex.Designer.VisionPro.AssemblyReference.Get,
                Cognex.Designer.VisionPro.CommCard.AssemblyReference.Get,
                Cognex.Designer.VisionPro.Common.AssemblyReference.Get,
                Cognex.Designer.VisionPro.Compatibility.AssemblyReference.Get,
                Cognex.Designer.VisionPro.Controls.AssemblyReference.Get,
                Cognex.Designer.VisionPro.Controls.Extended.AssemblyReference.Get,
                AssemblyReference.Get,
                Cognex.Designer.VisionPro.Implementation.AssemblyReference.Get,
                Cognex.Designer.VisionPro.Projects.AssemblyReference.Get,
                Cognex.Designer.Windows.AssemblyReference.Get
            };

            // The list is stored by reference and exposed as IEnumerable<Assembly>, so callers
            // enumerate it in insertion order. Because the part is [Shared], this one list serves
            // every importer.
            systemAssemblies = assemblies;
        }

        /// <summary>
        /// Gets additional IDE-specific features
        /// </summary>
        protected override string[] AdditionalFeatures => this.additionalFeatures;

        /// <summary>
        /// Gets collection of system assemblies that should be loaded to an application domain by the IDE
        /// </summary>
        public override IEnumerable<Assembly> SystemAssemblies => this.systemAssemblies;
    }
}
