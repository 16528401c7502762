using System;
using System.Runtime.Serialization;
using System.Runtime.ExceptionServices;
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
/// A result from the running of a <see cref="Cognex.VisionPro3D.Cog3DPatMaxTool"/>.
/// </summary>
/// <remarks>
/// <para>This comes from name CogRuntimeResource.</para>
/// <para>The following native types are used by this type:</para>
/// <para>PmCVTPatMaxfpPattern, CVTPatMaxfpRunResults_St, CVTPatMaxfpResults_St, CVTPatMaxfpResult_</para>
/// </remarks>
/// <seealso cref="Cognex.VisionPro3D.Cog3DPatMaxTool"/>
/// <seealso cref="Cog3DPatMaxResults"/>
[Serializable()]
public partial class Cog3DPatMaxResult : CogSerializableObjectBase
{
// Begin non-ccg declarations section.
	private Cog3DPatMaxResults mResults;
	/// <summary>
	/// Position of this result within its owning collection, fixed at construction; it is not
	/// re-derived if the collection changes.
	/// </summary>
	private int mID;
// End non-ccg declarations section.

// Begin ccg declarations section.
// End ccg declarations section.

	/// <summary>
	/// Initializes a new instance of <see cref="Cog3DPatMaxResult"/> from serialization data.
	/// </summary>
	/// <remarks>This constructor is used internally by <see langword="this"/> code generator and should not be used by client code.</remarks>
	public Cog3DPatMaxResult(SerializationInfo info, StreamingContext ctxt) : 
		base(info, ctxt)
	{
		// Begin non-ccg constructor 1 code section.
		// End non-ccg constructor 1 code section.


		// Begin ccg constructor 1 code section.
		// End ccg constructor 1 code section.



		// Begin non-ccg constructor 1 patch section.
		// End non-ccg constructor 1 patch section.
	}

	/// <summary>
	/// Only the owning collection creates results, passing itself so that later calls can read the
	/// last run's space name and trained data from it.
	/// </summary>
	internal Cog3DPatMaxResult( Cog3DPatMaxResults results, int id )
	{
		// The result keeps a reference to the collection rather than a copy, so once the
		// collection is disposed, GetVisionData throws from the collection's disposed check.
		mResults = results;
		mID = id;
	}

	#region Properties

	/// <summary>
	/// Gets the ID for <see langword="this"/> <see cref="Cognex.VisionPro3D.Cog3DPatMaxResult"/>.
	/// </summary>
	/// <value>
	/// Returns the ID for <see langword="this"/> <see cref="Cognex.VisionPro3D.Cog3DPatMaxResult"/>.
	/// The ID starts at zero and increments for each <see cref="Cog3DPatMaxResult"/>
	/// in the <see cref="Cog3DPatMaxResults"/> collection.
	/// </value>
	[CogFilterThreshold(CogFilterThresholdConstants.Medium)]
	public int ID
	{
		get
		{
			return mID;
		}
	}

	#endregion


	#region Methods
	
	/// <summary>
	/// Returns the trained <see cref="Cognex.VisionPro.IPellaRioData" /> that created <see langword="this"/> <see cref="Cog3DPatMaxResult" /> with <see cref="Cog3DTransformRigid" /> modification
	/// </summary>
	/// <returns>
	/// A trained <see cref="Cognex.VisionPro.IPellaRioData" /> with <see cref="Cog3DTransformRigid" /> modification.
	///</returns>
	/// <example>
	/// <code>
	/// \CodeExamples\CS\Cog3DPatMaxResult\GetVisionData.cs
	/// </code>
	/// </example>
	public IPellaRioData GetVisionData()
	{

		// Nothing can be rebuilt unless trained data was kept with the results, so null is
		// returned instead of throwing.
		if (mResults.TrainedVisionData == null)
		{
			return null;
		}

		CogImage16Range image16Range; 
		Cog3DPointCloudMesh mesh; 

		// The space name is read before the copy is built because the rebuilt data's new
		// coordinate tree has to carry this same selected space.
		string ssn = mResults.LastRunSSN3D;

		// Working on a copy leaves the trained data in the collection untouched, so each call
		// starts again from the trained pose.
		IPellaRioData trainedVisionData = mResults.TrainedVisionData.CreateCopy();

		// The inverse of the found pose is composed onto the trained data's own mapping, which
		// carries the pattern from its trained location to the place where it was found.
		Cog3DTransformRigid trans = GetPose().Inverse();

		// Only point cloud meshes and 16-bit range images can be rebuilt; any other kind of data
		// falls through to the null return below.
		mesh = trainedVisionData as Cog3DPointCloudMesh;
		image16Range = trainedVisionData as CogImage16Range;

		if (mesh != null)
		{
			// Takes the mapping from the mesh's storage space "#0" to "Pattern3D" and sets the
			// composed result as the new storage-from-root transform.
			ICog3DTransform imageToRoot = mesh.GetTransform3D("#0", "Pattern3D");
			mesh.SetStorageFromRootTransform(0, imageToRoot.ComposeBase(trans));
			// The old tree is replaced so that the spaces defined at training time no longer apply
			// to the moved data.
			mesh.CoordinateSpaceTree3D = new Cog3DCoordinateSpaceTree();
			// When the search ran in the root space "@", the fresh tree is already right;
			// otherwise an identity link is added from "@" to the run's space and that space is
			// selected, so the data reports in the space the search used.
			if (ssn != "@")
			{
				mesh.CoordinateSpaceTree3D.AddSpace("@", ssn, new Cog3DTransformLinear(), CogAddSpaceConstants.ToNewRootTransformAndAdjustTree);
				mesh.SelectedSpaceName3D = ssn;
			}
		}
		else if (image16Range != null)
		{
			// A range image names its pixel space "#" where a mesh uses "#0"; the steps that
			// follow match the mesh branch.
			ICog3DTransform imageToRoot = image16Range.GetTransform3D("#", "Pattern3D");
			image16Range.PixelFromRootTransform3D = imageToRoot.ComposeBase(trans);
			image16Range.CoordinateSpaceTree3D = new Cog3DCoordinateSpaceTree();
			if (ssn != "@")
			{
				image16Range.CoordinateSpaceTree3D.AddSpace("@", ssn, new Cog3DTransformLinear(), CogAddSpaceConstants.ToNewRootTransformAndAdjustTree);
				image16Range.SelectedSpaceName3D = ssn;
			}

		}
		else
		{
			// Trained data of any other type cannot be posed, so callers must be ready for a null
			// result here as well as above.
			return null;
		}

		return trainedVisionData;

	}

	#endregion

}
//**********************************************************************
} // End Namespace Cognex.VisionPro3D
