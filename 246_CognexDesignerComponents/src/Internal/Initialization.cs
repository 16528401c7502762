using Cognex.Designer.Core;

namespace Cognex.Designer.Components.Internal
{
	/// <summary>
	/// Provides initialization for the component assembly.
	/// </summary>
	public class Initialization : IInitialization
	{
		#region IInitialization Members

		/// <summary>
		/// Called to initialize the assembly.
		/// </summary>
		bool IInitialization.Initialize()
		{
			// Without this registration, user components cannot be saved to or restored from
			// project content. The method always reports success.
			Cognex.Designer.Core.Project.ProjectContentFactories.RegisterFactory(new ComponentContentFactory());
			return true;
		}

		#endregion
	}
}
