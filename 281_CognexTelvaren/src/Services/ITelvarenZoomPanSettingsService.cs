using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.View;
using System;
using System.Collections.Generic;

namespace Cognex.Telvaren.Services
{
	/// <summary>
	/// Provides the functionality for a single port plugin to be able to persist
	/// zoom pan display settings.
	/// </summary>
	public interface ITelvarenZoomPanSettingsService
	{
		/// <summary>
		/// Size of the region of interest to keep visible, stored with Offset and ZoomMode so a
		/// plugin can restore the same view later.
		/// </summary>
		TelvarenVector2F ROISize { get; } // the region of interest to retain
		TelvarenVector2F Offset { get; }
		TelvarenZoomMode ZoomMode { get; }
		/// <summary>
		/// Stores all three values in one call so the stored size, offset and mode never come from
		/// different updates.
		/// </summary>
		void SetZoomPanSettings(TelvarenVector2F roiSize, TelvarenVector2F offset, TelvarenZoomMode zoomMode);
		/// <summary>
		/// Raised by RaiseApplyZoomPanSettings so listeners can push the stored values back onto
		/// the display.
		/// </summary>
		event EventHandler ApplyZoomPanSettings;
		void RaiseApplyZoomPanSettings();
	}

	/// <summary>
	/// Provides the functionality for a multi-port plugin to be able to persist
	/// zoom pan display settings.
	/// </summary>
	public interface ITelvarenMultiZoomPanSettingsService 
	{
		/// <summary>
		/// Gets the zoom pan settings service of the specified subsystem.
		/// </summary>
		ITelvarenZoomPanSettingsService this[int subSystem] { get; }

		/// <summary>
		/// Gets all zoom pan settings services.
		/// </summary>
		List<ITelvarenZoomPanSettingsService> ZoomPanSettingsServices { get; }
	}
}
