using System.Collections.ObjectModel;

namespace Cognex.Filmstrip
{
    public partial class Frame
    {
        /// <summary>
        /// A frame of <see cref="Burst.Model"/>s that is not read from a .cfg file: subclasses (part
        /// 435's local-path frames) take its name and counter from what they hold.
        /// </summary>
        public class Model
        {
            private readonly ObservableCollection<Burst.Model> _bursts = new ObservableCollection<Burst.Model>();

            public Model()
            {
                Bursts = new ReadOnlyObservableCollection<Burst.Model>(_bursts);
            }

            public ReadOnlyObservableCollection<Burst.Model> Bursts { get; }

            public virtual string Name { get; protected set; }

            /// <summary>The solution counter of the frame; null when it has none.</summary>
            public virtual uint? Counter { get; set; }

            /// <summary>Appends the burst (null is ignored) and returns this frame.</summary>
            public Model Add(Burst.Model burst)
            {
                if (burst != null)
                    _bursts.Add(burst);
                return this;
            }
        }
    }
}
