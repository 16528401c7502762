using System;
using System.Windows.Forms;

using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
  partial class ListView
  {
    class DetailListViewDataCellElementEx : DetailListViewDataCellElement
    {
      private Action<ListViewDetailColumn> widthChanged;

      public DetailListViewDataCellElementEx(ListViewCellElementCreatingEventArgs e, Action<ListViewDetailColumn> widthChanged)
        : base(((DetailListViewDataCellElement)e.CellElement).RowElement, e.CellElement.Data)
      {
        this.widthChanged = widthChanged;
      }

      protected override void DisposeManagedResources()
      {
        this.widthChanged = null;
        base.DisposeManagedResources();
      }

      public override void Synchronize()
      {
        // Cells can be synchronized after their row or column has left the list; those calls are
        // skipped.
        if(this.Data == null || RowElement == null || RowElement.Data == null || RowElement.Data.Owner == null)
        {
          return;
        }

        try
        {
          base.Synchronize();
        }
        catch(NullReferenceException)
        {
          ; // This can happen with a call to (Data as DetailListViewDataItem).Group.Tag
            // in DetailListViewDataCellElement.OnColumnPropertyChanged so unfortunately
            //  we're just going to drop it on the floor :(
            //  (Obviously nothing can/will be updated in this case.)
        }
      }

      protected override void OnColumnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
      {
        base.OnColumnPropertyChanged(sender, e);

        // Only width changes are reported, after the base cell has handled the change.
        if(e.PropertyName == "Width" && this.widthChanged != null)
        {
          this.widthChanged(this.column);
        }
      }
    }
  }
}
