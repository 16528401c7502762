using System.Windows.Forms;

namespace Cognex.Explorer.Framework
{
	/// <summary>
	/// Extends <see cref="IDataObject"/> with additional functionality.
	/// </summary>
	public static class DataObjectExtensions
	{
		/// <summary>
		/// Indicates whether the data object has any files.
		/// </summary>
		public static bool HasFiles(this IDataObject data)
		{
			// A file drop that also carries this format is not counted. Virtual files count only
			// when both the descriptor and the contents formats are present. A null data object
			// gives false.
			const string ezTwain = "msSourceUrl";

			if (data != null)
			{
				if (data.GetDataPresent(DataFormats.FileDrop) && !data.GetDataPresent(ezTwain))
					return true;
				if (data.GetDataPresent(SolmetorFileDataObject.FileGroupDescriptorW) && data.GetDataPresent(SolmetorFileDataObject.FileContents))
					return true;
			}

			return false;
		}
	}
}
