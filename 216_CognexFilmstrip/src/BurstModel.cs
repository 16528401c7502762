using System.Collections.ObjectModel;

namespace Cognex.Filmstrip
{
    public partial class Burst
    {
        /// <summary>
        /// The records that one acquisition source gave for a <see cref="Frame.Model"/>, in order.
        /// Unlike <see cref="Burst"/> it is not stored in a .cfg file and has no size limit.
        /// </summary>
        public class Model
        {
            private readonly ObservableCollection<Acquisition.Model> _acquisitions = new ObservableCollection<Acquisition.Model>();

            /// <summary>The device the records came from.</summary>
            private readonly IAcquisitionSource _acquisitionSource;

            public Model(IAcquisitionSource acquisitionSource)
            {
                _acquisitionSource = acquisitionSource;
                Acquisitions = new ReadOnlyObservableCollection<Acquisition.Model>(_acquisitions);
            }

            public ReadOnlyObservableCollection<Acquisition.Model> Acquisitions { get; }

            /// <summary>Appends the record (null is ignored) and returns this burst.</summary>
            public Model Add(Acquisition.Model acquisition)
            {
                if (acquisition != null)
                    _acquisitions.Add(acquisition);
                return this;
            }
        }
    }
}
