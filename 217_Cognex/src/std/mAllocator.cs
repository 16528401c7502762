/*
 * Declares two native-layout structs that managed code handles only through pointers. Each static
 * method passes its source and destination pointers straight to a Module1 helper.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;

namespace std
{
    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct NativeRelocator
    {
        [SpecialName]
        public static unsafe void Relocate(NativeRelocator* source, NativeRelocator* destination)
        {
            // The pointers are passed on in the order received, source first.
            Module1.lc(source, destination);
        }
    }

    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct NativeAssigner
    {
        [SpecialName]
        public static unsafe void Assign(NativeAssigner* source, NativeAssigner* destination)
        {
            Module1.ng(source, destination);
        }
    }
}
