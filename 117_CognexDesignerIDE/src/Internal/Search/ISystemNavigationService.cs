namespace Cognex.Designer.IDE.Internal.Search
{
    /// <summary>
    /// Interface for System navigation service against system navigators.
    /// </summary>
    public interface ISystemNavigationService
    {
        /// <summary>
        /// Tests, if there is a navigator for the component.
        /// </summary>
        /// <param name="componentName">name of the application component</param>
        /// <param name="componentPath">object path</param>
        bool CanNavigateTo(string componentName, string componentPath);

        /// <summary>
        /// Go through all navigators and navigate to the given application component on which it has
        /// a match.
        /// </summary>
        /// <param name="parameters">N.B: This is typically not set by clients</param>
        void NavigateToUri(string uri, NavigationParameterDictionary parameters = null);

        /// <summary>
        /// List navigation paths for quick files (Search weelzoom)
        /// </summary>
        NavigationPath[] GetNavigationPaths();

        /// <summary>
        /// Navigate to the given object path.
        /// </summary>
        /// <param name="fullPath">The full object path.</param>
        /// <param name="parameters">Optional navigation parameters.</param>
        void NavigateTo(string fullPath, NavigationParameterDictionary parameters = null);
    }
}
