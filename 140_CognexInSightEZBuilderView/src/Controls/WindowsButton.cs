/*
 * Adapts a plain WinForms Button to the EasyBuilderButton contract, forwarding properties, image,
 * parenting and tool tip to the one wrapped button exposed as RootControl. Its Click is re-raised
 * as the wrapper's Click with the wrapper as sender. The constructor subscribes to it, and Dispose
 * removes it before the button is disposed.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using ToolTip = System.Windows.Forms.ToolTip;

using Cognex.InSight.Controls.UI;

using Telerik.WinControls.UI;
using Cognex.InSight.Controls.UI.Extensions;

namespace Cognex.InSight.EZBuilderView.Controls
{
   public class WindowsButton : EasyBuilderButton
   {
      private readonly System.Windows.Forms.Button mButton;

      public WindowsButton()
      {
         mButton = new System.Windows.Forms.Button();
         mButton.Click += mButton_Click;
      }

      public override void Dispose()
      {
         mButton.Click -= mButton_Click;
         mButton.Dispose();
      }

      #region EasyBuilderButton Members

      public override string Name { get { return mButton.Name; } set { mButton.Name = value; } }
      public override Point Location { get { return mButton.Location; } set { mButton.Location = value; } }
      public override Size Size { get { return mButton.Size; } set { mButton.Size = value; } }
      public override AnchorStyles Anchor { get { return mButton.Anchor; } set { mButton.Anchor = value; } }
      public override object Tag { get { return mButton.Tag; } set { mButton.Tag = value; } }

      public override void AddToParent(Control parent)
      {
         parent.Controls.Add(mButton);
      }

      public override int GetPreferredWidth()
      {
         // Thirty-two pixels of padding plus the measured text width truncated to an int; text
         // measuring 40.3 pixels gives 32 + 40 = 72, and any image is not measured.
         int width = 32;
         // The Graphics comes from the button so its font is measured on its surface, and the
         // using block releases it.
         using (Graphics graphics = mButton.CreateGraphics())
         {
            SizeF textSize = graphics.MeasureString(mButton.Text, mButton.Font);
            width += (int) textSize.Width;
         }
         return width;
      }

      public override DockStyle Dock { get { return mButton.Dock; } set { mButton.Dock = value; } }

      public override Control RootControl { get { return mButton; } }
      public override bool Enabled { get { return mButton.Enabled; } set { mButton.Enabled = value; } }
      public override string Text { get { return mButton.Text; } set { mButton.Text = value; } }

      private void mButton_Click(object sender, EventArgs e)
      {
         // The original arguments are replaced by EventArgs.Empty; nothing happens when no handler
         // is attached.
         if (Click != null)
         {
            Click(this, EventArgs.Empty);
         }
      }

      public override event EventHandler Click;

      #endregion

      public override void SetToolTip(ToolTip toolTip, string caption)
      {
         toolTip.SetToolTipIfDifferent(mButton, caption);
      }

      public override Image Image
      {
         get
         {
            return mButton.Image;
         }

         set
         {
            mButton.Image = value;
         }
      }
   }

}
