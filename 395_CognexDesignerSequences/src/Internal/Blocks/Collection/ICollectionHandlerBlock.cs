/*
 * Declares a single read-write VisiblePins property, of type PinCollectionVisibilitySettings, for
 * implementing blocks.
 */
using System.Collections.ObjectModel;
using Cognex.Designer.Sequences.Internal.Blocks.Helpers;

namespace Cognex.Designer.Sequences.Internal.Blocks.Collection
{
    public interface ICollectionHandlerBlock
    {
        PinCollectionVisibilitySettings VisiblePins { get; set; }
    }
}
