/*
 * CanConvert tests an object before Convert builds its web elements at a point on a page; Order is
 * an integer that each converter exposes.
 */
using System.Windows;
using Cognex.Designer.WebHMI.Controls;

namespace Cognex.Designer.WebHMI.IDE.HMIConverters
{
    public interface IWebElementsConverter
    {
        int Order { get; }
        bool CanConvert(object obj);
        WebElement[] Convert(object obj, WebPage page, Point position, bool addCaption);
    }

}
