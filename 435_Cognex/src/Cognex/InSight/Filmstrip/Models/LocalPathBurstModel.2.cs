/*
 * Gathers acquisition records into a burst and lists the file paths of those that are local path
 * records, leaving out any other acquisition type.
 */
namespace Cognex.InSight.Filmstrip.Models
{
    using System.Collections.Generic;
    using System.Linq;

    public class LocalPathBurstModel : global::Cognex.Filmstrip.Burst.Model
    {
        public LocalPathBurstModel( global::Cognex.Filmstrip.IAcquisitionSource acquisitionSource ) : base( acquisitionSource )
        {
        }

        public IEnumerable<string> GetFileNames()
        {
            return Acquisitions.OfType<LocalPathRecordModel>().Select(r => r.FilePath);
        }
    }
}
