using System;
using System.Collections.Generic;

namespace Cognex.VisionPro3D
{
  public partial class Cog3DPointCloudMesh
  {
    /// <summary>
    /// Takes a point cloud that the engine's COM side hands over (the ComData of ICog3DPointCloudMeshLegacy.SetInternal).
    /// </summary>
    private void SetInternalData(IntPtr arg)
    {
      mIsDisposed = false;
      mSelectedSpaceName3D = "@";
      mTree = new Cog3DCoordinateSpaceTree();
      mRoots = new List<Cog3DPointCloudMeshRoot>();
      mStorageFromRootTransforms = new List<ICog3DTransform>();
      TelvirenNative.PointCloudFromCom(arg);
    }

    /// <summary>The mesh's root when it has exactly one, else null.</summary>
    public Cog3DPointCloudMeshRoot Root
    {
      get
      {
        DisposedCk();
        return (mRoots.Count == 1) ? mRoots[0] : null;
      }
    }

    public partial class Accessor3F
    {
      /// <summary>Walks the named attribute ("position" or "normal") of every point of every root of cloud.</summary>
      protected unsafe Accessor3F(Cog3DPointCloudMesh cloud, string attributeName)
      {
        if (cloud == null)
        {
          throw new ArgumentNullException("cloud");
        }
        mVProCloud = cloud;
        mNumRoots = cloud.NumRoots;
        mMaxPointIndices = new List<int>();
        mRawDataPtrs = TelvirenNative.NewAttributeVector(mNumRoots);
        mRawMaskPtrs = TelvirenNative.NewMaskVector(mNumRoots);
        mNumPoints = 0;
        for (int i = 0; i < mNumRoots; ++i)
        {
          Telviren.PointCloud.QuadMeshRoot* root =
            TelvirenNative.ToQuadMeshRoot((NativeObject*)cloud.GetRoot(i).GetInternal().ToPointer());
          int n = (root == null) ? 0 : root->Width * root->Height;
          Telviren.Math.fm* data = TelvirenNative.GetAttribute3F(root, attributeName);
          if ((n > 0) && (data == null))
          {
            throw new InvalidOperationException(attributeName);
          }
          mRawDataPtrs->First[i] = data;
          mRawMaskPtrs->First[i] = (root == null) ? null : root->Mask;
          mMaxPointIndices.Add(n - 1);
          mNumPoints += n;
        }
        Reset();
      }

      public unsafe Cog3DPointCloudAttribute3F Current
      {
        get
        {
          DisposedCk();
          if ((mRootIndex >= mNumRoots) || (mPointIndex < 0) || (mPointIndex > mMaxPointIndices[mRootIndex]))
          {
            throw new InvalidOperationException("Current");
          }
          Telviren.Math.fm* p = mRawDataStart + mPointIndex;
          // Without a mask every point is valid.
          byte validity = (mRawMaskStart == null) ? (byte)255 : mRawMaskStart[mPointIndex];
          return new Cog3DPointCloudAttribute3F(validity, p->X, p->Y, p->Z);
        }
      }

      public bool MoveNext()
      {
        DisposedCk();
        if (mRootIndex >= mNumRoots)
        {
          return false;
        }
        ++mPointIndex;
        while (mPointIndex > mMaxPointIndices[mRootIndex])
        {
          ++mRootIndex;
          mPointIndex = 0;
          if (mRootIndex >= mNumRoots)
          {
            return false;
          }
          SetRootStarts();
        }
        return true;
      }

      public void Reset()
      {
        DisposedCk();
        mRootIndex = 0;
        mPointIndex = -1;
        if (mNumRoots > 0)
        {
          SetRootStarts();
        }
      }

      private unsafe void SetRootStarts()
      {
        mRawDataStart = mRawDataPtrs->First[mRootIndex];
        mRawMaskStart = mRawMaskPtrs->First[mRootIndex];
      }

      private unsafe void __DisposeUnManaged()
      {
        if (!mIsDisposed)
        {
          TelvirenNative.DeleteVector(mRawDataPtrs);
          TelvirenNative.DeleteVector(mRawMaskPtrs);
          mRawDataPtrs = null;
          mRawMaskPtrs = null;
          mRawDataStart = null;
          mRawMaskStart = null;
          mIsDisposed = true;
        }
      }
    }

    public partial class TriangleAccessor
    {
      /// <summary>Walks the triangles of cloud's mesh in its selected space, with no validity or span filter.</summary>
      public TriangleAccessor(Cog3DPointCloudMesh cloud)
      {
        if (cloud == null)
        {
          throw new ArgumentNullException("cloud");
        }
        mVProCloud = cloud;
        mSpaceName = cloud.SelectedSpaceName3D;
        bInitialized = false;
      }

      public unsafe Cog3DPointCloudTriangle Current
      {
        get
        {
          DisposedCk();
          if (!bInitialized || (mTelvirenTriangleIterator == null))
          {
            throw new InvalidOperationException("Current");
          }
          Telviren.PointCloud.TriangleIterator* t = mTelvirenTriangleIterator;
          return new Cog3DPointCloudTriangle(t->TriangleIndex, t->RootIndex,
            t->PointIndex1, t->Position1.X, t->Position1.Y, t->Position1.Z,
            t->PointIndex2, t->Position2.X, t->Position2.Y, t->Position2.Z,
            t->PointIndex3, t->Position3.X, t->Position3.Y, t->Position3.Z);
        }
      }

      public unsafe bool MoveNext()
      {
        DisposedCk();
        if (!bInitialized)
        {
          mTelvirenTriangleIterator = TelvirenNative.BeginTriangles();
          bInitialized = true;
          return mTelvirenTriangleIterator != null;
        }
        return (mTelvirenTriangleIterator != null) && TelvirenNative.NextTriangle(mTelvirenTriangleIterator);
      }

      public unsafe void Reset()
      {
        DisposedCk();
        mTelvirenTriangleIterator = null;
        mTelvirenCloud = null;
        bInitialized = false;
      }

      private unsafe void __DisposeUnManaged()
      {
        if (!mIsDisposed)
        {
          mTelvirenTriangleIterator = null;
          mTelvirenCloud = null;
          mIsDisposed = true;
        }
      }
    }
  }
}
