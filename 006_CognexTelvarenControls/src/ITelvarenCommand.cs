using System;

namespace Cognex.Telvaren.Controls
{
	/// <summary>
	/// INTERNAL:  Defines the functionality necessary for any object implementing a command button function.
	/// </summary>
	public interface ITelvarenCommand
	{
		/// <summary>
		/// Occurs when the local execution state changes.
		/// </summary>
		event EventHandler CanExecuteChanged;

		/// <summary>
		/// Determines whether the command control can be executed.
		/// </summary>
		/// <param name="parameter">Additional data that can be used to determine if the command control
		/// can execute.</param>
		/// <returns><c>true</c>, if the control can execute,<c>false</c> otherwise.</returns>
		bool CanExecute(object parameter);

		/// <summary>
		/// Execute the specified parameter.
		/// </summary>
		/// <param name="parameter">Additional data to be associated with the command execution context.</param>
		void Execute(object parameter);
	}
}
