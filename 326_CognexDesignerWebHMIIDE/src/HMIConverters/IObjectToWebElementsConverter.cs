/*
 * Turns an object into web elements for a page, with the bool result reporting success.
 */
using System.Windows;
using Cognex.Designer.WebHMI.Controls;

namespace Cognex.Designer.WebHMI.IDE.HMIConverters
{
    public interface IObjectToWebElementsConverter
    {
        bool TryConvert(object obj, WebPage page, Point position, bool addCaption, out WebElement[] elements);
    }
}
