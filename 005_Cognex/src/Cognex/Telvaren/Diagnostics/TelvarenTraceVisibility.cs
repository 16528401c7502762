namespace Cognex.Telvaren.Diagnostics
{
	/// <summary>
	/// Specifies the visibility state of a <see cref="TelvarenTrace" /> log event.
	/// </summary>
	public enum TelvarenTraceVisibility
	{
		/// <summary>
		/// Specifies that the log event should be be displayed to the user in 
		/// messages about run-time.
		/// </summary>		
		Public,

		/// <summary>
		/// Specifies that the log event may be displayed to the user in 
		/// messages about run-time if the user has chosen to do so.
		/// This option is an advanced user option.
		/// </summary>		
		Advanced,

		/// <summary>
		/// Specifies that the log event may only be displayed to the user in 
		/// messages about run-time specifically for internal debugging purposes.  
		/// This option is an internal user option.
		/// </summary>		
		Internal,

		/// <summary>
		/// Specifies that the log event should be recorded but not displayed 
		/// to the user for any reason.
		/// </summary>		
		Hidden,

		/// <summary>
		/// Specifies a channel of the framework's own tracing.
		/// </summary>
		Framework,

		/// <summary>
		/// Specifies that the log event is recorded in release configurations too.
		/// </summary>
		ReleaseConfigs
	}
}
