using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using NLog;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Database.Internal
{
	///<summary>
	/// project component for DatabaseManagerService
	///</summary>
	[Layer(ApplicationLayer.Application, -500000d)]
	[TypeName("DatabaseManagerService")]
	public class DatabaseManagerService : ProjectComponentContainerService
	{
		/// <summary>
		/// Service name of database container
		/// </summary>
		public const string DatabaseServiceName = "Databases";

		/// <summary>
		/// The new modifier hides an inherited member named log, so entries written from this class
		/// go to a logger named after DatabaseManagerService rather than after the base container.
		/// </summary>
		private new static readonly Logger log = SystemLog.GetCurrentClassLogger();

		/// <summary>
		/// Get the unique name for this service
		/// </summary>
		/// <returns>Service name of child services</returns>
		protected override string GetServiceName()
		{
			// Returns the constant, so the name never varies between instances or projects.
			return DatabaseServiceName;
		}

		/// <summary>
		/// Handles the change when a component is added to the services
		/// </summary>
		/// <param name="component">The component being registered</param>
		protected override void OnRegisterChild(IProjectComponent component)
		{
			base.OnRegisterChild(component);
		}
	}
}
