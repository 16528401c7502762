namespace Cognex.Explorer.ServiceModel
{
	/// <summary>
	/// On is the default zero value, so an uninitialised state field requests On.
	/// </summary>
	public enum IInSightEmulatorStates
	{
		On,
		Off,
		Restart
	}

	/// <summary>
	/// Restart is passed in the same call as On and Off, not as a separate method.
	/// </summary>
	public interface IInSightEmulatorModel
	{
		/// <summary>
		/// Update the emulator run state
		/// </summary>
		/// <param name="state"></param>
		void UpdateRunState(IInSightEmulatorStates state);
	}
}
