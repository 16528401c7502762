using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Cognex.Filmstrip
{
    /// <summary>
    /// The filmstrip as its frames see it: the acquisition sources (cameras) it shows. A frame shows only the
    /// bursts whose camera index is the port of one of these, and refreshes when they change.
    /// </summary>
    internal class FilmstripViewModel : INotifyPropertyChanged
    {
        private IReadOnlyList<IAcquisitionSource> _devices = new IAcquisitionSource[0];

        public event PropertyChangedEventHandler PropertyChanged;

        public IReadOnlyList<IAcquisitionSource> Devices
        {
            get => _devices;
            set
            {
                var devices = value?.ToArray() ?? new IAcquisitionSource[0];
                if (devices.SequenceEqual(_devices))
                {
                    return;
                }

                _devices = devices;
                OnPropertyChanged();
            }
        }

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
