/*
 * CanHandle receives a mouse-button event; Start and Handle receive plain mouse events, and only
 * Handle and CanHandle return a flag.
 */
using System.Windows.Input;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
    public interface IMouseMoveEventHandler
    {
        bool CanHandle(MouseButtonEventArgs e);

        void Start(MouseEventArgs e);

        bool Handle(MouseEventArgs e);
    }
}
