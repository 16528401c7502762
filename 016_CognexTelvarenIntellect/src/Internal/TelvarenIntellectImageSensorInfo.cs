using System;


namespace Cognex.Telvaren.Intellect.Internal
{
	////	Information about an image sensor attached to the Intellect.
	////	This information is populated by method set_image_sensor.
	internal struct TelvarenIntellectImageSensorInfo
	{
		/// <summary>
		/// Sizes are 16-bit signed values, so each dimension is at most 32767.
		/// </summary>
		public Int16	ID;
		public Int16	ImageSizeX;
		public Int16	ImageSizeY;
		public Int16	PixelSizeX;
		public Int16	PixelSizeY;
		public String 	Name;
	}
}
