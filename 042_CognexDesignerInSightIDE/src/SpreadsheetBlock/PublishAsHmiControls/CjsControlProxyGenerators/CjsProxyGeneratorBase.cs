/*
 * Creates a web element of the requested type on a page from its template and renames the new
 * component to the given name, so each generated control is named after its cell.
 */
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.WebElements;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyGenerators
{
    public abstract class CjsProxyGeneratorBase
    {
        protected T AddToPageFromTemplate<T>(WebPage page, string name) where T : WebElement
        {
            T val = (T)TemplateWebElementFactory.AddElementFromTemplate(page, typeof(T), null);
            object component = val;
            Cognex.Designer.Core.Handle handle = component == null
                ? null
                : ((Cognex.Designer.Core.ObjectModel.ApplicationComponent)component).Handle;
            // When the factory returns null there is no handle to rename, and null goes back to
            // the caller.
            if (handle != null)
            {
                Cognex.Designer.Core.Internal.Host.Register.ChangeComponentName(((Cognex.Designer.Core.ObjectModel.ApplicationComponent)(object)val).Handle.Name, name);
            }
            return val;
        }
    }
}
