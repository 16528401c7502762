namespace Cognex.Telvaren.UserInterface
{
	/// <summary>
	/// Provides a <see cref="ITelvarenScreenContainer"/>.
	/// </summary>
	public interface ITelvarenScreenContainerProvider
	{
		/// <summary>
		/// Gets/sets the screen container.
		/// </summary>
		ITelvarenScreenContainer ScreenContainer { get; set; }
	}
}
