/*
 * Plain settable descriptor for one kind of data serializer: its name and display name, the object
 * and recorder types it pairs, and two capability flags.
 */
using System;

namespace Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder
{
    public class DataSerializerType
    {
        public string DisplayName { get; set; }

        public bool IsDownscaleSupported { get; set; }

        public bool IsRemoteRecordSupported { get; set; }

        public string Name { get; set; }

        public Type ObjectType { get; set; }

        public Type RecorderType { get; set; } 
    }
}
