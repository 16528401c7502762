/*
 * Mouse gesture handler: CanHandle checks a button event, then Start and Handle process later
 * mouse events.
 */
using System.Runtime.Versioning;
using System.Windows.Input;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls;

public interface IMouseMoveEventHandler
{
	bool CanHandle(MouseButtonEventArgs e);

	void Start(MouseEventArgs e);

	bool Handle(MouseEventArgs e);
}
