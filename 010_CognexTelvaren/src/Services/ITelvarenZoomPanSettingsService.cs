using System;
using Cognex.Telvaren.Geometry; 
using Cognex.Telvaren.View;

namespace Cognex.Telvaren.Services
{
	/// <summary>
	/// Service to get and set the zoom pan settings.
	/// </summary>
	public interface ITelvarenZoomPanSettingsService
	{
		/// <summary>
		/// the size of the roi.
		/// </summary>
		TelvarenVector2F ROISize {get;}
		
		/// <summary>
		/// thw offset.
		/// </summary>
		TelvarenVector2F Offset {get;}

		/// <summary>
		/// What zoom mode are we in?
		/// </summary>
		TelvarenZoomMode ZoomMode {get;}

		/// <summary>
		/// method to set the zoom settings.
		/// </summary>
		/// <param name="roiSize">size of roi</param>
		/// <param name="offset">offset</param>
		/// <param name="zoomMode">what zoom mode are we using</param>
		void SetZoomPanSettings(TelvarenVector2F roiSize, TelvarenVector2F offset, TelvarenZoomMode zoomMode);
		/// <summary>
		/// ApplyZoomPanSettings event.
		/// </summary>
		event EventHandler ApplyZoomPanSettings;
		
		/// <summary>
		/// Method to raise the ApplyZoomPanSettings event.
		/// </summary>
		void RaiseApplyZoomPanSettings();
	}
}
