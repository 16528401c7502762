/*
 * Custom data for an acquisition: raises property changes, lists its file names, copies to a
 * directory, deletes.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    public interface IAcquisitionCustomData : INotifyPropertyChanged
    {
        void CopyToDirectory(string directory);
        void Delete();
        IEnumerable<string> GetFileNames();
    }
}
