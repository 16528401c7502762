/*
 * Gives UI automation access to a web page: its translation, scale and transform origin, and
 * conversion of points to screen coordinates. It also looks up elements by DOM id, reads typed
 * control properties by GUID and runs commands that return a string.
 */
using System.Windows;

namespace Cognex.Designer.WebHMI.Controls.UIAutomation
{
    public interface IWebPageAutomationRoot
    {
        Point PointToScreen(double x, double y);
        double GetWebPageTransformX();
        double GetWebPageTransformY();
        double GetWebPageScale();
        WebPage GetWebPage();
        int GetWebPageTransformOriginX();
        int GetWebPageTransformOriginY();

        T GetControlProperty<T>(string guid, string propertyName);

        string[] GetChildrenHtmlElementDomIds(string id);

        System.Windows.Rect GetDivClientRect(string id);

        string ExecuteWithResult(string command);
    }
}
