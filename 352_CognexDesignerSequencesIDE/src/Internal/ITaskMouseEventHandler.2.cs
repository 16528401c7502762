namespace Cognex.Designer.Sequences.IDE.Internal
{
    //
    // Summary:
    //     Provides an interface for mouse event in Sequence Editor.
    public interface ITaskMouseEventHandler
    {
        //
        // Summary:
        //     Triggers when the mouse button is pressed while the pointer is over the Sequence
        //     or when the user is dragging the mouse pointer with a mouse button pressed.
        //
        // Parameters:
        //   sender:
        //     Instance of class, where the Event is called.
        //
        //   e:
        //     Informations about the mouse button event.
        void OnSequenceMouseDown(object sender, TaskMouseDownEventArgs e);
    }
}
