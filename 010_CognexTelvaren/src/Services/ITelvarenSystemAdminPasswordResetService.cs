using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Services
{
	/// <summary>
	/// Has the ability to reset the administrator password of the system in question.
	/// </summary>
	public interface ITelvarenSystemAdminPasswordResetService
	{
		/// <summary>
		/// Starts asynchronously; completion is reported through the returned method object.
		/// </summary>
		ITelvarenAsyncMethod BeginAdminPasswordReset();
	}
}
