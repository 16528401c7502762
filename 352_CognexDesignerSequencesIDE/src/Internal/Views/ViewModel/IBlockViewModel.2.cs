using System.Collections.ObjectModel;
using Cognex.Designer.IDE.Explorer;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    /// <summary>
    /// View model for one block on the sequence canvas, with its pins and run status.
    /// </summary>
    public interface IBlockViewModel : IBaseNode
    {
        BlockStatus BlockStatus { get; set; }

        /// <summary>
        /// Null when there is no elapsed time to show.
        /// </summary>
        double? ElapsedTime { get; }

        bool Highlighted { get; set; }

        ObservableCollection<BlockPinViewModel> InputPinCollection { get; }

        bool IsBlockNameBelowTheBlock { get; }

        bool IsProtected { get; }

        IBlock Model { get; set; }

        ObservableCollection<BlockPinViewModel> OutputPinCollection { get; }

        double PositionX { get; set; }

        double PositionY { get; set; }

        int TabIndex { get; set; }

        BlockResultStatus Status { get; }

        void DisablePinPreviews();

        /// <summary>
        /// All parameters are optional; a null source type leaves previews unfiltered by pin type.
        /// </summary>
        void EnablePinPreviews(System.Type sourcePinType = null, double distance = 0, bool excludeOutputPins = false);

        void HighlightCompatibleInputPin(System.Type type);

        void HighlightCompatibleOutputPin(System.Type type);

        void RemoveHighlightFromPin();

        /// <summary>
        /// Marks the pins that cannot connect to the source pin as incompatible.
        /// </summary>
        void ShowUnconnectablePinsAsNonCompatible(Pin sourcePin);
    }

    /// <summary>
    /// View model for one block of the given kind; the block view models and the orderings of
    /// the canvas elements use it (no part held it: written with what its callers use).
    /// </summary>
    public interface IBlockViewModel<TBlock> : IBlockViewModel where TBlock : IBlock
    {
    }
}
