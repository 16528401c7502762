/*
 * Callbacks that an implementer receives when a web element is added or removed.
 */
namespace Cognex.Designer.WebHMI.IDE.DocumentEditors
{
    public interface IWebEditorHooks
    {
        void WebElementAdded(IWebElement webElement);
        void WebElementRemoved(IWebElement webElement);
    }

}
