using System;

namespace MivaNix.Acquisition
{
    /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcqFifoLastRunRecordConstants"]/*' />
    [Flags]
    public enum AcqFifoLastRunRecordConstants : uint
    {
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcqFifoLastRunRecordConstants"]/value[@name="None"]/*' />
        None = 0x00,

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcqFifoLastRunRecordConstants"]/value[@name="OutputImage"]/*' />
        OutputImage = 0x01,

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcqFifoLastRunRecordConstants"]/value[@name="OutputVisionData"]/*' />
        OutputVisionData = 0x02,

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcqFifoLastRunRecordConstants"]/value[@name="All"]/*' />
        All = ~0x00u
    }
}
