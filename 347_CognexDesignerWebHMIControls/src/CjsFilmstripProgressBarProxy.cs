/*
 * Declares a concrete proxy with no properties or actions of its own, only attributes, so all its
 * behaviour comes from CjsControlBaseProxy.
 */
using System.ComponentModel.Design;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;

namespace Cognex.Designer.WebHMI.Controls
{
    [ManagedAttribute]
    [TypeNameAttribute("CjsFilmstripProgressBar")]
    [CategoryAttribute("Common Vision System Controls")]
    [DefaultComponentName("FilmstripProgressBar")]
    [DisplayNameAttribute("Filmstrip Status Bar")]
    [DescriptionAttribute(typeof(ControlResources), "CjsFilmstripProgressBarProxy_Description")]
    public class CjsFilmstripProgressBarProxy : CjsControlBaseProxy
    {
        #region Constructor

        /// <summary>
        /// Empty public parameterless constructor; it adds no setup beyond the base constructor.
        /// </summary>
        public CjsFilmstripProgressBarProxy()
        {
        }

        #endregion Constructor
    }
}
