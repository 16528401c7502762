/*
 * COM-visible UI Automation fragment interface that extends the simple provider with bounds, the
 * fragment root, navigation between elements, a runtime id, embedded roots and focus.
 * InterfaceIsIUnknown together with the Guid attribute makes COM see it as an IUnknown-based
 * interface under that IID.
 */
namespace System.Windows.Automation.Provider
{
   [System.Runtime.InteropServices.ComVisible(true)]
   [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
   [System.Runtime.InteropServices.GuidAttribute("f7063da8-8359-439c-9297-bbc5299a7d87")]
   public interface IRawElementProviderFragment : System.Windows.Automation.Provider.IRawElementProviderSimple
   {
      System.Windows.Rect BoundingRectangle { get; }
      System.Windows.Automation.Provider.IRawElementProviderFragmentRoot FragmentRoot { get; }

      System.Windows.Automation.Provider.IRawElementProviderFragment Navigate(System.Windows.Automation.NavigateDirection direction);
      int[] GetRuntimeId();
      System.Windows.Automation.Provider.IRawElementProviderSimple[] GetEmbeddedFragmentRoots();
      void SetFocus();
   }
}
