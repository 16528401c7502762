namespace Cognex.Designer.IDE.Internal.Search
{
    /// <summary>
    /// Interface for system objects supporting reference searches.
    /// </summary>
    internal interface IReferenceSearcher
    {
        /// <summary>
        /// Toggles between ReferenceSearch and SystemNameSearch
        /// </summary>
        bool UseReferenceSearch { set; get; }
    }
}
