using System;

namespace MivaNix.Acquisition
{
    /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcqVideoFormatOptionConstants"]/*' />
    [Flags]
    public enum AcqVideoFormatOptionConstants:uint
    {
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcqVideoFormatOptionConstants"]/value[@name="CameraManufacturer"]/*' />
        CameraManufacturer = 0x01,

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcqVideoFormatOptionConstants"]/value[@name="CameraModel"]/*' />
        CameraModel = 0x02,

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcqVideoFormatOptionConstants"]/value[@name="CameraResolution"]/*' />
        CameraResolution = 0x04,

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcqVideoFormatOptionConstants"]/value[@name="CameraDriveType"]/*' />
        CameraDriveType = 0x08,

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcqVideoFormatOptionConstants"]/value[@name="CameraOptions"]/*' />
        CameraOptions = 0x10
    }
}
