using System.Drawing;
using System.IO;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.ScriptEditor.CSharp
{
    /// <summary>
    /// This class specifies the data for a menu item in the C# editor menus or context menus.
    /// This class was designed for serialization with JavaScript's JSON.stringify.
    /// </summary>
    [DataContract(Name = "MenuItem")]
    public class MenuItem
    {
        /// <summary>
        /// All instances share this one 1x1 bitmap as their default image, so Image and ImageBytes
        /// are set from construction onward.
        /// </summary>
        private static readonly Bitmap DefaultBitmap = new Bitmap(1, 1);

        private Bitmap _image;

        private byte[] _imageBytes;

        /// <summary>
        /// Going through the Image setter also fills ImageBytes with the PNG encoding.
        /// </summary>
        public MenuItem()
        {
            Image = DefaultBitmap;
        }

        /// <summary>
        /// Image for the menu item.
        /// </summary>
        public Bitmap Image
        {
            get
            {
                return _image;
            }

            // Keeps both forms in step. Each set re-encodes the bitmap as PNG, and a null value
            // throws on Save.
            set
            {
                _image = value;

                using (MemoryStream ms = new MemoryStream())
                {
                    value.Save(ms, System.Drawing.Imaging.ImageFormat.Png);

                    _imageBytes = ms.ToArray();
                }
            }
        }

        /// <summary>
        /// Raw PNG data for the image so image can be transported via JSON.
        /// </summary>
        [DataMember]
        public byte[] ImageBytes
        {
            get
            {
                return _imageBytes;
            }

            // Runs when ImageBytes is deserialized and rebuilds _image from the bytes. Null throws
            // from the MemoryStream constructor, and bytes that are not an image throw from
            // Bitmap.
            set
            {
                _imageBytes = value;

                using (MemoryStream ms = new MemoryStream(value))
                using (Bitmap streamBitmap = new Bitmap(ms))
                {
                    _image = new Bitmap(streamBitmap);
                }
            }
        }

        /// <summary>
        /// Is the method blocking such that cannot be interrupted and thus no console stdin/stdout should be shown.
        /// </summary>
        [DataMember]
        public bool IsMethodBlocking { get; set; }

        /// <summary>
        /// Is this item a menu separator.
        /// </summary>
        [DataMember]
        public bool IsSeparator { get; set; }

        /// <summary>
        /// Text to display in menu item.
        /// </summary>
        [DataMember]
        public string MenuText { get; set; } = string.Empty;

        /// <summary>
        /// Name of method that scripting controller's InvokeMethod should invoke.
        /// </summary>
        [DataMember]
        public string MethodToInvoke { get; set; } = string.Empty;

        /// <summary>
        /// Tooltip to show for a menu item.
        /// </summary>
        [DataMember]
        public string ToolTip { get; set; } = string.Empty;
    }
}
