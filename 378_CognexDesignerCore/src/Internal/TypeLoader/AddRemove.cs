namespace Cognex.Designer.Core.Internal.TypeLoader
{
    /// <summary>
    /// The types defined for Add and Remove operations in *AssemblySearchResult objects
    /// </summary>
    public enum AddRemove
    {
        /// <summary>
        /// Explicit values keep Add at 0 and Remove at 1 regardless of member order.
        /// </summary>
        Add = 0,
        Remove = 1
    }
}
