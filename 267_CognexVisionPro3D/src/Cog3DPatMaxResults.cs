using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro3D
{
// Begin non-ccg includes section.


// End non-ccg includes section.


/// <summary>
/// Provides access to an indexed collection of <see cref="Cognex.VisionPro3D.Cog3DPatMaxResult" />
/// within a <see cref="Cognex.VisionPro3D.Cog3DPatMaxResults"/> object.
/// </summary>
/// <remarks>
/// <para><see cref="Cognex.VisionPro3D.Cog3DPatMaxResult" /> objects cannot be deleted from, added to or moved within
/// <see langword="this" /> <see cref="Cognex.VisionPro3D.Cog3DPatMaxResults" /> collection.</para>
/// <para>This comes from name CogRuntimeResource.</para>
/// <para>The following native types are used by this type:</para>
/// <para>PmCVTPatMaxfpPattern, CVTPatMaxfpRunResults_St, CVTPatMaxfpResults_St, CVTPatMaxfpResult_</para>
/// </remarks>
/// <seealso cref="Cognex.VisionPro3D.Cog3DPatMaxResult" />
[Serializable()]
[DefaultMember("Item")]
public partial class Cog3DPatMaxResults : CogReadOnlyCollectionWithCustomSerialization<Cog3DPatMaxResult>, IDisposable
{
// Begin non-ccg declarations section.
	[NonSerialized]
	private bool mIsDisposed;
	/// <summary>
	/// Pointer to native solver state; it is not serialized as a field and is written out
	/// explicitly in GetObjectData.
	/// </summary>
	[NonSerialized]
	private unsafe Telviren.SolverState* mResultSetTelviren;
	/// <summary>
	/// The decomposition, space name and trained data are captured at run time, so they describe
	/// the run that produced these results and do not track later parameter edits.
	/// </summary>
	private Cog3DPatMaxZoneAngleDecompositionConstants mLastRunDecomp;
	private string mLastRunSSN3D;
	private IPellaRioData mTrainedVisionData;
// End non-ccg declarations section.

	private void ReleaseManaged()
	{
		// Managed and finalizer paths both end up calling Cleanup, so Cleanup must be able to run
		// without relying on other managed objects being alive.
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
		// Only an explicit Dispose call reaches the disposing branch; when the finalizer calls in,
		// disposing is false.
		if (disposing)
		{
			ReleaseManaged();
		}
		else
		{
			// The empty finally block has no effect on which exceptions escape from Cleanup.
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
	/// Releases all resources used by this <see cref="Cognex.VisionPro3D.Cog3DPatMaxResults" />.
	/// </summary>
	/// <remarks>
	/// <para><see langword="this" /> method suppresses finalization of the underlying C++ object that was allocated when the underlying C++ object was created.</para>
	/// </remarks>
	public sealed override void Dispose()
	{
		Dispose(true);
		// Suppresses the finalizer after an explicit dispose, so Cleanup is not run a second time
		// from the finalizer thread.
		System.GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Every public and internal accessor calls this first, so any use after dispose raises
	/// ObjectDisposedException instead of reaching freed native memory.
	/// </summary>
	private void ThrowIfDisposed( string methodName )
	{
		if (mIsDisposed)
			throw new System.ObjectDisposedException("Cog3DPatMaxResults", methodName);
	}
	

	/// <summary>
	/// Sets fields of <paramref name="info"/> with the field values from <see langword="this" /> <see cref="Cog3DPatMaxResults"/> for serialization.
	/// </summary>
	/// <param name="info">
	/// A <see cref="SerializationInfo" /> with all the information require to serialize the fields of <see langword="this" /> <see cref="Cog3DPatMaxResults"/>.
	/// </param>
	/// <param name="ctxt">
	/// A <see cref="StreamingContext" /> with the contextual information about the source or destination of the serialization.
	/// </param>
	protected override unsafe void GetObjectData(SerializationInfo info, StreamingContext ctxt)
	{
		// The native pointer is read below, so the disposed check has to come before it.
		ThrowIfDisposed("GetObjectData");

		base.GetObjectData(info, ctxt);
		// The native state is written through the helper, which serializes what the pointer refers
		// to and not the address.
		SerializationHelper.SetValue("ResultSetTelviren", mResultSetTelviren, info, ctxt);

		// IL will call Dispose directly followed by
		// BinaryFormatter.Serialize if it attempts to serialize
		// an instance in a deferred way. This may result in a crash
		// since Dispose has freed the C++ resources. Adding GC.KeepAlive()
		// to prevent IL from preemptively calling Dispose.
		GC.KeepAlive(this);
	}

	#region Properties

	/// <summary>
	/// Gets the zone angle decomposition used when the search was performed.
	/// </summary>
	/// <value>
	/// Returns the zone angle decomposition used when the search was performed.
	/// </value>
	/// <remarks>
	/// The zone angle decomposition may be either <see cref="Cog3DPatMaxZoneAngleDecompositionConstants.EulerPELVILIA"/>
	/// and <see cref="Cog3DPatMaxZoneAngleDecompositionConstants.EulerZYZMovingAxes"/>.
	/// </remarks>
	public Cog3DPatMaxZoneAngleDecompositionConstants RuntimeZoneAngleDecomposition
	{
		get
		{
			// This value is the decomposition in effect when the search ran, so it can differ from
			// the current RunParams setting.
			ThrowIfDisposed("RuntimeZoneAngleDecomposition");

			return mLastRunDecomp;
		}
	}

	#endregion

	#region Internal members

	/// <summary>
	/// Returns the raw native pointer; the pointer is only valid while this object is neither
	/// disposed nor collected.
	/// </summary>
	unsafe internal Telviren.SolverState* GetTelvirenSet()
	{
		ThrowIfDisposed("GetTelvirenSet");

		return mResultSetTelviren;
	}

	/// <summary>
	/// Name of the 3D space that was selected in the last run; "@" means the root space.
	/// </summary>
	internal string LastRunSSN3D
	{
		get
		{
			ThrowIfDisposed("LastRunSSN3D");

			return mLastRunSSN3D;
		}
	}

	/// <summary>
	/// Null unless trained data was kept with the results; GetVisionData checks for null before
	/// using it.
	/// </summary>
	internal IPellaRioData TrainedVisionData
	{
		get
		{
			ThrowIfDisposed("TrainedVisionData");

			return mTrainedVisionData;
		}
	}

	#endregion

}
//**********************************************************************
} // End Namespace Cognex.VisionPro3D
