/*
 * Groups local-file records into a burst and exposes the file path of each acquisition that is a
 * LocalPathRecordModel.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Cognex.Filmstrip;
using Cognex.Filmstrip.Burst;

namespace Cognex.InSight.Filmstrip.Models
{
    public class LocalPathBurstModel : Model
    {
        public LocalPathBurstModel(IAcquisitionSource source) : base(source)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<string> GetFileNames()
        {
            // The filter is lazy, and acquisitions of any other type are skipped.
            return Acquisitions.OfType<LocalPathRecordModel>().Select(r => r.FilePath);
        }
    }
}
