using System;

namespace Cognex.Telvaren.Data.Implementation
{
    /// %SDK del
    /// <summary>
    /// Represents a band (column or row) of a table.
    /// </summary>
    [global::CoverageExclude]
    public class TelvarenTableBand : ITelvarenTableBand
    {
        private float _size;
        private string _header;

        /// %SDK del
        /// <summary>
        /// Instantiates a new instance of TelvarenTableBand class.
        /// <param name="size">Size of the band</param>
        /// <param name="header">Header of the band</param>
        /// </summary>
        public TelvarenTableBand(float size, string header)
        {
            _size = size;
            _header = header;
        }

        /// %SDK Property
        /// <summary>
        /// Gets or sets the size (either height or width, depending on context).
        /// </summary>
        public float Size
        {
            get
            {
                return _size;
            }
            set
            {
                // Only a real change raises SizeChanged, and it fires after the new value is
                // stored. NaN never equals itself, so assigning NaN raises it every time.
                if (_size != value)
                {
                    _size = value;
                    if (SizeChanged != null)
                    {
                        SizeChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// %SDK
        /// <summary>
        /// Event triggered after the Size was changed.
        /// </summary>
        public event EventHandler SizeChanged;

        /// %SDK Property
        /// <summary>
        /// Gets or sets the header of the band.
        /// </summary>
        public string Header
        {
            get
            {
                return _header;
            }
            set
            {
                // String != compares contents, so assigning an equal string, or null over null,
                // raises nothing. Handlers see the new header.
                if (_header != value)
                {
                    _header = value;
                    if (HeaderChanged != null)
                    {
                        HeaderChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// %SDK
        /// <summary>
        /// Event triggered after the Header was changed.
        /// </summary>
        public event EventHandler HeaderChanged;
    }
}
