using System.Drawing;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
    /// <summary>
    /// Interface outlining a type that can be used in a ICogLayout
    /// layout
    /// </summary>
    public interface ICogLayoutItem : ICogLayoutControlAccess
    {
        /// <summary>
        /// Return the maximum size of the item.  Rhe added item is expected to have no less 
        /// width/height than this size.
        /// </summary>
        /// <returns></returns>
        Size LayoutSize();

        /// <summary>
        /// Add the item to the container.
        /// </summary>
        /// <param name="container"></param>
        /// <returns></returns>
        CogWizardStatusCode AddToContainer(ICogLayoutContainer container);
    }
}
