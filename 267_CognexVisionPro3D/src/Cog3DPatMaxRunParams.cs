using System;
using System.Runtime.Serialization;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.ComponentModel;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro3D
{
// Begin non-ccg includes section.

// End non-ccg includes section.


/// <summary>
/// Encapsulates the tuning parameters necessary to run a <see cref="Cognex.VisionPro3D.Cog3DPatMaxTool"/>.
/// </summary>
/// <seealso cref="Cognex.VisionPro3D.Cog3DPatMaxTool" />
/// <seealso cref="Cog3DPatMaxZoneAngle" />
[Serializable()]
public partial class Cog3DPatMaxRunParams : CogSerializableChangedEventBase, IDisposable
{
// Begin non-ccg declarations section.
	[NonSerialized]
	private bool mIsDisposed;
	/// <summary>
	/// The native parameter block is not serialized as a field; GetObjectData writes it explicitly.
	/// </summary>
	[NonSerialized]
	private unsafe Telviren.PatMax3D.RunParams* mRunParamsTelviren;
	/// <summary>
	/// The three zone wrappers are not serialized and point back at this object; they have to be
	/// rebuilt whenever this object is recreated.
	/// </summary>
	[NonSerialized]
	private Cog3DPatMaxZoneAngle mZoneAngleFirst;
	[NonSerialized]
	private Cog3DPatMaxZoneAngle mZoneAngleSecond;
	[NonSerialized]
	private Cog3DPatMaxZoneAngle mZoneAngleThird;
	/// <summary>
	/// Timeout, the timeout switch, the save-trained-data switch and the start pose live in managed
	/// fields, not in the native block, so their setters do not need GC.KeepAlive.
	/// </summary>
	private double mTimeout;
	private bool mTimeoutEnabled;
	private bool mSaveTrainedVisionDataInResults;
	private Cog3DTransformRigid mStartPose;
// End non-ccg declarations section.

	/// <summary>
	/// <see cref="Cognex.VisionPro3D.Cog3DPatMaxRunParams" /> changed event flag.
	/// </summary>
	private new const long Sf0 = 1L;

	/// <summary>
	/// <see langword="this" /> <see cref="Cog3DPatMaxRunParams.AcceptThreshold" /> changed event flag.
	/// </summary>
	public const long SfAcceptThreshold = Sf0 << 0;

	/// <summary>
	/// <see langword="this" /> <see cref="Cog3DPatMaxRunParams.NumberToFind" /> changed event flag.
	/// </summary>
	public const long SfNumberToFind = Sf0 << 1;

	/// <summary>
	/// <see langword="this" /> <see cref="Cog3DPatMaxRunParams.ClutterMultiplier" /> changed event flag.
	/// </summary>
	public const long SfClutterMultiplier = Sf0 << 2;

	/// <summary>
	/// <see langword="this" /> <see cref="Cog3DPatMaxRunParams.Timeout" /> changed event flag.
	/// </summary>
	public const long SfTimeout = Sf0 << 3;

	/// <summary>
	/// <see langword="this" /> <see cref="Cog3DPatMaxRunParams.TimeoutEnabled" /> changed event flag.
	/// </summary>
	public const long SfTimeoutEnabled = Sf0 << 4;

	/// <summary>
	/// <see langword="this" /> <see cref="Cog3DPatMaxRunParams.ZoneAngleDecomposition" /> changed event flag.
	/// </summary>
	public const long SfZoneAngleDecomposition = Sf0 << 5;

	/// <summary>
	/// <see langword="this" /> <see cref="Cog3DPatMaxRunParams.PELVILIAOverlap" /> changed event flag.
	/// </summary>
	public const long SfPELVILIAOverlap = Sf0 << 6;

	/// <summary>
	/// <see langword="this" /> <see cref="Cog3DPatMaxRunParams.LocationConstraintMode" /> changed event flag.
	/// </summary>
	public const long SfLocationConstraintMode = Sf0 << 7;

	/// <summary>
	///  <see langword="this" /> <see cref="Cog3DPatMaxRunParams.SaveTrainedVisionDataInResults" /> changed event flag.
	/// </summary>
	public const long SfSaveTrainedVisionDataInResults = Sf0 << 8;

	/// <summary>
	/// <see langword="this" /> <see cref="Cog3DPatMaxRunParams.RunMode" /> changed event flag.
	/// </summary>
	public const long SfRunMode = Sf0 << 9;

	/// <summary>
	/// <see langword="this" /> <see cref="Cog3DPatMaxRunParams.ScoreMode" /> changed event flag.
	/// </summary>
	public const long SfScoreMode = Sf0 << 10;

	/// <summary>
	/// <see langword="this" /> <see cref="Cog3DPatMaxRunParams.StartPose" /> changed event flag.
	/// </summary>
	public const long SfStartPose = Sf0 << 11;

	/// <summary>
	/// Next change flag offset.
	/// </summary>
	protected new const long SfNextSf = Sf0 << 12;

// Begin ccg declarations section.
// End ccg declarations section.

	#region Creators
	

	#endregion


	#region Destructor


	#endregion


	#region IDispose Methods

	/// <summary>
	/// Releases all resources used by this <see cref="Cognex.VisionPro3D.Cog3DPatMaxRunParams" />.
	/// </summary>
	/// <remarks>
	/// <para>
	/// <see langword="this" /> method suppresses finalization of the underlying C++
	/// object that was allocated when the underlying C++ object was created. Failure
	/// to do so will cause a C++ memory leak as C++ objects are not generally released
	/// by the .NET garbage collector. If you choose not to call <see langword="this"/> method,
	/// the object may continue to exist after the .NET garbage collector has destroyed.
	/// </para>
	/// </remarks>
	public sealed override void Dispose()
	{
		// Runs the managed cleanup, then suppresses the finalizer, so native memory is released
		// only once.
		Dispose(true);
		System.GC.SuppressFinalize(this);
	}

	private void ReleaseManaged()
	{
		// Cleanup runs on both the dispose and finalizer paths and must not assume that managed
		// references are still valid.
		Cleanup();
	}

	/// <summary>
	/// Cleans up <see langword="this"/>.
	/// </summary>
	/// <remarks>
	/// <para>Normally, you do not need to call <see langword="this"/> method; the garbage collector calls it automatically.</para>
	/// </remarks>
	[HandleProcessCorruptedStateExceptions()]
	protected virtual void Dispose( [MarshalAs( UnmanagedType.U1 )] bool disposing )
	{
		// When disposing is false the call comes from the finalizer.
		if (disposing)
		{
			ReleaseManaged();
		}
		else
		{
			try
			{
				Cleanup();
			}
			finally
			{
			// Calling Finilize from some other place is not allowed in C#
			// It is not necessary since .NET will automatically call finalizers
			}
		}
	}

	/// <summary>
	/// This check guards every dereference of the native pointer; without it a call after dispose
	/// would read freed memory.
	/// </summary>
	private void ThrowIfDisposed( string methodName )
	{
		if (mIsDisposed)
			throw new System.ObjectDisposedException("Cog3DPatMaxRunParams", methodName);
	}

	#endregion
	

	#region Private Methods

	/// <summary>
	/// Sets fields of <paramref name="info"/> with the field values from <see langword="this" /> <see cref="Cog3DPatMaxRunParams"/> for serialization.
	/// </summary>
	/// <param name="info">
	/// A <see cref="SerializationInfo" /> with all the information require to serialize the fields of <see langword="this" /> <see cref="Cog3DPatMaxRunParams"/>.
	/// </param>
	/// <param name="ctxt">
	/// A <see cref="StreamingContext" /> with the contextual information about the source or destination of the serialization.
	/// </param>
	protected override unsafe void GetObjectData(SerializationInfo info, StreamingContext ctxt)
	{
		ThrowIfDisposed("GetObjectData");

		base.GetObjectData(info, ctxt);
		// The native parameters are written by the helper; the managed-only fields go through the
		// base serialization.
		SerializationHelper.SetValue("RunParamsTelviren", mRunParamsTelviren, info, ctxt);

		// IL will call Dispose directly followed by
		// BinaryFormatter.Serialize if it attempts to serialize
		// an instance in a deferred way. This may result in a crash
		// since Dispose has freed the C++ resources. Adding GC.KeepAlive()
		// to prevent IL from preemptively calling Dispose.
		GC.KeepAlive(this);
	}

	#endregion


	#region Properties

	/// <summary>
	/// Gets or sets the accept threshold for calibrated <see cref="Cog3DPointCloudImage" />.
	/// </summary>
	/// <value>
	/// Returns the accept threshold for calibrated <see cref="Cog3DPointCloudImage" />.
	/// The range depends on the value of <see cref="ScoreMode" />.
	/// </value>
	/// <remarks>
	/// The tool will not run successfully if there are no results with score equal or higher than
	/// <see cref="AcceptThreshold" />.
	/// </remarks>
	/// <exception cref="ArgumentOutOfRangeException">The value is negative or larger than 1.0.</exception>
	[CogFilterThreshold( CogFilterThresholdConstants.Low )]
	public unsafe double AcceptThreshold
	{
		get
		{
			ThrowIfDisposed("AcceptThreshold");

			// ~CCG~<GetExp value="mRunParamsTelviren/AcceptThreshold" type="Double" lang="$LANG"/>~CCG~//
			double ret = mRunParamsTelviren->AcceptThreshold; 
			// ~CCG~<GetExp end="true" type="Double" lang="$LANG"/>~CCG~//


			// IL will call Dispose directly followed by
			// BinaryFormatter.Serialize if it attempts to serialize
			// an instance in a deferred way. This may result in a crash
			// since Dispose has freed the C++ resources. Adding GC.KeepAlive()
			// to prevent IL from preemptively calling Dispose.
			GC.KeepAlive(this);

			return ret;
		}
		
		set
		{
			ThrowIfDisposed("AcceptThreshold");

			// The check covers only 0 to 1 even though the documented range depends on the score
			// mode; out-of-range values are rejected before the native block is touched.
			if (value < 0.0 || value > 1.0)
			{
				throw new ArgumentOutOfRangeException( "AcceptThreshold", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3, "value", 0.0, 1.0));
			}

			// ~CCG~<SetVal Type="Double">~CCG~//
			if (value != mRunParamsTelviren->AcceptThreshold) 
			{
				
				// ~CCG~<SetExp exp="mRunParamsTelviren->AcceptThreshold = value" lang="$LANG"/>~CCG~//
				mRunParamsTelviren->AcceptThreshold = value; 
				// ~CCG~<SetExp end="true" lang="$LANG"/>~CCG~//

				// IL will call Dispose directly followed by
				// BinaryFormatter.Serialize if it attempts to serialize
				// an instance in a deferred way. This may result in a crash
				// since Dispose has freed the C++ resources. Adding GC.KeepAlive()
				// to prevent IL from preemptively calling Dispose.
				GC.KeepAlive(this);
			
				// The change event is raised only when the stored value actually changes, so
				// setting the same value again raises nothing.
				OnChanged(SfAcceptThreshold);
			}
			// ~CCG~</TrySetVal>~CCG~//
		}
	}

	/// <summary>
	/// Gets or sets the number of results to find.
	/// </summary>
	/// <value>
	/// Returns the number of results to find.
	/// </value>
	/// <remarks>
	/// <para>In general, the search will be faster for smaller values of <see langword="this" /> <see cref="NumberToFind" />
	/// but the probability of finding all the occurrences of the pattern decreases.
	/// </para>
	/// </remarks>
	/// <exception cref="ArgumentOutOfRangeException">The value is less than 1.</exception>
	[CogFilterThreshold( CogFilterThresholdConstants.Low )]
	public unsafe int NumberToFind
	{
		get
		{
			ThrowIfDisposed("NumberToFind");

			// ~CCG~<GetExp value="mRunParamsTelviren/NumberToFind" type="Int32" lang="$LANG"/>~CCG~//
			int ret = mRunParamsTelviren->NumberToFind; 
			// ~CCG~<GetExp end="true" type="Int32" lang="$LANG"/>~CCG~//


			// IL will call Dispose directly followed by
			// BinaryFormatter.Serialize if it attempts to serialize
			// an instance in a deferred way. This may result in a crash
			// since Dispose has freed the C++ resources. Adding GC.KeepAlive()
			// to prevent IL from preemptively calling Dispose.
			GC.KeepAlive(this);

			return ret;
		}
		
		set
		{
			ThrowIfDisposed("NumberToFind");
			// At least one match must be asked for; 0 and negative values throw.
			if (value < 1)
			{
				throw new ArgumentOutOfRangeException( "NumberToFind", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2, "value", 1));
			}

			// ~CCG~<SetVal Type="Int32">~CCG~//
			if (value != mRunParamsTelviren->NumberToFind) 
			{
				
				// ~CCG~<SetExp exp="mRunParamsTelviren->NumberToFind = value" lang="$LANG"/>~CCG~//
				mRunParamsTelviren->NumberToFind = value; 
				// ~CCG~<SetExp end="true" lang="$LANG"/>~CCG~//

				// IL will call Dispose directly followed by
				// BinaryFormatter.Serialize if it attempts to serialize
				// an instance in a deferred way. This may result in a crash
				// since Dispose has freed the C++ resources. Adding GC.KeepAlive()
				// to prevent IL from preemptively calling Dispose.
				GC.KeepAlive(this);
			
				OnChanged(SfNumberToFind);
			}
			// ~CCG~</TrySetVal>~CCG~//
		}
	}

	/// <summary>
	/// Gets or sets the relative amount of penalty to assign to image 
	/// features that do not match the geometry within the pattern.
	/// </summary>
	/// <value>
	/// Returns the relative amount of penalty to assign to image 
	/// features that do not match the geometry within the pattern.
	/// </value>
	/// <remarks>
	/// <para>
	/// A clutterMultiplier value of 0.0 is interpreted that a single
	/// clutter point in the image is sufficient to cause match failure. 
	/// The threshold set in the <see cref="AcceptThreshold" /> property
	/// of <see langword="this" /> object will not be used for determining whether a match will be 
	/// accepted or not.
	/// </para>
	/// <para>
	/// A clutterMultiplier value of 1.0 gives an equal penalty to a missing
	/// image point and an extra image point. E.g. if there are 10 pattern points
	/// in the model, and a matching candidate location in the image has only 9 points,
	/// the score would be 9 / 10 (or 90%). If there are 11 image points in a candidate
	/// matching location and there are no missing image points, the score would be 
	/// 10 / 11.
	/// </para>
	/// <para>
	/// A clutterMultiplier value of greater than 1.0 provides greater penalty to extra
	/// image features. So in the examples above, in the case of a missing image point
	/// the score would still be 9/10, but in the case of an extra image point, the score
	/// would be (10 - clutterMultiplier) / 10
	/// </para>
	/// <para>
	/// As the clutterMultiplier value increases, the correlation
	/// between the geometry pattern and the search image becomes more and more important; if the 
	/// clutterMultiplier is set too high random clutter points in the image may cause a good match
	/// instance to be rejected. Note that setting clutterMultiplier to 1.0 disables clutter rejection.
	/// </para>
	/// </remarks>
	/// <exception cref="ArgumentOutOfRangeException">The value is negative.</exception>
	[CogFilterThreshold( CogFilterThresholdConstants.Medium )]
	public unsafe double ClutterMultiplier
	{
		get
		{
			ThrowIfDisposed("ClutterMultiplier");

			// ~CCG~<GetExp value="mRunParamsTelviren/ClutterMultiplier" type="Double" lang="$LANG"/>~CCG~//
			double ret = mRunParamsTelviren->ClutterMultiplier; 
			// ~CCG~<GetExp end="true" type="Double" lang="$LANG"/>~CCG~//


			// IL will call Dispose directly followed by
			// BinaryFormatter.Serialize if it attempts to serialize
			// an instance in a deferred way. This may result in a crash
			// since Dispose has freed the C++ resources. Adding GC.KeepAlive()
			// to prevent IL from preemptively calling Dispose.
			GC.KeepAlive(this);

			return ret;
		}
		
		set
		{
			ThrowIfDisposed("ClutterMultiplier");

			// Zero is accepted even though the message key is "greater than"; only negative values
			// throw.
			if (value < 0.0)
			{
				throw new ArgumentOutOfRangeException( "ClutterMultiplier", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGT_2, "value", 0));
			}

			// ~CCG~<SetVal Type="Double">~CCG~//
			if (value != mRunParamsTelviren->ClutterMultiplier) 
			{
				
				// ~CCG~<SetExp exp="mRunParamsTelviren->ClutterMultiplier = value" lang="$LANG"/>~CCG~//
				mRunParamsTelviren->ClutterMultiplier = value; 
				// ~CCG~<SetExp end="true" lang="$LANG"/>~CCG~//

				// IL will call Dispose directly followed by
				// BinaryFormatter.Serialize if it attempts to serialize
				// an instance in a deferred way. This may result in a crash
				// since Dispose has freed the C++ resources. Adding GC.KeepAlive()
				// to prevent IL from preemptively calling Dispose.
				GC.KeepAlive(this);
			
				// The event is raised after the native write, so handlers read the new value.
				OnChanged(SfClutterMultiplier);
			}
			// ~CCG~</TrySetVal>~CCG~//
		}
	}

	/// <summary>
	/// Gets or sets the specified maximum time (in seconds) to search for pattern instances in the input image.
	/// </summary>
	/// <value>
	/// Returns the specified maximum time (in seconds) to search for pattern instances in the input image.
	/// </value>
	/// <remarks>
	/// <see langword="this" /> <see cref="Timeout" /> time is taken into account if and only if <see cref="TimeoutEnabled" /> is <see langword="true" /> (Visual Basic only)
	/// or <see langword="true" /> (C#, C++).
	/// </remarks>
	/// <exception cref="ArgumentOutOfRangeException">The value is negative.</exception>
	[CogFilterThreshold( CogFilterThresholdConstants.Low )]
	public double Timeout
	{
		get
		{
			ThrowIfDisposed("Timeout");

			// ~CCG~<GetExp value="mTimeout" type="Double" lang="$LANG"/>~CCG~//
			return mTimeout; 
			// ~CCG~<GetExp end="true" type="Double" lang="$LANG"/>~CCG~//
		}
		
		set
		{
			ThrowIfDisposed("Timeout");

			// Check Value Validation
			if (value < 0.0)
			{
				// Zero passes the check; the value is kept even while TimeoutEnabled is false.
				throw new ArgumentOutOfRangeException( "Timeout", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGT_2, "value", 0));
			}

			// Timeout is a managed field, so there is no native write and no KeepAlive on this
			// path.
			if (value != mTimeout)
			{

				// ~CCG~<SetExp exp="mTimeout = value" lang="$LANG"/>~CCG~//
				mTimeout = value; 
				// ~CCG~<SetExp end="true" lang="$LANG"/>~CCG~//

				OnChanged(SfTimeout);

			}
		}
	}

	/// <summary>
	/// Gets or sets whether to limit the search time (to save time if there no pattern instances in search image). 
	/// </summary>
	/// <value>
	/// Returns whether to limit the search time (to save time if there no pattern instances in search image).
	/// </value>
	/// <remarks>
	/// If <see langword="this" /> <see cref="TimeoutEnabled" /> is <see langword="true" /> (Visual Basic only) or <see langword="true" /> (C#, C++) 
	/// the search time should not exceed <see cref="Timeout" />.
	/// When too many pattern instances are found the search may last longer than <see cref="Timeout" />.
	/// However, <see langword="this" /> does not happen frequently (because of the heuristics used by 
	/// the tool to skip impossible search poses. 
	/// </remarks>
	[CogFilterThreshold( CogFilterThresholdConstants.Medium )]
	public bool TimeoutEnabled
	{
		[return:MarshalAs(UnmanagedType.U1)]
		get
		{
			ThrowIfDisposed("TimeoutEnabled");

			// ~CCG~<GetExp value="mTimeoutEnabled" type="Boolean" lang="$LANG"/>~CCG~//
			return mTimeoutEnabled; 
			// ~CCG~<GetExp end="true" type="Boolean" lang="$LANG"/>~CCG~//
		}
		
		[param:MarshalAs(UnmanagedType.U1)]
		set
		{
			ThrowIfDisposed("TimeoutEnabled");

			// ~CCG~<TrySetVal Type="Boolean">~CCG~//
			if (value != mTimeoutEnabled)
			{

				// ~CCG~<SetExp exp="mTimeoutEnabled = value" lang="$LANG"/>~CCG~//
				mTimeoutEnabled = value; 
				// ~CCG~<SetExp end="true" lang="$LANG"/>~CCG~//

				OnChanged(SfTimeoutEnabled);

			}
			// ~CCG~</TrySetVal>~CCG~//
		}
	}

	/// <summary>
	/// Gets or sets whether the trained vision data should be saved within <see cref="Cog3DPatMaxResults" />.
	/// </summary>
	/// <value>
	/// Returns whether the trained vision data should be saved within <see cref="Cog3DPatMaxResults" />.
	/// </value>
	/// <remarks>
	/// If this setting is <see langword="true" />, <see cref="Cog3DPatMaxTool.Train" /> must be called
	/// before <see cref="Cog3DPatMaxTool.Run" />.
	/// </remarks>
	[CogFilterThreshold( CogFilterThresholdConstants.Medium )]
	public bool SaveTrainedVisionDataInResults
	{
		[return:MarshalAs(UnmanagedType.U1)]
		get
		{
			ThrowIfDisposed("SaveTrainedVisionDataInResults");

			// ~CCG~<GetExp value="mSaveTrainedVisionDataInResults" type="Boolean" lang="$LANG"/>~CCG~//
			return mSaveTrainedVisionDataInResults; 
			// ~CCG~<GetExp end="true" type="Boolean" lang="$LANG"/>~CCG~//
		}
		
		[param:MarshalAs(UnmanagedType.U1)]
		set
		{
			// The method name passed here is misspelled and shows up in the
			// ObjectDisposedException message.
			ThrowIfDisposed("SaveTrainedVisionDataInReslts");

			// ~CCG~<TrySetVal Type="Boolean">~CCG~//
			if (value != mSaveTrainedVisionDataInResults)
			{

				// ~CCG~<SetExp exp="mSaveTrainedVisionDataInResults = value" lang="$LANG"/>~CCG~//
				mSaveTrainedVisionDataInResults = value; 
				// ~CCG~<SetExp end="true" lang="$LANG"/>~CCG~//

				OnChanged(SfSaveTrainedVisionDataInResults);

			}
			// ~CCG~</TrySetVal>~CCG~//
		}
	}

	/// <summary>
	/// Gets or sets the zone angle decomposition/parameterization.
	/// </summary>
	/// <value>
	/// Returns the zone angle decomposition/parameterization.
	/// </value>
	/// <remarks>
	/// Zone angle decomposition describes how a rotation is decomposed into angle components.
	/// <see cref="Cog3DPatMaxZoneAngleDecompositionConstants.EulerPELVILIA" /> (default) uses the parameterization
	/// of angles RotateX, RotateY and RotateZ.
	/// <see cref="Cog3DPatMaxZoneAngleDecompositionConstants.EulerZYZMovingAxes" /> uses angles RotateZ, RotateY' 
	/// and RotateZ"(the "primed" and "double primed" angles mean that the rotation is 
	/// done around the new axes that had been changed by the initial rotation), which correspond to original
	/// Z, X and Z respectively.
	/// </remarks>
	/// <exception cref="ArgumentOutOfRangeException">The value does not belong to <see cref="Cog3DPatMaxZoneAngleDecompositionConstants" /> enumeration.</exception>
	[CogFilterThreshold( CogFilterThresholdConstants.Medium )]
	public unsafe Cog3DPatMaxZoneAngleDecompositionConstants ZoneAngleDecomposition
	{
		get
		{
			ThrowIfDisposed("ZoneAngleDecomposition");

			// ~CCG~<GetExp value="mRunParamsTelviren/rpPatDecompDes${.}val" type="Cog3DPatMaxZoneAngleDecompositionConstants" lang="$LANG"/>~CCG~//
			Telviren.Math.AngleDecomp halIDForConstant = ( Telviren.Math.AngleDecomp )
				( mRunParamsTelviren->rpPatDecompDes.val );
			 
			// ~CCG~<GetExp end="true" type="Cog3DPatMaxZoneAngleDecompositionConstants" lang="$LANG"/>~CCG~//


			// IL will call Dispose directly followed by
			// BinaryFormatter.Serialize if it attempts to serialize
			// an instance in a deferred way. This may result in a crash
			// since Dispose has freed the C++ resources. Adding GC.KeepAlive()
			// to prevent IL from preemptively calling Dispose.
			GC.KeepAlive(this);

			// A native value outside the two mapped decompositions is reported as an internal
			// error rather than passed on to the caller.
			switch(halIDForConstant)
			{
				case Telviren.Math.AngleDecomp.AngleDecomp_EulerPELVILIA: // ~CCG~//
					return Cog3DPatMaxZoneAngleDecompositionConstants.EulerPELVILIA;
				case Telviren.Math.AngleDecomp.AngleDecomp_EulerZYZ_MovingAxes: // ~CCG~//
					return Cog3DPatMaxZoneAngleDecompositionConstants.EulerZYZMovingAxes;
				default:
					throw new CogInternalErrorException(CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1, "ZoneAngleDecomposition"));
			}
		}
		
		set
		{
			ThrowIfDisposed("ZoneAngleDecomposition");

			Telviren.Math.AngleDecomp halIDForConstantValue;
			
			// The public enum is translated to the native decomposition before comparing, so
			// unknown values throw before anything is written.
			switch(value)
			{
				case Cog3DPatMaxZoneAngleDecompositionConstants.EulerPELVILIA:
					halIDForConstantValue = Telviren.Math.AngleDecomp.AngleDecomp_EulerPELVILIA; // ~CCG~//
					break;
				case Cog3DPatMaxZoneAngleDecompositionConstants.EulerZYZMovingAxes:
					halIDForConstantValue = Telviren.Math.AngleDecomp.AngleDecomp_EulerZYZ_MovingAxes; // ~CCG~//
					break;
				default:
					throw new ArgumentOutOfRangeException( "ZoneAngleDecomposition", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1, "value"));
			}

			// ~CCG~<TrySetVal Type="Cog3DPatMaxZoneAngleDecompositionConstants">~CCG~//
			if (Convert.ToInt32(halIDForConstantValue) != (mRunParamsTelviren->rpPatDecompDes.val)) 
			{
				
				// ~CCG~<SetExp exp="mRunParamsTelviren->rpPatDecompDes.val = halIDForConstantValue" lang="$LANG"/>~CCG~//
				mRunParamsTelviren->rpPatDecompDes.val = Convert.ToInt32(halIDForConstantValue); 
				// ~CCG~<SetExp end="true" lang="$LANG"/>~CCG~//

				// IL will call Dispose directly followed by
				// BinaryFormatter.Serialize if it attempts to serialize
				// an instance in a deferred way. This may result in a crash
				// since Dispose has freed the C++ resources. Adding GC.KeepAlive()
				// to prevent IL from preemptively calling Dispose.
				GC.KeepAlive(this);
			
				OnChanged(SfZoneAngleDecomposition);
			}
			// ~CCG~</TrySetVal>~CCG~//
		}
	}

	/// <summary>
	/// Gets the first zone/angle <see langword="this" /> <see cref="Cog3DPatMaxZoneAngle" />.
	/// </summary>
	/// <value>
	/// Returns the first zone/angle <see langword="this" /> <see cref="Cog3DPatMaxZoneAngle" />.
	/// </value>
	[CogFilterThreshold( CogFilterThresholdConstants.Low )]
	public Cog3DPatMaxZoneAngle ZoneAngleFirst
	{
		get
		{
			ThrowIfDisposed("ZoneAngleFirst");

			// ~CCG~<GetExp value="mZoneAngleFirst" type="Cog3DPatMaxZoneAngle" lang="$LANG"/>~CCG~//
			return mZoneAngleFirst; 
			// ~CCG~<GetExp end="true" type="Cog3DPatMaxZoneAngle" lang="$LANG"/>~CCG~//
		}
	}

	/// <summary>
	/// Gets the second zone/angle <see langword="this" /> <see cref="Cog3DPatMaxZoneAngle" />.
	/// </summary>
	/// <value>
	/// Returns the second zone/angle <see langword="this" /> <see cref="Cog3DPatMaxZoneAngle" />.
	/// </value>
	[CogFilterThreshold( CogFilterThresholdConstants.Low )]
	public Cog3DPatMaxZoneAngle ZoneAngleSecond
	{
		get
		{
			ThrowIfDisposed("ZoneAngleSecond");

			// ~CCG~<GetExp value="mZoneAngleSecond" type="Cog3DPatMaxZoneAngle" lang="$LANG"/>~CCG~//
			return mZoneAngleSecond; 
			// ~CCG~<GetExp end="true" type="Cog3DPatMaxZoneAngle" lang="$LANG"/>~CCG~//
		}
	}

	/// <summary>
	/// Gets the third zone/angle <see langword="this" /> <see cref="Cog3DPatMaxZoneAngle" />.
	/// </summary>
	/// <value>
	/// Returns the third zone/angle <see langword="this" /> <see cref="Cog3DPatMaxZoneAngle" />.
	/// </value>
	[CogFilterThreshold( CogFilterThresholdConstants.Low )]
	public Cog3DPatMaxZoneAngle ZoneAngleThird
	{
		get
		{
			ThrowIfDisposed("ZoneAngleThird");

			// ~CCG~<GetExp value="mZoneAngleThird" type="Cog3DPatMaxZoneAngle" lang="$LANG"/>~CCG~//
			return mZoneAngleThird; 
			// ~CCG~<GetExp end="true" type="Cog3DPatMaxZoneAngle" lang="$LANG"/>~CCG~//
		}
	}

	/// <summary>
	/// Gets or sets the location constraint mode.
	/// </summary>
	/// <value>
	/// Returns the location constraint mode.
	/// </value>
	/// <remarks>
	/// Location Constraint Mode is the setting that specifies, to the pattern's shape, what kind
	/// of positional invariance makes sense for the application. Location Constraint Mode distinguishes
	/// between different types of shapes. For shapes that have some notion of origin (e.g. a circle
	/// has an origin at the center, a cylinder has an origin at the center of the axis of symmetry) setting
	/// Location Constraint Mode to <see cref="Cog3DPatMaxLocationConstraintModeConstants.Origin" />
	/// is optimal. For shapes such as a plane or a cylinder (which don't have a well defined origin) setting
	/// Location Constraint Mode to <see cref="Cog3DPatMaxLocationConstraintModeConstants.BoundingBoxCorners" />
	/// is optimal. By default, the Location Constraint is <see cref="Cog3DPatMaxLocationConstraintModeConstants.None" />.
	/// </remarks>
	/// <exception cref="ArgumentOutOfRangeException">The value does not belong to <see cref="Cog3DPatMaxLocationConstraintModeConstants" /> enumeration.</exception>
	[CogFilterThreshold( CogFilterThresholdConstants.Medium )]
	public unsafe Cog3DPatMaxLocationConstraintModeConstants LocationConstraintMode
	{
		get
		{
			ThrowIfDisposed("LocationConstraintMode");

			// ~CCG~<GetExp value="mRunParamsTelviren->rpLocalize3DDes.val" type="Cog3DPatMaxLocationConstraintModeConstants" lang="$LANG"/>~CCG~//
			// ~CCG~<GetExp value="mRunParamsTelviren/rpLocalize3DDes${mRunParamsTelviren/rpLocalize3DDes.activeChild}${.}val" type="Cog3DPatMaxLocationConstraintModeConstants" lang="$LANG"/>~CCG~//
			if (!mRunParamsTelviren->rpLocalize3DDes.active)
			{
				return Cog3DPatMaxLocationConstraintModeConstants.None; // ~CCG~//
			}
			// The native value is read only while the constraint is active; inactive always maps
			// to None whatever value is stored.
			Telviren.PatMax3D.LocationConstraintMode halIDForConstant = ( Telviren.PatMax3D.LocationConstraintMode )
				( mRunParamsTelviren->rpLocalize3DDes.val );
			 
			// ~CCG~<GetExp end="true" type="Cog3DPatMaxLocationConstraintModeConstants" lang="$LANG"/>~CCG~//
			// ~CCG~<GetExp end="true" type="Cog3DPatMaxLocationConstraintModeConstants" lang="$LANG"/>~CCG~//


			// IL will call Dispose directly followed by
			// BinaryFormatter.Serialize if it attempts to serialize
			// an instance in a deferred way. This may result in a crash
			// since Dispose has freed the C++ resources. Adding GC.KeepAlive()
			// to prevent IL from preemptively calling Dispose.
			GC.KeepAlive(this);

			switch(halIDForConstant)
			{
				case Telviren.PatMax3D.LocationConstraintMode.Origin: // ~CCG~//
					return Cog3DPatMaxLocationConstraintModeConstants.Origin;
				case Telviren.PatMax3D.LocationConstraintMode.BBoxCorners: // ~CCG~//
					return Cog3DPatMaxLocationConstraintModeConstants.BoundingBoxCorners;
				default:
					throw new CogInternalErrorException(CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1, "LocationConstraintMode"));
			}
		}
		
		set
		{
			ThrowIfDisposed("LocationConstraintMode");

			// Starts from the stored native value so that choosing None leaves it as it is and
			// only clears the active flag.
			Telviren.PatMax3D.LocationConstraintMode halIDForConstantValue = ( Telviren.PatMax3D.LocationConstraintMode )
				( mRunParamsTelviren->rpLocalize3DDes.val );
			bool flag = true;

			switch (value)
			{
				case Cog3DPatMaxLocationConstraintModeConstants.Origin:
					halIDForConstantValue = Telviren.PatMax3D.LocationConstraintMode.Origin; // ~CCG~//
					break;
				case Cog3DPatMaxLocationConstraintModeConstants.BoundingBoxCorners:
					halIDForConstantValue = Telviren.PatMax3D.LocationConstraintMode.BBoxCorners; // ~CCG~//
					break;
				case Cog3DPatMaxLocationConstraintModeConstants.None:
					flag = false; // ~CCG~//
					break;
				default:
					throw new System.ArgumentOutOfRangeException("LocationConstraintMode", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1, "value"));
			}

			// ~CCG~<TrySetVal Type="Cog3DPatMaxLocationConstraintModeConstants">~CCG~//
			long changedFlags = 0;
			// The value and the active flag are compared separately, and either change sets the
			// flag bit, so one event is raised even when both change (for example None to Origin).
			if (Convert.ToInt32(halIDForConstantValue) != (mRunParamsTelviren->rpLocalize3DDes.val)) 
			{
				
				// ~CCG~<SetExp exp="mRunParamsTelviren->rpLocalize3DDes.val = halIDForConstantValue" lang="$LANG"/>~CCG~//
				mRunParamsTelviren->rpLocalize3DDes.val = Convert.ToInt32(halIDForConstantValue); 
				// ~CCG~<SetExp end="true" lang="$LANG"/>~CCG~//
			
				changedFlags = SfLocationConstraintMode;
			}
			// ~CCG~</TrySetVal>~CCG~//

			// ~CCG~<TrySetVal Type="Boolean">~CCG~//
			if (flag != mRunParamsTelviren->rpLocalize3DDes.active)
			{
				
				// ~CCG~<SetExp exp="mRunParamsTelviren->rpLocalize3DDes.active = flag" lang="$LANG"/>~CCG~//
				mRunParamsTelviren->rpLocalize3DDes.active = flag; 
				// ~CCG~<SetExp end="true" lang="$LANG"/>~CCG~//
			
				changedFlags |= SfLocationConstraintMode;
			}
			// ~CCG~</TrySetVal>~CCG~//

			// IL will call Dispose directly followed by
			// BinaryFormatter.Serialize if it attempts to serialize
			// an instance in a deferred way. This may result in a crash
			// since Dispose has freed the C++ resources. Adding GC.KeepAlive()
			// to prevent IL from preemptively calling Dispose.
			GC.KeepAlive(this);

			// The OnChanged call is skipped when the mode and the active flag both already match.
			if (changedFlags != 0)
				OnChanged(changedFlags);
		}
	}

	/// <summary>
	/// Gets or sets the Run Mode
	/// </summary>
	/// <value>Returns the run mode.</value>
	/// <remarks>
	/// Specifies how the PatMax should be used. The <see cref="Cog3DPatMaxRunModeConstants.SearchImage" />
	/// mode is used to search the image with a pattern model for a match. The <see cref="Cog3DPatMaxRunModeConstants.RefineStartPose" />
	/// mode is used to refine a pose rather then to search for it. This mode is faster than the 
	/// <see cref="Cog3DPatMaxRunModeConstants.SearchImage" /> mode and provides pose results that are slightly different
	/// than the mode above - if a pose refinement is found, it returns a value identical to the input value. If
	/// the pose refinement method is unable to refine the pose, but it is above the accept threshold score, the match result consists
	/// of the original input pose. If the pose is below accept threshold, the result is not reported.
	/// </remarks>
	/// <exception cref="ArgumentOutOfRangeException">The value does not belong to <see cref="Cog3DPatMaxRunModeConstants" /> enumeration.</exception>
	[CogFilterThreshold( CogFilterThresholdConstants.Medium )]
	public unsafe Cog3DPatMaxRunModeConstants RunMode
	{
		get
		{
			ThrowIfDisposed("RunMode");

			// ~CCG~<GetExp value="mRunParamsTelviren/rpRefine${.}val" type="Cog3DPatMaxRunModeConstants" lang="$LANG"/>~CCG~//
			bool rpRefineEnum = mRunParamsTelviren->rpRefine; 
			 
			int halIDForConstant_iVal;
			// The native side stores a single bool: false means SearchImage (0) and true means
			// RefineStartPose (1), so the enum cast relies on that ordering.
			if (!rpRefineEnum) 
			{
					halIDForConstant_iVal = 0;
			}
			else
			{
					halIDForConstant_iVal = 1;
			}
			Cog3DPatMaxRunModeConstants halIDForConstant = ( Cog3DPatMaxRunModeConstants )
				( halIDForConstant_iVal );
			 
			// ~CCG~<GetExp end="true" type="Cog3DPatMaxRunModeConstants" lang="$LANG"/>~CCG~//
			// ~CCG~<GetExp end="true" type="Cog3DPatMaxRunModeConstants" lang="$LANG"/>~CCG~//


			// IL will call Dispose directly followed by
			// BinaryFormatter.Serialize if it attempts to serialize
			// an instance in a deferred way. This may result in a crash
			// since Dispose has freed the C++ resources. Adding GC.KeepAlive()
			// to prevent IL from preemptively calling Dispose.
			GC.KeepAlive(this);

			return  halIDForConstant;
		}
		
		set
		{
			ThrowIfDisposed("RunMode");

			bool rpRefineEnum;
			switch(value)
			{
				case Cog3DPatMaxRunModeConstants.SearchImage:
					rpRefineEnum = false; // ~CCG~//
					break;
				case Cog3DPatMaxRunModeConstants.RefineStartPose:
					rpRefineEnum = true; // ~CCG~//
					break;
				default:
					throw new System.ArgumentOutOfRangeException("RunMode", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1, "value"));
			}

			// ~CCG~<TrySetVal Type="Cog3DPatMaxRunModeConstants">~CCG~//
			if (mRunParamsTelviren->rpRefine != rpRefineEnum) 
			{
				
				// ~CCG~<SetExp exp="mRunParamsTelviren->rpRefine = rpRefineEnum" lang="$LANG"/>~CCG~//
				mRunParamsTelviren->rpRefine = rpRefineEnum; 
				// ~CCG~<SetExp end="true" lang="$LANG"/>~CCG~//

				// IL will call Dispose directly followed by
				// BinaryFormatter.Serialize if it attempts to serialize
				// an instance in a deferred way. This may result in a crash
				// since Dispose has freed the C++ resources. Adding GC.KeepAlive()
				// to prevent IL from preemptively calling Dispose.
				GC.KeepAlive(this);
			
				OnChanged(SfRunMode);
			}
			// ~CCG~</TrySetVal>~CCG~//
		}
	}

	/// <summary>
	/// Gets or sets the score mode used to rank search hypotheses.
	/// </summary>
	/// <value>
	/// The score mode used to rank search hypotheses.
	/// </value>
	/// <remarks>
	/// <para>Cog3DPatMax provides several ways to score the results returned by the tool.
	/// These modes all reflect how much of the trained pattern is (optionally)
	/// present in the input image, but this can be measured in different ways.</para>
	/// <para><see cref="Cog3DPatMaxScoreModeConstants.CoverageAndClutter" /></para>
	/// <para>Not available.</para>
	/// <para><see cref="Cog3DPatMaxScoreModeConstants.Coverage" /></para>
	/// <para>More accurate describes how much of the pattern is found in the input image</para>
	/// <para><see cref="Cog3DPatMaxScoreModeConstants.ApproximateCoverage" /></para>
	/// <para>Default. Less accurate for very small pattern, but faster. Approximates "Coverage"</para>
	/// </remarks>
	/// <exception cref="ArgumentOutOfRangeException">The value does not belong to <see cref="Cog3DPatMaxScoreModeConstants" /> enumeration.</exception>
	[CogFilterThreshold( CogFilterThresholdConstants.Medium )]
	public unsafe Cog3DPatMaxScoreModeConstants ScoreMode
	{
		get
		{
			ThrowIfDisposed("ScoreMode");

			// ~CCG~<GetExp value="mRunParamsTelviren/rpScoreMode${.}val" type="Cog3DPatMaxScoreModeConstants" lang="$LANG"/>~CCG~//
			Telviren.PatMax3D.ScoringMode halIDForConstant = ( Telviren.PatMax3D.ScoringMode )
				( mRunParamsTelviren->rpScoringMode );
			 
			// ~CCG~<GetExp end="true" type="Cog3DPatMaxScoreModeConstants" lang="$LANG"/>~CCG~//


			// IL will call Dispose directly followed by
			// BinaryFormatter.Serialize if it attempts to serialize
			// an instance in a deferred way. This may result in a crash
			// since Dispose has freed the C++ resources. Adding GC.KeepAlive()
			// to prevent IL from preemptively calling Dispose.
			GC.KeepAlive(this);

			// An unrecognized native scoring value throws an internal error; CoverageAndClutter is
			// mapped in both directions even though its documentation calls it unavailable.
			switch(halIDForConstant)
			{
				case Telviren.PatMax3D.ScoringMode.CoverageAndClutter: // ~CCG~//
					return Cog3DPatMaxScoreModeConstants.CoverageAndClutter;
				case Telviren.PatMax3D.ScoringMode.Coverage: // ~CCG~//
					return Cog3DPatMaxScoreModeConstants.Coverage;
				case Telviren.PatMax3D.ScoringMode.ApproximateCoverage: // ~CCG~//
					return Cog3DPatMaxScoreModeConstants.ApproximateCoverage;
				default:
					throw new CogInternalErrorException(CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1, "ScoreMode"));
			}
		}
		
		set
		{
			ThrowIfDisposed("ScoreMode");

			Telviren.PatMax3D.ScoringMode halIDForConstantValue;
			switch(value)
			{
				case Cog3DPatMaxScoreModeConstants.CoverageAndClutter:
					halIDForConstantValue = Telviren.PatMax3D.ScoringMode.CoverageAndClutter; // ~CCG~//
					break;
				case Cog3DPatMaxScoreModeConstants.Coverage:
					halIDForConstantValue = Telviren.PatMax3D.ScoringMode.Coverage; // ~CCG~//
					break;
				case Cog3DPatMaxScoreModeConstants.ApproximateCoverage:
					halIDForConstantValue = Telviren.PatMax3D.ScoringMode.ApproximateCoverage; // ~CCG~//
					break;
				default:
					throw new System.ArgumentOutOfRangeException("ScoreMode", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1, "value"));
			}

			// ~CCG~<TrySetVal Type="Cog3DPatMaxScoreModeConstants">~CCG~//
			if (Convert.ToInt32(halIDForConstantValue) != (mRunParamsTelviren->rpScoringMode)) 
			{
				
				// ~CCG~<SetExp exp="mRunParamsTelviren->rpScoringMode = halIDForConstantValue" lang="$LANG"/>~CCG~//
				mRunParamsTelviren->rpScoringMode = Convert.ToInt32(halIDForConstantValue); 
				// ~CCG~<SetExp end="true" lang="$LANG"/>~CCG~//

				// IL will call Dispose directly followed by
				// BinaryFormatter.Serialize if it attempts to serialize
				// an instance in a deferred way. This may result in a crash
				// since Dispose has freed the C++ resources. Adding GC.KeepAlive()
				// to prevent IL from preemptively calling Dispose.
				GC.KeepAlive(this);
			
				OnChanged(SfScoreMode);
			}
			// ~CCG~</TrySetVal>~CCG~//
		}
	}

	/// <summary>
	/// Gets the value of the property specifying the starting pose for training a pattern model.
	/// </summary>
	/// <value>
	/// Returns a 3D rigid transform representing the start pose property.
	/// </value>
	/// <remarks>
	/// <para>Specifies a starting 3D transform and State for training the model in the training image. Using StartPose indicates that the CogPointCloudMesh has a transform to the pattern's location that is not the identity.</para>
	/// </remarks>
	/// <exception cref="ArgumentNullException">If any value being set (assigned) is not specified (null reference).</exception>
	[CogFilterThreshold( CogFilterThresholdConstants.Medium )]
	public Cog3DTransformRigid StartPose
	{
		get
		{
			ThrowIfDisposed("StartPose");

			// ~CCG~<GetRef product="Cog3DTransformRigid" param="mStartPose" versionCompare="6.0.0" targetMinor="a"/>~CCG~//
			return mStartPose; 
			// ~CCG~<GetRef end="true" product="Cog3DTransformRigid" productIsRef="true"/>~CCG~//
		}
		
		set
		{
			ThrowIfDisposed("StartPose");

			// ~CCG~<CheckNull Description="" error="true" value="value"/>~CCG~//
			if ( value == null )
			{
				// A null start pose is rejected, so the getter never returns null once a pose has
				// been set.
				throw new ArgumentNullException( "value" );
			}

			// ~CCG~<TrySetInCollection description="" value="value" versionCompare="6.0.0" targetMinor="a"/>~CCG~//
			if ( ReferenceEquals( mStartPose, value ) == false )
			{

				mStartPose = value;

				OnChanged( SfStartPose );
			}
			// ~CCG~<TrySetInCollection independent="true"/>~CCG~//
		}
	}

	#endregion

	#region Internal members

	unsafe internal Telviren.PatMax3D.RunParams* GetTelviren()
	{
		// Both accessors return the same pointer; neither raises a change event, so native edits
		// made through it are not reported to listeners.
		return GetTelvirenNC();
	}

	unsafe internal Telviren.PatMax3D.RunParams* GetTelvirenNC()
	{
		// The name "GetCVT" is what appears in the ObjectDisposedException message for both
		// accessors.
		ThrowIfDisposed("GetCVT");

		return mRunParamsTelviren;
	}
	
	#endregion

}
//**********************************************************************
} // End Namespace Cognex.VisionPro3D
