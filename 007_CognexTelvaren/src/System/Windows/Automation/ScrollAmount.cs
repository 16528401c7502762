/*
 * COM-visible scroll step amounts with implicit values 0 to 4 in declaration order, so NoAmount is
 * 2.
 */
namespace System.Windows.Automation
{
   [System.Runtime.InteropServices.GuidAttribute("bd52d3c7-f990-4c52-9ae3-5c377e9eb772")]
   [System.Runtime.InteropServices.ComVisible(true)]
   public enum ScrollAmount
   {
      LargeDecrement,
      SmallDecrement,
      NoAmount,
      LargeIncrement,
      SmallIncrement,
   }
}
