using System;

namespace MivaNix.Acquisition
{
    /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcqFifoCurrentRecordConstants"]/*' />
    [Flags]
    public enum AcqFifoCurrentRecordConstants : uint
    {
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcqFifoCurrentRecordConstants"]/value[@name="None"]/*' />
        None = 0,

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcqFifoCurrentRecordConstants"]/value[@name="All"]/*' />
        All = ~0u,
    }
}
