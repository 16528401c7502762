using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.ID.Resources;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
namespace Cognex.VisionPro.ID
{
	/// <summary>Defines a searchable area within an image to look for the code.</summary>
	/// <remarks>
	///    <para>You can check the <see cref="P:Cognex.VisionPro.ID.CogIDQRCode.Enabled" />  property to determine whether this region consists of quick response (QR) code. You can set properties for the width, height, and corner points of the rectangular region to refine the area in which QRs are to be found. You can also declare multiple independent regions of interest, add each one to the collection that the tool provides, and they will semantically ""OR"" together when the tool operates.</para>
	///    <para>This class offers no uncertainty properties because QR codes are found completely, not in pieces.</para>
	///    <para>
	///       <b>Version Information</b>
	///       <br />Introduced in 5.2</para>
	/// </remarks>
	[Editor("Cognex.VisionPro.ID.Implementation.Internal.CogIDQRCodeEditV2, Cognex.VisionPro.ID.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	[Serializable]
	public class CogIDQRCode : CogSerializableChangedEventBase, IDisposable
	{
		/// <summary>
		/// Every change flag below is this bit shifted left by its own position, so each property
		/// owns exactly one bit. The flags can be ORed together and tested independently.
		/// </summary>
		private const long Sf0 = 1L;

		/// <summary>Identifies a modification to the Enabled property.</summary>
		/// <remarks>This flag identifies modifications to the <see cref="P:Cognex.VisionPro.ID.CogIDQRCode.Enabled" /> property. 
		///    <para>If code is enabled, the tool will attempt to locate and analyze it when the tool runs, and if Enabled is false, the tool will ignore the code even if it is within the boundaries of a region of interest.</para>
		///    <para>
		///       <b>Version Information</b>
		///       <br />Introduced in 5.2</para>
		/// </remarks>
		public const long SfEnabled = Sf0 << 0;

		/// <summary>Identifies a modification to the FlexibleGridSize property.</summary>
		/// <remarks>This flag identifies modifications to the <see cref="P:Cognex.VisionPro.ID.CogIDQRCode.FlexibleGridSize" /> property.
		///    <para>When set, the tool will allow an expanded grid size that is larger than the minimum grid for the version selected.</para>
		///    <para>
		///       <b>Version Information</b>
		///       <br />Introduced in 7.4</para>
		/// </remarks>
		public const long SfFlexibleGridSize = Sf0 << 1;

		/// <summary>Identifies a modification to the Model property.</summary>
		/// <remarks>This flag identifies modifications to the <see cref="P:Cognex.VisionPro.ID.CogIDQRCode.Model" /> property.
		///    <para>
		///       <b>Version Information</b>
		///       <br />Introduced in 7.4</para>
		/// </remarks>
		public const long SfModel = Sf0 << 2;

		/// <summary>Identifies a modification to the IgnorePolarity property.</summary>
		/// <remarks>This flag identifies modifications to the <see cref="P:Cognex.VisionPro.ID.CogIDQRCode.IgnorePolarity" /> property.
		///    <para>
		///       <b>Version Information</b>
		///       <br />Introduced in 7.4</para>
		/// </remarks>
		public const long SfIgnorePolarity = Sf0 << 3;

		/// <summary>Identifies a modification to the PerspectiveEnabled property.</summary>
		/// <remarks>This flag identifies modifications to the <see cref="P:Cognex.VisionPro.ID.CogIDQRCode.PerspectiveEnabled" /> property.
		///    <para>When searching for QR codes, the tool will attempt to find codes that are affected by perspective distortion.
		///    The tool will return a Quality value normalized to the diagonal length of the QR code.</para>
		///    <para>The tool will run faster if the PerspectiveEnabled property is set to False.</para>
		///    <para>
		///       <b>Version Information</b>
		///       <br />Introduced in 8.0</para>
		/// </remarks>
		public const long SfPerspectiveEnabled = Sf0 << 4;

		/// <summary>Identifies a modification to the MaxGridSize property.</summary>
		/// <remarks>This flag identifies modifications to the <see cref="P:Cognex.VisionPro.ID.CogIDQRCode.MaxGridSize" /> property.
		///    <para>This property is used to narrow the search.</para>
		///    <para>
		///       <b>Version Information</b>
		///       <br />Introduced in 8.4</para>
		/// </remarks>
		public const long SfMaxGridSize = Sf0 << 5;

		/// <summary>The next value available for subclasses to use for flags.</summary>
		/// <remarks>This variable is used by subclasses.
		///    <para>
		///       <b>Version Information</b>
		///       <br />Introduced in 5.2</para>
		/// </remarks>
		protected new const long SfNextSf = Sf0 << 6;

		/// <summary>
		/// Not serialized, so an instance rebuilt from a stream always starts out not disposed,
		/// even if the instance that was saved had been disposed.
		/// </summary>
		[NonSerialized]
		private bool mIsDisposed;

		private bool mEnabled;
		private bool mFlexibleGridSize;
		private bool mPerspectiveEnabled;
		private CogIDQRCodeModelConstants mModel;
		private bool mIgnorePolarity;
		/// <summary>
		/// The initializer matches the default constructor. The serialization constructor assigns
		/// no fields itself, so any field the base does not restore keeps its initializer: 49 here,
		/// false for the bools and the zero enum value for mModel.
		/// </summary>
		private int mMaxGridSize = 49;

		/// <summary>
		/// Used only by the serialization framework. Field restoration is left to the base class.
		/// </summary>
		private CogIDQRCode(SerializationInfo Info, StreamingContext Ctxt) :
			base(Info, Ctxt)
		{
		}

		/// <summary>Duplicates a CogIDQRCode instance.</summary>
		/// <remarks>This is a copy constructor that creates a new instance by duplicating an existing CogIDQRCode instance. 
		///    <para>Each of the properties is copied to the new result.</para>
		///    <para>
		///       <b>Version Information</b>
		///       <br />Introduced in 5.2</para>
		/// </remarks>
		/// <param name="Other">The IDQRCode object that contains the property values to copy to the new IDQRCode object.</param>
		public CogIDQRCode(CogIDQRCode Other)
		{
			// The cast to object forces a reference comparison, so any operator == defined for the
			// type is bypassed.
			if ((object)Other == null)
			{
				throw new ArgumentNullException("Other");
			}

			// Copying from a disposed instance is refused here. The copy reads the private fields
			// directly rather than the property getters, so without this check a disposed source
			// would be copied without any ObjectDisposedException.
			if (Other.mIsDisposed)
			{
				throw new ArgumentException("Other");
			}
			// The copy always starts live, whatever the disposal state of other instances.
			mIsDisposed = false;
			mEnabled = Other.mEnabled;
			mFlexibleGridSize = Other.mFlexibleGridSize;
			mPerspectiveEnabled = Other.mPerspectiveEnabled;
			mIgnorePolarity = Other.mIgnorePolarity;
			mModel = Other.mModel;
			// Values are copied straight from the source fields, so the setters' validation is not
			// repeated and no change events are raised while constructing the copy.
			mMaxGridSize = Other.mMaxGridSize;
		}

		/// <summary>Constructs a new instance of <see cref="T:Cognex.VisionPro.ID.CogIDQRCode" />.</summary>
		/// <remarks>Constructs a new instance of CogIDQRCode.
		///    <para>Default values for the constructor are as follows:
		///       <list type="table">
		///          <listheader>
		///             <term>PROPERTY</term><description>VALUE</description></listheader>
		///          <item>
		///             <term>
		///                <see cref="P:Cognex.VisionPro.ID.CogIDQRCode.Enabled" />
		///             </term>
		///             <description>False</description>
		///          </item>
		///          <item>
		///             <term>
		///                <see cref="P:Cognex.VisionPro.ID.CogIDQRCode.FlexibleGridSize" />
		///             </term>
		///             <description>False</description>
		///          </item>
		///          <item>
		///             <term>
		///                <see cref="P:Cognex.VisionPro.ID.CogIDQRCode.Model" />
		///             </term>
		///             <description>Model2 | Micro</description>
		///          </item>
		///          <item>
		///             <term>
		///                <see cref="P:Cognex.VisionPro.ID.CogIDQRCode.IgnorePolarity" />
		///             </term>
		///             <description>False</description>
		///          </item>
		///          <item>
		///             <term>MaxGridSize</term>
		///             <description>49</description>
		///          </item>
		///       </list>
		///    </para>
		///    <para>
		///       <b>Version Information</b>
		///       <br />Introduced in 5.2</para>
		/// </remarks>
		public CogIDQRCode()
		{
			mIsDisposed = false;
			mEnabled = false;
			mFlexibleGridSize = false;
			// PerspectiveEnabled defaults to true here, although the constructor's documentation
			// table leaves that property out.
			mPerspectiveEnabled = true;
			// This default is one of the combinations the Model setter accepts: it contains no
			// extra bits and is not zero.
			mModel = CogIDQRCodeModelConstants.Model2 | CogIDQRCodeModelConstants.Micro;
			mIgnorePolarity = false;
			mMaxGridSize = 49;
		}

		private void DisposeManaged()
		{
			ReleaseResources();
		}

		private void ReleaseResources()
		{
			// Disposal only sets this flag, which makes every property getter and setter throw
			// ObjectDisposedException. Calling Dispose again repeats the same assignment, so
			// disposing twice has no further effect.
			mIsDisposed = true;
		}

		/// <summary>Determines whether the tool looks for codes within this region.</summary>
		/// <remarks>This property gets and sets whether QR codes within the specified region of interest are to be considered as candidate codes to decoder and potentially analyzed and classified as valid. 
		///    <para>By default, a newly created QR code in this region is disabled. When the tool executes, it examines the enabled state of its member regions and the state of its relative move-with reference.</para>
		///    <para>The tool will search for enabled code entries only. You need to establish Enabled state of your regions based on both region design and relative state of the search region (typically the image itself).</para>
		///    <para>If this region probably contains no QR codes, set this property's value to False to prevent the tool from analyzing it. This can improve error detection by reducing the number of irrelevant codes that the tool reports, and it can also reduce execution time while the tool analyzes only those areas where codes can actually be present.</para>
		///    <para>When the tool runs, it examines the <b>Enabled</b> property all of its member regions of interest. Let the AND operator for region is enabled be <b>R</b>. Let <b>I</b> represent the Enabled property on the search region or move-with reference of the search region (typically the image), and other invalidation criteria like the region is offscreen. Then the tool uses <b>R</b> AND <b>I</b> as its logic. If R is false, the tool ignores the region of interest entirely, and if it is true, the tool will search for and analyze QR codes that are wholly contained within the region.</para>
		///    <para>
		///       <b>Version Information</b>
		///       <br />Introduced in 5.2</para>
		/// </remarks>
		[CogFilterThresholdAttribute(CogFilterThresholdConstants.Basic)]
		public bool Enabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("Enabled");
				}
				return mEnabled;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("Enabled");
				}
				// A change event is raised only for an actual change, so assigning the current
				// value is silent. The same pattern holds in every setter.
				if (value != mEnabled)
				{
					mEnabled = value;
					OnChanged(CogIDQRCode.SfEnabled);
				}
			}
		}
		/// <summary>Determines whether the tool finds codes that have been reflected to invert their polarity.</summary>
		/// <remarks>This property gets and sets whether the tool finds codes whose polarity has been reflected.
		///    <para>If this property is false, the tool ignores codes whose polarity has been inverted and will detect normal codes only.</para>
		///    <para>If this property is true, the tool will find codes with inverted polarity and will analyze them as if they were normal codes.</para>
		///    <para>This property should be set to True if you suspect that the mirrored version of a code might be present.</para>
		///    <para>
		///       <b>Version Information</b>
		///       <br />Introduced in 7.4</para>
		/// </remarks>
		[CogFilterThresholdAttribute(CogFilterThresholdConstants.Advanced)]
		public bool IgnorePolarity
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("IgnorePolarity");
				}
				return mIgnorePolarity;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("IgnorePolarity");
				}
				if (value != mIgnorePolarity)
				{
					mIgnorePolarity = value;
					OnChanged(CogIDQRCode.SfIgnorePolarity);
				}
			}
		}

		/// <summary>Determines whether the tool finds the QR codes according to the specified model.</summary>
		/// <remarks>This property describes the abilities of the decoding software. 
		///    <para>If the <see cref="P:Cognex.VisionPro.ID.CogIDQRCode.Model" /> value is set to Model1, then only original and Micro models will be decoded &amp; supported.</para>
		///    <para>If the <see cref="P:Cognex.VisionPro.ID.CogIDQRCode.Model" /> value is set to Model2, then only Model 2 and Micro models will be decoded &amp; supported.</para>
		///    <para>If the <see cref="P:Cognex.VisionPro.ID.CogIDQRCode.Model" /> value is Take both Model1 |Model2, then decoding mechanism tries to find Model 1 symbol as well as Model 2. Enum is declared with FlagsAttribute so it can be combination of codes.</para>
		///    <para>If the <see cref="P:Cognex.VisionPro.ID.CogIDQRCode.Model" /> value is Micro, then Decoder tries to find Micro symbols. Model should be Model 1 or Model 2 or combination to find micro symbols.</para>
		///    <para>
		///       <b>Version Information</b>
		///       <br />Introduced in 7.4</para>
		/// </remarks>
		[CogFilterThresholdAttribute(CogFilterThresholdConstants.Advanced)]
		public CogIDQRCodeModelConstants Model
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("Model");
				}
				return mModel;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("Model");
				}
				// The mask rejects any bit outside Model1, Model2 and Micro, and value == 0
				// rejects the empty combination, so at least one of the three flags is always set.
				// Micro alone passes this check; the setter does not require Model1 or Model2
				// alongside it.
				if ((value & ~(CogIDQRCodeModelConstants.Model1 | CogIDQRCodeModelConstants.Model2 | CogIDQRCodeModelConstants.Micro)) != 0 || value == 0)
				{
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), "Model"), "Model");
				}
				// An unchanged combination raises no SfModel notification, matching the other
				// setters.
				if (value != mModel)
				{
					mModel = value;
					OnChanged(CogIDQRCode.SfModel);
				}
			}
		}

		/// <summary>Indicates whether this decoder can support flexible grid size or not.</summary>
		/// <remarks>This property describes whether the decoding software is to allow the change in the symbol's expanded grid or not. 
		///    <para>When grid is expanded, it is possible that the newly grid added will be expanded to contain legal decoded data or expansion pattern. When grid is not expanded, and the actual grid is larger then the minimum grid required for that version only then tool throws an error message to user as "Grid expansion pattern does not match QR code model's expansion"</para>
		///    <para>If this property is set to False, the tool will not expand the grid of QR code.</para>
		///    <para>If this is set to True, the tool will expand the grid to the given legal grid in "Grid expansion pattern".</para>
		///    <para>
		///          <b>Version Information</b>
		///          <br />Introduced in 7.4</para></remarks>
		[CogFilterThresholdAttribute(CogFilterThresholdConstants.Advanced)]
		public bool FlexibleGridSize
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("FlexibleGridSize");
				}
				return mFlexibleGridSize;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("FlexibleGridSize");
				}
				if (value != mFlexibleGridSize)
				{
					mFlexibleGridSize = value;
					OnChanged(CogIDQRCode.SfFlexibleGridSize);
				}
			}
		}

		/// <summary>Determines the accuracy of quality results approximately.</summary>
		/// <remarks>This property is normalized according to diagonal length of QR code in Image space. 
		///    <para>When searching for QR codes, the tool will attempt to find codes that are affected by perspective distortion.</para>
		///    <para>The tool will return a Quality value normalized to the diagonal length of the QR code in image space.</para>
		///    <para>The tool will run faster if the PerspectiveEnabled property is set to False.</para>
		///    <para>
		///          <b>Version Information</b>
		///          <br />Introduced in 8.0</para></remarks>
		[CogFilterThresholdAttribute(CogFilterThresholdConstants.Advanced)]
		public bool PerspectiveEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("PerspectiveEnabled");
				}
				return mPerspectiveEnabled;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("PerspectiveEnabled");
				}
				if (value != mPerspectiveEnabled)
				{
					mPerspectiveEnabled = value;
					OnChanged(CogIDQRCode.SfPerspectiveEnabled);
				}
			}
		}

		/// <summary>Determines the largest data array to be decoded.</summary>
		/// <remarks>This property determines the largest grid size to be decoded. The tool runs faster if the MaxGridSize property is set to a smaller number.
		///    <para>
		///          <b>Version Information</b>
		///          <br />Introduced in 8.4</para></remarks>
		[CogFilterThresholdAttribute(CogFilterThresholdConstants.Advanced)]
		public int MaxGridSize
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("MaxGridSize");
				}
				return mMaxGridSize;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("MaxGridSize");
				}
				// Range check comes before the step check and the equal-value early return, so a
				// value outside 49..177 throws even when it could never match the stored value;
				// the localized length message is used for this case only.
				if (value < 49 || value > 177)
				{
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogIDResourceKeys), CogIDResourceKeys.RkLength), "MaxGridSize"), "MaxGridSize");
				}
				// Setting the current value returns here before the step loop runs, so no event is
				// raised. The stored value always passed the step check already, so skipping the
				// loop loses no validation.
				if (value == mMaxGridSize)
				{
					return;
				}
				bool isValidStep = false;
				// Accepted values are 49, 53, 57, ... 177, that is 49 + 4k for k from 0 to 32,
				// giving 33 sizes. The loop bound 181 is one step past 177 so that 177 itself is
				// tested. For example 101 = 49 + 4*13 passes, while 100 or 103 leaves isValidStep
				// false and throws.
				for (int i = 49; i < 181; i += 4)
				{
					if (i == value)
					{
						isValidStep = true;
						break;
					}
				}
				if (!isValidStep)
				{
					throw new ArgumentException("MaxGridSize must be an integer value between 49 and 177 with a step size of 4.", "MaxGridSize");
				}
				// The field is assigned only after both checks pass, so a rejected value leaves
				// the previous grid size and raises no change event.
				mMaxGridSize = value;
				OnChanged(CogIDQRCode.SfMaxGridSize);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both branches end in ReleaseResources, so the resulting state is the same whether
			// disposal is explicit or not.
			if (disposing)
			{
				DisposeManaged();
			}
			else
			{
				ReleaseResources();
			}
		}

		/// <summary>Releases the resources held by this instance.</summary>
		/// <remarks>Marks this instance of CogIDQRCode as disposed.
		///    <para>Use this method when you are finished using an instance of CogIDQRCode.</para>
		///    <para>After calling Dispose, accessing any property of this instance throws an <see cref="T:System.ObjectDisposedException" />.</para></remarks>
		public sealed override void Dispose()
		{
			Dispose(true);
			// Suppressing finalization is called after Dispose(true), so finalization is skipped
			// only once disposal has completed without an exception.
			GC.SuppressFinalize(this);
		}
	}
}
