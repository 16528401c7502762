using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Possible authorization levels.
	/// </summary>
	[ComVisible(false)]
	public enum AuthorizationLevel
	{
		/// <summary>
		/// Guest typically cannot edit anything. Currently not used and not tested.
		/// </summary>
		None,
		/// <summary>
		/// Allows you to edit settings and I/O values but does not allow you to edit the application.
		/// </summary>
		Protected,
		/// <summary>
		/// The authorized user has full editing rights.
		/// </summary>
		Full, ConnectUserLevel = None, HigherLevel = Protected, SameLevel = Full,
		/// <summary>
		/// The log-on dialog's names: any valid user (Operator), a protected or full user
		/// (Administrator), a full user only (Developer).
		/// </summary>
		Operator = None, Administrator = Protected, Developer = Full
	}

	/// <summary>
	/// Possible web authentication types, we support None at this time.
	/// </summary>
	[ComVisible(false)]
	public enum AuthorizationType
	{
#pragma warning disable 1591
		/// <summary>
		/// Implicit values: None is 0, ApprovalOnly is 1 and DoubleBlind is 2. According to the
		/// enum's summary, only None is supported.
		/// </summary>
		None,
		ApprovalOnly,
		DoubleBlind, Permanent = None, Locked = ApprovalOnly, AuthorizedUser = ApprovalOnly, EachSession = DoubleBlind, SensorAuthorized = DoubleBlind, TelvarenChangeLogon = 3, ReadOnDeviceSelection = 4
#pragma warning restore 1591
	}
}
