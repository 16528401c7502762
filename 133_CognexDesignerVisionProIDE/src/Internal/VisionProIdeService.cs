/*
 * Keeps the project's deployment settings in an IDE-layer service and hands them out as its
 * project setting.
 */
using System.Windows;
using Newtonsoft.Json.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Common;
using Cognex.Designer.VisionPro.Projects;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.VisionPro.IDE.Internal
{
	[Layer(ApplicationLayer.IDE)]
	public class VisionProIdeService : ProjectComponentContainerService,Core.Internal.IProjectSettingHost
	{
		private Deployer.DeploymentSettings _DeploymentSettings;
		
		[Saved]
		public Deployer.DeploymentSettings DeploymentSettings {
			get {
				return _DeploymentSettings;
			}
			set {
				_DeploymentSettings = value;
			}
		}
		/// <summary>
		/// Returns whatever DeploymentSettings currently holds; nothing is copied or defaulted
		/// here.
		/// </summary>
		public Core.Internal.IProjectSetting GetSetting()
		{
			return DeploymentSettings;
		}
        /// <summary>
        /// The name is a fixed literal, not derived from the class name.
        /// </summary>
        protected override string GetServiceName()
		{
			return "VisionProCodeService";
		}
	}
}
