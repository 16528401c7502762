namespace Cognex.Designer.IDE.Internal.Commands
{
	/// <summary>
	/// A command that can be executed and undone.
	/// </summary>
	public interface ICommand
	{
		/// <summary>
		/// The id of the command.
		/// </summary>
		long Id { get; }

		/// <summary>
		/// The type of the command.
		/// </summary>
		string CommandType { get; }

		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <returns>True if the command was executed, otherwise false.</returns>
		bool Execute();

		/// <summary>
		/// Undoes the command.
		/// </summary>
		void Undo();
	}
}
