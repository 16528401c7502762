/*
 * Extends ICommand with parameterless CanExecute and Execute and with Task-returning ExecuteAsync
 * overloads, with and without a parameter.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Cognex.VisionProUI.Controls.Internal.Models;

public interface IAsyncCommand : System.Windows.Input.ICommand
{
	bool CanExecute();

	void Execute();

	Task ExecuteAsync();

	Task ExecuteAsync(object parameter);
}
