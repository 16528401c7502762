/*
 * Declares an abstract proxy with no members of its own; it carries only attributes and whatever
 * it inherits from CjsControlBaseProxy.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;

namespace Cognex.Designer.WebHMI.Controls
{
    [TypeNameAttribute("CjsFilmstripBase")]
    [CategoryAttribute("Common Vision System Controls")]
    [DisplayNameAttribute("Filmstrip Base")]
    [DescriptionAttribute(typeof(ControlResources), "CjsFilmstripBaseProxy_Description")]
    public abstract class CjsFilmstripBaseProxy : CjsControlBaseProxy
    {
    }
}
