/*
 * Two event-argument types, each carrying the IWebElement that was added or removed, set in the
 * constructor and read-only afterwards.
 */
using System;

namespace Cognex.Designer.WebHMI.IDE.WebEditors
{
    public class WebElementAddedEventArgs : EventArgs
    {
        public WebElementAddedEventArgs(IWebElement webElement)
        {
            AddedWebElement = webElement;
        }

        public IWebElement AddedWebElement { get; }
    }

    public class WebElementRemovedEventArgs : EventArgs
    {
        public WebElementRemovedEventArgs(IWebElement webElement)
        {
            RemovedWebElement = webElement;
        }
        public IWebElement RemovedWebElement { get; }
    }
}
