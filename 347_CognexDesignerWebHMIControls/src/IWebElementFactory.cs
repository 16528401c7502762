using System.Windows;

namespace Cognex.Designer.WebHMI.Controls {
    /// <summary>
    /// Provides an interface for creating a new WebElement.
    /// </summary>
    public interface IWebElementFactory {
        /// <summary>
        /// Creates a new web element of specified type with given position and size.
        /// </summary>
        /// <typeparam name="T">Type of element to create.</typeparam>
        /// <param name="position">Element position.</param>
        /// <param name="parentGuid">The parent element GUID, or the page GUID if the element has no parent.</param>
        /// <returns>The newly created web element.</returns>
        T Create<T>(Point position, string parentGuid) where T : WebElement;
    }
}
