namespace Cognex.Explorer
{
	/// <summary>
	/// Status shown in the server area of the trusted certificate page.
	/// </summary>
	internal enum ConfigureTrustedCertificateStatus
	{
		/// <summary>
		/// No status; the server area shows nothing.
		/// </summary>
		None,
		/// <summary>
		/// Evaluating the sensors gave warnings.
		/// </summary>
		EvalWarning,
		EvalError,
		/// <summary>
		/// Switching the sensors failed.
		/// </summary>
		SwitchError,
		SwitchSuccess,
		SwitchWarning,
		/// <summary>
		/// Sensors are still being evaluated.
		/// </summary>
		Evaluating,
		Working,
		/// <summary>
		/// Server is connected and ready for work.
		/// </summary>
		ServerReady,
		ServerError,
		ServerWarning,
		/// <summary>
		/// Sensors are restarting after a change.
		/// </summary>
		Restarting
	}
}
