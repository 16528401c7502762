/*
 * Declares a single generic factory method for creating a WebElement subtype at a given point
 * under a parent.
 */
using System.Composition;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Utils;
using Page = Cognex.Designer.WebHMI.Core.Page;

namespace Cognex.Designer.WebHMI.Controls
{
    public interface IWebElementFactory
    {
        /// <summary>
        /// The constraint restricts T to WebElement or a type derived from it.
        /// </summary>
        T Create<T>(Point position, string parentGuid) where T : WebElement;
    }
}
