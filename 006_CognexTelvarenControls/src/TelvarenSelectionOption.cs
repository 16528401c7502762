/*
 * Holds one selectable choice: a display text, an integer value and an image. Setting the image
 * also builds a drawing image from it as a Bitmap.
 */
using System.Drawing;

using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;

namespace Cognex.Telvaren.Controls
{
    public class TelvarenSelectionOption
    {
        private string _text;
        public string Text
        {
            get { return _text; }
            set
            {
                if (_text != value)
                {
                    _text = value;
                }
            }
        }

        private Image _image;
        public Image Image
        {
            get { return _image; }
            set
            {
                if (_image != value)
                {
                    // The drawing image is rebuilt only when a different image is assigned; an
                    // image that is not a Bitmap is copied into a Bitmap first.
                    _image = value;
                    _telvarenImage = Cognex.Telvaren.Imaging.Implementation.TelvarenImage.CacheBitmap(
                        (_image == null || _image is Bitmap) ? (Bitmap)_image : new Bitmap(_image));
                }
            }
        }

        private int _value;
        public int Value
        {
            get { return _value; }
            set
            {
                if (_value != value)
                {
                    _value = value;
                }
            }
        }

        /// <summary>
        /// Read-only. It changes only through the Image setter and follows whatever image was last
        /// assigned there.
        /// </summary>
        private ITelvarenImage _telvarenImage;
        public ITelvarenImage TelvarenImage
        {
            get { return _telvarenImage; }
        }

        public override string ToString()
        {
            // For value 3 and text "Red" this gives "3: Red"; a null text gives "3: ".
            return _value.ToString() + ": " + _text;
        }
    }
}
