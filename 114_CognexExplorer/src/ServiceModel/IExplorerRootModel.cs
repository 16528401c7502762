using System;

namespace Cognex.Explorer.ServiceModel
{
	/// <summary>
	/// System Tray process host services.
	/// </summary>
	[System.CLSCompliant(false)]
	public interface IExplorerRootModel
	{
		/// <summary>
		/// Device enumeration and notification service.
		/// </summary>
		IInSightEnumeratorModel DiscoveredInSights { get; }

		/// <summary>
		/// Manage logged on user.
		/// </summary>
		IUserModel User { get; }

		/// <summary>
		/// Server views.
		/// </summary>
		IInSightProgrammingViewsModel Views { get; }

		/// <summary>
		/// Manage local emulator
		/// </summary>
		IInSightEmulatorModel Emulator { get; }
	}
}
