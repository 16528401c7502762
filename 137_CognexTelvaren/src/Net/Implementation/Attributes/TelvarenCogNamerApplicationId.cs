namespace Cognex.Telvaren.Net.Implementation.Attributes
{
	/// <summary>
	/// Defines the application identifier of a CogNamer packet.
	/// </summary>
	public enum TelvarenCogNamerApplicationId
	{
		Normal = 0,
		/// <summary>
		/// Takes the value 1 implicitly.
		/// </summary>
		FailSafe
	}
}
