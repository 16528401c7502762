// Stands in for the 3D viewer's native exports and handles that the project's wrapper (082's Tako.cs and
// tako_wrapper.cs) calls: blocks are allocated from the process heap, a colour handle keeps the shared colour pointer
// it is built on, and the height-colour base keeps that handle. No colour map is computed (nothing is drawn).
using System;
using System.Runtime.InteropServices;

namespace std
{
    /// <summary>A shared pointer to a native colour map.</summary>
    public struct SharedColorPointer
    {
        public IntPtr Pointer;
        public IntPtr Control;
    }
}

namespace Cognex.Tako.Common
{
    /// <summary>A native timer.</summary>
    public struct NativeChronoHandle
    {
        public IntPtr Pointer;
    }
}

namespace Cognex.Tako
{
    /// <summary>A native colour handle: a copy of the shared colour pointer and a flag.</summary>
    public struct NativeColorHandle
    {
        public std.SharedColorPointer Color;
        public IntPtr Reserved;
    }

    /// <summary>
    /// Colours a model by its height along a direction: heights from Min to Max run through the colour scale. Built on a
    /// native colour handle or on the range and colours themselves.
    /// </summary>
    public class DirectionalHeightColor : IDisposable
    {
        protected unsafe NativeColorHandle* _native;
        protected bool _is_disposed;

        protected DirectionalHeightColor()
        {
        }

        protected DirectionalHeightColor(System.Windows.Media.Media3D.Vector3D direction, float min, float max, System.Drawing.Color[] colors)
        {
            if (colors == null)
                throw new ArgumentNullException("colors");
            Direction = direction;
            Min = min;
            Max = max;
            Colors = (System.Drawing.Color[])colors.Clone();
        }

        public System.Windows.Media.Media3D.Vector3D Direction { get; private set; }

        public float Min { get; private set; }

        public float Max { get; private set; }

        /// <summary>The colour scale, from the colour at Min to the colour at Max.</summary>
        public System.Drawing.Color[] Colors { get; private set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            unsafe
            {
                if (_native != null)
                {
                    NativeMethods.OperatorDelete(_native, sizeof(NativeColorHandle));
                    _native = null;
                }
            }
            _is_disposed = true;
        }

        ~DirectionalHeightColor()
        {
            Dispose(false);
        }
    }
}

internal static unsafe class NativeMethods
{
    public static void* OperatorNew(int size)
    {
        return Marshal.AllocHGlobal(size).ToPointer();
    }

    public static void OperatorDelete(void* block, int size)
    {
        Marshal.FreeHGlobal((IntPtr)block);
    }

    public static void FreeBuffer(void* buffer)
    {
        if (buffer != null)
            Marshal.FreeHGlobal((IntPtr)buffer);
    }

    /// <summary>Builds a colour handle in the given block on a copy of the shared pointer.</summary>
    public static Cognex.Tako.NativeColorHandle* ConstructColorHandle(Cognex.Tako.NativeColorHandle* block, std.SharedColorPointer* shared)
    {
        block->Color = shared == null ? default(std.SharedColorPointer) : *shared;
        block->Reserved = IntPtr.Zero;
        return block;
    }
}
