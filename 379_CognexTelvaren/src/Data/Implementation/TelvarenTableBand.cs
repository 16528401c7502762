/*
 * Describes one row or column band with a size and a header text, raising SizeChanged or
 * HeaderChanged only when the value actually changes.
 */
using System;

namespace Cognex.Telvaren.Data.Implementation
{
    [CoverageExclude]
    public class TelvarenTableBand : ITelvarenTableBand
    {
        public TelvarenTableBand(float size, string header) {
            _size = size;
            _header = header;
        }

        #region ITelvarenTableBand members

        private float _size;
        public event EventHandler SizeChanged;

        public float Size
        {
            get { return _size; }
            set
            {
                // Exact float comparison; since NaN never equals itself, assigning NaN raises
                // SizeChanged every time.
                if (_size != value)
                {
                    _size = value;
                    if (SizeChanged != null)
                        SizeChanged(this, EventArgs.Empty);
                }
            }
        }

        private string _header;
        public event EventHandler HeaderChanged;

        public string Header
        {
            get { return _header; }
            set
            {
                // String inequality compares text, so assigning equal text held in another
                // instance raises nothing.
                if (_header != value)
                {
                    _header = value;
                    if (HeaderChanged != null)
                        HeaderChanged(this, EventArgs.Empty);
                }
            }
        }
        #endregion
    }
}
