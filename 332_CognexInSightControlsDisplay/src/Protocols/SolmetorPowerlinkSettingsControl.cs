/*
 * Lets the user edit a POWERLINK node ID and acts as the view for a
 * SolmetorPowerlinkSettingsController, which receives this control in its constructor. Each node
 * ID change, and the Load event, calls the controller, which can read NodeID, set NodeIDError
 * (shown beside the field) and set OKEnabled. Setting OKEnabled raises DataValidChange, so the
 * hosting container learns whether the input can be accepted. Settings and Commit pass straight
 * through to the controller.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight.Controls.Edit;

namespace Cognex.InSight.Controls.Display.Protocols
{
   /// <summary>
   /// This control allows editing of POWERLINK settings.
   /// </summary>
   internal partial class SolmetorPowerlinkSettingsControl : UserControl, IPowerlinkSettingsView
   {
      readonly SolmetorPowerlinkSettingsController mController;

      /// <summary>
      /// Starts as an empty delegate, so it can be invoked with no subscribers and never be null.
      /// </summary>
      ControlDataValidEventHandler mDataValidChange = delegate { };

      /// <summary>
      /// This event is raised when the data validity of the display has changed.
      /// </summary>
      public event ControlDataValidEventHandler DataValidChange
      {
         add { mDataValidChange = (ControlDataValidEventHandler)Delegate.Combine(mDataValidChange, value); }
         remove { mDataValidChange = (ControlDataValidEventHandler)Delegate.Remove(mDataValidChange, value); }
      }

      /// <summary>
      /// A new SolmetorPowerlinkSettingsControl
      /// </summary>
      public SolmetorPowerlinkSettingsControl()
      {
         InitializeComponent();

         // Created after InitializeComponent, because the controller receives this view and may
         // use numNodeID through its properties.
         mController = new SolmetorPowerlinkSettingsController(this);

         numNodeID.AutoCommitOnTextChanged = true;
         numNodeID.Minimum = int.MinValue;
         // Replaces the designer's Maximum of 2000000 with the full int range, so the (int) cast
         // in NodeID stays in range.
         numNodeID.Maximum = int.MaxValue;

         numNodeID.ValueChanged += numNodeID_ValueChanged;
         // Reuses the value-changed handler, so the controller checks the node ID once on display,
         // before any edit.
         Load += numNodeID_ValueChanged;
      }

      void numNodeID_ValueChanged(object sender, EventArgs e)
      {
         mController.OnNodeIDChanged();
      }

      public SolmetorPowerlinkSettings Settings
      {
         get
         {
            return mController.Settings;
         }
         set
         {
            mController.Settings = value;
         }
      }

      /// <summary>
      /// Don't use this. It is a contractual part of the IPowerlinkSettingsView interface.
      /// </summary>
      public void Commit()
      {
         mController.OnCommit();
      }

      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
       EditorBrowsable(EditorBrowsableState.Never),
       Browsable(false)]
      public string NodeIDError
      {
         get
         {
            return errorProvider.GetError(numNodeID);
         }
         //We need this because of the IPowerlinkSettingsView interface contract
         set
         {
            // Passing an empty string clears the error icon.
            errorProvider.SetError(numNodeID, value);
         }
      }

      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
       Browsable(false),
       EditorBrowsable(EditorBrowsableState.Never)]
      public int NodeID
      {
         get
         {
            return (int)numNodeID.Value;
         }
         set
         {
            numNodeID.Value = value;
         }
      }

      [EditorBrowsable(EditorBrowsableState.Never),
       Browsable(false)]
      public bool OKEnabled
      {
         set
         {
            ControlDataValidEventArgs args = new ControlDataValidEventArgs(value);
            // Raised on every set, even when the value is unchanged; nothing is stored.
            mDataValidChange(this, args);
         }
      }

      private void SolmetorPowerlinkSettingsControl_HelpRequested(object sender, HelpEventArgs hlpevent)
      {
         Cognex.InSight.Controls.SolmetorHelpProvider.ShowHelp(hlpevent, "POWERLINKSettingsDialog.htm");
      }
   }
}
