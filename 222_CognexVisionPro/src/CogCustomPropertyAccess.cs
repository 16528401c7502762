/*
 * Routes feature calls for an acquisition FIFO's frame grabber to whichever GigE, GenTL or
 * imaging-device access it owns, and forwards the CustomProps members to the FIFO's
 * custom-properties parameters. Each call tries GigE first; GetAvailableFeatures and GetComment
 * then try the imaging device before GenTL, while the rest try GenTL before the imaging device.
 * With no access present, most calls throw a plain Exception, GetAvailableFeatures returns an
 * empty collection and GetFeatureType returns None.
 */
using System;
using System.Collections.Generic;

namespace Cognex.VisionPro
{
	internal class CogCustomPropertyAccess : ICustomPropertyAccess, ICogAcqCustomProperties
	{
		/// <summary>
		/// The parameterless constructor always throws, so every instance must be built from a
		/// FIFO.
		/// </summary>
		public CogCustomPropertyAccess()
		{
			throw new Exception("No default constructor for type: " + this.GetType().ToString());
		}

		/// <summary>
		/// A null FIFO leaves all four fields null, so IsSupported returns false and each dispatch
		/// method reaches its no-device branch.
		/// </summary>
		public CogCustomPropertyAccess(ICogAcqFifo acqFifo)
		{
			if (acqFifo == null)
				return;

			mCustomProperties = acqFifo.OwnedCustomPropertiesParams;
			// The null-conditional operator leaves each access null when the FIFO has no frame
			// grabber.
			mImgDAccess = acqFifo.FrameGrabber?.OwnedImagingDeviceAccess;
			mGigEAccess = acqFifo.FrameGrabber?.OwnedGigEAccess;
			mGenTLAccess = acqFifo.FrameGrabber?.OwnedGenTLAccess;
		}
		public void ExecuteCommand(string node)
		{
			// Only the first non-null access is used, even when more than one is present.
			if (mGigEAccess != null)
				mGigEAccess.ExecuteCommand(node);
			else if (mGenTLAccess != null)
				mGenTLAccess.ExecuteCommand(node);
			else if (mImgDAccess != null)
				mImgDAccess.ExecuteCommand(node);
			else
				throw new Exception();
		}

		public CogStringCollection GetAvailableFeatures(string category)
		{
			if (mGigEAccess != null)
				return mGigEAccess.GetAvailableFeatures(category);
			else if (mImgDAccess != null)
				return mImgDAccess.GetAvailableFeatures(category);
			else if (mGenTLAccess != null)
				return mGenTLAccess.GetAvailableFeatures(category);

			// With no device, an empty collection is returned instead of throwing.
			return new CogStringCollection();
		}

		public string GetComment(string feature)
		{
			if (mGigEAccess != null)
				return mGigEAccess.GetComment(feature);
			else if (mImgDAccess != null)
				return mImgDAccess.GetComment(feature);
			else if (mGenTLAccess != null)
				return mGenTLAccess.GetComment(feature);

			throw new Exception();

		}

		public string GetFeature(string node)
		{
			if (mGigEAccess != null)
				return mGigEAccess.GetFeature(node);
			else if (mGenTLAccess != null)
				return mGenTLAccess.GetFeature(node);
			else if (mImgDAccess != null)
				return mImgDAccess.GetFeature(node);
			else
				throw new Exception();
		}

		public CogCustomPropertyTypeConstants GetFeatureType(string feature)
		{
			if (mGigEAccess != null)
				return mGigEAccess.GetFeatureType(feature);
			else if (mGenTLAccess != null)
				return mGenTLAccess.GetFeatureType(feature);
			else if (mImgDAccess != null)
				return mImgDAccess.GetFeatureType(feature);

			// Returns None instead of throwing, unlike the other feature queries; note that
			// CogCustomProperty's querying constructor still calls IsReadable next, which throws
			// when no device is present.
			return CogCustomPropertyTypeConstants.None;
		}

		public CogStringCollection GetValidEnumValues(string feature)
		{
			if (mGigEAccess != null)
				return mGigEAccess.GetValidEnumValues(feature);
			else if (mGenTLAccess != null)
				return mGenTLAccess.GetValidEnumValues(feature);
			else if (mImgDAccess != null)
				return mImgDAccess.GetValidEnumValues(feature);

			throw new Exception();
		}

		public bool IsReadable(string feature)
		{
			if (mGigEAccess != null)
				return mGigEAccess.IsReadable(feature);
			else if (mGenTLAccess != null)
				return mGenTLAccess.IsReadable(feature);
			else if (mImgDAccess != null)
				return mImgDAccess.IsReadable(feature);
			else
				throw new Exception(); 

		}

		public bool IsReserved(string feature)
		{
			if (mGigEAccess != null)
				return mGigEAccess.IsReserved(feature);
			else if (mGenTLAccess != null)
				return mGenTLAccess.IsReserved(feature);
			else if (mImgDAccess != null)
				return mImgDAccess.IsReserved(feature);
			else
				throw new Exception();
		}

		public bool IsWritable(string feature)
		{
			// Maps this interface's IsWritable onto each device access's IsWriteable.
			if (mGigEAccess != null)
				return mGigEAccess.IsWriteable(feature);
			else if (mGenTLAccess != null)
				return mGenTLAccess.IsWriteable(feature);
			else if (mImgDAccess != null)
				return mImgDAccess.IsWriteable(feature);
			else
				throw new Exception();
		}

		public void SetFeature(string node, string value)
		{
			if (mGigEAccess != null)
				mGigEAccess.SetFeature(node, value);
			else if (mGenTLAccess != null)
				mGenTLAccess.SetFeature(node, value);
			else if (mImgDAccess != null)
				mImgDAccess.SetFeature(node, value);
			else
				throw new Exception();
		}

		public List<CogAcqCustomProperty> CustomProps
		{
			get
			{
				// Both CustomProps and CustomPropsAsString read and write through the FIFO's
				// custom-properties parameters rather than any state held here.
				return this.mCustomProperties.CustomProps;
			}
			set
			{
				this.mCustomProperties.CustomProps = value;
			}
		}

		public string CustomPropsAsString
		{
			get
			{
				return this.mCustomProperties.CustomPropsAsString;
			}
			set
			{
				this.mCustomProperties.CustomPropsAsString = value;
			}
		}

		ICogGigEAccess mGigEAccess;
		ICogImagingDeviceAccess mImgDAccess;
		ICogGenTLAccess mGenTLAccess;
		ICogAcqCustomProperties mCustomProperties;
		/// <summary>
		/// Checks only the custom-properties parameters, not whether any device access is
		/// available.
		/// </summary>
		public bool IsSupported()
		{
			return mCustomProperties != null;
		}
	}
}
