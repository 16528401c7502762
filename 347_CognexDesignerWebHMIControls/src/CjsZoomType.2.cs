/*
 * Lists the Manual, Fit and Fill zoom modes in that order.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
    public enum CjsZoomType
    {
        [Order(0)]
        Manual,

        [Order(1)]
        Fit,

        [Order(2)]
        Fill
    }
}
