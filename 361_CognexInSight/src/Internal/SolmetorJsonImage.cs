/*
 * Describes an image exchanged as JSON: its size, offsets, origins, format, validity flag and the
 * pixel data as a Base64 bitmap. FromBitmap and the SetBitmapData overloads build it from a
 * System.Drawing bitmap or a SolmetorImage by saving the image as bitmap bytes in the requested
 * pixel format. GetImageViaIsp instead fetches an image from the camera by listening for tool
 * image messages while it posts a request to a resource path.
 */
using System;
using System.Runtime.InteropServices;

using Newtonsoft.Json;

using Cognex.Telvaren.Diagnostics;
using Cognex.InSight.Extensions;

namespace Cognex.InSight.Internal
{
    [ComVisible(false)]
    [System.ComponentModel.Browsable(false)]
    [Guid("D480BE1B-F68E-4A89-8B83-C38881A50FA4")]
    public class SolmetorJsonImage
    {
        [JsonProperty(PropertyName = "id")]
        public int Id
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "width")]
        public int Width
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "height")]
        public int Height
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "offsetX")]
        public int ColumnOffset
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "offsetY")]
        public int RowOffset
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "originX")]
        public int ColumnOrigin
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "originY")]
        public int RowOrigin
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "imageFormat")]
        public SolmetorJsonImageFormat ImageFormat
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "bitmap")]
        public SolmetorByteArray BitmapData
        {
            get;
            set;
        }

        /// <summary>
        /// Maps the JSON image format onto a pixel format. Only 8-bit grayscale and 24-bit RGB are
        /// known, and any other value throws NotImplementedException, so read this only after
        /// ImageFormat holds one of those two.
        /// </summary>
        [JsonIgnore]
        public SolmetorPixelFormat PixelFormat
        {
            get
            {
                switch (ImageFormat)
                {
                    case SolmetorJsonImageFormat.Grayscale_8bpp:
                        return SolmetorPixelFormat.Format8bppGrayscale;
                    case SolmetorJsonImageFormat.ColorRGB_24bpp:
                        return SolmetorPixelFormat.Format24bppRgb;
                    default:
                        throw new NotImplementedException();
                }
            }
        }

        [JsonProperty(PropertyName = "isValid")]
        public bool IsValid
        {
            get;
            set;
        }

        public void SetBitmapData(System.Drawing.Bitmap image, SolmetorPixelFormat format)
        {
            var imageBytes = image.SaveAsBitmap(format);
            BitmapData = new SolmetorByteArray(imageBytes);
        }

        public void SetBitmapData(SolmetorImage image, SolmetorPixelFormat format)
        {
            var imageBytes = image.SaveAsBitmap(format);
            BitmapData = new SolmetorByteArray(imageBytes);
        }

        /// <summary>
        /// Fills width, height, pixel data and the two offsets from the arguments; Id, the origins,
        /// ImageFormat and IsValid keep their default values.
        /// </summary>
        public static SolmetorJsonImage FromBitmap(
            System.Drawing.Bitmap image,
            SolmetorPixelFormat format,
            int rowOffset,
            int columnOffset)
        {
            var ret = new SolmetorJsonImage();
            ret.Width = image.Width;
            ret.Height = image.Height;
            ret.SetBitmapData(image, format);
            ret.ColumnOffset = columnOffset;
            ret.RowOffset = rowOffset;
            return ret;
        }

        /// <summary>
        /// A transfer state receives ToolImage messages through a handler that the message store
        /// registers. The request is posted while that store is alive, and the image assembled by
        /// the transfer state is then detached and returned.
        /// </summary>
        public SolmetorImage GetImageViaIsp(SolmetorInSight insight, string getImageMethodPath)
        {
            using (TelvarenTrace.Comm.Isp.Info.TraceFunction(nameof(GetImageViaIsp)))
            {
                var transferState = new SolmetorImageTransferState(IspMsgType.ToolImage, insight.Language);
                IspMessageEventHandler handler = (sender, args) =>
                    transferState.HandleMessage(sender, args);
                // The store wraps only the Post call, so the handler is registered before the
                // request goes out and the store is disposed before DetachImage runs.
                using (new SolmetorIspMessageStore(insight, IspMsgType.ToolImage, handler))
                {
                    insight.GetInternalIsp().SystemResource.Post(getImageMethodPath, null);
                }

                return transferState.DetachImage();
            }
        }
    }
}
