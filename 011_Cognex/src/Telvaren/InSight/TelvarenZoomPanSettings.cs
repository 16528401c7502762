/*
 * Holds a zoom and pan state, made of region-of-interest size, offset and zoom mode, together with
 * a string address that the state belongs to. Instances can be created empty, captured from a
 * zoom-pan settings service for a given address, or taken from another instance.
 */
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.View;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.InSight
{
    internal class TelvarenZoomPanSettings
    {
        /// <summary>
        /// Leaves the defaults from the field initializers: empty ROI size and offset, FitToView
        /// mode and a null address.
        /// </summary>
        public TelvarenZoomPanSettings()
        {
        }

        /// <summary>
        /// Reads the service's current ROI size, offset and zoom mode once; later changes in the
        /// service are not tracked.
        /// </summary>
        public TelvarenZoomPanSettings(string address, ITelvarenZoomPanSettingsService settings)
        {
            ROISize     = settings.ROISize;
            Offset      = settings.Offset;
            ZoomMode    = settings.ZoomMode;
            Address     = address;
        }

        /// <summary>
        /// Takes all four values from other, including its address.
        /// </summary>
        public TelvarenZoomPanSettings(TelvarenZoomPanSettings other)
        {
            ROISize     = other.ROISize;
            Offset      = other.Offset;
            ZoomMode    = other.ZoomMode;
            Address     = other.Address;
        }

        public TelvarenVector2F ROISize
        {
            get { return _roiSize;   }
            set { _roiSize = value;  }
        }

        public TelvarenVector2F Offset
        {
            get { return _offset;  }
            set { _offset = value; }
        }

        public TelvarenZoomMode ZoomMode
        {
            get { return _zoomMode;  }
            set { _zoomMode = value; }
        }

        public string Address
        {
            get { return _address;  }
            set { _address = value; }
        }

        private string    _address;
        private TelvarenVector2F _roiSize     = TelvarenVector2F.Empty;
        private TelvarenVector2F _offset      = TelvarenVector2F.Empty;
        private TelvarenZoomMode _zoomMode    = TelvarenZoomMode.FitToView;
    }
}
