// Stands in for the native glue of the tool library's mixed-mode wrappers as parts 275, 282 and 217 and the COM class
// factory (ccComFactory, part 302) reach it: a 32-byte native block (275's std.NativeBlock), the native exception
// pointer (275's std.exception_ptr), the native string buffer (282's NativeStandard.NativeStringBuffer), the
// relocate/assign helpers of 217's std allocator types, and the release of a COM class factory. A plain stand-in:
// blocks, exception pointers and string buffers are real memory handled here byte for byte; an object of unknown
// layout cannot be moved, and there is no COM class factory of the engine behind this library.
using System;
using System.Runtime.InteropServices;

public static unsafe partial class Module1
{
    /// <summary>The message of every call that needs the engine's COM class factory.</summary>
    public const string NoClassFactory = "The engine's COM class factory is not available here.";

    const int NativeBlockSize = 32, ExceptionPtrSize = 16;

    /// <summary>Assigns one 32-byte native block to another (275's NativeBlock.AssignFrom).</summary>
    public static void ape(void* target, void* source)
    {
        if (target == null || source == null) throw new ArgumentNullException(target == null ? "target" : "source");
        Buffer.MemoryCopy(source, target, NativeBlockSize, NativeBlockSize);
    }

    /// <summary>Releases a native block (275's NativeBlock.Release): it holds nothing afterwards.</summary>
    public static void apd(void* block)
    {
        if (block != null) Clear((byte*)block, NativeBlockSize);
    }

    /// <summary>Copy-constructs a native exception pointer from another.</summary>
    public static void ExceptionPtrCopyConstruct(void* target, void* source)
    {
        if (target == null) throw new ArgumentNullException("target");
        if (source == null) Clear((byte*)target, ExceptionPtrSize);
        else Buffer.MemoryCopy(source, target, ExceptionPtrSize, ExceptionPtrSize);
    }

    /// <summary>Destroys a native exception pointer: it refers to no exception afterwards.</summary>
    public static void ExceptionPtrDestroy(void* target)
    {
        if (target != null) Clear((byte*)target, ExceptionPtrSize);
    }

    // The native string buffer (24 bytes): a 16-byte union of the inline text or a pointer to it, the length at 16
    // and the capacity at 20; the text is held inline while the capacity is below 16, and always ends with a zero.
    const uint InlineCapacity = 15;

    static byte* Text(byte* s) => *(uint*)(s + 20) > InlineCapacity ? *(byte**)s : s;

    /// <summary>Tidies a string buffer: frees its outside text when <paramref name="built"/>, keeping the first
    /// <paramref name="newSize"/> characters inline, and leaves it holding that many.</summary>
    public static void jf(void* buffer, bool built, uint newSize)
    {
        byte* s = (byte*)buffer;
        if (newSize > InlineCapacity) throw new ArgumentOutOfRangeException("newSize");
        if (built && *(uint*)(s + 20) > InlineCapacity)
        {
            byte* p = *(byte**)s;
            if (newSize > 0) Buffer.MemoryCopy(p, s, 16, newSize);
            Marshal.FreeHGlobal((IntPtr)p);
        }
        *(uint*)(s + 20) = InlineCapacity;
        *(uint*)(s + 16) = newSize;
        s[newSize] = 0;
    }

    /// <summary>Assigns to a string buffer at most <paramref name="count"/> characters of another, from
    /// <paramref name="offset"/> on.</summary>
    public static void je(void* buffer, void* other, uint offset, uint count)
    {
        byte* s = (byte*)buffer, o = (byte*)other;
        uint otherSize = *(uint*)(o + 16);
        if (offset > otherSize) throw new ArgumentOutOfRangeException("offset");
        uint n = Math.Min(count, otherSize - offset);
        byte* from = Text(o) + offset;
        uint capacity = *(uint*)(s + 20);
        if (n > capacity)
        {
            byte* p = (byte*)Marshal.AllocHGlobal((IntPtr)(n + 1));
            Buffer.MemoryCopy(from, p, n, n);
            if (capacity > InlineCapacity) Marshal.FreeHGlobal((IntPtr)(*(byte**)s));
            *(byte**)s = p;
            *(uint*)(s + 20) = n;
        }
        else Buffer.MemoryCopy(from, Text(s), n, n);
        *(uint*)(s + 16) = n;
        Text(s)[n] = 0;
    }

    /// <summary>Relocates an object of 217's allocator: its native layout is not known here, so it cannot be moved.</summary>
    public static void lc(void* source, void* destination)
    {
        throw new NotSupportedException("Relocating a native object of unknown layout is not available here.");
    }

    /// <summary>Assigns an object of 217's allocator: its native layout is not known here, so it cannot be copied.</summary>
    public static void ng(void* source, void* destination)
    {
        throw new NotSupportedException("Assigning a native object of unknown layout is not available here.");
    }

    /// <summary>Releases a COM class factory of the engine. None is ever made here.</summary>
    public static void ReleaseClassFactory(void* factory)
    {
        if (factory != null) throw new InvalidOperationException(NoClassFactory);
    }

    static void Clear(byte* p, int size)
    {
        for (int i = 0; i < size; i++) p[i] = 0;
    }
}

/// <summary>The engine's trained line-scan distortion correction (part 275): 200 bytes the engine fills when it
/// trains. Made with Module1.@new; there is no training engine here.</summary>
[StructLayout(LayoutKind.Sequential, Size = 200)]
public struct clnsd_lineScanDistortionCorrection
{
}

public static unsafe partial class Module1
{
    /// <summary>The message of every call that needs the line-scan training engine.</summary>
    public const string NoLinescanEngine = "The line-scan distortion correction engine is not available here.";

    /// <summary>Destructs a line-scan correction: it holds nothing afterwards; the caller frees its memory.</summary>
    public static void clnsd_lineScanDistortionCorrection_destruct(clnsd_lineScanDistortionCorrection* self)
    {
        if (self != null) Clear((byte*)self, sizeof(clnsd_lineScanDistortionCorrection));
    }
}

public static unsafe partial class Module1
{
    /// <summary>Trains a line-scan correction from a striped image: the training engine is not here.</summary>
    public static void clnsd_lineScanDistortionCorrection_trainFromImage(clnsd_lineScanDistortionCorrection* self,
        object image, object region, int xSpanOrigin, int xSpanSize)
    {
        throw new NotSupportedException(NoLinescanEngine);
    }

    /// <summary>Trains a line-scan correction from known x positions: the training engine is not here.</summary>
    public static void clnsd_lineScanDistortionCorrection_trainFromPositions(clnsd_lineScanDistortionCorrection* self,
        double[] positions, int xSpanOrigin, int xSpanSize)
    {
        throw new NotSupportedException(NoLinescanEngine);
    }

    /// <summary>Corrects an image with a trained line-scan correction: the engine is not here.</summary>
    public static object clnsd_lineScanDistortionCorrection_execute(clnsd_lineScanDistortionCorrection* self,
        object image, object region)
    {
        throw new NotSupportedException(NoLinescanEngine);
    }
}
