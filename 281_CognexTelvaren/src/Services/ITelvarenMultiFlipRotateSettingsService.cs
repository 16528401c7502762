using System.Collections.Generic;

namespace Cognex.Telvaren.Services
{
	/// <summary>
	/// Provides the functionality for a multi-port plugin to be able to persist
	/// flip/rotate display settings.
	/// </summary>
	public interface ITelvarenMultiFlipRotateSettingsService 
	{
		/// <summary>
		/// Gets the flip/rotate settings service of the specified subsystem.
		/// </summary>
		ITelvarenFlipRotateSettingsService this[int subSystem] { get; }

		/// <summary>
		/// Gets all flip/rotate settings services.
		/// </summary>
		List<ITelvarenFlipRotateSettingsService> FlipRotateSettingsServices { get; }
	}
}
