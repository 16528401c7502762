namespace Cognex.Designer.WebHMI.Controls
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal.Attributes;
    using Cognex.Designer.WebHMI.Controls;

    /// <summary>
    ///     Proxy class for the CompositeControl control.
    /// </summary>
    [TypeName("CjsCompositeControl")]
    [DefaultComponentName("parse_error")]
    [Managed]
    [Description(typeof(ControlResources), "CjsCompositeControlProxy_Description")]
    [DisplayName("parse_error")]
    [Category("parse_error")]
    public class CjsCompositeControlProxy : CjsPanelProxy
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CjsCompositeControlProxy()
        {
            cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.j4vLAnVzKxTQv();
        }

        /// <summary>
        ///     Gets a value indicating whether this proxy should accept paste.
        /// </summary>
        public override bool AcceptDesignerPaste
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
        }
    }
}
