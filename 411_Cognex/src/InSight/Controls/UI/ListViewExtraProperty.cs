/*
 * Per-column auto-size data: the column, its share of the available width, and its last seen
 * width, where -1 means not yet seen.
 */
namespace Cognex.InSight.Controls.UI
{
  partial class ListView
  {
    private class ExtraProperty
    {
      public Telerik.WinControls.UI.ListViewDetailColumn Key;
      public float Percentage;
      public float Width = -1;
    }
  }
}
