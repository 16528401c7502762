// Stand-in of the 3D engine's native point-cloud layer that part 196's mesh root and its handle call (the engine is not
// rebuilt here): the quad-mesh root as an opaque block of the size the wrappers allocate (only its grid size is held
// here; the points themselves only the engine fills), a shared handle to it with a real reference count, and the
// functions that allocate, construct, copy, free and serialize those blocks; the mesh's accessors read the root's point
// arrays for real, and a clear "not available here" exception stands wherever the engine would compute (turning a range
// image into points, meshing points into triangles).
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Telviren.PointCloud
{
    /// <summary>The engine's quad-mesh root: a grid of points (the wrappers allocate 360 bytes for it).</summary>
    [StructLayout(LayoutKind.Sequential, Size = 360)]
    public unsafe struct QuadMeshRoot
    {
        public int Width;
        public int Height;
        /// <summary>Width * Height positions, or null.</summary>
        public Telviren.Math.fm* Positions;
        /// <summary>Width * Height normals, or null.</summary>
        public Telviren.Math.fm* Normals;
        /// <summary>Width * Height validity bytes, or null (then every point is valid).</summary>
        public byte* Mask;
    }

    /// <summary>The engine's mesh over a cloud's roots.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    public struct QuadMesh { }

    /// <summary>The engine's walk over a mesh's triangles: the triangle it stands on.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TriangleIterator
    {
        public int TriangleIndex;
        public int RootIndex;
        public int PointIndex1, PointIndex2, PointIndex3;
        public Telviren.Math.fm Position1, Position2, Position3;
    }
}

namespace Telviren.Math
{
    /// <summary>The engine's 3-vector of floats.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct fm
    {
        public float X;
        public float Y;
        public float Z;
    }
}

namespace std
{
    /// <summary>A native vector of per-root attribute arrays.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct fo
    {
        public Telviren.Math.fm** First;
        public int Count;
    }

    /// <summary>A native vector of per-root validity arrays.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct fp
    {
        public byte** First;
        public int Count;
    }
}

/// <summary>A shared handle to a quad-mesh root (16 bytes): the root and its reference count.</summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct NativeObject
{
    public Telviren.PointCloud.QuadMeshRoot* Root;
    public int* RefCount;
}

/// <summary>The engine's functions on quad-mesh roots that part 196's wrappers call.</summary>
public static unsafe class TelvirenNative
{
    public static void* Allocate(ulong size) => Module1.@new(size);

    public static void Free(void* memory, ulong size) => Module1.delete(memory, size);

    /// <summary>Constructs an empty root (no points) in the given memory.</summary>
    public static Telviren.PointCloud.QuadMeshRoot* ConstructQuadMeshRoot(Telviren.PointCloud.QuadMeshRoot* memory)
    {
        *memory = default(Telviren.PointCloud.QuadMeshRoot);
        return memory;
    }

    /// <summary>Constructs a copy of source in the given memory.</summary>
    public static Telviren.PointCloud.QuadMeshRoot* ConstructQuadMeshRoot(Telviren.PointCloud.QuadMeshRoot* memory,
        Telviren.PointCloud.QuadMeshRoot* source)
    {
        int n = source->Width * source->Height;
        *memory = default(Telviren.PointCloud.QuadMeshRoot);
        memory->Width = source->Width;
        memory->Height = source->Height;
        memory->Positions = (Telviren.Math.fm*)CopyBlock(source->Positions, (ulong)n * (ulong)sizeof(Telviren.Math.fm));
        memory->Normals = (Telviren.Math.fm*)CopyBlock(source->Normals, (ulong)n * (ulong)sizeof(Telviren.Math.fm));
        memory->Mask = (byte*)CopyBlock(source->Mask, (ulong)n);
        return memory;
    }

    private static void* CopyBlock(void* source, ulong size)
    {
        if (source == null)
            return null;
        void* copy = Module1.@new(size);
        Buffer.MemoryCopy(source, copy, size, size);
        return copy;
    }

    /// <summary>Frees a root's point arrays and the root.</summary>
    public static void DestroyQuadMeshRoot(Telviren.PointCloud.QuadMeshRoot* root)
    {
        if (root == null)
            return;
        Module1.delete(root->Positions);
        Module1.delete(root->Normals);
        Module1.delete(root->Mask);
        Module1.delete(root);
    }

    /// <summary>A root's array of the named attribute ("position" or "normal").</summary>
    public static Telviren.Math.fm* GetAttribute3F(Telviren.PointCloud.QuadMeshRoot* root, string name)
    {
        if (root == null)
            return null;
        if (name == "position")
            return root->Positions;
        if (name == "normal")
            return root->Normals;
        throw new ArgumentException(name);
    }

    public static std.fo* NewAttributeVector(int count)
    {
        std.fo* v = (std.fo*)Module1.@new((ulong)sizeof(std.fo));
        v->First = (Telviren.Math.fm**)Module1.@new((ulong)(count * sizeof(IntPtr)));
        v->Count = count;
        return v;
    }

    public static std.fp* NewMaskVector(int count)
    {
        std.fp* v = (std.fp*)Module1.@new((ulong)sizeof(std.fp));
        v->First = (byte**)Module1.@new((ulong)(count * sizeof(IntPtr)));
        v->Count = count;
        return v;
    }

    public static void DeleteVector(std.fo* v) { if (v != null) { Module1.delete(v->First); Module1.delete(v); } }

    public static void DeleteVector(std.fp* v) { if (v != null) { Module1.delete(v->First); Module1.delete(v); } }

    /// <summary>Turns a range image's pixels into a root's points: the engine's work.</summary>
    public static Telviren.PointCloud.QuadMeshRoot* QuadMeshRootFromRangeImage() =>
        throw new NotSupportedException(Module1.No3DEngine);

    /// <summary>Reads a point cloud that the engine's COM side hands over: the engine's work.</summary>
    public static void PointCloudFromCom(IntPtr comData) => throw new NotSupportedException(Module1.No3DEngine);

    /// <summary>Meshes the roots' points into triangles and starts a walk over them: the engine's work.</summary>
    public static Telviren.PointCloud.TriangleIterator* BeginTriangles() => throw new NotSupportedException(Module1.No3DEngine);

    /// <summary>Steps a triangle walk: the engine's work.</summary>
    public static bool NextTriangle(Telviren.PointCloud.TriangleIterator* iterator) =>
        throw new NotSupportedException(Module1.No3DEngine);

    /// <summary>The root that a handle shares.</summary>
    public static Telviren.PointCloud.QuadMeshRoot* ToQuadMeshRoot(NativeObject* handle) => Module1.cii(handle);

    /// <summary>Ends a copy (the engine's copy hook; nothing to finish here).</summary>
    public static void CompleteCopy() { }

    /// <summary>
    /// Writes the root under the given name: its width and height, then each of its position, normal and validity arrays
    /// (a flag byte, then the array's bytes when it is there).
    /// </summary>
    public static void SerializeQuadMeshRoot(string name, Telviren.PointCloud.QuadMeshRoot* root, SerializationInfo info,
        StreamingContext context)
    {
        int n = root->Width * root->Height;
        int v = n * sizeof(Telviren.Math.fm);
        var bytes = new System.IO.MemoryStream();
        var w = new System.IO.BinaryWriter(bytes);
        w.Write(root->Width);
        w.Write(root->Height);
        WriteArray(w, root->Positions, v);
        WriteArray(w, root->Normals, v);
        WriteArray(w, root->Mask, n);
        w.Flush();
        info.AddValue(name, bytes.ToArray());
    }

    private static void WriteArray(System.IO.BinaryWriter w, void* data, int size)
    {
        w.Write(data != null);
        if (data == null)
            return;
        byte[] b = new byte[size];
        Marshal.Copy((IntPtr)data, b, 0, size);
        w.Write(b);
    }

    /// <summary>Reads a root written by SerializeQuadMeshRoot under the given name into an empty root.</summary>
    public static void DeserializeQuadMeshRoot(string name, Telviren.PointCloud.QuadMeshRoot* root, SerializationInfo info,
        StreamingContext context)
    {
        var r = new System.IO.BinaryReader(new System.IO.MemoryStream((byte[])info.GetValue(name, typeof(byte[]))));
        root->Width = r.ReadInt32();
        root->Height = r.ReadInt32();
        int n = root->Width * root->Height;
        int v = n * sizeof(Telviren.Math.fm);
        root->Positions = (Telviren.Math.fm*)ReadArray(r, v);
        root->Normals = (Telviren.Math.fm*)ReadArray(r, v);
        root->Mask = (byte*)ReadArray(r, n);
    }

    private static void* ReadArray(System.IO.BinaryReader r, int size)
    {
        if (!r.ReadBoolean())
            return null;
        byte[] b = r.ReadBytes(size);
        void* data = Module1.@new((ulong)size);
        Marshal.Copy(b, 0, (IntPtr)data, b.Length);
        return data;
    }
}

public static unsafe partial class Module1
{
    /// <summary>Constructs an empty shared handle.</summary>
    public static NativeObject* cil(NativeObject* self)
    {
        self->Root = null;
        self->RefCount = null;
        return self;
    }

    /// <summary>Makes self share source's root.</summary>
    public static void dej(NativeObject* self, NativeObject* source)
    {
        if (self == null || source == null || self == source)
            return;
        cij(self);
        self->Root = source->Root;
        self->RefCount = source->RefCount;
        if (self->RefCount != null)
            (*self->RefCount)++;
    }

    /// <summary>Constructs a handle that owns root.</summary>
    public static NativeObject* ckw(NativeObject* self, Telviren.PointCloud.QuadMeshRoot* root)
    {
        self->Root = root;
        self->RefCount = null;
        if (root != null)
        {
            self->RefCount = (int*)@new(sizeof(int));
            *self->RefCount = 1;
        }
        return self;
    }

    /// <summary>Releases the handle's share; the last share frees the root.</summary>
    public static void cij(NativeObject* self)
    {
        if (self == null || self->RefCount == null)
            return;
        if (--(*self->RefCount) == 0)
        {
            TelvirenNative.DestroyQuadMeshRoot(self->Root);
            delete(self->RefCount);
        }
        self->Root = null;
        self->RefCount = null;
    }

    /// <summary>The root a handle shares.</summary>
    public static Telviren.PointCloud.QuadMeshRoot* cii(NativeObject* self) => self == null ? null : self->Root;
}

/// <summary>
/// The engine's bit-packed vector of booleans (one bit a value) that part 196's CogInternalBoolList wraps; it is here
/// beside the point-cloud layer because it is the same engine's native layer.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct cstd_vectorb
{
    /// <summary>The bits, 32 a word, value i at bit (i % 32) of word i / 32.</summary>
    public uint* Words;
    public int Count;

    public bool Get(int index) => (Words[index >> 5] & (1u << (index & 31))) != 0;

    public void Set(int index, bool value)
    {
        if (value)
            Words[index >> 5] |= 1u << (index & 31);
        else
            Words[index >> 5] &= ~(1u << (index & 31));
    }
}
