/*
 * Holds one set of zoom/pan values (ROI size, offset and zoom mode) and an event for their
 * subscribers. Every interface member is implemented explicitly, so callers reach them only
 * through ITelvarenZoomPanSettingsService. SetZoomPanSettings only stores values; listeners hear
 * of them only after RaiseApplyZoomPanSettings is called, so callers set first and then raise.
 */
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.View;
using System;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// Implementation of ITelvarenZoomPanSettingsService
    /// </summary>
    public class TelvarenZoomPanSettingsService : ITelvarenZoomPanSettingsService
    {
        TelvarenVector2F ITelvarenZoomPanSettingsService.ROISize
        {
            get
            {
                return _zoomPanROISize;
            }
        }

        TelvarenVector2F ITelvarenZoomPanSettingsService.Offset
        {
            get
            {
                return _zoomPanOffset;
            }
        }

        TelvarenZoomMode ITelvarenZoomPanSettingsService.ZoomMode
        {
            get
            {
                return _zoomPanMode;
            }
        }

        /// <summary>
        /// Raises no event, so a caller that needs listeners to react must call
        /// RaiseApplyZoomPanSettings afterwards.
        /// </summary>
        void ITelvarenZoomPanSettingsService.SetZoomPanSettings(TelvarenVector2F roiSize, TelvarenVector2F offset, TelvarenZoomMode zoomMode)
        {
            _zoomPanROISize = roiSize;
            _zoomPanOffset = offset;
            _zoomPanMode = zoomMode;
        }

        private EventHandler _applyZoomPanSettings;

        /// <summary>
        /// Notify about zoom/pan settings are applied
        /// </summary>
        event EventHandler ITelvarenZoomPanSettingsService.ApplyZoomPanSettings
        {
            add
            {
                _applyZoomPanSettings += value;
            }
            remove
            {
                _applyZoomPanSettings -= value;
            }
        }

        /// <summary>
        /// Raises the ApplyZoomPanSettings event when the settings are applied
        /// </summary>
        protected void OnApplyZoomPanSettings()
        {
            // With no subscribers nothing happens; otherwise handlers run at once on the calling
            // thread.
            if (_applyZoomPanSettings != null)
                _applyZoomPanSettings(this, EventArgs.Empty);
        }

        /// <summary>
        /// Method to raise the ApplyZoomPanSettings event from any thread
        /// </summary>
        void ITelvarenZoomPanSettingsService.RaiseApplyZoomPanSettings()
        {
            OnApplyZoomPanSettings();
        }

        /// <summary>
        /// These defaults hold until the first SetZoomPanSettings call.
        /// </summary>
        private TelvarenVector2F _zoomPanROISize = TelvarenVector2F.Empty;
        private TelvarenVector2F _zoomPanOffset = TelvarenVector2.Empty;
        private TelvarenZoomMode _zoomPanMode = TelvarenZoomMode.Fit;
    }
}
