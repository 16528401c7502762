using System;
using System.Windows;

namespace Cognex.Designer.WebHMI.Controls {
    /// <summary>
    /// Creates new instances of WebHMI web elements.
    /// </summary>
    public interface IWebElementCreator {
        /// <summary>
        /// Creates a new web element of a specified type.
        /// </summary>
        /// <param name="bindingTargetType">The page element as specified in a binding source.</param>
        /// <param name="webpage">Page that contains the new element.</param>
        /// <returns>Newly created web element, or <c>null</c> if the creation has failed.</returns>
        IWebElement CreateElement(Type bindingTargetType, WebPage webpage);

        /// <summary>
        /// Create a new web element with position and size as specified, inside the specified page.
        /// </summary>
        /// <typeparam name="T">Type for the new element.</typeparam>
        /// <param name="webpage">Page that contains the new element.</param>
        /// <param name="position">Element position. (Interpreted as coordinates inside page, <paramref name="position">X</paramref> = left, <paramref name="position">Y</paramref> = top).</param>
        /// <returns>The newly created web element, or <c>null</c> if the element creation has failed.</returns>
        T CreateElement<T>(WebPage webpage, Point position) where T : WebElement;

        /// <summary>
        /// Load the control type, which the specified element contains.
        /// </summary>
        /// <param name="webpage">Parent page of the element of interest.</param>
        /// <param name="element">Element of interest.</param>
        void LoadControl(WebPage webpage, WebElement element);

        /// <summary>
        /// Sets the name of the element unique within the element's parent container.
        /// </summary>
        /// <param name="webpage">The overall parent page of the element.</param>
        /// <param name="element">The element to set the unique name of.</param>
        /// <param name="baseName">The base name to use for this control.</param>
        void SetUniqueElementName(WebPage webpage, WebElement element, string baseName);
    }
}
