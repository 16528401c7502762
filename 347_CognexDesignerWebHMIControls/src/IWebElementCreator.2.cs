/*
 * Creates web elements for a page, either from a binding target type or as type T at a point, then
 * loads and uniquely names them.
 */
using System.Windows;

namespace Cognex.Designer.WebHMI.Controls
{
    public interface IWebElementCreator
    {
        IWebElement CreateElement(System.Type bindingTargetType, WebPage webpage);
        T CreateElement<T>(WebPage webpage, Point position) where T : WebElement;
        void LoadControl(WebPage webpage, WebElement element);
        void SetUniqueElementName( WebPage webpage, WebElement element, string baseName );
    }
}
