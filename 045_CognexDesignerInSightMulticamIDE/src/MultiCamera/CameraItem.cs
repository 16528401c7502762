/*
 * Wraps one camera slot of a MultiCameraBlock as a bindable row. The constructor reads the slot's
 * device and included flag from the parent, then keeps them locally. The Device setter subscribes
 * to the device's PropertyChanged, so renames on the device are passed on as a Name change of this
 * item. IsIncluded changes only the local copy and raises a notification; its setter does not
 * write back to the parent's IncludeCamera. Subscribers are added and removed with a lock-free
 * compare-and-swap loop.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.MultiCamera
{
    using Cognex.Designer.Devices;
    using Cognex.Designer.InSight.Multicam.Device;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Threading;

    public class CameraItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Parent block and slot position, used by the constructor to read the slot's device and
        /// flag.
        /// </summary>
        private MultiCameraBlock _parent;
        private int _index;
        private InSightDevice _device;
        private bool _isIncluded;
        /// <summary>
        /// Backing delegate for PropertyChanged, replaced atomically by the add and remove
        /// accessors.
        /// </summary>
        private PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// The row of the block's camera slot at index: the slot's device and its included flag.
        /// </summary>
        public CameraItem(MultiCameraBlock parent, int index)
        {
            _parent = parent;
            _index = index;
            // Assigned through the Device setter so the item is subscribed to the device's
            // PropertyChanged from the start.
            Device = parent.GetDevice(index);
            // Copied once, so later changes to the parent's array are not reflected here.
            _isIncluded = parent.IncludeCamera[index];
        }

        public InSightDevice Device
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _device;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning the same device again does nothing, so the handler is never attached
                // twice to one device.
                if (_device != value)
                {
                    if (_device != null)
                    {
                        // Detaching from the old device stops it raising Name changes for this
                        // item and drops its reference to the item.
                        _device.PropertyChanged -= new PropertyChangedEventHandler(OnDevicePropertyChanged);
                    }
                    _device = value;
                    if (_device != null)
                    {
                        _device.PropertyChanged += new PropertyChangedEventHandler(OnDevicePropertyChanged);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDevicePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the device's Name is relayed; changes to its other properties raise nothing
            // here.
            if (e.PropertyName == nameof(InSightDevice.Name))
            {
                RaisePropertyChanged(nameof(CameraItem.Name));
            }
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // With no device the item reports an empty string rather than null.
                string camName = string.Empty;

                if (Device != null)
                {
                    camName = Device.Name;
                    return camName;
                }

                return camName;
            }
        }

        public bool IsIncluded
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _isIncluded;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning the same value raises no notification.
                if (_isIncluded != value)
                {
                    _isIncluded = value;
                    RaisePropertyChanged(nameof(IsIncluded));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                PropertyChangedEventHandler originalHandler;
                PropertyChangedEventHandler previousHandler = _propertyChanged;
                // Retries until no other thread has replaced the delegate between the read and the
                // swap. CompareExchange returns the value it found there, which equals
                // originalHandler only when the swap happened. For example, if another add lands
                // first, the returned delegate differs, and the loop combines again onto that
                // newer delegate.
                do
                {
                    originalHandler = previousHandler;
                    PropertyChangedEventHandler updatedHandler = (PropertyChangedEventHandler)System.Delegate.Combine(originalHandler, value);
                    previousHandler = Interlocked.CompareExchange(ref _propertyChanged, updatedHandler, originalHandler);
                } while (originalHandler != previousHandler);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                PropertyChangedEventHandler originalHandler;
                PropertyChangedEventHandler previousHandler = _propertyChanged;
                do
                {
                    originalHandler = previousHandler;
                    // Delegate.Remove returns null when the last handler is removed, so the field
                    // goes back to null.
                    PropertyChangedEventHandler updatedHandler = (PropertyChangedEventHandler)System.Delegate.Remove(originalHandler, value);
                    previousHandler = Interlocked.CompareExchange(ref _propertyChanged, updatedHandler, originalHandler);
                } while (originalHandler != previousHandler);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RaisePropertyChanged(string propertyName)
        {
            // The local copy keeps a concurrent remove from nulling the field between the check
            // and the call.
            var handler = _propertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
