/*
 * Exposes the Sequence model and accepts non-generic lists of added and removed display elements
 * for change notification.
 */
using System.Collections;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel
{
    public interface ITaskViewModel
    {
        Sequence Model { get; }
        void NotifyDisplayElementsChanged(IList newElements, IList removedElements);
    }
}
