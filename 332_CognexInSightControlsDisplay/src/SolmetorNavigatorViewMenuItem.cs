/*
 * Menu item that selects a navigator view: pressing the mouse on it passes its stored view name to
 * the handler's SetView before normal menu handling. After disposal the handler is dropped, so
 * clicks no longer select a view.
 */
using System;
using Telerik.WinControls.UI;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display
{
  internal class SolmetorNavigatorViewMenuItem : RadMenuItem
  {
    private readonly string mView;
    private ISolmetorNavigatorViewMenuHandler mHandler;

    public SolmetorNavigatorViewMenuItem(string text, string view, ISolmetorNavigatorViewMenuHandler handler)
      : base(text)
    {
      mView    = view;
      mHandler = handler;
    }

    /// <summary>
    /// Reporting RadMenuItem makes the theme style this subclass like a plain menu item.
    /// </summary>
    protected override Type ThemeEffectiveType
    {
      get { return typeof(RadMenuItem); }
    }

    protected override void DisposeManagedResources()
    {
      mHandler = null;
      base.DisposeManagedResources();
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      if(mHandler != null) mHandler.SetView(mView);
      base.OnMouseDown(e);
    }
  }
}
