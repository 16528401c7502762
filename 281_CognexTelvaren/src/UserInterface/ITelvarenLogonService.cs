using System;

namespace Cognex.Telvaren.UserInterface
{
	/// <summary>
	/// A service provided by the standard main view's authorization controller
	/// to allow editing of authorization protected items.
	/// </summary>
	public interface ITelvarenLogonService
	{
		/// <summary>
		/// Places a request to authorize a user's access to the current
		/// subsystem.
		/// <para>
		/// To gain access, the user must first logon, if <see cref="OperatorIsLoggedOn"/>
		/// returns false.</para>
		/// </summary>
		/// <param name="onAuthorizationDetermined">The delegate to call
		/// when the user has been authorized or the request has been 
		/// rejected.</param>
		void RequestAuthorization(TelvarenAuthorizationDeterminedHandler onAuthorizationDetermined);

		/// <summary>
		/// Indicates whether an operator is logged on.
		/// </summary>
		bool OperatorIsLoggedOn { get; }

		/// <summary>
		/// Indicates whether a new operator is waiting to log on.
		/// </summary>
		bool OperatorNeedsToLogOn { get; }

        /// <summary>
        /// Loggs the current user off.
        /// </summary>
        void LogOffOperator();

		/// <summary>
		/// Raised when the application operator changes due to an operator logging
		/// off or the screen timing out and automatically logging off the operator.
		/// </summary>
		event EventHandler OperatorLogonChanged;
	}
}
