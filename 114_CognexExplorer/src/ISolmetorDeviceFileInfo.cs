using System.Drawing;

namespace Cognex.Explorer
{
	/// <summary>
	/// Information about a file on a device.
	/// </summary>
	public interface ISolmetorDeviceFileInfo
	{
		/// <summary>
		/// Path of the file.
		/// </summary>
		string Path { get; }

		/// <summary>
		/// Name to be displayed.
		/// </summary>
		string DisplayName { get; }

		/// <summary>
		/// Description of the file type.
		/// </summary>
		string TypeString { get; }

		/// <summary>
		/// Attributes of the file.
		/// </summary>
		SolmetorDeviceFileAttributes Attributes { get; }

		/// <summary>
		/// Size of the file.
		/// </summary>
		int Size { get; }

		/// <summary>
		/// Icon for the file.
		/// </summary>
		/// <param name="large">true for the large icon</param>
		/// <returns></returns>
		Bitmap GetIcon(bool large);
	}
}
