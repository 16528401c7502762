namespace Cognex.Designer.WebHMI.Controls
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal.Attributes;
    using Cognex.Designer.WebHMI.Controls;

    /// <summary>
    ///     Base Proxy class for the Container control.
    /// </summary>
    [TypeName("CjsContainer")]
    [Description(typeof(ControlResources), "CjsContainerProxy_Description")]
    [DisplayName("parse_error")]
    [Category("parse_error")]
    public abstract class CjsContainerProxy : CjsControlBaseProxy
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected CjsContainerProxy()
        {
            cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.j4vLAnVzKxTQv();
        }
    }
}
