using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace Cognex.InSight.Internal
{
  // What is an OrphanControl?
  // --------------------------
  // In order to use the InSight control without putting it on a Form,
  // use this OrphanControl to parent it off of.
  

  // Objectives:
  // ------------
  // After an OrphanControl instance is created, it should do everything
  // that a Control instance should do. It should receive paint events,
  // key presses, and so on. It should only be invisible, because it is
  // a member of no Form.

  
  
  [
  ComVisible(false), 
  ToolboxItem(false)
  ]
  public class OrphanControl : Control
  {
    /// <summary>
    /// Public static field with no initializer, so it stays null until assigned elsewhere, and it
    /// is not read by the code here.
    /// </summary>
    public static Control MainControl;

    // Control.ctor calls CreateParams to set the CreateParams field. CreateParams
    // returns a CreateParams instance with style WS_CHILD and WS_VISIBLE, but with
    // no parent, for performance reasons.
    // OnParentChanged is invoked later, when SetParent is called, so
    // we can re-call CreateParams and RecreateHandle, since we know that the
    // handle still won't exist.

    // Also note that there's a flag in Control, set_Site, that could also be
    // set to fix this (where CreateParams is called without a parent),
    // but we don't set that because it changes user-observable behavior:
    // a non-null Site property setting changes how IntPtr Handle properties
    // and PropertyValueChanged events are processed.
    protected override void OnParentChanged(EventArgs e)
    {
      if (Parent != null)
      {
        // Sets the parent window on the cached CreateParams so the recreated handle is a real
        // child of the new parent rather than a parentless WS_CHILD window.
        CreateParams.Parent = Parent.Handle;
        // Forces the native window to be rebuilt with the updated CreateParams; the existing
        // handle was created before any parent was known.
        RecreateHandle();
      }

      // Runs after the handle is recreated, so ParentChanged handlers see the new handle.
      base.OnParentChanged(e);
    }

    static public OrphanControl CreateInstance()
    {
      OrphanControl orphanControl = new OrphanControl();
      // Forces handle creation now, even though the control has no parent and is never shown, so
      // it can process messages at once.
      orphanControl.CreateControl();
      return orphanControl;
    }
  }

}
