/*
 * Lists three paired marker styles for a filmstrip; nameof ties each display name to a resource
 * member, so a renamed resource breaks the build.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
    using Properties;

    public enum CjsFilmstripMarkerStyle
    {
        [DisplayName(typeof(Resources), nameof(Resources.TickAndCross)), Order(0)]
        TickAndCross,

        [DisplayName(typeof(Resources), nameof(Resources.SphereAndCube)), Order(1)]
        SphereAndCube,

        [DisplayName(typeof(Resources), nameof(Resources.OKAndNG)), Order(2)]
        OKAndNG
    }
}
