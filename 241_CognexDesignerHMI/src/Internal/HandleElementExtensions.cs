using Cognex.Designer.Core;

namespace Cognex.Designer.HMI.Internal
{
    /// <summary>
    /// Part 241's handle helper (no part held it; written from its callers, the page editor's add-element
    /// command of part 180): the element a handle stands for.
    /// </summary>
    public static class HandleElementExtensions
    {
        /// <summary>The registered component of the handle as an element; null when it is none.</summary>
        public static IElement ToElement(this Handle handle)
        {
            return handle?.GetComponent() as IElement;
        }
    }
}
