namespace Cognex.Telvaren.Intellect.Internal
{
	////	Every method call that recovers an image which eventually originates from the
	////	user, contains a parameter of type image_type.  These pass-through calls
	////	eventually result in a call to get_image.  This function then fills in a struct
	////	of type image, draws the image and overlay graphics on top, and then generates a
	////	terminal image that is returned to the user.
	internal enum TelvarenIntellectImageFormat
	{
		/// <summary>
		/// Native keeps the image in the form the device sends.
		/// </summary>
		Native				= 0,
		/// <summary>
		/// Images are of type byte.
		/// </summary>
		Grayscale			= 1,
		/// <summary>
		/// Images are RGB565 that need to be converted to TelvarenPixelFormat565.
		/// </summary>
		RGB565				= 2,
	}
}
