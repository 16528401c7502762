namespace Cognex.Telvaren.Intellect.Internal
{
	/// <summary>
	/// Specifies the Smart Link group packet type.
	/// </summary>
	internal enum TelvarenIntellectGroupPacketType
		: byte
	{
		/// <summary>
		/// Group Inspection Result Start.
		/// </summary>
		InspectionResultsStart	= 0,
		/// <summary>
		/// Group Inspection Result End.
		/// </summary>
		InspectionResultsEnd	= 1,
		/// <summary>
		/// Group System State Start.
		/// </summary>
		SystemStateStart		= 2,
		/// <summary>
		/// Group System State End.
		/// </summary>
		SystemStateEnd			= 3
	}
}
