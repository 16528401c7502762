using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.Devices.IO.Helpers
{
    /// <summary>
    /// Which of a block's pins the device offers (AvailablePins) and which the user shows
    /// (VisiblePins); IsEditable is false while the block has no device.
    /// </summary>
    [DataContract, TypeName("Cognex.Designer.Devices.IO.Helpers.PinCollectionVisibility")]
    public class PinCollectionVisibility : NotifyObject
    {
        private IEnumerable<string> visiblePins = new List<string>();
        private IEnumerable<string> availablePins = new List<string>();
        private bool isEditable;

        public event EventHandler VisiblePinsChanged;

        [DataMember(Order = 1)]
        public IEnumerable<string> VisiblePins
        {
            get { return visiblePins; }
            set
            {
                visiblePins = value ?? new List<string>();
                OnPropertyChanged();
                VisiblePinsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        [DataMember(Order = 2)]
        public IEnumerable<string> AvailablePins
        {
            get { return availablePins; }
            set
            {
                availablePins = value ?? new List<string>();
                OnPropertyChanged();
            }
        }

        public bool IsEditable
        {
            get { return isEditable; }
            set
            {
                isEditable = value;
                OnPropertyChanged();
            }
        }
    }
}
