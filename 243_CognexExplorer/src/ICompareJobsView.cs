using System.Windows.Forms;

namespace Cognex.Explorer
{
	/// <summary>
	/// Compare Jobs dialog View definition.
	/// </summary>
	public interface ICompareJobsView
	{
		/// <summary>
		/// First job file of the comparison; FileB is the other side.
		/// </summary>
		IFileNode FileA { get; set; }

		IFileNode FileB { get; set; }

		/// <summary>
		/// Shows a message with the given caption and icon and returns the user's answer.
		/// </summary>
		DialogResult ShowMessageBox(string message, string caption, MessageBoxIcon icon);
	}
}
