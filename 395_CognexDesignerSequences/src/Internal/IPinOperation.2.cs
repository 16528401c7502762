using System;
using System.ComponentModel;

namespace Cognex.Designer.Sequences.Internal
{
    /// <summary>
    /// Performs some action over input or output pin.
    /// </summary>
    public interface IPinOperation: INotifyPropertyChanged
    {
        /// <summary>
        /// Occurs when attached pin is disconnected.
        /// </summary>
        event EventHandler Disconnected;
        
        /// <summary>
        /// Attached pin.
        /// </summary>
        Pin AttachedPin { get; set; }

        /// <summary>
        /// Returns the display name for the operation.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Performs the operation logic for the pin.
        /// </summary>
        void Run();
    }
}
