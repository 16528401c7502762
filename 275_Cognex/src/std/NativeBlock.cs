/*
 * Declares a fixed 32-byte sequential value type for native interop whose static helpers forward
 * block pointers to native module functions, AssignFrom passing target and source and Release
 * passing one block.
 */
namespace std {
   using System.Runtime.CompilerServices;
   using System.Runtime.InteropServices;

   [StructLayout(LayoutKind.Sequential, Size = 32)]
   [NativeCppClass(), UnsafeValueType()]
   unsafe internal struct NativeBlock
   {
      private long storage;
      public static void AssignFrom(NativeBlock* target, NativeBlock* source)
      {
         global::Module1.ape(target, source);
      }
      public static void Release(NativeBlock* block)
      {
         global::Module1.apd(block);
      }
   };
}
