#region Using directives

using System;
using System.Runtime.InteropServices;

#endregion // Using directives

namespace Cognex.VisionPro
#region ICogAcqRangeImage Interface
{
	#region ICogAcqRangeImage Interface Documentation
    /// <summary>Interface for specifying the image scaling for image acquisition.
	/// </summary>
	#endregion // ICogAcqRangeImage Interface Documentation
    public interface ICogAcqRangeImage
	{
		#region XScale
        /// <summary>Reads or sets the dimensions of image pixels in mm in the X direction. Used when generating range images. Defaults to the scaling of sensor pixels at the closest distance from the camera that can be measured. This ensures no information is lost in range images for objects close to the camera, but it increases the width of the range image.
		/// </summary>
		/// <value>The dimensions of image pixels in mm in the X direction.</value>
		/// <exception cref="System.ArgumentOutOfRangeException">If the supplied value is less than <see cref="XScaleMin"/> or greater than <see cref="XScaleMax"/>.</exception>
        /// <event cref="Changed">Fires when this property changes. The following state flag may be affected: SfXScale</event>
        double XScale
		{
			// Halving XScale roughly doubles the range image width for the same field of view,
			// because each output pixel then covers half as many mm.
			get;
			// The limits come from XScaleMin and XScaleMax on this same object, so read them here
			// rather than hard-coding a scale.
			set;
		}	
		#endregion // XScale

		#region XScaleMin
        /// <summary>Minimum X scale value allowed.
		/// </summary>
		/// <value>The minimum value can be applied to <see cref="XScale"/>.</value>
		double XScaleMin
		{
			get;
		}	
		#endregion // XScaleMin

		#region XScaleMax
        /// <summary>Maximum X scale value allowed.
		/// </summary>
		/// <value>The maximum value can be applied to <see cref="XScale"/>.</value>
		double XScaleMax
		{
			get;
		}	
		#endregion // XScaleMax

		#region FirstPixelLocation
        /// <summary>Reads or sets the offset of the output image relative to the center, in mm. Negative offsets are allowed. The default value corresponds to the leftmost location that can be seen at the furthest distance from the camera. Default value is negative, which indicates the left side of the center line.
		/// </summary>
		/// <value>Offset of the output image relative to the center, in mm.</value>
		/// <exception cref="System.ArgumentOutOfRangeException">If the supplied value is less than -<see cref="FirstPixelLocationRange"/> or greater than <see cref="FirstPixelLocationRange"/>.</exception>
		/// <event cref="Changed">Fires when this property changes. The following state flag may be affected: SfFirstPixelLocation</event>
		double FirstPixelLocation
		{
			// The default is negative, so code that assumes the offset is never below zero will
			// misplace an image that uses default settings.
			get;
			set;
		}	
		#endregion // FirstPixelLocation

		#region FirstPixelLocationRange
        /// <summary>Defines the range of offset of the output image relative to the center, in mm. The offset must reside within the range. -FirstPixelLocationRange <= FirstPixelLocation <= FirstPixelLocationRange.
		/// </summary>
		/// <value>The range of offset of the output image relative to the center, in mm.</value>
        double FirstPixelLocationRange
		{
			// Example: with a range of 50, offsets from -50.0 through 50.0 are accepted, and 50.1
			// or -50.1 throws.
			get;
		}	
		#endregion // FirstPixelLocationRange

		#region YScale
        /// <summary>Reads the dimensions of image pixels in mm in the Y direction. Unlike XScale and ZScale, the YScale setting is not used by the acq system. It is only used to set the Y component of the transform of the acquired image. The default is 1.0.
        /// </summary>
        /// <value>The dimensions of image pixels in mm in the Y direction.</value>
        /// <exception cref="System.ArgumentOutOfRangeException">If the supplied value is less than <see cref="YScaleMin"/> or greater than <see cref="YScaleMax"/>.</exception>
		double YScale
		{
			// No setter is declared, so callers of this interface can only read this value. It
			// feeds only the Y part of the image transform.
			get;
		}	

	    #endregion // YScale

		#region ZScale
        /// <summary>Reads or sets the scaling in mm of pixel values. Used when generating range images with a camera. When ZScale is positive, pixel values increase towards the camera. When ZScale is negative, pixel values increase away from the camera. Values near 0.0 will be rounded to 0.00001 or -0.00001. Default is 0.01 mm/pixel value. The default was picked to be a round number which also provides the full accuracy of the camera.
		/// </summary>
		/// <value>Defines a distance between an object of interest and the camera in mm of pixel values.</value>
		/// <exception cref="System.ArgumentOutOfRangeException">If the supplied value is less than <see cref="ZScaleMin"/> or greater than <see cref="ZScaleMax"/>.</exception>
		/// <event cref="Changed">Fires when this property changes. The following state flag may be affected: SfZScale</event>
		double ZScale
		{
			// Example: with ZOffset 2.0 and ZScale 0.01, a pixel value of 500 lies at 2.0 + 500 ×
			// 0.01 = 7.0 mm. With ZScale -0.01 the same pixel lies at 2.0 - 5.0 = -3.0 mm.
			get;
			// A zero or near-zero input is stored as 0.00001 or -0.00001, so reading it back can
			// differ from what was set. The sign of the input decides which of the two is stored.
			set;
		}	
		#endregion // ZScale

		#region ZScaleMin
        /// <summary>Minimum ZScale value allowed.
		/// </summary>
		/// <value>The minimum value can be applied to ZScale.</value>
        double ZScaleMin
		{
			get;
		}	
		#endregion // ZScaleMin

		#region ZScaleMax
        /// <summary>Maximum ZScale value allowed.
		/// </summary>
		/// <value>The maximum value can be applied to ZScale.</value>
        double ZScaleMax
		{
			get;
		}	
		#endregion // ZScaleMax

        #region ZOffset
        /// <summary>Reads or sets the distance, in mm, relative to the camera defined origin of the Z axis, which corresponds to a pixel value of 0. Used when generating range images. The default is 0.0.
        /// </summary>
        /// <value>Defines a distance, in mm, relative camera defined origin of the Z axis, which corresponds to a pixel value of 0.</value>
        /// <exception cref="System.ArgumentOutOfRangeException">If the supplied value is less than <see cref="ZOffsetMin"/> or greater than <see cref="ZOffsetMax"/>.</exception>
        /// <event cref="Changed">Fires when this property changes. The following state flag may be affected: SfZOffset</event>
        double ZOffset
        {
            get;
            // Changing ZOffset moves every pixel's height by the same amount, whatever the ZScale.
            set;
        }
        #endregion // ZOffset

        #region ZOffsetMin
        /// <summary>Minimum ZOffset value allowed.
        /// </summary>
        /// <value>The minimum value can be applied to ZOffset</value>
        double ZOffsetMin
        {
            get;
        }
        #endregion // ZOffsetMin

        #region ZOffsetMax
        /// <summary>Maximum ZOffset value allowed.
        /// </summary>
        /// <value>The maximum value can be applied to ZOffset.</value>
        double ZOffsetMax
        {
            get;
        }
        #endregion // ZOffsetMax

        #region ZContinuityThreshold
        /// <summary>Specifies a Z height difference in mm. Used when generating range images with a camera. The range image will not interpolate between sensed Z values which differ by more than the ZContinuityThreshold. Default is equal to the default ZDetectionHeight. The default was picked so that it would not affect generated range images.
        /// </summary>
        /// <value>Specifies a maximum Z difference for interpolating between sensed Z values.</value>
        /// <exception cref="System.ArgumentOutOfRangeException">If the supplied value is less than <see cref="ZContinuityThresholdMin"/> or greater than <see cref="ZContinuityThresholdMax"/>.</exception>
        /// <event cref="Changed">Fires when this property changes. The following state flag may be affected: SfZContinuityThreshold</event>
        double ZContinuityThreshold
        {
            // Example: with a threshold of 0.5 mm, neighbouring heights of 1.0 and 2.0 mm are not
            // interpolated, but 1.0 and 1.3 mm are.
            get;
            set;
        }
        #endregion // ZContinuityThreshold

        #region ZContinuityThresholdMin
        /// <summary>Minimum ZContinuityThreshold value allowed.
        /// </summary>
        /// <value>The minimum value can be applied to ZContinuityThreshold</value>
        double ZContinuityThresholdMin
        {
            get;
        }
        #endregion // ZContinuityThresholdMin

        #region ZContinuityThresholdMax
        /// <summary>Maximum ZContinuityThreshold value allowed.
        /// </summary>
        /// <value>The maximum value can be applied to ZContinuityThreshold.</value>
        double ZContinuityThresholdMax
        {
            get;
        }
        #endregion // ZContinuityThresholdMax

        #region ZContinuityThresholdEnable
        /// <summary>Whether or not to enable ZContinuityThreshold.
        /// </summary>
        /// <value>The default value is False.</value>
        /// <event cref="Changed">Fires when this property changes.</event>
        bool ZContinuityThresholdEnable
        {
            // U1 marshals the bool as a single byte across the interop boundary, and the setter
            // carries the same attribute so both directions agree. While this is false,
            // ZContinuityThreshold does not limit interpolation.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }
        #endregion // ZContinuityThresholdEnable

        #region AutoCorrectPixelRowOrder
        /// <summary>Whether or not to automatically set the row-order of the acquired image to match the actual appearance of the scene. If this value is set to false, then images acquired in the <see cref="CogProfileCameraDirectionConstants">LaserToLens</see> direction will have an inverted pixel row order (the image will appear mirrored top-to-bottom with respect to the actual appearance of the scene).
        /// </summary>
        /// <value>The default value is True.</value>
        /// <remarks>This currently only applies to the profile camera.</remarks>
        /// <event cref="Changed">Fires when this property changes.</event>
        bool AutoCorrectPixelRowOrder
        {
            // When this is false, only images acquired in the LaserToLens direction come out
            // flipped top-to-bottom.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }
        #endregion // AutoCorrectPixelRowOrder

        #region CalibratedSpaceName2D
        /// <summary>The name of the calibrated 2D coordinate space. This name will be added to the 2D <see cref="ICogImage.CoordinateSpaceTree"/> of the acquired range image.
		/// </summary>
		/// <value>The default value is: Sensor2D.</value>
        /// <remarks>This only applies when acquiring a <see cref="CogImage16Range"/>.</remarks>
		/// <event cref="Changed">Fires when this property changes.</event>
		string CalibratedSpaceName2D
		{
			// While SelectCalibratedSpace2D is true, changing this name also changes the acquired
			// image's SelectedSpaceName.
			get;
			set;
		}	
		#endregion // CalibratedSpaceName2D

		#region SelectCalibratedSpace2D
        /// <summary>Whether or not to use the calibrated 2D coordinate space of the range image as its 2D <see cref="ICogImage.SelectedSpaceName"/>. If this value is set to false the SelectedSpaceName will be "@". Otherwise it will be the name of the calibrated 2D space.
		/// </summary>
		/// <value>The default value is True.</value>
        /// <remarks>This only applies when acquiring a <see cref="CogImage16Range"/>.</remarks>
		/// <event cref="Changed">Fires when this property changes.</event>
		bool SelectCalibratedSpace2D
		{
			// When this is false, the selected space is "@", even though the calibrated space name
			// is still added to the tree.
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}
		#endregion // SelectCalibratedSpace2D

		#region CalibratedSpaceName3D
        /// <summary>The name of the calibrated 3D coordinate space. 
		/// </summary>
        /// <value>The default value is: Sensor3D.</value>
        /// <remarks>This only applies when acquiring a <see cref="CogImage16Range"/>.</remarks>
		/// <event cref="Changed">Fires when this property changes.</event>
        string CalibratedSpaceName3D
		{
			get;
			set;
		}
		#endregion // CalibratedSpaceName3D
	}
}
#endregion // ICogAcqRangeImage Interface
