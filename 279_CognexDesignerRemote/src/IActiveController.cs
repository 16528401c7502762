namespace Cognex.Designer.Remote
{
	using Cognex.Designer.Remote.FileSystem;
	
	/// <summary>
	/// The active <see cref="IRemoteHost"/>.
	/// </summary>
	public interface IActiveController : IRemoteHost
	{
		/// <summary>
		/// Gets the file system for the controller.
		/// </summary>
		IControllerFileSystem FileSystem { get; }

		/// <summary>
		/// Gets the controller info.
		/// </summary>
		ControllerInfo Info { get; }
	}
}
