// The remote view's data contracts: a view record (its layers, source, address and viewport), the
// image it shows and its image layer, as the web services of part 399 build them and the IDE's
// editing shapes (part 223) carry them. No part held them; written from their callers, the JSON keys
// in the form of the layers beside them (GraphicsLayer).
namespace Cognex.Designer.Remote.View
{
    using System.Runtime.Serialization;

    /// <summary>
    /// A view as the client asks for it: the record that describes what it shows.
    /// </summary>
    [DataContract(Name = "View")]
    public class View
    {
        [DataMember(Name = "record")]
        public ViewRecord Record { get; set; }
    }

    /// <summary>
    /// What a view shows: its layers (image, graphics) bottom first, where it comes from, its address
    /// and the size of its viewport.
    /// </summary>
    [DataContract(Name = "ViewRecord")]
    public class ViewRecord
    {
        /// <summary>
        /// Typed as object, so the serializer must know each layer type placed here.
        /// </summary>
        [DataMember(Name = "layers")]
        public object[] Layers { get; set; }

        [DataMember(Name = "source")]
        public string Source { get; set; }

        [DataMember(Name = "url")]
        public string Url { get; set; }

        [DataMember(Name = "viewport")]
        public ViewPort Viewport { get; set; }
    }

    [DataContract(Name = "ViewPort")]
    public class ViewPort
    {
        [DataMember(Name = "height")]
        public int Height { get; set; }

        [DataMember(Name = "width")]
        public int Width { get; set; }
    }

    /// <summary>
    /// An image of a view, fetched from the server at its address.
    /// </summary>
    [DataContract(Name = "Image")]
    public class Image
    {
        /// <summary>
        /// The acquisition's timing, as the server's own data contract gives it.
        /// </summary>
        [DataMember(Name = "acquisitionInfo")]
        public object AcquisitionInfo { get; set; }

        [DataMember(Name = "bitsPerPixel")]
        public int BitsPerPixel { get; set; }

        [DataMember(Name = "height")]
        public int Height { get; set; }

        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "imageFormat")]
        public int ImageFormat { get; set; }

        [DataMember(Name = "isColor")]
        public bool IsColor { get; set; }

        [DataMember(Name = "isFrozen")]
        public bool IsFrozen { get; set; }

        [DataMember(Name = "isReadOnly")]
        public bool IsReadOnly { get; set; }

        [DataMember(Name = "url")]
        public string Url { get; set; }

        [DataMember(Name = "width")]
        public int Width { get; set; }
    }

    /// <summary>
    /// The layer of a view that shows its image, optionally masked and transformed.
    /// </summary>
    [DataContract(Name = "ImageLayer")]
    public class ImageLayer : ILayer
    {
        [DataMember(Name = "height")]
        public int Height { get; set; }

        [DataMember(Name = "image")]
        public Image Image { get; set; }

        [DataMember(Name = "mask")]
        public object Mask { get; set; }

        [DataMember(Name = "transform")]
        public object Transform { get; set; }

        [DataMember(Name = "url")]
        public string Url { get; set; }

        [DataMember(Name = "width")]
        public int Width { get; set; }
    }
}
