/*
 * Keeps a static, process-wide registry of recorder entries, each pairing a name and a handled
 * data type with a recorder type. RegisterRecorder appends entries, and the two Create methods
 * search them by data type or by name, building a new recorder through Activator.CreateInstance.
 * They return null when nothing matches. Registration must happen before lookup, and duplicates
 * are kept, so the earliest matching entry wins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.VisionPro;
using Cognex.Designer.Core;

#pragma warning disable 1591

namespace Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder
{
    /// <summary>
    /// Responsible for instantiating FileBuilders
    /// </summary>
    public sealed class ImageRecorderFactory
    {
        /// <summary>
        /// Shared by every caller; the shown code only appends entries and never removes them.
        /// </summary>
        private static readonly List<DataSerializerType> recorderList = new List<DataSerializerType>();

        private ImageRecorderFactory()
        {
        }

        public static IImageRecorder CreateDefaultImageRecorder(Type dataType)
        {
            // Matches exact Type equality only, so a subclass of a registered type finds nothing.
            // FirstOrDefault stops the query at the first hit, so only that recorder is
            // instantiated.
            return (from recorder in recorderList
                    where recorder.ObjectType == dataType
                    select (IImageRecorder)Activator.CreateInstance(recorder.RecorderType)).FirstOrDefault();
        }

        public static IImageRecorder CreateImageRecorder(string name)
        {
            return (from recorder in recorderList
                    where string.Compare(recorder.Name, name, true) == 0
                    select (IImageRecorder)Activator.CreateInstance(recorder.RecorderType)).FirstOrDefault();
        }

        public static IEnumerable<DataSerializerType> GetRecorderList() => recorderList;

        public static void RegisterRecorder(string name, Type objectType, Type recorderType, bool remoteRecordSupported = false)
        {
            var attribute = recorderType.GetCustomAttributes(typeof(Core.DisplayNameAttribute), false).FirstOrDefault();
            // Falls back to the registration name when the recorder type itself lacks the
            // attribute; passing false ignores any attribute on base classes.
            var displayName = attribute is Core.DisplayNameAttribute ? (attribute as Core.DisplayNameAttribute).DisplayName : name;

            // Downscale support is decided once, at registration, by whether the recorder type
            // implements IDownscaleImageRecorder.
            recorderList.Add(new DataSerializerType
            {
                Name = name,
                DisplayName = displayName,
                RecorderType = recorderType,
                ObjectType = objectType,
                IsRemoteRecordSupported = remoteRecordSupported,
                IsDownscaleSupported = recorderType.GetInterfaces()
                    .Contains(typeof(IDownscaleImageRecorder))
            });
        }
    }
}
