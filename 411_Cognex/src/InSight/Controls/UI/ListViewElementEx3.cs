/*
 * Element subclass that supplies the custom icon view element when the view type is icons and the
 * base element otherwise, and sets the theme's control background each time a view element is
 * created. It also skips EnsureItemVisible while an edit is ending, so committing or cancelling an
 * edit does not scroll the list.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.RenderingDimensions;
using Telerik.WinControls.UI;
using Telerik.WinControls.Layouts;

using Cognex.InSight.Controls.UI.Theme;

namespace Cognex.InSight.Controls.UI
{
  partial class ListView
  {
    private class ListViewElementEx : RadListViewElement
    {
      protected override BaseListViewElement CreateViewElement()
      {
        BaseListViewElement viewElement = null;

        if(this.ViewType == ListViewType.IconsView)
        {
          viewElement = new IconListViewElementEx(this);
        }
        else
        {
          viewElement = base.CreateViewElement();
        }

        this.BackColor = ThemeManager.ControlBackgroundColor;

        return viewElement;
      }

      protected override Type ThemeEffectiveType
      {
        get
        {
          return typeof(RadListViewElement);
        }
      }

      /// <summary>
      /// True only while EndEditCore runs.
      /// </summary>
      private bool mStopEnsureVisible = false;

      protected override bool EndEditCore(bool commitChanges)
      {
        this.mStopEnsureVisible = true;
        bool result = base.EndEditCore(commitChanges);
        this.mStopEnsureVisible = false;

        return result;
      }

      public override void EnsureItemVisible(ListViewDataItem item)
      {
        if(this.mStopEnsureVisible)
        {
          return;
        }

        base.EnsureItemVisible(item);
      }
    }
  }
}
