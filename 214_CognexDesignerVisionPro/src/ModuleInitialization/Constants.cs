/*
 * Declares shared contracts and option enums for a VisionPro designer plug-in. They cover 3D
 * acquisition modes, graphics records, byte framing for device packets, image recording to local
 * or remote targets, collection element types and a tag holder. A module initializer and category
 * name constants sit alongside them. Most types are interfaces or enums, so the rules they set are
 * signatures, key types and attribute metadata rather than algorithms.
 */
using System;
using System.Collections.Generic;
namespace ModuleInitialization
{
    internal class ModuleInitializer
    {
        private static bool initialized;
        internal static void Initialize()
        {
        }
    }
}
namespace Cognex.Designer.VisionPro
{
    public enum A5000AcquistionMode
    {
        PointCloud,
        PointCloudWithGrey,
        PointCloudWithRange,
        RangeImage,
        RangeImageWithGrey,
        GreyImagePrimary,
        GreyImageSecondary
    }

    public interface IGraphicsRecordProvider
    {
        /// <summary>
        /// Records are keyed by string, and the read-only dictionary interface lets consumers look
        /// them up without adding or removing entries through this property.
        /// </summary>
        IReadOnlyDictionary<string, global::Cognex.VisionPro.ICogRecord> GraphicsRecords { get; }
    }

    public enum RecordGraphicsCreationType
    {
        /// <summary>
        /// Each member's user-facing text is looked up by a resource key on the Resources type
        /// rather than taken from the member name.
        /// </summary>
        [global::Cognex.Designer.Core.DisplayNameAttribute(typeof(global::Cognex.Designer.VisionPro.Properties.Resources), "EnabledCopyImage")]
        EnabledWithCopy,
        [global::Cognex.Designer.Core.DisplayNameAttribute(typeof(global::Cognex.Designer.VisionPro.Properties.Resources), "EnabledNoCopy")]
        Enabled,
        [global::Cognex.Designer.Core.DisplayNameAttribute(typeof(global::Cognex.Designer.VisionPro.Properties.Resources), "Disabled")]
        Disabled
    }
}
namespace Cognex.Designer.VisionPro.Devices
{
    /// <summary>
    /// Start and end identifiers, paired with the two flags, let framing and deframing be switched
    /// on separately for each direction. SplitPacket returns a sequence, so one read can produce
    /// several frames or none.
    /// </summary>
    public interface IPacketSplitter
    {
        byte[] StartOfFrameIdentifier { get; set; }
        byte[] EndOfFrameIdentifier { get; set; }
        bool ShouldDeframeIncomingPacket { get; set; }
        bool ShouldFrameOutgoingPacket { get; set; }
        byte[] DeframePacket(byte[] bytesReceived);
        byte[] FramePacket(byte[] bytesToSend);
        void Reset();
        IEnumerable<byte[]> SplitPacket(byte[] readData);
    }

    /// <summary>
    /// The terminator members name their fixed delimiters, while Custom, WriteReadPacket and
    /// VariableLength carry no delimiter in the enum itself.
    /// </summary>
    public enum StartEndPacketFormat
    {
        None,
        CRLFTerminator,
        CRTerminator,
        LFTerminator,
        NullTerminator,
        Custom,
        WriteReadPacket,
        VariableLength
    }
}
namespace Cognex.Designer.VisionPro.Internal
{
    /// <summary>
    /// Because these are const strings, their values are copied into calling assemblies at compile
    /// time, so changing one needs those callers rebuilt.
    /// </summary>
    public static class Constants
    {
        public const string DataManipulationCategoryType = "Data Manipulation";

        public const string DeviceDriver = "VisionPro";

        public const string LionCategory = "A5000";

        public const string StandardCategory = "Camera";
    }
}
namespace Cognex.Designer.VisionPro.Internal.Blocks.Collection
{
    public interface ICollectionHandlerBlock
    {
        global::Cognex.Designer.VisionPro.Internal.Helpers.PinCollectionVisibilitySettings VisiblePins { get; set; }
    }
}
namespace Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder
{
    public enum BlockRecordMode
    {
        Synchronous,
        Asynchronous
    }

    public interface IDownscaleImageRecorder : IImageRecorder
    {
        /// <summary>
        /// The interface sets no range for the percentage, so any bounds checks belong to
        /// implementers.
        /// </summary>
        int DownscalePercent { get; set; }
    }

    /// <summary>
    /// Record and RecordToRemote take the value as object, and RecordType exposes a Type that
    /// callers can compare against it.
    /// </summary>
    public interface IImageRecorder
    {
        string Extension { get; }
        global::System.Type RecordType { get; }
        void Record(object value, string filePath);
        void RecordToRemote(object value, IRemoteRecorder remoteRecorder, string remoteFilePath);
    }

    public interface IImageRecorderService
    {
        int RecorderQueueMaxSize { get; }
        /// <summary>
        /// Enqueue and RecordNow take the same arguments, including both a local path and a remote
        /// recorder with its path, so one call shape serves every RecorderBlockTarget value.
        /// </summary>
        void Enqueue(IImageRecorder recorder, RecorderBlockTarget recorderTarget, object value, string localFilePath, IRemoteRecorder remoteRecorder, string remoteFilePath);
        void RecordNow(IImageRecorder recorder, RecorderBlockTarget recorderTarget, object value, string localFilePath, IRemoteRecorder remoteRecorder, string remoteFilePath);
    }

    public interface IRemoteRecorder : global::Cognex.Designer.Core.IApplicationComponent
    {
        global::System.IO.Stream OpenWriteStream(string remoteFilePath);
        bool ValidateServerResponse();
    }

    /// <summary>
    /// TypeConverterAttribute makes component-model tools such as property grids convert values
    /// through EnumDescriptionTypeConverter instead of the default enum converter.
    /// </summary>
    [global::System.ComponentModel.TypeConverterAttribute(typeof(EnumDescriptionTypeConverter))]
    public enum RecorderBlockTarget
    {
        [global::Cognex.Designer.Core.DescriptionAttribute(typeof(global::Cognex.Designer.VisionPro.Properties.Resources), "Local")]
        Local,
        [global::Cognex.Designer.Core.DescriptionAttribute(typeof(global::Cognex.Designer.VisionPro.Properties.Resources), "RemoteFTP")]
        Remote,
        [global::Cognex.Designer.Core.DescriptionAttribute(typeof(global::Cognex.Designer.VisionPro.Properties.Resources), "LocalRemote")]
        LocalAndRemote
    }
}
namespace Cognex.Designer.VisionPro.Internal.Helpers
{
    public enum CollectionType
    {
        Array,
        List
    }

    public enum ElementType
    {
        /// <summary>
        /// Display names are the C# keyword spellings, so Integer shows as "int" and the other
        /// members follow the same pattern.
        /// </summary>
        [global::Cognex.Designer.Core.DisplayNameAttribute("byte")]
        Byte,
        [global::Cognex.Designer.Core.DisplayNameAttribute("char")]
        Char,
        [global::Cognex.Designer.Core.DisplayNameAttribute("short")]
        Short,
        [global::Cognex.Designer.Core.DisplayNameAttribute("int")]
        Integer,
        [global::Cognex.Designer.Core.DisplayNameAttribute("long")]
        Long,
        [global::Cognex.Designer.Core.DisplayNameAttribute("double")]
        Double,
        [global::Cognex.Designer.Core.DisplayNameAttribute("string")]
        String,
        [global::Cognex.Designer.Core.DisplayNameAttribute("object")]
        Object
    }
}
namespace Cognex.Designer.VisionPro.Internal.ToolBlock
{
    public interface IVisionProTagHolder
    {
        bool ExposeToolBlock { get; set; }

        object Subject { get; }

        /// <summary>
        /// TagList exposes a mutable Dictionary keyed by tag name, unlike the read-only
        /// GraphicsRecords, so entries can also be changed outside AddTag, RemoveTag and ClearTags.
        /// </summary>
        Dictionary<string, JobTag> TagList { get; }

        void AddTag(string name, string path);

        void ClearTags();

        void RemoveTag(string name);
    }
}
