/*
 * A window for editing a component through an edit control. ComponentEditorFormBase builds and
 * holds both the component and the control. The form exposes the control and its subject as
 * read-only properties. It implements IComponentEditorHost explicitly and forwards each interface
 * member to the matching Form member. Hosts can therefore show, raise, restyle and watch the
 * window for closing through the interface alone.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.VisionProUI.Implementation;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
  public class ComponentEditorForm : ComponentEditorFormBase, IComponentEditorHost
  {
    public ComponentEditorForm(
      Object component,
      Control editControl,
      bool subjectInUse,
      bool enableDelegateQueuing)
      : base(component, editControl, subjectInUse, enableDelegateQueuing)
    {
    }

    /// <summary>
    /// Gets the user control used for editing the component.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.DesignerSerializationVisibility(
      System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public Object Control
    {
      get
      {
        return GetControl();
      }
    }

    /// <summary>
    /// Gets the UI component associated with the user control. 
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.DesignerSerializationVisibility(
      System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public Object Subject
    {
      get
      {
        return GetSubject();
      }
    }

    /// <summary>
    /// Sets the parent form of this display.
    /// </summary>
    public void SetParent(Form parent)
    {
      // A null parent leaves the form unowned. Otherwise the parent owns it, so WinForms keeps it
      // in front of the parent and minimizes and closes it along with the parent.
      if (parent != null)
        parent.AddOwnedForm(this);
    }

    bool IComponentEditorHost.IsDisposed
    {
      get
      {
        return IsDisposed;
      }
    }

    System.Drawing.Icon IComponentEditorHost.Icon
    {
      get
      {
        return Icon;
      }
      set
      {
        Icon = value;
      }
    }

    System.Windows.Forms.FormWindowState IComponentEditorHost.WindowState
    {
      get
      {
        return WindowState;
      }
      set
      {
        WindowState = value;
      }
    }

    event System.EventHandler IComponentEditorHost.Closed
    {
      add
      {
        Closed += value;
      }
      remove
      {
        Closed -= value;
      }
    }

    void IComponentEditorHost.Show()
    {
      // Form.Show displays the window without blocking, so this returns at once.
      base.Show();
    }

    void IComponentEditorHost.BringToFront()
    {
      BringToFront();
    }
  }
}
