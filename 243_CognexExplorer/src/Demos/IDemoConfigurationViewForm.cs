using Cognex.InSight.Controls.Display;

namespace Cognex.Explorer.Demos
{
	/// <summary>
	/// Form showing a demo configuration.
	/// </summary>
	public interface IDemoConfigurationViewForm
	{
		/// <summary>
		/// In-Sight display control inside the demo form.
		/// </summary>
		SolmetorInSightDisplay Display { get; }
	}
}
