using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.OCVMax
{
	#region Public classes

	#region Parameters

	/// <summary>
	/// This class encapsulates properties used to tune the CogOCVMaxPattern object.
	/// </summary>
	[CogDocSummary("This class encapsulates properties used to tune the CogOCVMaxPattern object.")]
	[Serializable()]
	public class CogOCVMaxTuneParams : CogSerializableChangedEventBase
	{
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Flags may have changed.")]
		public const long SfFlags = (1L << 0);

		const long Sf0 = 1L;

		/// <summary>
		/// First bit free for derived classes; with SfFlags as 1 this is 2, so the next state flag
		/// a subclass defines starts at 2.
		/// </summary>
		protected const long SfNextSf = (SfFlags + 1);

		CogOCVMaxTuneConstants flags = default(CogOCVMaxTuneConstants);

		/// <summary>
		/// Initializes a new instance of the <see cref="CogOCVMaxTuneParams"/> class by copying properties from another CogOCVMaxTuneParams object.
		/// </summary>
		/// <param name="pOther">The CogOCVMaxTuneParams object to copy from.</param>
		public CogOCVMaxTuneParams(CogOCVMaxTuneParams pOther)
		{
			if (pOther == null)
				throw new ArgumentNullException("pOther");

			// Only the flags are copied; the new object starts with none of the source's event
			// subscribers.
			flags = pOther.flags;
		}

		#region Serializable pattern with backward compatibility

		/// <summary>
		/// Initializes a new instance of the <see cref="CogOCVMaxTuneParams"/> class from serialized data.
		/// </summary>
		/// <param name="info"/>
		/// <param name="ctxt"/>
		protected CogOCVMaxTuneParams(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt)
		{}

		/// <summary>
		/// Obtains serialization data for this object.
		/// </summary>
		/// <param name="info"/>
		/// <param name="ctxt"/>
		protected override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
		{
			// Flags is not added to the serialization data here, so whatever the base class stores
			// is all that round-trips.
			base.GetObjectData(info, ctxt);
		}
		#endregion

		[CogDocSummary("Which property or properties are modified during tuning.")]
		[CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
		[CogDocValue("This read/write property of type CogOCVMaxTuneConstants identifies every which property or properties may be modified during tuning. This is a bit-wise OR of the defined enumeration values.")]
		public CogOCVMaxTuneConstants Flags
		{
			get
			{
				return flags;
			}
			set
			{
				// Assigning the current value raises no Changed event, so repeated sets of the
				// same flags stay silent.
				if (value != flags)
				{
					flags = value;
					// Listeners test for SfFlags in the event arguments to learn that Flags may
					// have changed.
					OnChanged(SfFlags);
				}
			}
		}
	}

	#endregion

	#region Results

	/// <summary>
	/// This class encapsulates a portion of the results produced by running a CogOCVMaxTool. 
	/// Instances of this class are intended to be stored with <see cref="CogOCVMaxResult"/> 
	/// objects for aggregated results.
	/// </summary>
	[Serializable()]
	public class CogOCVMaxSharedResult : CogSerializableObjectBase
	{
		string selectedSpaceName_;

		/// <summary>
		/// Gets the path name of the coordinate space that tool was configured to operate on.
		/// </summary>
		public string SelectedSpaceName
		{
			get
			{
				return selectedSpaceName_;
			}
		}

		private CogOCVMaxSharedResult()
		{
		}

		/// <summary>
		/// For internal use only.  Creates a CogOCVMaxSharedResult with the specified selected space name.
		/// If the specified selected space name is null, this instance's selected space name will also
		/// be null.  The specified selected space string is copied to be referenced privately by the newly
		/// created instance.
		/// </summary>
		/// <param name="pFQSelectedSpaceName">The fully qualified path name of the coordinate space the tool
		/// was configured to operate on, or null.</param>
		internal CogOCVMaxSharedResult(string pFQSelectedSpaceName)
		{
			// A null name stays null rather than becoming an empty string, so callers must handle
			// null.
			selectedSpaceName_ = (pFQSelectedSpaceName != null) ? string.Copy(pFQSelectedSpaceName) : null;
		}

		/// <summary>
		/// For internal use only.  Creates a CogOCVMaxSharedResult from the fully qualified path name
		/// of the specified image's selected space.
		/// </summary>
		/// <param name="pImg">The CogImage8Grey from which the shared result will be constructed</param>
		internal CogOCVMaxSharedResult(CogImage8Grey pImg)
		{
			// Stays null when no image is given, matching the null case of the string constructor.
			selectedSpaceName_ = null;
			if (pImg != null)
			{
				// The selected space is read before the tree so that a name is kept even when the
				// image has no tree to resolve it against.
				string ss = pImg.SelectedSpaceName;
				CogCoordinateSpaceTree ct = pImg.CoordinateSpaceTree;
				selectedSpaceName_ = ss;
				// "#" is passed through unresolved; any other name is expanded to its fully
				// qualified path, which needs both a tree and a name.
				if (ct != null && ss != null && !string.Equals(ss, "#"))
					selectedSpaceName_ = ct.LookUpName(ss, CogSpaceTreePathnameConstants.Fully);
			}
		}

		#region Serialization

		/// <summary>
		/// Initializes a new instance of the <see cref="CogOCVMaxSharedResult"/> class from serialized data.
		/// </summary>
		/// <param name="info"/>
		/// <param name="ctxt"/>
		/// <remarks>
		/// This constructor is used by the .NET serialization interface to create a new instance
		/// initialized from serialized data.
		/// </remarks>
		protected CogOCVMaxSharedResult(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
			: base(info, ctxt)
		{
		}

		/// <summary>
		/// Creates a new CogOCVMaxSharedResult by copying the specified shared object.
		/// </summary>
		/// <param name="pOther">The object to copy.</param>
		/// <exception cref="System.ArgumentNullException">Thrown if pOther is null</exception>
		public CogOCVMaxSharedResult(CogOCVMaxSharedResult pOther)
		{
			if (pOther == null)
				throw new ArgumentNullException("pOther");
			// A null name in the source stays null in the copy.
			selectedSpaceName_ = (pOther.selectedSpaceName_ != null) ? string.Copy(pOther.selectedSpaceName_) : null;
		}

		#endregion
	}

	#endregion

	#endregion
}
