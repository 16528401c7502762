namespace Cognex.VisionPro.LineMax.Implementation.Internal
{
    /// <summary>
    /// The drag/drop decorator that LineNormal.xaml names: the one of the UI line tool
    /// (part 229's DragDropDecorator), under the name this part's page uses.
    /// </summary>
    public class CogDragDropDecorator : Cognex.VisionProUI.LineMax.Implementation.Internal.DragDropDecorator
    {
    }
}
