/*
 * Declares the filmstrip status bar control type purely through attributes on the class. It adds
 * no members, so every property and method it has comes from CjsControlBaseProxy, and its
 * Description attribute points at ControlResources with the CjsFilmstripStatusBarProxy_Description
 * key.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Resources;
using Cognex.Designer.Utils;
using Cognex.ServiceLocator;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Devices;
using Cognex.Designer.Implementation;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.WebHMI.Controls.DataProviders;

namespace Cognex.Designer.WebHMI.Controls
{
    [Managed]
    [DefaultComponentName("parse_error")]
    [Category("parse_error")]
    [DisplayName("parse_error")]
    [Description(typeof(ControlResources), "CjsFilmstripStatusBarProxy_Description")]
    [TypeName("CjsFilmstripStatusBar")]
    public class CjsFilmstripStatusBarProxy : CjsControlBaseProxy
    {
    }
}
