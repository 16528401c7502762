namespace Cognex.Telvaren.Platform
{
	/// <summary>
	/// Interface for defining the main UI thread.
	/// </summary>
	public interface IMainUIThread
	{
		/// <summary>
		/// Gets the current name of the primary thread.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Gets the current Synchronization Context of the primary thread.
		/// </summary>
		System.Threading.MySynchronizationContext SyncContext { get; }
	}

}
