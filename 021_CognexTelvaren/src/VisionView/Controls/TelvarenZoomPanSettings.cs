/*
 * Holds a zoom mode, region-of-interest size, offset and address as plain read-write properties
 * with no validation or change notification. An instance can be filled from an
 * ITelvarenZoomPanSettingsService plus a separately supplied address, or copied from another
 * instance.
 */
using System;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.View;

namespace Cognex.Telvaren.VisionView.Controls
{
    public class TelvarenZoomPanSettings
    {
        private TelvarenVector2F _roiSize = TelvarenVector2F.Empty;
        private TelvarenVector2F _offset = TelvarenVector2F.Empty;
        /// <summary>
        /// A default-constructed instance has empty ROI size and offset, Fit zoom mode and a null
        /// address.
        /// </summary>
        private TelvarenZoomMode _zoomMode = TelvarenZoomMode.Fit;
        private String _address;

        public TelvarenZoomPanSettings() { }

        public TelvarenZoomPanSettings(String address, ITelvarenZoomPanSettingsService settings)
        {
            ROISize = settings.ROISize;
            Offset = settings.Offset;
            ZoomMode = settings.ZoomMode;
            Address = address;
        }

        public TelvarenZoomPanSettings(TelvarenZoomPanSettings other)
        {
            // other must not be null; each property is assigned in turn, so later assignments to
            // other's properties do not reach this instance.
            ROISize = other.ROISize;
            Offset = other.Offset;
            ZoomMode = other.ZoomMode;
            Address = other.Address;
        }

        public TelvarenVector2F ROISize
        {
            get { return _roiSize; }
            set { _roiSize = value; }
        }

        public TelvarenVector2F Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }

        public TelvarenZoomMode ZoomMode
        {
            get { return _zoomMode; }
            set { _zoomMode = value; }
        }

        public String Address
        {
            get { return _address; }
            set { _address = value; }
        }
    }

}
