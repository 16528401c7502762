// Stands in for the camera's native engine as parts 078 and 079 reach it through their mixed-mode wrappers: the pixel
// root's reference count (part 079's CogDisposablePelRoot) and the shared data pool's named entries (part 078's
// CogNamedDouble, CogNamedInt32, CogNamedString). A plain stand-in: a root counts its references and is freed at
// zero; a named entry holds its one value in the struct itself. There is no engine and no shared pool behind them.
using System;
using System.Runtime.InteropServices;
using System.Threading;

/// <summary>The engine's pixel root: only its reference count is kept here. Made with Marshal.AllocHGlobal.</summary>
[StructLayout(LayoutKind.Sequential)]
public struct cc_PelRoot
{
    public int ReferenceCount;
}

/// <summary>A named floating-point entry of the data pool.</summary>
[StructLayout(LayoutKind.Sequential)]
public struct ccNamedDouble
{
    public double Value;
}

/// <summary>A named integer entry of the data pool.</summary>
[StructLayout(LayoutKind.Sequential)]
public struct ccNamedInt32
{
    public int Value;
}

/// <summary>A named text entry of the data pool: a zero-ended UTF-16 text made with Marshal.AllocHGlobal, or null.</summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct ccNamedString
{
    public char* Text;
}

/// <summary>The data pool's calls on its named entries.</summary>
public static unsafe class ccDPool
{
    public static void setDouble(ccNamedDouble* entry, double value)
    {
        entry->Value = value;
    }

    public static double getDouble(ccNamedDouble* entry)
    {
        return entry->Value;
    }

    /// <summary>Adds to the entry and gives the new value.</summary>
    public static double addDouble(ccNamedDouble* entry, double value)
    {
        double seen, sum;
        do
        {
            seen = entry->Value;
            sum = seen + value;
        }
        while (Interlocked.CompareExchange(ref entry->Value, sum, seen) != seen);
        return sum;
    }

    public static void setInt32(ccNamedInt32* entry, int value)
    {
        entry->Value = value;
    }

    public static int getInt32(ccNamedInt32* entry)
    {
        return entry->Value;
    }

    /// <summary>Adds to the entry and gives the new value.</summary>
    public static int addInt32(ccNamedInt32* entry, int value)
    {
        return Interlocked.Add(ref entry->Value, value);
    }

    /// <summary>A copy of the entry's text that the caller frees with ccGlobalFree.release; null without text.</summary>
    public static char* getStringValue(ccNamedString* entry)
    {
        if (entry->Text == null)
            return null;
        string text = new string(entry->Text);
        return (char*)Marshal.StringToHGlobalUni(text);
    }
}

/// <summary>Frees memory the engine handed out.</summary>
public static unsafe class ccGlobalFree
{
    public static void release(void* memory)
    {
        if (memory != null)
            Marshal.FreeHGlobal((IntPtr)memory);
    }
}

/// <summary>The pixel root's reference counting, under the short names the wrapper calls.</summary>
public static unsafe partial class Module1
{
    /// <summary>Takes one more reference on the root.</summary>
    public static void epe(cc_PelRoot* root)
    {
        Interlocked.Increment(ref root->ReferenceCount);
    }

    /// <summary>Gives up one reference and returns how many remain.</summary>
    public static int eoe(cc_PelRoot* root)
    {
        return Interlocked.Decrement(ref root->ReferenceCount);
    }

    /// <summary>Frees the root once no reference remains.</summary>
    public static void epm(cc_PelRoot* root)
    {
        if (root != null)
            Marshal.FreeHGlobal((IntPtr)root);
    }
}
