/*
 * Defines the JSON shapes exchanged with the sensor for custom operator-interface actions: a
 * color-selection request, a base64 byte wrapper, and an image record that carries its bitmap
 * bytes. Newtonsoft.Json maps each property to the lower-case name in its JsonProperty attribute.
 * Images are packed into SolmetorByteArray by SetBitmapData or FromBitmap. GetImageViaIsp pulls a
 * tool image back over the ISP channel. JsonRegionConverter only reads: it builds a
 * SolmetorGraphicRegion from either of two sets of property names, trying the shorter set first.
 */
using Cognex.Telvaren.Diagnostics;
using Cognex.InSight.Extensions;
using Cognex.InSight.Graphic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// For internal use only! This class is not intended to be used directly by
    /// customers using the sensor control via the SDK or other programs.  It is designed
    /// to provide specialized support of a customized operator interface.
    /// </summary>
    [ComVisible(false)]
    public class SolmetorRedLineColorSelectionRequest
    {
        /// <summary>
        /// Request Id used for Red Line color selection request
        /// </summary>
        public const string RequestId = "selectColors";

        /// <summary>
        /// The input area in the input image for threshold computation
        /// </summary>
        [JsonProperty(PropertyName = "inputArea")]
        [JsonConverter(typeof(JsonRegionConverter))]
        public SolmetorGraphicRegion InputArea { get; set; }

        /// <summary>
        /// The path of an 8 bit image that contains a mask on the red line/foreground area that will be ignored in processing.
        /// </summary>
        [JsonProperty(PropertyName = "maskImage")]
        public string MaskImagePath { get; set; }

        /// <summary>
        /// The path of a 24 bit color image to be processed
        /// </summary>
        [JsonProperty(PropertyName = "inputImage")]
        public string InputImagePath { get; set; }

        /// <summary>
        /// Serialized as the raw packed integer; CellLocation below unpacks it.
        /// </summary>
        [JsonProperty(PropertyName = "cellLocation")]
        public int CellLocation32 { get; set; }

        /// <summary>
        /// Recomputed from CellLocation32 on every get, so it always matches the serialized value,
        /// and it is never written to JSON.
        /// </summary>
        [JsonIgnore]
        public SolmetorCellLocation CellLocation { get { return SolmetorCellLocation.FromPackedInt32(CellLocation32); } }
    }

    [ComVisible(false)]
    [Browsable(false)]
    [Guid("B1730746-A456-47D1-95B1-2F8B89BAC7CA")]
    public class SolmetorByteArray
    {
        public SolmetorByteArray()
        { }

        public SolmetorByteArray(byte[] data)
        {
            // Stores the bytes as a base64 string so they travel as a JSON text value; a null
            // array makes Convert throw ArgumentNullException here.
            Base64 = Convert.ToBase64String(data);
        }

        [JsonProperty(PropertyName = "base64")]
        public string Base64 { get; set; }

        /// <summary>
        /// Decodes Base64 on every call and returns a new array. A null Base64 throws
        /// ArgumentNullException, and malformed text throws FormatException.
        /// </summary>
        public byte[] ToBytes()
        {
            return Convert.FromBase64String(Base64);
        }
    }

    [ComVisible(false)]
    [Browsable(false)]
    [Guid("D480BE1B-F68E-4A89-8B83-C38881A50FA4")]
    public class SolmetorJsonImage
    {
        [JsonProperty(PropertyName = "id")]
        public int Id { get; set; }

        [JsonProperty(PropertyName = "width")]
        public int Width { get; set; }

        [JsonProperty(PropertyName = "height")]
        public int Height { get; set; }

        [JsonProperty(PropertyName = "offsetX")]
        public int ColumnOffset { get; set; }

        [JsonProperty(PropertyName = "offsetY")]
        public int RowOffset { get; set; }

        [JsonProperty(PropertyName = "originX")]
        public int ColumnOrigin { get; set; }

        [JsonProperty(PropertyName = "originY")]
        public int RowOrigin { get; set; }

        [JsonProperty(PropertyName = "imageFormat")]
        public SolmetorJsonImageFormat ImageFormat { get; set; }

        [JsonProperty(PropertyName = "bitmap")]
        public SolmetorByteArray BitmapData { get; set; }

        /// <summary>
        /// Derived from ImageFormat and excluded from JSON; only the two listed formats map to a
        /// pixel format.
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

                    // Any other ImageFormat value makes the getter throw, so callers must check
                    // the format before asking for a pixel format.
                    default:
                        throw new NotImplementedException();
                }
            }
        }

        [JsonProperty(PropertyName = "isValid")]
        public bool IsValid { get; set; }

        /// <summary>
        /// Both overloads encode the image in the requested pixel format and replace BitmapData;
        /// Width, Height and the offsets are left for the caller to set.
        /// </summary>
        public void SetBitmapData(Bitmap image, SolmetorPixelFormat format)
        {
            byte[] buffer = image.SaveAsBitmap(format);
            BitmapData = new SolmetorByteArray(buffer);
        }

        public void SetBitmapData(SolmetorImage image, SolmetorPixelFormat format)
        {
            byte[] buffer = image.SaveAsBitmap(format);
            BitmapData = new SolmetorByteArray(buffer);
        }

        /// <summary>
        /// Width and Height come from the bitmap and the offsets from the arguments, while Id, the
        /// origins and IsValid keep their defaults of 0 and false. For a 640 by 480 bitmap with
        /// rowOffset 10 and columnOffset 20, the record has Width 640, Height 480, RowOffset 10 and
        /// ColumnOffset 20.
        /// </summary>
        public static SolmetorJsonImage FromBitmap(Bitmap image, SolmetorPixelFormat format, int rowOffset, int columnOffset)
        {
            SolmetorJsonImage jsonImage = new SolmetorJsonImage
            {
                Width = image.Width,
                Height = image.Height
            };
            jsonImage.SetBitmapData(image, format);
            jsonImage.ColumnOffset = columnOffset;
            jsonImage.RowOffset = rowOffset;
            return jsonImage;
        }

        /// <summary>
        /// Uses no field of this record: it posts to the given method path on the sensor's system
        /// resource and collects the ToolImage messages into a fresh transfer state.
        /// </summary>
        public SolmetorImage GetImageViaIsp(SolmetorInSight insight, string getImageMethodPath)
        {
            using (TelvarenTrace.Comm.Isp.Info.TraceFunction("GetImageViaIsp"))
            {
                SolmetorImageTransferState imageState = new SolmetorImageTransferState(IspMsgType.ToolImage, insight.Language);
                IspMessageEventHandler msgRec = delegate(object sender, IspMessageEventArgs args)
                {
                    imageState.HandleMessage(sender, args);
                };

                // The store is created with the handler before Post is issued and is disposed as
                // soon as Post returns; the using has no braces, so it covers only the Post
                // statement.
                using (SolmetorIspMessageStore msgStore = new SolmetorIspMessageStore(insight, IspMsgType.ToolImage, msgRec))
                    insight.GetInternalIsp().SystemResource.Post(getImageMethodPath, null);

                // Runs after the store is disposed and hands back whatever image the handled
                // messages assembled.
                return imageState.DetachImage();
            }
        }
    }

    /// <summary>
    /// Only reading is supported. Because CanWrite is false, the serializer writes regions with its
    /// default handling and never calls WriteJson.
    /// </summary>
    internal class JsonRegionConverter : JsonConverter
    {
        private static class RegionTag550
        {
            public const string Column = "col";
            public const string Row = "row";
            public const string Width = "wide";
            public const string Height = "high";
            public const string Angle = "angle";
            public const string Curve = "curve";
        }

        /// <summary>
        /// Newer property names, tried before the legacy ones; Column is looked up under "y" and
        /// Row under "x".
        /// </summary>
        private static class RegionTag560
        {
            public const string Column = "y";
            public const string Row = "x";
            public const string Width = "w";
            public const string Height = "h";
            public const string Angle = "angle";
            public const string Curve = "curve";
        }

        #region JsonConverter overrides
        public override bool CanWrite
        {
            get { return false; }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Tries the newer name first, falls back to the legacy one, and converts the token to
        /// float. For {"w": 5} or {"wide": 5}, a Width read returns 5. If neither name exists it
        /// throws KeyNotFoundException, which ReadJson catches.
        /// </summary>
        private static float ReadValue(Newtonsoft.Json.Linq.JObject obj, string propertyName, string legacyPropertyName)
        {
            Newtonsoft.Json.Linq.JToken t = null;
            if (obj.TryGetValue(propertyName, out t))
                return t.Value<float>();
            else if (!string.IsNullOrEmpty(propertyName) && obj.TryGetValue(legacyPropertyName, out t))
                return t.Value<float>();
            
            throw new KeyNotFoundException(string.Format("Region property not found: '{0}',  legacy '{1}'", propertyName, legacyPropertyName ?? string.Empty));
        }

        /// <summary>
        /// Loads the whole JSON object and then reads all six values; a region is returned only if
        /// every value is found and converts.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            SolmetorGraphicRegion region = null;
            if (objectType == typeof(SolmetorGraphicRegion))
            {
                try
                {
                    var sdto = Newtonsoft.Json.Linq.JObject.Load(reader);
                    SolmetorImageLocation location = new SolmetorImageLocation();
                    location.Column = ReadValue(sdto, RegionTag560.Column, RegionTag550.Column);
                    location.Row = ReadValue(sdto, RegionTag560.Row, RegionTag550.Row);

                    region = new SolmetorGraphicRegion();
                    region.Location = location;
                    region.Width = ReadValue(sdto, RegionTag560.Width, RegionTag550.Width);
                    region.Height = ReadValue(sdto, RegionTag560.Height, RegionTag550.Height);
                    region.Curve = ReadValue(sdto, RegionTag560.Curve, RegionTag550.Curve);
                    region.Angle = ReadValue(sdto, RegionTag560.Angle, RegionTag550.Angle);
                    return region;
                }
                catch (Exception)
                {
                    // A missing or unconvertible property, or a token that is not an object,
                    // yields null instead of an exception.
                    region = null;
                } 
            }
            return region;
        }

        /// <summary>
        /// Limits this converter to SolmetorGraphicRegion; ReadJson returns null for any other
        /// type.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return (objectType == typeof(SolmetorGraphicRegion));
        }
        #endregion
    }
}
