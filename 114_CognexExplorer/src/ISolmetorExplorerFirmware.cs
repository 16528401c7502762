namespace Cognex.Explorer
{
	/// <summary>
	/// Interface for firmware plugin interface.
	/// </summary>
	public interface ISolmetorExplorerFirmware
	{
		/// <summary>
		/// Requests firmware plugin to push files to the sensor
		/// </summary>
		/// <param name="device">sensor object to push to</param>
		/// <param name="fullpath">C:\Cognex\In-Sight (or "In-Sight ST") \x.y.z folder, may not contain a webpages
		/// directory, or contain files that are outside the webpages directory e.g. fup.cmd, readme.txt, solmetor.sys,
		/// insight.sys if present may be ignored.</param>
		void PushWebPages(ISolmetorDevice device, string fullpath);
	}
}
