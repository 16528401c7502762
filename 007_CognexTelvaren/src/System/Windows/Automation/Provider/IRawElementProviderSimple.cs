/*
 * COM-visible base UI Automation provider interface that supplies provider options and the host
 * provider, and looks up pattern providers and property values by integer id.
 */
namespace System.Windows.Automation.Provider
{
   [System.Runtime.InteropServices.ComVisible(true)]
   [System.Runtime.InteropServices.GuidAttribute("d6dd68d1-86fd-4332-8666-9abedea2d24c")]
   [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
   public interface IRawElementProviderSimple
   {
      System.Windows.Automation.Provider.ProviderOptions ProviderOptions { get; }
      System.Windows.Automation.Provider.IRawElementProviderSimple HostRawElementProvider { get; }

      /// <summary>
      /// The returned pattern object is marshaled to COM as a bare IUnknown pointer.
      /// </summary>
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
      object GetPatternProvider(int patternId);
      object GetPropertyValue(int propertyId);
   }
}
