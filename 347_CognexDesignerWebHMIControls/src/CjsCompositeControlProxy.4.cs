/*
 * A panel proxy that inherits everything from CjsPanelProxy and changes one thing: its
 * AcceptDesignerPaste property always reports false.
 */
#pragma warning disable 1591

namespace Cognex.Designer.WebHMI.Controls
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Resources;
    using Cognex.Designer.Core.Internal.Attributes;

    [Category("CompositeControl")]
    [DisplayName("CompositeControl")]
    [DefaultComponentName("CompositeControl")]
    [Description(typeof(ControlResources), "CjsCompositeControlProxy_Description")]
    [TypeName("CjsCompositeControl")]
    [ManagedAttribute]
    public class CjsCompositeControlProxy : CjsPanelProxy
    {
        /// <summary>
        /// Returns a constant false, whatever the instance's state or contents.
        /// </summary>
        public override bool AcceptDesignerPaste
        {
            get
            {
                return false;
            }
        } 
    }
}
#pragma warning restore 1591
