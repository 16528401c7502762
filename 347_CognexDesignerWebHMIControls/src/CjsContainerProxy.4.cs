/*
 * An abstract base with no members of its own beyond designer metadata attributes, used only
 * through types derived from it.
 */
#pragma warning disable 1591

namespace Cognex.Designer.WebHMI.Controls
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Resources;
    using Cognex.Designer.Core.Internal.Attributes;
    using System.Diagnostics.Contracts;

    [DisplayName("Container")]
    [Description(typeof(ControlResources), "CjsContainerProxy_Description")]
    [TypeName("CjsContainer")]
    [Category("Container")]
    public abstract class CjsContainerProxy : CjsControlBaseProxy
    {
        #region Constructor

        /// <summary>
        /// The protected constructor only forwards to CjsControlBaseProxy's constructor.
        /// </summary>
        protected CjsContainerProxy() : base()
        {
        }

        #endregion
    }
}
#pragma warning restore 1591
