using System.ComponentModel;
using System.Threading.Tasks;

namespace Cognex.Filmstrip
{
    public partial class Acquisition
    {
        /// <summary>
        /// A record of a <see cref="Burst.Model"/> whose source is not a .cfg frame's image but
        /// something the subclass knows (a file path for part 435's local-path records), and which
        /// plays itself back into a player.
        /// </summary>
        public abstract class Model : INotifyPropertyChanged
        {
            private object _source;

            protected Model(object source)
            {
                _source = source;
            }

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Setting it raises no notification: subclasses raise the one for the property they
            /// expose it as.
            /// </summary>
            public object Source
            {
                get { return _source; }
                protected set { _source = value; }
            }

            /// <summary>Plays this record into <paramref name="player"/>; completes when it is played.</summary>
            public abstract Task PlayAsync(global::Cognex.InSight.Filmstrip.IFilmstripPlayer player);

            protected void OnPropertyChanged(string propertyName)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
