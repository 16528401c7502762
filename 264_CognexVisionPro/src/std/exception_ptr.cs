/*
 * Declares a sixteen-byte sequential struct with one eight-byte field, so its size comes from the
 * layout attribute, not the field; Copy and Destroy forward raw pointers to Module1 routines.
 */
namespace std
{
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;
  using System.Runtime.ConstrainedExecution;
  using System.Runtime.ExceptionServices;

  [StructLayout(LayoutKind.Sequential, Size = 16)]
  [NativeCppClass]
  internal struct exception_ptr
  {
    private long data;

    [SpecialName]
    public static unsafe void Copy(exception_ptr* target, exception_ptr* source)
    {
      Module1.exception_ptr_copy(target, source);
    }

    [SpecialName]
    public static unsafe void Destroy(exception_ptr* target)
    {
      Module1.exception_ptr_destroy(target);
    }
  }
}
