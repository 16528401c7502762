/*
 * An observable list of pin rows carrying a name that is fixed at construction, because its setter
 * is private.
 */
using System.Collections.ObjectModel;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows.ViewModel
{
    public class PinInfoCollection : ObservableCollection<PinInfo>
    {
        public PinInfoCollection(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
