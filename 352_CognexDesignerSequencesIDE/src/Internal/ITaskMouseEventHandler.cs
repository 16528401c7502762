/*
 * Receives sequence mouse-down notifications that carry TaskMouseDownEventArgs.
 */
namespace Cognex.Designer.Sequences.IDE.Internal;

public interface ITaskMouseEventHandler
{
	void OnSequenceMouseDown(object sender, TaskMouseDownEventArgs e);
}
