/*
 * Adapts an InSight NumericEdit to the EasyBuilderUpDown contract, exposing its decimal range and
 * value as doubles. The constructor sets a default maximum, right-aligned text and a name. It also
 * subscribes four handlers that re-raise ValueChanged, Leave, KeyUp and KeyPress with the wrapper
 * as sender but the original arguments. Dispose removes all four before releasing the edit and the
 * component container.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using ToolTip = System.Windows.Forms.ToolTip;

using Cognex.InSight.Controls;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Extensions;

using Telerik.WinControls.UI;

namespace Cognex.InSight.EZBuilderView.Controls
{
   public class StandardUpDown : EasyBuilderUpDown
   {
      private readonly Cognex.InSight.Controls.UI.NumericEdit mUpDown;
      private readonly System.ComponentModel.IContainer mComponents;
      private ToolTip mToolTip;

      public override event EventHandler ValueChanged;
      public override event EventHandler Leave;
      public override event KeyEventHandler KeyUp;
      public override event KeyPressEventHandler KeyPress;

      public StandardUpDown()
      {
         mUpDown = new Cognex.InSight.Controls.UI.NumericEdit();
         // The decimal is built with its four-int bits constructor; callers change it through
         // Maximum.
         mUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
         mUpDown.Name = "updValue";
         mUpDown.TextAlign = HorizontalAlignment.Right;
         mUpDown.KeyPress += mUpDown_KeyPress;
         mUpDown.KeyUp += mUpDown_KeyUp;
         mUpDown.Leave += mUpDown_Leave;
         mUpDown.ValueChanged += mUpDown_ValueChanged;

         // The container owns the tool tip created with it, so disposing the container in Dispose
         // releases that tool tip too.
         mComponents = new System.ComponentModel.Container();
         mToolTip = new ToolTip(mComponents);
      }

      public override void Dispose()
      {
         mUpDown.KeyPress -= mUpDown_KeyPress;
         mUpDown.KeyUp -= mUpDown_KeyUp;
         mUpDown.Leave -= mUpDown_Leave;
         mUpDown.ValueChanged -= mUpDown_ValueChanged;
         mUpDown.Dispose();
         mComponents.Dispose();
      }

      private void mUpDown_ValueChanged(object sender, EventArgs e)
      {
         // Each forwarder does nothing when no handler is attached.
         if (ValueChanged != null)
         {
            ValueChanged(this, e);
         }
      }

      private void mUpDown_Leave(object sender, EventArgs e)
      {
         if (Leave != null)
         {
            Leave(this, e);
         }
      }

      private void mUpDown_KeyUp(object sender, KeyEventArgs e)
      {
         if (KeyUp != null)
         {
            KeyUp(this, e);
         }
      }

      private void mUpDown_KeyPress(object sender, KeyPressEventArgs e)
      {
         // The same argument object reaches outside handlers, so changes they make to it, such as
         // Handled, are visible to the inner edit.
         if (KeyPress != null)
         {
            KeyPress(this, e);
         }
      }

      #region EasyBuilderUpDown Members

      public override string Name { get { return mUpDown.Name; } set { mUpDown.Name = value; } }
      public override Point Location { get { return mUpDown.Location; } set { mUpDown.Location = value; } }
      public override Size Size { get { return mUpDown.Size; } set { mUpDown.Size = value; } }
      public override AnchorStyles Anchor { get { return mUpDown.Anchor; } set { mUpDown.Anchor = value; } }
      public override object Tag { get { return mUpDown.Tag; } set { mUpDown.Tag = value; } }

      public override void AddToParent(Control parent)
      {
         parent.Controls.Add(mUpDown);
      }

      public override int GetPreferredWidth()
      {
         return mUpDown.PreferredSize.Width;
      }

      public override DockStyle Dock { get { return mUpDown.Dock; } set { mUpDown.Dock = value; } }

      public override Control RootControl { get { return mUpDown; } }
      public override bool Enabled { get { return mUpDown.Enabled; } set { mUpDown.Enabled = value; } }

      public override int DecimalPlaces
      {
         get { return mUpDown.DecimalPlaces; }
         set { mUpDown.DecimalPlaces = value; }
      }

      public override double Value
      {
         // Decimal to double may round values with many significant digits; the setter's
         // double-to-decimal cast throws OverflowException for NaN, infinity or magnitudes beyond
         // decimal's range.
         get { return (double)mUpDown.Value; }
         set { mUpDown.Value = (decimal)value; }
      }

      public override double Minimum
      {
         get { return (double)mUpDown.Minimum; }
         // Minimum and Maximum follow the same conversion rules as Value.
         set { mUpDown.Minimum = (decimal)value; }
      }

      public override double Maximum
      {
         get { return (double)mUpDown.Maximum; }
         set { mUpDown.Maximum = (decimal)value; }
      }

      public override string Text { get { return mUpDown.Text; } set { mUpDown.Text = value; } }

      #endregion

      public override void Select(int start, int length)
      {
         // Selects length characters of the edit's text starting at start.
         mUpDown.Select(start, length);
      }

      public override void SetToolTip(ToolTip toolTip, string caption)
      {
         toolTip.SetToolTipIfDifferent(mUpDown, caption);
      }
   }

}
