namespace Cognex.Telvaren.Intellect.Internal
{
	////	This enumeration is used when performing a search for an inspection in
	////	history via method set_history_criteria.  The user can narrow the search
	////	down to any combination of these categories of inspections.
	internal enum TelvarenIntellectImageSelect
		: byte
	{
		/// <summary>
		/// Sorts through all inspections.
		/// </summary>
		All				= 0,
		/// <summary>
		/// Sorts for passing inspections.
		/// </summary>
		Passing			= 1,
		/// <summary>
		/// Sorts for warning or failed inspections.
		/// </summary>
		WarningFailed	= 2,
		/// <summary>
		/// Sorts for failed inspections.
		/// </summary>
		Failed			= 3,
		/// <summary>
		/// Only sorts images that caused the system to stop or need an ack.  A
		/// failed inspection when FailedStop is set.
		/// </summary>
		StopOnFailed	= 4,
		/// <summary>
		/// Returns the next available inspection only.
		/// </summary>
		NoSkip			= 5
	}
}
