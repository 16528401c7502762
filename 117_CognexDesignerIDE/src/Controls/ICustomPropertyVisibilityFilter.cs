/*
 * A predicate that decides, for each custom property, whether it is shown.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Controls
{
    public interface ICustomPropertyVisibilityFilter
    {
        bool IsVisible(ICustomProperty prop);
    }
}
