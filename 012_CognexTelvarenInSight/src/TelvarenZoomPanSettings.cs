/*
 * Holds an image view's zoom and pan state (ROI size, offset and zoom mode) together with an
 * address. It starts as empty vectors, Fit mode and a null address. It can be filled from a
 * zoom/pan settings service or copied from another instance.
 */
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.View;
using Cognex.Telvaren.Services;
using System.Windows.Forms;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.InSight
{
	internal class TelvarenZoomPanSettings
	{
		#region Data
		private string _address;
		private TelvarenVector2F _roiSize = TelvarenVector2F.Empty;
		private TelvarenVector2F _offset = TelvarenVector2F.Empty;
		private TelvarenZoomMode _zoomMode = TelvarenZoomMode.Fit;
		#endregion

		#region Construction and Destruction

		public TelvarenZoomPanSettings()
		{
		}

		/// <summary>
		/// Takes a snapshot of the service's values at construction; later changes to the service
		/// are not followed. settings must not be null.
		/// </summary>
		public TelvarenZoomPanSettings(string address, ITelvarenZoomPanSettingsService settings)
		{
			this.ROISize = settings.ROISize;
			this.Offset = settings.Offset;
			this.ZoomMode = settings.ZoomMode;
			this.Address = address;
		}

		/// <summary>
		/// Copies all four values from other, which must not be null.
		/// </summary>
		public TelvarenZoomPanSettings(TelvarenZoomPanSettings other)
		{
			this.ROISize = other.ROISize;
			this.Offset = other.Offset;
			this.ZoomMode = other.ZoomMode;
			this.Address = other.Address;
		}
		#endregion
		#region Properties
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

		#endregion
	}
}
