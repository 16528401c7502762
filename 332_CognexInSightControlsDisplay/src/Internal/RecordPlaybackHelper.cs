using System;
using System.Collections.Generic;
using System.IO;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The image resolutions that recorded and played-back images (and the web HMI's images) can
    /// take, and the text the settings dialogs show for each; the record settings' file name
    /// choices and bit depths. A record file name format is the prefix, then "[DateTime]" when
    /// files are named by time (else by index), then the image type's extension.
    /// </summary>
    internal static class RecordPlaybackHelper
    {
        public static IEnumerable<SolmetorImageResolution> Resolutions
        {
            get { return (SolmetorImageResolution[])Enum.GetValues(typeof(SolmetorImageResolution)); }
        }

        public static string GetText(SolmetorImageResolution resolution)
        {
            switch (resolution)
            {
                case SolmetorImageResolution.Full: return InSightDisplay.Full;
                case SolmetorImageResolution.Half: return InSightDisplay.Half;
                case SolmetorImageResolution.Quarter: return InSightDisplay.Quarter;
                case SolmetorImageResolution.Eighth: return InSightDisplay.Eighth;
                default: return resolution.ToString();
            }
        }

        private const string DateTimeText = "[DateTime]";

        /// <summary>
        /// The text a record settings list shows for one of its values (resolution, file name
        /// format, image type); other values show their name.
        /// </summary>
        public static string GetText<T>(T value)
        {
            object item = value;
            if (item is SolmetorImageResolution)
            {
                return GetText((SolmetorImageResolution)item);
            }
            if (item is RecordFilenameFormat && (RecordFilenameFormat)item == RecordFilenameFormat.Index)
            {
                return InSightDisplay.Index;
            }
            if (item is RecordFilenameType)
            {
                return (RecordFilenameType)item == RecordFilenameType.JPEG ? InSightDisplay.JpegImage : InSightDisplay.BitmapImage;
            }
            return item.ToString();
        }

        public static IEnumerable<RecordFilenameFormat> Formats
        {
            get { return (RecordFilenameFormat[])Enum.GetValues(typeof(RecordFilenameFormat)); }
        }

        public static IEnumerable<RecordFilenameType> Types
        {
            get { return (RecordFilenameType[])Enum.GetValues(typeof(RecordFilenameType)); }
        }

        public static IEnumerable<SolmetorColorBitDepth> BitDepths
        {
            get { return (SolmetorColorBitDepth[])Enum.GetValues(typeof(SolmetorColorBitDepth)); }
        }

        public static string FilenameFormatToText(RecordFilenameFormat format)
        {
            return format == RecordFilenameFormat.DateTime ? DateTimeText : string.Empty;
        }

        public static string FilenameTypeToText(RecordFilenameType type)
        {
            return type == RecordFilenameType.JPEG ? ".jpg" : ".bmp";
        }

        public static RecordFilenameFormat TextToFilenameFormat(string filenameFormat)
        {
            return (filenameFormat ?? string.Empty).IndexOf(DateTimeText, StringComparison.OrdinalIgnoreCase) >= 0
                ? RecordFilenameFormat.DateTime
                : RecordFilenameFormat.Index;
        }

        public static RecordFilenameType TextToFilenameType(string filenameFormat)
        {
            string extension = Path.GetExtension(filenameFormat ?? string.Empty).ToLowerInvariant();
            return (extension == ".jpg" || extension == ".jpeg") ? RecordFilenameType.JPEG : RecordFilenameType.Bitmap;
        }

        /// <summary>
        /// The prefix of a record file name format: without its extension and date-time part.
        /// </summary>
        public static string ExtractFilenamePrefix(string filenameFormat)
        {
            string prefix = filenameFormat ?? string.Empty;
            string extension = Path.GetExtension(prefix);
            if (extension.Length > 0)
            {
                prefix = prefix.Substring(0, prefix.Length - extension.Length);
            }
            int dateTime = prefix.IndexOf(DateTimeText, StringComparison.OrdinalIgnoreCase);
            return dateTime >= 0 ? prefix.Remove(dateTime, DateTimeText.Length) : prefix;
        }

        /// <summary>
        /// Full-color (24 bit) recording is offered for color sensors only.
        /// </summary>
        public static bool IsFullColorBitDepthSupported(SolmetorInSight insight)
        {
            return insight != null && insight.State != SolmetorInSightState.NotConnected && insight.Sensor.IsColor;
        }
    }
}
