namespace Cognex.Designer.Sequences.IDE.Internal.Adorners
{
    /// <summary>
    /// The adorners' fixed texts. PinDragSet names the argument the dragged pin's GetVisualChild rejects (the other
    /// copy of the adorner passes nameof(index)).
    /// </summary>
    internal static class UiText
    {
        public const string PinDragSet = "index";
    }
}
