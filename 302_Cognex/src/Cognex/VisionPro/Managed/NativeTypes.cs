using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Opaque stand-ins for native interface types of the vision engine (not rebuilt) that managed
// classes of this part hold a pointer to without ever calling through it.

/// <summary>The engine's multithreading settings object; PellaRioToolMultiThreading keeps the state in managed memory.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IPellaRioToolMultiThreading
{
    private long _value;
}

/// <summary>The engine's math functions object, which CogMath points to.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogMath
{
    private long _value;
}

/// <summary>The engine's image conversion object, which CogImageConvert points to.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogImageConvert
{
    private long _value;
}
