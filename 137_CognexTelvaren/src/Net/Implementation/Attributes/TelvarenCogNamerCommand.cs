namespace Cognex.Telvaren.Net.Implementation.Attributes
{
	/// <summary>
	/// Defines the commands that are supported by Telvaren.
	/// </summary>
	public enum TelvarenCogNamerCommand
	{
		IPRequest = 1,
		/// <summary>
		/// SetNetwork, FactoryReset and Flash take 2, 3 and 4 implicitly, so Hello = 5 continues
		/// the sequence.
		/// </summary>
		SetNetwork,
		FactoryReset,
		Flash,
		Hello = 5,
		Restart = 6,
		SetAttribute = 7,
		ResetAdminPassword = 8
	}
}
