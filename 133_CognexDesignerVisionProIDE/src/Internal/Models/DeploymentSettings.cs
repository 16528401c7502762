using System.IO;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.Collections;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.ServiceLocator;

namespace Cognex.Designer.VisionPro.IDE.Internal.Models
{
	/// <summary>
	/// Saved under the type name "VProDeploymentSettings", so renaming the class leaves stored
	/// projects readable.
	/// </summary>
	[TypeName("VProDeploymentSettings")]
	public class DeploymentSettings : IDeploymentSettings, IProjectSetting
	{
		/// <summary>
		/// No check on set; null, empty or relative paths are stored as given.
		/// </summary>
		private string _deploymentFolder;
		/// <summary>
		/// Deployment folder
		/// </summary>
		[Saved]
		public string DeploymentFolder
		{
			get { return _deploymentFolder; }

			set
			{
				_deploymentFolder = value;
			}
		}

		/// <summary>
		/// Is this windowed mode or full screen mode
		/// </summary>
		[Saved]
		public bool IsWindowedMode
		{
			get; set;
		}

		/// <summary>
		/// Name of the settings for the UI for deployment settings
		/// </summary>
		public string Name
		{
			get
			{
				return Resources.Deployment;
			}
		}

		/// <summary>
		/// Overwrite folder during deployment or not
		/// </summary>
		public bool OverwriteFolders { get; set; }

		/// <summary>
		/// Null or empty if no special features are required
		/// </summary>
		public string RequiredFeature
		{
			get
			{
				// Always null, so no special feature gates these settings.
				return null;
			}
		}

		/// <summary>
		/// Selected scaling option
		/// </summary>
		[Saved]
		public RuntimeScreenScale ScaleOption { get; set; }

		/// <summary>
		/// Sets the deployment folder to the default.
		/// </summary>
		public void ResetDeploymentFolder()
		{
			// The default path is relative: menu name, then "Deployment", then the current project
			// name, all taken from resources and project settings at call time.
			DeploymentFolder = Path.Combine(Resources.ApplicationMenu_Deployment, Resources.Deployment,
				ServiceLocator.Locator.Current.GetInstance<IGeneralProjectSettings>().Settings.ProjectName);
		}
	}
}
