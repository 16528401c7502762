namespace Cognex.Designer.EZ.Models
{
	/// <summary>
	/// The task a tool chain runs in; a chain that is not placed in a task has none.
	/// </summary>
	public interface ITask
	{
	}
}
