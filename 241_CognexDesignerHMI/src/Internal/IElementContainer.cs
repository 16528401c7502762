namespace Cognex.Designer.HMI.Internal
{
    /// <summary>
    /// Represents a collection of <see cref="IElement"/>. 
    /// </summary>
    public interface IElementContainer
    {
        /// <summary>
        /// Indicates that the element should be top of the Z-order stack.
        /// </summary>
        void BringToFront(IElement element);
        /// <summary>
        /// Indicates that the element should be bottom of the Z-order stack.
        /// </summary>
        void SendToBack(IElement element);
        /// <summary>
        /// Indicates that the element should be at the specified position in the Z-order stack.
        /// </summary>
        void SetZIndex(IElement element, int index);

    }
}
