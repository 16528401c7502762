/*
 * Adapts an InSight ToggleButton to the EasyBuilderToggleButton contract. Properties, parenting
 * and the tool tip go straight to the one wrapped button, which RootControl exposes. The button's
 * ToggleStateChanged is translated into CheckedChanged. The constructor subscribes to it, and
 * Dispose removes the subscription before the button is released.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using ToolTip = System.Windows.Forms.ToolTip;

using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Extensions;

using Telerik.WinControls.UI;

namespace Cognex.InSight.EZBuilderView.Controls
{

   public class StandardToggleButton : EasyBuilderToggleButton
   {
      private readonly Cognex.InSight.Controls.UI.ToggleButton mToggleButton;

      public override event EventHandler CheckedChanged;

      public StandardToggleButton()
      {
         mToggleButton = new Cognex.InSight.Controls.UI.ToggleButton();
         mToggleButton.ToggleStateChanged += mToggleButton_ToggleStateChanged;
      }

      public override void Dispose()
      {
         mToggleButton.ToggleStateChanged -= mToggleButton_ToggleStateChanged;
         mToggleButton.Dispose();
      }

      private void mToggleButton_ToggleStateChanged(object sender, StateChangedEventArgs args)
      {
         // Raised with this wrapper as sender and EventArgs.Empty, so handlers see neither the
         // inner button nor the state arguments; with no subscribers nothing happens.
         if (CheckedChanged != null)
         {
            CheckedChanged(this, EventArgs.Empty);
         }
      }

      #region EasyBuilderToggleButton Members

      public override string Name { get { return mToggleButton.Name; } set { mToggleButton.Name = value; } }
      public override Point Location { get { return mToggleButton.Location; } set { mToggleButton.Location = value; } }
      public override Size Size { get { return mToggleButton.Size; } set { mToggleButton.Size = value; } }
      public override AnchorStyles Anchor { get { return mToggleButton.Anchor; } set { mToggleButton.Anchor = value; } }
      public override object Tag { get { return mToggleButton.Tag; } set { mToggleButton.Tag = value; } }

      public override void AddToParent(Control parent)
      {
         parent.Controls.Add(mToggleButton);
      }

      public override int GetPreferredWidth()
      {
         // Width comes from the button's own PreferredSize, not from measuring text as the label
         // and plain button wrappers do.
         return mToggleButton.PreferredSize.Width;
      }

      public override DockStyle Dock { get { return mToggleButton.Dock; } set { mToggleButton.Dock = value; } }

      public override Control RootControl { get { return mToggleButton; } }
      public override bool Enabled { get { return mToggleButton.Enabled; } set { mToggleButton.Enabled = value; } }
      public override string Text { get { return mToggleButton.Text; } set { mToggleButton.Text = value; } }
      public override Image Image { get { return mToggleButton.Image; } set { mToggleButton.Image = value; } }
      public override ContentAlignment ImageAlignment { get { return mToggleButton.ImageAlignment; } set { mToggleButton.ImageAlignment = value; } }
      /// <summary>
      /// Setting IsChecked goes to the inner button; a resulting ToggleStateChanged surfaces as
      /// CheckedChanged.
      /// </summary>
      public override bool IsChecked { get { return mToggleButton.IsChecked; } set { mToggleButton.IsChecked = value; } }

      #endregion

      public override void SetToolTip(ToolTip toolTip, string caption)
      {
         // The tip is bound to the inner button, the control that actually receives the mouse,
         // using the Extensions helper.
         toolTip.SetToolTipIfDifferent(mToggleButton, caption);
      }
   }

}
