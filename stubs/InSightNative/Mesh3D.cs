// Stand-in of the 3D engine's native point-cloud layer that part 196's mesh root and its handle call (the engine is not
// rebuilt here): the quad-mesh root as an opaque block of the size the wrappers allocate (only its grid size is held
// here; the points themselves only the engine fills), a shared handle to it with a real reference count, and the
// functions that allocate, construct, copy, free and serialize those blocks.
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Telviren.PointCloud
{
    /// <summary>The engine's quad-mesh root: a grid of points (the wrappers allocate 360 bytes for it).</summary>
    [StructLayout(LayoutKind.Sequential, Size = 360)]
    public struct QuadMeshRoot
    {
        public int Width;
        public int Height;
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
        Buffer.MemoryCopy(source, memory, sizeof(Telviren.PointCloud.QuadMeshRoot), sizeof(Telviren.PointCloud.QuadMeshRoot));
        return memory;
    }

    /// <summary>The root that a handle shares.</summary>
    public static Telviren.PointCloud.QuadMeshRoot* ToQuadMeshRoot(NativeObject* handle) => Module1.cii(handle);

    /// <summary>Ends a copy (the engine's copy hook; nothing to finish here).</summary>
    public static void CompleteCopy() { }

    /// <summary>Writes the root's block under the given name.</summary>
    public static void SerializeQuadMeshRoot(string name, Telviren.PointCloud.QuadMeshRoot* root, SerializationInfo info,
        StreamingContext context)
    {
        byte[] bytes = new byte[sizeof(Telviren.PointCloud.QuadMeshRoot)];
        Marshal.Copy((IntPtr)root, bytes, 0, bytes.Length);
        info.AddValue(name, bytes);
    }

    /// <summary>Reads the root's block written under the given name.</summary>
    public static void DeserializeQuadMeshRoot(string name, Telviren.PointCloud.QuadMeshRoot* root, SerializationInfo info,
        StreamingContext context)
    {
        byte[] bytes = (byte[])info.GetValue(name, typeof(byte[]));
        Marshal.Copy(bytes, 0, (IntPtr)root, Math.Min(bytes.Length, sizeof(Telviren.PointCloud.QuadMeshRoot)));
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
            delete(self->Root);
            delete(self->RefCount);
        }
        self->Root = null;
        self->RefCount = null;
    }

    /// <summary>The root a handle shares.</summary>
    public static Telviren.PointCloud.QuadMeshRoot* cii(NativeObject* self) => self == null ? null : self->Root;
}
