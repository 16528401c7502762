using System;

namespace MivaNix.Acquisition
{
    /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcqFifoLastRunRecordDiagConstants"]/*' />
    [Flags]
    public enum AcqFifoLastRunRecordDiagConstants : uint
    {
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcqFifoLastRunRecordDiagConstants"]/value[@name="None"]/*' />
        None = 0x00,

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcqFifoLastRunRecordDiagConstants"]/value[@name="All"]/*' />
        All = ~0x00u
    }
}
