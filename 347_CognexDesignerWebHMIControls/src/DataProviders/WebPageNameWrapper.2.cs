/*
 * Web page counterpart of the task name wrapper, with its own type converter.
 */
using System.ComponentModel;


namespace Cognex.Designer.WebHMI.Controls.DataProviders
{
    [TypeConverter(typeof(WebPageNameWrapperConverter))]
    public class WebPageNameWrapper : ApplicationComponentNameWrapper<WebPageNameWrapper>
    {
    }
}
