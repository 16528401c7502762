namespace Cognex.Designer.WebHMI.IDE.Internal
{
    /// <summary>
    /// Pushes a local tag change into the page shown in the embedded browser.
    /// </summary>
    public interface ILocalTagsInEmbeddedBrowser
    {
        /// <summary>
        /// Update the local tag value in embedded browser
        /// </summary>
        /// <param name="tagName">The name of  the tag to evaluate</param>
        /// <param name="newValue">The new value of the tag</param>
        void LocalTagChangedInEmbeddedBrowser(string tagName, object newValue);
    }
}
