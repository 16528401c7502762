using System;

using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.View;

namespace Cognex.Telvaren.Data.Implementation
{

/// <summary>
/// Represents an Image that can be edited
/// </summary>
public class TelvarenEditableImage : TelvarenEditableValue<ITelvarenImageConfigureService>, ITelvarenEditableImage
{        
	/// <summary>
	/// Creates an Editable Image
	/// </summary>
	/// <param name="name">The name of the Image</param>
	/// <param name="value">The value of the Image</param>
	/// <param name="converter">A converter to convert to other types (in this case, null)</param>
	/// <param name="validator">A Predicate to validate the value (not null)</param>
	public TelvarenEditableImage(string name, ITelvarenRecommendedImageConfigureService value,
		Converter<object, ITelvarenImageConfigureService> converter,
		Predicate<ITelvarenImageConfigureService> validator)

		:base(name, value, converter, validator)
	{
	}

    #region ITelvarenZoomPanSettingsService
    /// <summary>
    /// The size of the region of interest
    /// </summary>
    public TelvarenVector2F ROISize
    {
        get
        {
            return _roiSize;
        }
    }

    /// <summary>
    /// The offset of the pan window
    /// </summary>
    public TelvarenVector2F Offset
    {
        get
        {
            return _offset;
        }
    }

    /// <summary>
    /// The zoom mode (Fit to size, Fill size, Original size, Custom)
    /// </summary>
    public TelvarenZoomMode ZoomMode
    {
    	get
    	{
    		return _zoomMode;
    	}
    }

    /// <summary>
    /// Sets the zom pan settigns
    /// </summary>
    /// <param name="roiSize">The Size of the Region of Interest</param>
    /// <param name="offset">The Offset of the offset pan window</param>
    /// <param name="zoomMode">The current Zoom Mode</param>
	public void SetZoomPanSettings(TelvarenVector2F roiSize, TelvarenVector2F offset, TelvarenZoomMode zoomMode)
    {
    	// These settings are only stored here; listeners are told through
    	// RaiseApplyZoomPanSettings, which the caller must invoke.
    	this._roiSize = roiSize;
    	this._offset = offset;
    	this._zoomMode = zoomMode;
    }

    /// <summary>
    /// Event that occurs when ZoomPanSetting value has changed
    /// </summary>
    public event EventHandler ApplyZoomPanSettings
    {
        add
        {
            // The add and remove accessors update a private delegate field, and
            // RaiseApplyZoomPanSettings invokes that field directly.
            _eventApplyZoomPanSettings = (EventHandler)Delegate.Combine(_eventApplyZoomPanSettings, value);
        }
        remove
        {
            _eventApplyZoomPanSettings = (EventHandler)Delegate.Remove(_eventApplyZoomPanSettings, value);
        }
    }

    /// <summary>
    /// Raises the ApplyZoomPanSetting event
    /// </summary>
    public void RaiseApplyZoomPanSettings()
    {
        // Nothing happens when no handler is attached.
        if( _eventApplyZoomPanSettings != null )
        {
            _eventApplyZoomPanSettings( this, EventArgs.Empty );
        }
    }

    private TelvarenVector2F _roiSize;
    private TelvarenVector2F _offset;
    private TelvarenZoomMode _zoomMode;
    private EventHandler _eventApplyZoomPanSettings;
    #endregion
}

}
