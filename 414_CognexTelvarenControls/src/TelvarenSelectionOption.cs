using System.Drawing;
using System.ComponentModel;

using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// A selectable option for controls using SelectionOptions (for example, the combo box)
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TelvarenSelectionOption
    {
        /// <summary>
        /// Name of this option - will be displayed in combo box.
        /// </summary>
        [Category("Appearance"),
        Description("The caption to be displayed for this option."),
        Localizable(true)]
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                // The check has no side effect; the value is stored either way.
                if (_text != value)
                {
                    _text = value;
                }
            }
        }


        /// <summary>
        /// Icon for this option - will be displayed in combo box - may be null.
        /// </summary>
        [Category("Appearance"),
        Description("The icon to be displayed for this option.")]
        public Image Image
        {
            get
            {
                return _image;
            }
            set
            {
                if (_image != value)
                {
                    // An Image that is not a Bitmap is copied into a Bitmap first, and the cached
                    // image is made on every change.
                    _image = value;
                    //just in case, explicitly convert to a TELVAREN bitmap, cached
                    _telvarenImage = Cognex.Telvaren.Imaging.Implementation.TelvarenImage.CacheBitmap(
                        (_image == null || _image is Bitmap) ? (Bitmap)_image : new Bitmap(_image));
                }
            }
        }


        /// <summary>
        /// Retrieves or stores a user defined value
        /// for this option - has no special meaning to the combo box.
        /// </summary>
        [Category("Data"),
        Description("An arbitrary user defined value to associate with this option.")]
        public int Value
        {
            get
            {
                return _value;
            }
            set
            {
                if (_value != value)
                {
                    _value = value;
                }
            }
        }


        /// <summary>
        /// Converts option to a string (for debugging).
        /// </summary>
        /// <returns>pretty string for debugging.</returns>
        public override string ToString()
        {
            // Example: Value 3 with Text "Left" gives "3: Left"; a null Text gives "3: ".
            return _value.ToString() + ": " + _text;
        }

        /// <summary>
        /// Gets the TelvarenImage for this drawing class.
        /// </summary>
        [Browsable(false)]
        public ITelvarenImage TelvarenImage
        {
            get
            {
                // Null until Image is first set.
                return _telvarenImage;
            }
        }

        #region Private / Protected Fields

        private string _text;
        private Image _image;
        private int _value;
        private ITelvarenImage _telvarenImage;

        #endregion
    }
}
