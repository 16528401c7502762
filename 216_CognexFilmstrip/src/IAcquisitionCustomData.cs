/*
 * Contract for per-acquisition custom data that raises property-change notifications and copies,
 * deletes, lists and renames files.
 */
namespace Cognex.Filmstrip
{
    using System.Collections.Generic;
    using System.ComponentModel;

    public interface IAcquisitionCustomData : INotifyPropertyChanged
    {
        void CopyToDirectory(string directory);
        void Delete();
        IEnumerable<string> GetFileNames();
        void Rename(string newFileName);
    }
}
