namespace Cognex.Designer.WebHMI.IDE.ToolWindows.ViewModel
{
    /// <summary>
    /// Marks the web page browser's filter: a web page node shows under it without the register
    /// browser's own include test (WebPageNodeInfoProvider.Filter).
    /// </summary>
    public interface IWebPageBrowserFilter
    {
    }
}
