/*
 * Represents a 3D point cloud as a list of roots, each paired at the same index with a stored
 * transform, together with a coordinate-space tree and a selected space name. A mesh can be built
 * empty, copied from another mesh with new lists, or filled with one root taken from an allocated
 * range image. GetTransform3D resolves space names through the tree, except that names starting
 * with '#' select a root's stored transform, and the tree's '@' space links the two kinds of
 * space. Root edits keep both lists in step and raise OnChanged with the Sf bit flags. Members
 * that call DisposedCk throw once the mesh is disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;

using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro3D.Implementation.Internal;

namespace Cognex.VisionPro3D
{
  [Serializable]
  [ProgId("Cognex.VisionPro3D.Cog3DPointCloudMesh")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  [Guid("5BF2BAEA-4833-4C25-ACDE-270577770498")]
  public partial class Cog3DPointCloudMesh : CogSerializableChangedEventBase, ICog3DPointCloud, IPellaRioData, Cognex.VisionPro.Interop.IPellaRioData, ICog3DPointCloudMeshLegacy, ICloneable, IDisposable
  {
    /// <summary>
    /// Set by __DisposeUnManaged; once true, DisposedCk throws ObjectDisposedException. Because it
    /// is NonSerialized it is never written out, which is why the deserialization constructor
    /// resets it.
    /// </summary>
    [NonSerialized]
    private bool mIsDisposed;

    /// <summary>
    /// The space that partial names are resolved against in GetTransform3D. The constructors start
    /// it at '@', and the property setter only accepts names that pass CheckSpaceNameSyntax.
    /// </summary>
    private string mSelectedSpaceName3D;
    private Cog3DCoordinateSpaceTree mTree;
    /// <summary>
    /// mRoots and mStorageFromRootTransforms are parallel lists: entry i of each belongs together.
    /// Every add, insert, remove and clear changes both, so their counts stay equal. The index
    /// checks below test only mRoots.Count and rely on this.
    /// </summary>
    private List<Cog3DPointCloudMeshRoot> mRoots;
    private List<ICog3DTransform> mStorageFromRootTransforms;

    /// <summary>
    /// The change flags are distinct bits, so they can be ORed into one OnChanged call. For
    /// example, root edits pass 4 | 8 | 16 = 28. SfNextSf (32) is the first bit left free for
    /// derived classes.
    /// </summary>
    private const long Sf0 = 1L;
    public const long SfSelectedSpaceName3D = 1L;
    public const long SfCoordinateSpaceTree3D = 2L;
    public const long SfNumRoots = 4L;
    public const long SfGetRoot = 8L;
    public const long SfGetStorageFromRootTransform = 16L;
    protected const long SfNextSf = 32L;

    /// <summary>
    /// Only resets the disposed flag, because that field is NonSerialized and has no stored value.
    /// </summary>
    protected Cog3DPointCloudMesh(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt)
    {
      mIsDisposed = false;
    }

    /// <summary>
    /// Hands the pointer to SetInternalData, the same call that the
    /// ICog3DPointCloudMeshLegacy.SetInternal entry uses.
    /// </summary>
    public Cog3DPointCloudMesh(IntPtr arg)
    {
      SetInternalData(arg);
    }

    /// <summary>
    /// Uses the range image's own selected space as the storage space, so the null check must come
    /// before that property is read.
    /// </summary>
    public Cog3DPointCloudMesh(CogImage16Range rangeImage)
    {
      mIsDisposed = false;
      mSelectedSpaceName3D = "@";
      mTree = null;
      mRoots = null;
      mStorageFromRootTransforms = null;

      if (rangeImage == null)
      {
        throw new ArgumentNullException("rangeImage");
      }

      PopulateFromRangeImage(rangeImage, rangeImage.SelectedSpaceName3D);
    }

    /// <summary>
    /// Both arguments are null-checked inside PopulateFromRangeImage before any use.
    /// </summary>
    public Cog3DPointCloudMesh(CogImage16Range rangeImage, string desiredStorageSpaceName)
    {
      mIsDisposed = false;
      mSelectedSpaceName3D = "@";
      mTree = null;
      mRoots = null;
      mStorageFromRootTransforms = null;

      PopulateFromRangeImage(rangeImage, desiredStorageSpaceName);
    }

    /// <summary>
    /// Builds new lists and fills them with each element copied through its copy constructor or
    /// CopyBase, so adding or removing roots on the copy does not affect other. The name string and
    /// the tree are duplicated too.
    /// </summary>
    public Cog3DPointCloudMesh(Cog3DPointCloudMesh other)
    {
      mIsDisposed = false;

      if (other == null)
      {
        throw new ArgumentNullException("other");
      }

      mSelectedSpaceName3D = string.Copy(other.mSelectedSpaceName3D);
      mTree = new Cog3DCoordinateSpaceTree(other.mTree);

      mRoots = new List<Cog3DPointCloudMeshRoot>();
      mStorageFromRootTransforms = new List<ICog3DTransform>();

      // Walks other's root count and uses the same i for the transform list, which relies on the
      // parallel-list rule.
      for (int i = 0, imax = other.mRoots.Count; i < imax; ++i)
      {
        Cog3DPointCloudMeshRoot root = new Cog3DPointCloudMeshRoot(other.mRoots[i]);
        mRoots.Add(root);

        ICog3DTransform transform = other.mStorageFromRootTransforms[i].CopyBase();
        mStorageFromRootTransforms.Add(transform);
      }
    }

    /// <summary>
    /// Starts with a fresh tree and no roots, so the three enumerator getters throw until a root is
    /// added.
    /// </summary>
    public Cog3DPointCloudMesh()
    {
      mIsDisposed = false;
      mSelectedSpaceName3D = "@";
      mTree = null;
      mRoots = null;
      mStorageFromRootTransforms = null;

      mTree = new Cog3DCoordinateSpaceTree();

      mRoots = new List<Cog3DPointCloudMeshRoot>();
      mStorageFromRootTransforms = new List<ICog3DTransform>();
    }

    /// <summary>
    /// The finalizer path calls Dispose(false), which only marks the mesh as disposed and leaves
    /// the managed fields alone.
    /// </summary>
    ~Cog3DPointCloudMesh()
    {
      this.Dispose(false);
    }
    #region Dispose Routines
    /// <summary>
    /// Managed teardown for Dispose(true). It drops the references to the name, the tree, every
    /// root and every transform, and then marks the mesh as disposed.
    /// </summary>
    private void __Dispose()
    {
      // free any 'owned' sub-objects

      mSelectedSpaceName3D = null;
      mTree = null;

      if (mRoots != null)
      {
        for (int i = 0, imax = mRoots.Count; i < imax; ++i)
        {
          mRoots[i] = null;
        }

        mRoots = null;
      }

      if (mStorageFromRootTransforms != null)
      {
        for (int i = 0, imax = mStorageFromRootTransforms.Count; i < imax; ++i)
        {
          mStorageFromRootTransforms[i] = null;
        }

        mStorageFromRootTransforms = null;
      }

      // Runs last, so the disposed flag is set only after the references have been cleared.
      __DisposeUnManaged();
    }

    private void __DisposeUnManaged()
    {
      // The flag test makes a repeated call a no-op.
      if (!this.mIsDisposed)
      {
        // note that managed reference var's should not be tested,
        // and managed memory should not be released here...only
        // managed resources should be released when Dispose(true)

        this.mIsDisposed = true;
      }
    }
    #endregion

    /// <summary>
    /// Returns a new mesh built by the copy constructor. KeepAlive keeps this instance reachable
    /// until the copy has been made.
    /// </summary>
    public virtual object Clone()
    {
      DisposedCk();

      Cog3DPointCloudMesh that =
        new Cog3DPointCloudMesh(this);

      GC.KeepAlive(this);
      return (that);
    }

    public virtual string SelectedSpaceName3D
    {
      get
      {
        DisposedCk();
        return mSelectedSpaceName3D;
      }
      set
      {
        // Setting the current value again does nothing and raises no event. A new value must pass
        // the syntax check, called here with its flag argument false; on failure, the exception
        // carries the reason text returned in whyNot.
        string whyNot = null;

        DisposedCk();
        if (String.Equals(mSelectedSpaceName3D, value) == false)
        {
          whyNot = null;
          if (CogMisc.CheckSpaceNameSyntax(value, false, out whyNot) == false)
          {
            throw new CogSpaceTreeInvalidNameSyntaxException(whyNot);
          }

          mSelectedSpaceName3D = value;
          OnChanged(SfSelectedSpaceName3D);
        }
        return;
      }
    }

    public virtual Cog3DCoordinateSpaceTree CoordinateSpaceTree3D
    {
      get
      {
        DisposedCk();
        return mTree;
      }
      set
      {
        // Stores the caller's instance itself rather than a copy. A change event is raised only
        // when a different instance is assigned, so edits made inside the same tree raise nothing
        // from this setter.
        DisposedCk();
        if (value == null)
        {
          throw new ArgumentNullException("NewVal");
        }

        if (ReferenceEquals(value, mTree) == false)
        {
          mTree = value;
          OnChanged(SfCoordinateSpaceTree3D);
        }
        return;
      }
    }

    /// <summary>
    /// Both names are first resolved against the selected space by the tree. Each resolved name is
    /// then passed to FetchBelowGroundIfSpaceNameSuggests, and a non-null result replaces the tree
    /// lookup for that side with a root's stored transform. The four branches below cover each
    /// combination.
    /// </summary>
    public virtual ICog3DTransform GetTransform3D(string ToSpaceName, string FromSpaceName)
    {
      DisposedCk();
      if (ToSpaceName == null)
      {
        throw new ArgumentNullException("ToSpaceName");
      }
      if (FromSpaceName == null)
      {
        throw new ArgumentNullException("FromSpaceName");
      }

      string tryname0 = mTree.ResolvePartialName(mSelectedSpaceName3D, ToSpaceName);
      string tryname1 = mTree.ResolvePartialName(mSelectedSpaceName3D, FromSpaceName);

      ICog3DTransform tr0 = FetchBelowGroundIfSpaceNameSuggests(tryname0);
      ICog3DTransform tr1 = FetchBelowGroundIfSpaceNameSuggests(tryname1);

      ICog3DTransform result = null;

      // Neither name selects a root, so the tree answers directly.
      if ((tr0 == null) && (tr1 == null))
      {
        result = mTree.GetTransform(tryname0, tryname1);
      }
      else if ((tr0 != null) && (tr1 == null))
      {
        ICog3DTransform undergroundtr0 = mTree.GetTransform("@", tryname1);
        result = tr0.ComposeBase(undergroundtr0);
      }
      else if ((tr0 == null) && (tr1 != null))
      {
        ICog3DTransform groundtr0 = mTree.GetTransform(tryname0, "@");
        ICog3DTransform undergroundtr1 = tr1.InverseBase();
        result = groundtr0.ComposeBase(undergroundtr1);
      }
      else
      {
        ICog3DTransform undergroundtr1 = tr1.InverseBase();
        result = tr0.ComposeBase(undergroundtr1);
      }

      return result;
    }

    /// <summary>
    /// Rejects a mesh with no roots, or one whose lists were dropped by disposal, before any
    /// accessor is created.
    /// </summary>
    public virtual IEnumerator<Cog3DPointCloudAttribute3F> GetPositionEnumerator()
    {
      DisposedCk();
      if ((mRoots == null) || (mRoots.Count < 1))
      {
        throw new InvalidOperationException("GetPositionEnumerator");
      }
      return new PositionAccessor(this);
    }
    
    public virtual IEnumerator<Cog3DPointCloudAttribute3F> GetNormalEnumerator()
    {
      DisposedCk();
      if ((mRoots == null) || (mRoots.Count < 1))
      {
        throw new InvalidOperationException("GetNormalEnumerator");
      }
      return new NormalAccessor(this);
    }

    /// <summary>
    /// Unlike the position and normal getters this one is not virtual; the same no-root rule
    /// applies.
    /// </summary>
    public IEnumerator<Cog3DPointCloudTriangle> GetTriangleEnumerator()
    {
      DisposedCk();
      if ((mRoots == null) || (mRoots.Count < 1))
      {
        throw new InvalidOperationException("GetTriangleEnumerator");
      }
      return new TriangleAccessor(this);
    }

    /// <summary>
    /// Also serves as the bound for the index checks in the root and transform accessors.
    /// </summary>
    public int NumRoots
    {
      get
      {
        DisposedCk();
        return (mRoots.Count);
      }
    }

    /// <summary>
    /// index may equal NumRoots, which appends: with 2 roots, indices 0 through 2 are accepted.
    /// Both arguments are stored as given, not copied.
    /// </summary>
    public void InsertRootAndTransform(int index, Cog3DPointCloudMeshRoot root, ICog3DTransform storageFromRoot)
    {
      DisposedCk();

      if ((index < 0) || (index > mRoots.Count))
      {
        throw new ArgumentOutOfRangeException("index");
      }
      if (root == null)
      {
        throw new ArgumentNullException("root");
      }
      if (storageFromRoot == null)
      {
        throw new ArgumentNullException("storageFromRoot");
      }

      // Both lists change only after every check has passed, so a rejected call leaves them
      // untouched.
      mRoots.Insert(index, root);
      mStorageFromRootTransforms.Insert(index, storageFromRoot);

      OnChanged(SfNumRoots | SfGetRoot | SfGetStorageFromRootTransform);
    }

    public void AddRootAndTransform(Cog3DPointCloudMeshRoot root, ICog3DTransform storageFromRoot)
    {
      DisposedCk();

      if (root == null)
      {
        throw new ArgumentNullException("root");
      }
      if (storageFromRoot == null)
      {
        throw new ArgumentNullException("storageFromRoot");
      }

      mRoots.Add(root);
      mStorageFromRootTransforms.Add(storageFromRoot);

      OnChanged(SfNumRoots | SfGetRoot | SfGetStorageFromRootTransform);
    }

    /// <summary>
    /// Valid indices run from 0 to NumRoots-1. Later entries in both lists shift down by one.
    /// </summary>
    public void RemoveRootAndTransform(int index)
    {
      DisposedCk();

      if ((index < 0) || (index >= mRoots.Count))
      {
        throw new ArgumentOutOfRangeException("index");
      }

      mRoots.RemoveAt(index);
      mStorageFromRootTransforms.RemoveAt(index);

      OnChanged(SfNumRoots | SfGetRoot | SfGetStorageFromRootTransform);
    }

    public void ClearRootsAndTransforms()
    {
      DisposedCk();

      // Clearing a mesh that has no roots raises no event.
      if (mRoots.Count >= 1)
      {
        mRoots.Clear();
        mStorageFromRootTransforms.Clear();

        OnChanged(SfNumRoots | SfGetRoot | SfGetStorageFromRootTransform);
      }
    }

    /// <summary>
    /// The descriptor name matches the "Root" entries that GetProperties adds for each index.
    /// </summary>
    [CogMethodDescriptor("Root")]
    public Cog3DPointCloudMeshRoot GetRoot(int index)
    {
      DisposedCk();
      if ((index < 0) || (index >= mRoots.Count))
      {
        throw new ArgumentOutOfRangeException("index");
      }
      return (mRoots[index]);
    }

    [CogMethodDescriptor("Root")]
    public void SetRoot(int index, Cog3DPointCloudMeshRoot root)
    {
      DisposedCk();
      if ((index < 0) || (index >= mRoots.Count))
      {
        throw new ArgumentOutOfRangeException("index");
      }
      if (root == null)
      {
        throw new ArgumentNullException("root");
      }
      // Assigning the same instance is a no-op. Only the root flag is raised, because the count
      // does not change.
      if (ReferenceEquals(root, mRoots[index]) == false)
      {
        mRoots[index] = root;
        OnChanged(SfGetRoot);
      }
      return;
    }

    [CogMethodDescriptor("StorageFromRootTransform")]
    public ICog3DTransform GetStorageFromRootTransform(int index)
    {
      // The bound comes from mRoots.Count, which matches the transform list because the lists are
      // parallel.
      DisposedCk();
      if ((index < 0) || (index >= mRoots.Count))
      {
        throw new ArgumentOutOfRangeException("index");
      }
      return (mStorageFromRootTransforms[index]);
    }

    [CogMethodDescriptor("StorageFromRootTransform")]
    public void SetStorageFromRootTransform(int index, ICog3DTransform storageFromRoot)
    {
      DisposedCk();
      if ((index < 0) || (index >= mRoots.Count))
      {
        throw new ArgumentOutOfRangeException("index");
      }
      if (storageFromRoot == null)
      {
        throw new ArgumentNullException("storageFromRoot");
      }
      // Same rule as SetRoot: the same instance raises nothing, and a new one raises only the
      // transform flag.
      if (ReferenceEquals(storageFromRoot, mStorageFromRootTransforms[index]) == false)
      {
        mStorageFromRootTransforms[index] = storageFromRoot;
        OnChanged(SfGetStorageFromRootTransform);
      }
      return;
    }

    /// <summary>
    /// Extends the base property list with one "Root" and one "StorageFromRootTransform" descriptor
    /// per root. Each is bound to its Get/Set pair, with the root index as the argument. For
    /// example, 3 roots add 6 descriptors, for k = 0, 1 and 2. The list is rebuilt on each call, so
    /// it follows the current root count.
    /// </summary>
    protected override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
    {
      ArrayList al = new ArrayList(base.GetProperties(attributes));

      Type thistype = typeof(Cog3DPointCloudMesh);

      // Reading NumRoots runs DisposedCk, so a disposed mesh throws here.
      int NumRoots = this.NumRoots;
      for (int k = 0; k < NumRoots; ++k)
      {
        // A fresh argument array is made for each k and shared by the getters and setters of both
        // descriptors.
        object[] args = new object[1] { k };
        al.Add(new CogMethodDescriptor("Root",
                                  thistype.GetMethod("GetRoot"),
                                  args,
                                  thistype.GetMethod("SetRoot"),
                                  args,
                                  thistype));
        al.Add(new CogMethodDescriptor("StorageFromRootTransform",
                                  thistype.GetMethod("GetStorageFromRootTransform"),
                                  args,
                                  thistype.GetMethod("SetStorageFromRootTransform"),
                                  args,
                                  thistype));
      }
      // ToArray(Type) builds a typed array, which lets the 'as' cast to PropertyDescriptor[]
      // succeed.
      return new PropertyDescriptorCollection(al.ToArray(typeof(PropertyDescriptor)) as PropertyDescriptor[]);
    }

    /// <summary>
    /// The guard that most public members call first, before reading or changing state.
    /// </summary>
    private void DisposedCk()
    {
      if (mIsDisposed == true)
      {
        throw new ObjectDisposedException("Cog3DPointCloudMesh");
      }
    }

    [ComVisible(true)]
    void ICog3DPointCloudMeshLegacy.SetInternal(IntPtr ComData)
    {
      SetInternalData(ComData);
    }

    /// <summary>
    /// Replaces the mesh contents with a single root taken from the range image. The root gets the
    /// image's pixel data, its mask data and the GetTransform3D(desired, '#') result. Its entry in
    /// the transform list is the GetTransform3D(desired, '^') result from the image.
    /// </summary>
    private void PopulateFromRangeImage(CogImage16Range rangeImage, string desiredStorageSpaceName)
    {
      if (rangeImage == null)
      {
        throw new ArgumentNullException("rangeImage");
      }
      // An unallocated image is rejected before any field is touched.
      if (rangeImage.Allocated == false)
      {
        throw new ArgumentException("rangeImage.Allocated");
      }
      if (desiredStorageSpaceName == null)
      {
        throw new ArgumentNullException("desiredStorageSpaceName");
      }

      // The name is stored without the syntax check that the SelectedSpaceName3D setter applies.
      mSelectedSpaceName3D = string.Copy(desiredStorageSpaceName);
      // Takes whatever tree object the range image's property returns; no copy is made here.
      mTree = rangeImage.CoordinateSpaceTree3D;

      mRoots = new List<Cog3DPointCloudMeshRoot>();

      ICog3DTransform imageFromStorage = rangeImage.GetTransform3D(desiredStorageSpaceName, "#");

      CogImage16Grey pixeldata = rangeImage.GetPixelData();
      CogImage8Grey maskdata = rangeImage.GetMaskData();

      Cog3DPointCloudMeshRoot root =
        new Cog3DPointCloudMeshRoot(imageFromStorage, pixeldata, maskdata);
      mRoots.Add(root);

      ICog3DTransform rootToFrontface =
        rangeImage.GetTransform3D(desiredStorageSpaceName, "^");

      mStorageFromRootTransforms = new List<ICog3DTransform>();
      mStorageFromRootTransforms.Add(rootToFrontface);
    }

    /// <summary>
    /// Maps a resolved space name to a root's stored transform, or returns null when the name is a
    /// tree space. A bare '#' means root 0, and '#' followed by an integer picks that root. Example
    /// with 3 roots: '#2' returns transform[2], '#3' throws ArgumentOutOfRangeException, '#x'
    /// throws ArgumentException, and '#-1' parses but then fails the range check.
    /// </summary>
    private ICog3DTransform FetchBelowGroundIfSpaceNameSuggests(string sName)
    {
      if (sName == null)
      {
        throw new ArgumentNullException("SpaceName");
      }

      if (sName.StartsWith("#") == false)
      {
        return null;
      }

      if (String.Equals(sName, "#") == true)
      {
        // On an empty mesh a bare '#' cannot name a root, so the call fails as an invalid
        // GetTransform3D operation.
        if (mRoots.Count < 1)
        {
          throw new InvalidOperationException("GetTransform3D");
        }
        return mStorageFromRootTransforms[0];
      }

      string number = sName.Substring(1);
      int inum = 0;
      // int.TryParse with its default style accepts a leading sign and surrounding whitespace, so
      // '#+1' picks root 1.
      if (int.TryParse(number, out inum) == false)
      {
        throw new ArgumentException(sName);
      }

      if ((inum < 0) || (inum >= mRoots.Count))
      {
        throw new ArgumentOutOfRangeException(sName);
      }

      return mStorageFromRootTransforms[inum];
    }

    /// <summary>
    /// A_0 is true when called from Dispose(), which runs the full managed teardown, and false from
    /// the finalizer, which only sets the disposed flag.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
    {
      if (A_0)
      {
        __Dispose();
      }
      else
      {
        __DisposeUnManaged();
      }
    }

    /// <summary>
    /// SuppressFinalize comes after the teardown, so the finalizer does not run again for a mesh
    /// that is already disposed.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    public partial class Accessor3F : IEnumerator<Cog3DPointCloudAttribute3F>
    {
      /// <summary>
      /// This accessor keeps its own disposed flag, checked by its own members separately from the
      /// mesh's flag.
      /// </summary>
      private bool mIsDisposed;

      private int mNumRoots;
      private List<int> mMaxPointIndices;

      private Cog3DPointCloudMesh mVProCloud;

      /// <summary>
      /// Raw pointer fields; __Dispose below does not touch them.
      /// </summary>
      private unsafe std.fo* mRawDataPtrs;

      private unsafe std.fp* mRawMaskPtrs;

      private int mNumPoints;

      private int mRootIndex;
      private int mPointIndex;

      private unsafe Telviren.Math.fm* mRawDataStart;

      private unsafe byte* mRawMaskStart;

      /// <summary>
      /// A private copy constructor that only throws, so an accessor cannot be duplicated this way.
      /// </summary>
      private Accessor3F(Accessor3F other)
      {
        throw new InvalidOperationException("Accessor3F copy ctor");
      }

      ~Accessor3F()
      {
        this.Dispose(false);
      }

      #region Dispose Routines
      /// <summary>
      /// Drops the references to the mesh and to the index list, then runs the unmanaged step.
      /// </summary>
      private void __Dispose()
      {
        // free any 'owned' sub-objects

        mVProCloud = null;
        mMaxPointIndices = null;

        __DisposeUnManaged();
      }
      #endregion

      public int NumPoints
      {
        get
        {
          if (mIsDisposed == true)
          {
            throw new ObjectDisposedException("Cog3DPointCloudMesh::Accessor3F");
          }
          return (mNumPoints);
        }
      }

      private void DisposedCk()
      {
        if (mIsDisposed == true)
        {
          throw new ObjectDisposedException("Cog3DPointCloudMesh::Accessor3F");
        }
      }

      /// <summary>
      /// The non-generic Current checks the disposed flag itself, then forwards to the typed
      /// Current.
      /// </summary>
      object IEnumerator.Current
      {
        get
        {
          if (mIsDisposed == true)
          {
            throw new ObjectDisposedException("Cog3DPointCloudMesh::Accessor3F");
          }
          return Current;
        }
      }

      /// <summary>
      /// Same split as the mesh: true runs __Dispose, and false, from the finalizer, runs only the
      /// unmanaged step.
      /// </summary>
      [HandleProcessCorruptedStateExceptions]
      protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
      {
        if (A_0)
        {
          __Dispose();
        }
        else
        {
          __DisposeUnManaged();
        }
      }

      public void Dispose()
      {
        // SuppressFinalize follows the teardown so the finalizer does not repeat it.
        Dispose(true);
        GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// The position and normal accessors differ only in the attribute name they pass to the
    /// Accessor3F constructor. The mesh creates them only after checking that it has a root.
    /// </summary>
    [DefaultMember("Item")]
    public class PositionAccessor : Accessor3F
    {
      public PositionAccessor(Cog3DPointCloudMesh cloud) : base(cloud, "position")
      {
      }
    }

    [DefaultMember("Item")]
    public class NormalAccessor : Accessor3F
    {
      public NormalAccessor(Cog3DPointCloudMesh cloud) : base(cloud, "normal")
      {
      }
    }

    public partial class TriangleAccessor : IEnumerator<Cog3DPointCloudTriangle>
    {
      /// <summary>
      /// Separate disposed flag for the triangle accessor, checked by each of its getters.
      /// </summary>
      private bool mIsDisposed;

      private string mSpaceName;
      /// <summary>
      /// Read-only settings: each CheckSpan flag is paired with the MaxSpan limit for the same
      /// axis.
      /// </summary>
      private bool mHonorPositionValidity;
      private bool mCheckSpanX;
      private float mMaxSpanX;
      private bool mCheckSpanY;
      private float mMaxSpanY;
      private bool mCheckSpanZ;
      private float mMaxSpanZ;
      private bool bInitialized;

      private Cog3DPointCloudMesh mVProCloud;

      /// <summary>
      /// Raw pointer fields; __Dispose below does not touch them.
      /// </summary>
      private unsafe Telviren.PointCloud.QuadMesh* mTelvirenCloud;

      private unsafe Telviren.PointCloud.TriangleIterator* mTelvirenTriangleIterator;

      /// <summary>
      /// A private copy constructor that only throws, so a triangle accessor cannot be duplicated
      /// this way.
      /// </summary>
      private TriangleAccessor(TriangleAccessor other)
      {
        throw new InvalidOperationException("TriangleAccessor copy ctor");
      }

      ~TriangleAccessor()
      {
        this.Dispose(false);
      }

      #region Dispose Routines
      /// <summary>
      /// Only the mesh reference is dropped before the unmanaged step runs.
      /// </summary>
      private void __Dispose()
      {
        // free any 'owned' sub-objects

        mVProCloud = null;

        __DisposeUnManaged();
      }
      #endregion
      /// <summary>
      /// Each getter repeats the disposed test inline instead of calling DisposedCk; it throws the
      /// same exception.
      /// </summary>
      public string SpaceName
      {
        get
        {
          if (mIsDisposed == true)
          {
            throw new ObjectDisposedException("Cog3DPointCloudMesh::TriangleAccessor");
          }

          return (mSpaceName);
        }
      }

      public bool HonorPositionValidity
      {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
          if (mIsDisposed == true)
          {
            throw new ObjectDisposedException("Cog3DPointCloudMesh::TriangleAccessor");
          }
          return (mHonorPositionValidity);
        }
      }

      public bool CheckSpanX
      {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
          if (mIsDisposed == true)
          {
            throw new ObjectDisposedException("Cog3DPointCloudMesh::TriangleAccessor");
          }
          return (mCheckSpanX);
        }
      }

      public float MaxSpanX
      {
        get
        {
          if (mIsDisposed == true)
          {
            throw new ObjectDisposedException("Cog3DPointCloudMesh::TriangleAccessor");
          }
          return (mMaxSpanX);
        }
      }

      public bool CheckSpanY
      {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
          if (mIsDisposed == true)
          {
            throw new ObjectDisposedException("Cog3DPointCloudMesh::TriangleAccessor");
          }
          return (mCheckSpanY);
        }
      }

      public float MaxSpanY
      {
        get
        {
          if (mIsDisposed == true)
          {
            throw new ObjectDisposedException("Cog3DPointCloudMesh::TriangleAccessor");
          }
          return (mMaxSpanY);
        }
      }

      public bool CheckSpanZ
      {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
          if (mIsDisposed == true)
          {
            throw new ObjectDisposedException("Cog3DPointCloudMesh::TriangleAccessor");
          }
          return (mCheckSpanZ);
        }
      }

      public float MaxSpanZ
      {
        get
        {
          if (mIsDisposed == true)
          {
            throw new ObjectDisposedException("Cog3DPointCloudMesh::TriangleAccessor");
          }
          return (mMaxSpanZ);
        }
      }

      private void DisposedCk()
      {
        if (mIsDisposed == true)
        {
          throw new ObjectDisposedException("Cog3DPointCloudMesh::TriangleAccessor");
        }
      }

      /// <summary>
      /// Checks the disposed flag, then forwards to the typed Current.
      /// </summary>
      object System.Collections.IEnumerator.Current
      {
        get
        {
          if (mIsDisposed == true)
          {
            throw new ObjectDisposedException("Cog3DPointCloudMesh::TriangleAccessor");
          }
          return Current;
        }
      }

      /// <summary>
      /// true comes from Dispose() and runs the managed teardown; false comes from the finalizer
      /// and runs only the unmanaged step.
      /// </summary>
      [HandleProcessCorruptedStateExceptions]
      protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
      {
        if (A_0)
        {
          __Dispose();
        }
        else
        {
          __DisposeUnManaged();
        }
      }

      public void Dispose()
      {
        Dispose(true);
        GC.SuppressFinalize(this);
      }
    }
  }
}
