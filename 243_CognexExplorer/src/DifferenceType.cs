namespace Cognex.Explorer
{
	/// <summary>
	/// Kind of difference found when comparing two jobs.
	/// </summary>
	public enum DifferenceType
	{
		/// <summary>
		/// Header difference: the jobs were saved with different job format versions.
		/// </summary>
		JobFormatVersion,
		CameraFirmwareVersion,
		CameraModel,
		Expression,
		CellState,
		Comment,
		Name,
		Saved,
		Value,
		EasyBuilderTag,
		AuditTagEnabled,
		OpcTagEnabled,
		EasyViewTagEnabled,
		/// <summary>
		/// Cell exists only in the second job.
		/// </summary>
		CellAdded,
		/// <summary>
		/// Cell exists only in the first job.
		/// </summary>
		CellRemoved,
		/// <summary>
		/// Pass/fail entries mark how the result cell is judged; each condition is compared
		/// separately.
		/// </summary>
		PassFailCellLocation,
		PassFailOnNegative,
		PassFailOnZero,
		PassFailOnPositive,
		PassFailOnPosition,
		PassFailOnError,
		PassFailOnStruct
	}
}
