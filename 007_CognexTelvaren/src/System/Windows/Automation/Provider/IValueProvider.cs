/*
 * COM-visible UI Automation value pattern for reading the value and its read-only state, or
 * setting a new value.
 */
namespace System.Windows.Automation.Provider
{
   [System.Runtime.InteropServices.ComVisible(true)]
   [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
   [System.Runtime.InteropServices.GuidAttribute("c7935180-6fb3-4201-b174-7df73adbf64a")]
   public interface IValueProvider
   {
      string Value { get; }
      bool IsReadOnly { get; }

      /// <summary>
      /// The string is marshaled as a pointer to null-terminated UTF-16 text.
      /// </summary>
      void SetValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]string value);
   }
}
