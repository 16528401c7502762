using System.ComponentModel;
using System.Windows.Input;

namespace Cognex.Designer.IDE.Controls.Internal
{
	/// <summary>
	/// Public interface that represents the project save action, used by the 
	/// value list editor save project window.
	/// </summary>
	public interface ISaveProjectAction
	{
		/// <summary>
		/// Gets the command.
		/// </summary>
		/// <value>The command.</value>
		ICommand Execute { get; }

		/// <summary>
		/// Gets the flag, indicating if last execution was successful.
		/// </summary>
		/// <value>True if last execution was successful, otherwise false.</value>
		bool? WasLastExecutionSuccessful { get; }
	}
}
