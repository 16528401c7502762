using Cognex.Designer.Devices.IO.Helpers;

namespace Cognex.Designer.Devices.IO.Blocks
{
    /// <summary>
    /// An interface that can inform the composite block 
    /// about it's selected device.
    /// </summary>
    public interface IIOBlock
    {
        /// <summary>
        /// Gets the pin collecton visibility.
        /// Most of the communication cards are using the
        /// composite behavior with this interface.
        /// </summary>
        PinCollectionVisibility PinCollectionVisibility { get; }

        /// <summary>
        /// Gets the selected communication card.
        /// </summary>
        string SelectedDevice { get; }
    }
}
