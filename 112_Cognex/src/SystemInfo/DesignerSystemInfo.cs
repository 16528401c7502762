/*
 * Reports the Designer's system information to the composition container, exported as both
 * ISystemInformation and SystemInformationBase and marked Shared. The constructor runs the
 * bootstrap and then fills a fixed list of Designer and VisionPro assemblies, which
 * SystemAssemblies returns. It also sets AdditionalFeatures to an empty array and sets the base
 * class's ExecutingAssembly. Both properties return the stored objects directly.
 */
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Common;
using System.Collections.Generic;
using System.Composition;

using System.Reflection;

namespace SystemInfo
{
	[Export(typeof(ISystemInformation))]
	[Shared]
	[Export(typeof(SystemInformationBase))]
	internal class DesignerSystemInfo : SystemInformationBase
	{
		private readonly IEnumerable<Assembly> systemAssemblies;

		private readonly string[] additionalFeatures;

		private static DesignerSystemInfo instance;
		
		public DesignerSystemInfo()
		{
			// The bootstrap call comes first, before any AssemblyReference.Get is read.
			DesignerSystemInfo.InitializeAssemblies();
			// Each entry comes from that assembly's AssemblyReference.Get, except the remoting
			// assembly, which is found through a type it contains. Entries keep this order, and
			// duplicates are not removed.
			this.systemAssemblies = new List<Assembly>
			{
				Cognex.Designer.Communications.AssemblyReference.Get,
				Cognex.Designer.Core.AssemblyReference.Get,
				Cognex.Designer.Database.AssemblyReference.Get,
				Cognex.Designer.Devices.AssemblyReference.Get,
				Cognex.Designer.Devices.IO.AssemblyReference.Get,
				Cognex.Designer.Editor.AssemblyReference.Get,
				Cognex.Designer.Editor.WPF.AssemblyReference.Get,
				Cognex.Designer.Implementation.AssemblyReference.Get,
				Cognex.Designer.Recipes.AssemblyReference.Get,
				Cognex.Designer.Resources.AssemblyReference.Get,
				Cognex.Designer.Scripting.AssemblyReference.Get,
				Cognex.Designer.Sequences.AssemblyReference.Get,
				Cognex.Designer.Serialization.Json.AssemblyReference.Get,
				Cognex.Designer.UI.Utils.AssemblyReference.Get,
				Cognex.Designer.Utils.AssemblyReference.Get,
				Cognex.Designer.WebServices.AssemblyReference.Get,
				Cognex.Designer.WebHMI.Controls.AssemblyReference.Get,
				typeof(Cognex.Remoting.CogSocket.CogSocketMessage).Assembly,
				Cognex.Designer.Scripting.JavaScript.AssemblyReference.Get,
				Cognex.Designer.Alarms.AssemblyReference.Get,
				Cognex.Designer.AuditTrail.AssemblyReference.Get,
				Cognex.Designer.Authentication.AssemblyReference.Get,
				Cognex.Designer.Components.AssemblyReference.Get,
				Cognex.Designer.Database.Services.AssemblyReference.Get,
				Cognex.Designer.HMI.AssemblyReference.Get,
				Cognex.Designer.HMI.Controls.AssemblyReference.Get,
				Cognex.Designer.Imaging.AssemblyReference.Get,
				Cognex.Designer.Plugin.AssemblyReference.Get,
				Cognex.Designer.PerformanceProfiler.AssemblyReference.Get,
				Cognex.Designer.ProjectLocalization.AssemblyReference.Get,
				Cognex.Designer.Scripting.CSharp.AssemblyReference.Get,
				Cognex.Designer.VisionPro.AssemblyReference.Get,
				Cognex.Designer.VisionPro.CommCard.AssemblyReference.Get,
				Cognex.Designer.VisionPro.Common.AssemblyReference.Get,
				Cognex.Designer.VisionPro.Compatibility.AssemblyReference.Get,
				Cognex.Designer.VisionPro.Controls.AssemblyReference.Get,
				Cognex.Designer.VisionPro.Controls.Extended.AssemblyReference.Get,
				Cognex.Designer.VisionPro.Implementation.AssemblyReference.Get,
				Cognex.Designer.VisionPro.Projects.AssemblyReference.Get,
				Cognex.Designer.Windows.AssemblyReference.Get
			};
			// An empty array rather than null, so code reading AdditionalFeatures can iterate it
			// without a null check.
			this.additionalFeatures = new string[0];
			// GetType() gives the runtime type, so this is the assembly holding DesignerSystemInfo
			// or a derived type, not the base class's assembly.
			base.ExecutingAssembly = base.GetType().Assembly;
		}
		/// <summary>
		/// Returns the list built in the constructor, the same object on every call.
		/// </summary>
		public override IEnumerable<Assembly> SystemAssemblies
		{
			get
			{
				return this.systemAssemblies;
			}
		}
		protected override string[] AdditionalFeatures
		{
			get
			{
				return this.additionalFeatures;
			}
		}
		
		internal static void InitializeAssemblies()
		{
			global::App.Startup.Bootstrapper.Initialize();
		}
		internal static bool IsInstanceNull()
		{
			return DesignerSystemInfo.instance == null;
		}
		internal static DesignerSystemInfo GetInstance()
		{
			return DesignerSystemInfo.instance;
		}
	}
}
