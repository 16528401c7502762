namespace Cognex.Telvaren.VisionView.Controls
{
    /// <summary>
    /// Plain holder for a flip flag, a rotation count in 0..3 and an address string; the copy
    /// constructor lets a caller change a copy without touching the source.
    /// </summary>
    public class TelvarenFlipRotateSettings
    {
        private bool _flip;
        private int _rotates;
        private string _address;

        /// <summary>
        /// Create a new TelvarenFlipRotateSettings object
        /// </summary>
        public TelvarenFlipRotateSettings()
        {
        }
        /// <summary>
        /// Create a new TelvarenFlipRotateSettings object
        /// </summary>
        public TelvarenFlipRotateSettings(string address, bool flip, int rotates)
        {
            Flip  = flip;
            // Set through the property so the 0..3 masking applies to constructor input as well.
            Rotates = rotates;
            Address = address;
        }
        /// <summary>
        /// Clone and create a new TelvarenFlipRotateSettings object
        /// </summary>
        public TelvarenFlipRotateSettings(TelvarenFlipRotateSettings other)
        {
            Flip = other.Flip;
            Rotates = other.Rotates;
            Address = other.Address;
        }
        /// <summary>
        /// Create a new TelvarenFlipRotateSettings object
        /// </summary>
        public TelvarenFlipRotateSettings(Cognex.Telvaren.Imaging.Implementation.TelvarenOrthogonalOperation op)
        {
            // A null operation leaves the defaults: no flip, zero rotations. Address is never set
            // here and stays null.
            if (null != op)
            {
                Flip = op.Flip;
                Rotates = op.Rotates;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the image should be flipped along a horizontal axis.
        /// </summary>
        public bool Flip
        {
            get
            {
                return _flip;
            }

            set
            {
                _flip = value;
            }
        }

        /// <summary>
        /// Gets or sets the directions and amount of rotation to apply to the image.
        /// </summary>
        public int Rotates
        {
            get
            {
                return _rotates;
            }

            set
            {
                // Only the low two bits are kept, so any int maps to 0..3; 5 stores 1, 4 stores 0,
                // and -1 stores 3 because the mask works on the two's-complement bits.
                _rotates = (value & 3);
            }
        }

        /// <summary>
        /// Gets or sets the address-type for this image.
        /// </summary>
        public string Address
        {
            get
            {
                return _address;
            }

            set
            {
                _address = value;
            }
        }
    }
}
