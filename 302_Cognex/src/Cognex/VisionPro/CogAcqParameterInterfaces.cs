/*
 * Declares the contracts an acquisition object can implement to expose camera and sensor settings:
 * contrast per channel, hardware-specific custom properties, high A/D gain, exposure time, and
 * displacement-sensor field calibration. There is no logic here. Each member is a signature
 * decorated with documentation attributes, either inline text or include paths into a merged XML
 * file. Each bool accessor is marshaled as a single byte. The field calibration members depend on
 * one another, so the order in which a caller sets them changes what the acquisition produces.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	/// <summary>
	/// Callers read how many channels exist from NumContrastChannels and then address each one
	/// through the indexed get and set methods. The signatures carry no bounds, so valid indices
	/// come only from that count and the implementer's rules.
	/// </summary>
	[CogDocSummaryAttribute("Interface for controlling contrast levels on multiple channels of an acquired image.")]
	[CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqContrastMultiChannel""]/CONTENT' />")]
	public interface ICogAcqContrastMultiChannel
	{
		/// <summary>
		/// Read-only, so the channel count is fixed by the implementer. It is the natural bound for
		/// the index passed to GetContrastMultiChannel and SetContrastMultiChannel.
		/// </summary>
		[CogDocSummaryAttribute("Returns the number of channels available to be set or read.")]
		[CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqContrastMultiChannel""]/function[@vbname=""NumContrastChannels""]/CONTENT' />")]
		[CogDocEventAttribute("Txmog", @"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqContrastMultiChannel""]/function[@vbname=""NumContrastChannels""]/EVENTS' />")]
		[CogDocExceptionAttribute("Txmog", @"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqContrastMultiChannel""]/function[@vbname=""NumContrastChannels""]/ERROR_HRESULTS' />")]
		[CogDocValueAttribute(@"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqContrastMultiChannel""]/function[@vbname=""NumContrastChannels""]/parameter[@retval=""1""]/CONTENT' />")]
		int NumContrastChannels
		{
			// Getter only: no member of this interface can change the count.
			get;
		}

		/// <summary>
		/// The same descriptor string ContrastMultiChannel sits on SetContrastMultiChannel, tying
		/// the two methods together as the read and write halves of one indexed setting. Keep the
		/// strings identical if either method is renamed.
		/// </summary>
		[CogDocSummaryAttribute("Access the contrast level of a particular channel. Contrast values are in the range 0-1 inclusive.")]
		[CogMethodDescriptorAttribute("ContrastMultiChannel")]
		[CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqContrastMultiChannel""]/function[@vbname=""ContrastMultiChannel""]/CONTENT' />")]
		[CogDocEventAttribute("Txmog", @"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqContrastMultiChannel""]/function[@vbname=""ContrastMultiChannel""]/EVENTS' />")]
		[CogDocExceptionAttribute("Txmog", @"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqContrastMultiChannel""]/function[@vbname=""ContrastMultiChannel""]/ERROR_HRESULTS' />")]
		[CogDocParamAttribute("index", @"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqContrastMultiChannel""]/function[@vbname=""ContrastMultiChannel""]/parameter[@name=""Index""]/CONTENT' />")]
		[CogDocReturnsAttribute(@"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqContrastMultiChannel""]/function[@vbname=""ContrastMultiChannel""]/parameter[@retval=""1""]/CONTENT' />")]
		double GetContrastMultiChannel(int index);

		/// <summary>
		/// Write half of the indexed contrast pair. It takes the same index as
		/// GetContrastMultiChannel plus the new level, on the 0 to 1 scale given in the summary.
		/// </summary>
		[CogDocSummaryAttribute("Access the contrast level of a particular channel. Contrast values are in the range 0-1 inclusive.")]
		[CogMethodDescriptorAttribute("ContrastMultiChannel")]
		[CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqContrastMultiChannel""]/function[@vbname=""ContrastMultiChannel""]/CONTENT' />")]
		[CogDocEventAttribute("Txmog", @"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqContrastMultiChannel""]/function[@vbname=""ContrastMultiChannel""]/EVENTS' />")]
		[CogDocExceptionAttribute("Txmog", @"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqContrastMultiChannel""]/function[@vbname=""ContrastMultiChannel""]/ERROR_HRESULTS' />")]
		[CogDocParamAttribute("index", @"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqContrastMultiChannel""]/function[@vbname=""ContrastMultiChannel""]/parameter[@name=""Index""]/CONTENT' />")]
		[CogDocParamAttribute("value", @"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqContrastMultiChannel""]/function[@vbname=""ContrastMultiChannel""]/parameter[@name=""value""]/CONTENT' />")]
		[CogDocReturnsAttribute(@"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqContrastMultiChannel""]/function[@vbname=""ContrastMultiChannel""]/parameter[@retval=""1""]/CONTENT' />")]
		void SetContrastMultiChannel(int index, double value);
	}

	/// <summary>
	/// Two views of one set of hardware-specific settings, a typed collection and a single string,
	/// both readable and writable. Callers can use whichever fits, but should not mix edits through
	/// both without reading back.
	/// </summary>
	[CogDocSummaryAttribute("Interface allowing configuration of hardware specific settings.")]
	public interface ICogAcqCustomProperties
	{
		/// <summary>
		/// The getter hands back a List, which callers can mutate. This contract does not say
		/// whether such edits take effect without assigning the list back through the setter, so
		/// assigning is the explicit path.
		/// </summary>
		[CogDocSummaryAttribute("Read or set custom properties as a collection.")]
		List<CogAcqCustomProperty> CustomProps
		{
			get;
			set;
		}

		/// <summary>
		/// The string layout is not defined by this interface. Build or parse it only according to
		/// the implementer's format.
		/// </summary>
		[CogDocSummaryAttribute("Read or set custom properties as a string.")]
		string CustomPropsAsString
		{
			get;
			set;
		}
	}

	/// <summary>
	/// A single on/off switch between normal and high A/D gain; no numeric gain value is exposed
	/// through this interface.
	/// </summary>
	[CogDocSummaryAttribute("Interface for controlling the gain on a digital camera.")]
	[CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqDigitalCameraGain""]/CONTENT' />")]
	public interface ICogAcqDigitalCameraGain
	{
		[CogDocSummaryAttribute("Reads or sets whether using high A/D gain.")]
		[CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqDigitalCameraGain""]/function[@vbname=""DigitalHighGainSelected""]/CONTENT' />")]
		[CogDocEventAttribute("Txmog", @"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqDigitalCameraGain""]/function[@vbname=""DigitalHighGainSelected""]/EVENTS' />")]
		[CogDocExceptionAttribute("Txmog", @"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqDigitalCameraGain""]/function[@vbname=""DigitalHighGainSelected""]/ERROR_HRESULTS' />")]
		[CogDocValueAttribute(@"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqDigitalCameraGain""]/function[@vbname=""DigitalHighGainSelected""]/parameter[@retval=""1""]/CONTENT' />")]
		bool DigitalHighGainSelected
		{
			// The U1 marshaling attribute passes the bool across interop as one byte, 0 or 1,
			// instead of the wider default Boolean representation.
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			// The param target applies the same one-byte layout to the setter's incoming value, so
			// writes match what the getter returns.
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}
	}

	/// <summary>
	/// Pairs a writable exposure time with a read-only lower bound. Both are in milliseconds per
	/// their summaries.
	/// </summary>
	[CogDocSummaryAttribute("Interface for controlling exposure time for an acquisition.")]
	[CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqExposure""]/CONTENT' />")]
	public interface ICogAcqExposure
	{
		/// <summary>
		/// Zero is a sentinel, not a literal duration: per the summary it asks for the smallest
		/// supported time, the same floor that MinExposure describes.
		/// </summary>
		[CogDocSummaryAttribute("Reads or sets the exposure time in milliseconds. The special value of zero indicates to use the smallest supported time.")]
		[CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqExposure""]/function[@vbname=""Exposure""]/CONTENT' />")]
		[CogDocEventAttribute("Txmog", @"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqExposure""]/function[@vbname=""Exposure""]/EVENTS' />")]
		[CogDocExceptionAttribute("Txmog", @"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqExposure""]/function[@vbname=""Exposure""]/ERROR_HRESULTS' />")]
		[CogDocValueAttribute(@"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqExposure""]/function[@vbname=""Exposure""]/parameter[@retval=""1""]/CONTENT' />")]
		double Exposure
		{
			get;
			set;
		}

		/// <summary>
		/// Read-only floor that callers can compare a requested Exposure against before setting it.
		/// </summary>
		[CogDocSummaryAttribute("Minimum exposure time in milliseconds.")]
		[CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqExposure""]/function[@vbname=""MinExposure""]/CONTENT' />")]
		[CogDocEventAttribute("Txmog", @"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqExposure""]/function[@vbname=""MinExposure""]/EVENTS' />")]
		[CogDocExceptionAttribute("Txmog", @"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqExposure""]/function[@vbname=""MinExposure""]/ERROR_HRESULTS' />")]
		[CogDocValueAttribute(@"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogAcqExposure""]/function[@vbname=""MinExposure""]/parameter[@retval=""1""]/CONTENT' />")]
		double MinExposure
		{
			get;
		}
	}

	/// <summary>
	/// The settings here interlock. UseFieldCalibration and RemoveSkewFromRangeImage decide whether
	/// the three scale properties apply, and UseDefaultScales overrides those scales. The file
	/// named by FieldCalibrationFile feeds FieldCalibrationFileSuccess,
	/// FieldCalibrationSensorCount, GetFieldCalibrationSensorId and AcqFifoSensorIndex.
	/// </summary>
	[CogDocSummaryAttribute("Interface for displacement sensor field calibration.")]
	public interface ICogAcqFieldCalibration
	{
		/// <summary>
		/// Turning this on with a missing or unreadable file does not fail at this point. Per the
		/// remarks, the error appears only at acquisition time, so check
		/// FieldCalibrationFileSuccess before acquiring.
		/// </summary>
		[CogDocSummaryAttribute("Enables or disables use of field calibration data when acquiring images.")]
		[CogDocRemarksAttribute(@"<para>When enabled and a valid field calibration file has been specified, data from the field calibration file is used when rendering the range image.  The field calibration is used to either remove skew from the rendered data, or adjust the coordinate spaces to account for the measured skew, depending on the <see cref=""P:Cognex.VisionPro.ICogAcqFieldCalibration.RemoveSkewFromRangeImage"" /> setting.</para><para>If disabled, field calibration is not used.</para><para>An acquisition error will occur if field calibration is enabled, but the field calibration file is not specified or cannot be read.</para>")]
		bool UseFieldCalibration
		{
			// One-byte marshaling, as for the other bool accessors in this file.
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		/// <summary>
		/// Setting this property is the step that reads the file, so set it before querying
		/// FieldCalibrationSensorCount, GetFieldCalibrationSensorId or AcqFifoSensorIndex, which
		/// all describe the file's contents. Per the remarks, a read failure throws but still
		/// stores the new path, so the old path is gone. Read FieldCalibrationFileSuccess
		/// afterwards instead of assuming the previous state survived.
		/// </summary>
		[CogDocSummaryAttribute("Gets or sets the path to the file containing the field calibration data.")]
		[CogDocValueAttribute("The path to the field calibration data file.")]
		[CogDocRemarksAttribute(@"<para>The default value is an empty string.</para><para>The file is read every time the setter is called, even if the file name is the same. The file is read even if the UseFieldCalibration is false.</para><para>Acquisition will fail if field calibration is enabled and either the file cannot be read, or the sensor is not found in the field calibration file.</para><para>If the file can not be read when the path is set, an exception is thrown, but the path will be set.</para>")]
		string FieldCalibrationFile
		{
			get;
			// Reassigning the same path reads the file again, per the remarks. This makes
			// assignment the way to pick up a file that changed on disk.
			set;
		}

		/// <summary>
		/// False covers both an unreadable file and no file at all. To tell "not configured" apart
		/// from "failed to read", check FieldCalibrationFile as well.
		/// </summary>
		[CogDocSummaryAttribute("Gets the status of the field calibration file")]
		[CogDocReturnsAttribute("True true if the field calibration file was successfully opened and read. False if there is a problem with the field calibration file, including the case where no file was specified.")]
		bool FieldCalibrationFileSuccess
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		/// <summary>
		/// Matters only while UseFieldCalibration is true. It also gates the three FieldCalibration
		/// scale properties, which are ignored when this is false.
		/// </summary>
		[CogDocSummaryAttribute("Enables or disables use of field calibration data to remove skew from range images.")]
		[CogDocRemarksAttribute(@"<para>This property specifies how the field calibration data is used during acquisition.</para><para>If true, the field calibration data is used to remove skew from the range image:<list type=""bullet""><item><description>The range image will be rendered in an orthogonal coordinate space, which is suitable for use with all vision tools</description></item><item><description>The size of the resulting range image is determined by the acquisition system, and will be large enough to contain all data acquired from the sensor.  Further, the size of the image will vary from system to system based on the amount of skew being removed.</description></item><item><description>This option is generally slower and produces larger range images.</description></item></list></para>If false:<para><list type=""bullet""><item><description>The range image will be rendered the same way as it would be without field calibration, in a non-orthogonal coordinate system.  Some vision tools may have difficulty handling the skew.</description></item><item><description>This option is faster and with cropping can produce significantly smaller images.</description></item></list></para>")]
		bool RemoveSkewFromRangeImage
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		/// <summary>
		/// Picks one of the CogFieldCalibrationSpaceConstants spaces. Together with
		/// FieldCalibrationSpace3DSensorIndex, it decides which sensor's version of that space the
		/// range image is rendered in.
		/// </summary>
		[CogDocSummaryAttribute("Gets or sets the space to render the range image pixels in.  The default value is Sensor3D.")]
		[CogDocValueAttribute("The space to render the range image pixels in.")]
		CogFieldCalibrationSpaceConstants FieldCalibrationSpace3D
		{
			get;
			set;
		}

		/// <summary>
		/// Valid values run from 0 to one less than FieldCalibrationSensorCount. For example, with
		/// a count of 3 the usable values are 0, 1 and 2, and 3 is rejected per the remarks.
		/// Loading a file with fewer sensors can therefore leave a previously valid index out of
		/// range.
		/// </summary>
		[CogDocSummaryAttribute("Gets or sets which sensor's coordinate space is used when generating the range image.  The default value is 0.")]
		[CogDocRemarksAttribute(@"<para>In a multi-sensor setting with image stitching, the FieldCalibrationSpace3DSensorIndex property specifies which sensor's coordinate space (as specified by the <see cref=""P:Cognex.VisionPro.ICogAcqFieldCalibration.FieldCalibrationSpace3D"" /> ) to use when generating the range image. </para><para>In a multi-sensor scenario without image stitching, each sensor should have its own separate field calibration file, so the first sensor in the list is also the only sensor in the file.</para><para>The <see cref=""M:Cognex.VisionPro.ICogAcqFieldCalibration.GetFieldCalibrationSensorId"" /> method can be used to query the corresponding label given to the sensor in the training application.</para><para>An error will be returned if index is greater than or equal to <see cref=""P:Cognex.VisionPro.ICogAcqFieldCalibration.FieldCalibrationSensorCount"" />.</para>")]
		[CogDocValueAttribute("The index of the sensor whose coordinate space is used when generating the range image.")]
		int FieldCalibrationSpace3DSensorIndex
		{
			get;
			set;
		}

		/// <summary>
		/// Bounds FieldCalibrationSpace3DSensorIndex. Its value comes from the file most recently
		/// read through FieldCalibrationFile.
		/// </summary>
		[CogDocSummaryAttribute("Gets the number of sensors in the field calibration file.")]
		int FieldCalibrationSensorCount
		{
			get;
		}

		/// <summary>
		/// Maps a sensor index to the label given at train time. It uses the same index space as
		/// FieldCalibrationSpace3DSensorIndex and AcqFifoSensorIndex, so a value from either can be
		/// passed here to see which sensor it names.
		/// </summary>
		[CogDocSummaryAttribute("Get the identifier provided by the user at train time for the corresponding sensor.")]
		string GetFieldCalibrationSensorId(int index);

		/// <summary>
		/// -1 is the not-found sentinel. Test for it before using the result as
		/// FieldCalibrationSpace3DSensorIndex or as an argument to GetFieldCalibrationSensorId.
		/// </summary>
		[CogDocSummaryAttribute("The index of this fifo's sensor in the field calibration file, or -1 if the sensor was not found.")]
		int AcqFifoSensorIndex
		{
			get;
		}

		/// <summary>
		/// Names are keyed by CogFieldCalibrationSpaceConstants value and kept apart from the 2D
		/// names handled by GetFieldCalibrationSpaceName2D, which have their own defaults. Per the
		/// remarks, these names are used only while field calibration is enabled; otherwise
		/// CalibratedSpaceName3D applies.
		/// </summary>
		[CogDocSummaryAttribute("Get the name of a 3D coordinate space.")]
		[CogDocReturnsAttribute("The name of the coordinate space.")]
		[CogDocRemarksAttribute(@"<para>Each space as defined by <see cref=""T:Cognex.VisionPro.CogFieldCalibrationSpaceConstants"" /> can have a name associated with it. The AcqFifo will internally keep track of the names. The default values are a text representation of the coordinate spaces (""Phys3D"", ""Sensor3D"", ""YLockedToMotion3D"")</para><para>If field calibration is disabled, <see cref=""P:Cognex.VisionPro.ICogAcqRangeImageparams.CalibratedSpaceName3D"" /> is used.</para>")]
		[CogDocParamAttribute("space", "The coordinate space to get the name of.")]
		string GetFieldCalibrationSpaceName3D(CogFieldCalibrationSpaceConstants space);

		/// <summary>
		/// Write half of the 3D name pair. A name set here is the one the getter tracks for the
		/// same space.
		/// </summary>
		[CogDocSummaryAttribute("Set the name of a 3D coordinate space.")]
		[CogDocRemarksAttribute(@"<para>Each space as defined by <see cref=""T:Cognex.VisionPro.CogFieldCalibrationSpaceConstants"" /> can have a name associated with it. The AcqFifo will internally keep track of the names. The default values are a text representation of the coordinate spaces (""Phys3D"", ""Sensor3D"", ""YLockedToMotion3D"")</para><para>If field calibration is disabled, <see cref=""P:Cognex.VisionPro.ICogAcqRangeImageparams.CalibratedSpaceName3D"" /> is used.</para>")]
		[CogDocParamAttribute("space", "The coordinate space which will have its name set.")]
		[CogDocParamAttribute("value", "The name to set for the coordinate space.")]
		void SetFieldCalibrationSpaceName3D(CogFieldCalibrationSpaceConstants space, string value);

		/// <summary>
		/// 2D counterpart of GetFieldCalibrationSpaceName3D, with the same enabled-only rule but
		/// falling back to CalibratedSpaceName2D.
		/// </summary>
		[CogDocSummaryAttribute("Get the name of a 2D coordinate space.")]
		[CogDocReturnsAttribute("The name of the coordinate space.")]
		[CogDocRemarksAttribute(@"<para>Each space as defined by <see cref=""T:Cognex.VisionPro.CogFieldCalibrationSpaceConstants"" /> can have a name associated with it. The AcqFifo will internally keep track of the names. The default values are a text representation of the coordinate spaces (""Phys2D"", ""Sensor2D"", ""YLockedToMotion2D"")</para><para>If field calibration is disabled, <see cref=""P:Cognex.VisionPro.ICogAcqRangeImageparams.CalibratedSpaceName2D"" /> is used.</para>")]
		[CogDocParamAttribute("space", "The coordinate space to get the name of.")]
		string GetFieldCalibrationSpaceName2D(CogFieldCalibrationSpaceConstants space);

		/// <summary>
		/// Write half of the 2D name pair. Renaming a 2D space here is separate from its 3D name.
		/// </summary>
		[CogDocSummaryAttribute("Set the name of a 2D coordinate space.")]
		[CogDocRemarksAttribute(@"<para>Each space as defined by <see cref=""T:Cognex.VisionPro.CogFieldCalibrationSpaceConstants"" /> can have a name associated with it. The AcqFifo will internally keep track of the names. The default values are a text representation of the coordinate spaces (""Phys2D"", ""Sensor2D"", ""YLockedToMotion2D"")</para><para>If field calibration is disabled, <see cref=""P:Cognex.VisionPro.ICogAcqRangeImageparams.CalibratedSpaceName2D"" /> is used.</para>")]
		[CogDocParamAttribute("space", "The coordinate space which will have its name set.")]
		[CogDocParamAttribute("value", "The name to set for the coordinate space.")]
		void SetFieldCalibrationSpaceName2D(CogFieldCalibrationSpaceConstants space, string value);

		/// <summary>
		/// Setting this true discards the current X, Y and Z scale values, so setting it back to
		/// false does not restore earlier custom values. To use custom scales, set this to false
		/// first, because scale assignments made while it is true are forced back to the defaults.
		/// </summary>
		[CogDocSummaryAttribute("Gets or sets whether default scaling values or user specified values are used for defining the pixel size of range images.  The default value is true.")]
		[CogDocRemarksAttribute(@"<para>When set to true, the values held by <see cref=""P:Cognex.VisionPro.ICogAcqFieldCalibration.FieldCalibrationXScale"" />, <see cref=""P:Cognex.VisionPro.ICogAcqFieldCalibration.FieldCalibrationYScale"" />, and <see cref=""P:Cognex.VisionPro.ICogAcqFieldCalibration.FieldCalibrationZScale"" /> are discarded and replaced with their default values.  If images from multiple sensors are to be stitched together, using the default scaling values is an easy way to guarantee that the range images will be acquired for best stitching performance.</para><para>When set to false, the scaling values can be set as desired.</para>")]
		bool UseDefaultScales
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		/// <summary>
		/// Takes effect only when UseFieldCalibration and RemoveSkewFromRangeImage are both true
		/// and UseDefaultScales is false. In any other combination the stored value is either
		/// ignored or replaced by the default.
		/// </summary>
		[CogDocSummaryAttribute("Gets or sets the range image pixel size in the X direction used when field calibration is in effect.")]
		[CogDocValueAttribute("The size of the range image pixel in the X direction.")]
		[CogDocRemarksAttribute(@"<para>This value is ignored if either <see cref=""P:Cognex.VisionPro.ICogAcqFieldCalibration.UseFieldCalibration"" /> or <see cref=""P:Cognex.VisionPro.ICogAcqFieldCalibration.RemoveSkewFromRangeImage"" /> are false.</para><para>The default value is the same as the default for <see cref=""P:Cognex.VisionPro.ICogAcqRangeImage.XScale"" />.  The value will be forced to the default if <see cref=""P:Cognex.VisionPro.ICogAcqFieldCalibration.UseDefaultScales"" /> is true </para>")]
		double FieldCalibrationXScale
		{
			get;
			set;
		}

		/// <summary>
		/// Its default equals the X scale so that pixels are square. Changing only one of the two
		/// gives non-square pixels in the range image.
		/// </summary>
		[CogDocSummaryAttribute("Gets or sets the range image pixel size in the Y direction used when field calibration is in effect.")]
		[CogDocValueAttribute("The size of the range image pixel in the Y direction.")]
		[CogDocRemarksAttribute(@"<para>This value is ignored if either <see cref=""P:Cognex.VisionPro.ICogAcqFieldCalibration.UseFieldCalibration"" /> or <see cref=""P:Cognex.VisionPro.ICogAcqFieldCalibration.RemoveSkewFromRangeImage"" /> are false.</para><para>The default value is the same as the default for <see cref=""P:Cognex.VisionPro.ICogAcqRangeImage.XScale"" />.  Note that the X and Y scales default to the same value to produce square pixels in the range image.  The value will be forced to the default if <see cref=""P:Cognex.VisionPro.ICogAcqFieldCalibration.UseDefaultScales"" /> is true </para>")]
		double FieldCalibrationYScale
		{
			get;
			set;
		}

		/// <summary>
		/// Unlike X and Y, this converts stored pixel values to millimetres rather than sizing a
		/// pixel in the plane. For example, at 0.01 mm per value, a pixel value of 250 stands for
		/// 2.5 mm. The same gating as the X and Y scales applies.
		/// </summary>
		[CogDocSummaryAttribute("Gets or sets the scaling from pixel values to mm used when field calibration is in effect.")]
		[CogDocValueAttribute("The number of mm per pixel value.")]
		[CogDocRemarksAttribute(@"<para>This value is ignored if either <see cref=""P:Cognex.VisionPro.ICogAcqFieldCalibration.UseFieldCalibration"" /> or <see cref=""P:Cognex.VisionPro.ICogAcqFieldCalibration.RemoveSkewFromRangeImage"" /> are false.</para><para>The default value is the same as the default for <see cref=""P:Cognex.VisionPro.ICogAcqRangeImage.ZScale"" />.  The value will be forced to the default if <see cref=""P:Cognex.VisionPro.ICogAcqFieldCalibration.UseDefaultScales"" /> is true </para>")]
		double FieldCalibrationZScale
		{
			get;
			set;
		}
	}
}
