/*
 * Wraps the base container's track bar and re-raises its ValueChanged as this control's own
 * ValueChanged, with this control as sender, only while the suspend flag is clear.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using Cognex.InSight.Controls;

using Telerik.WinControls.UI;

namespace Cognex.InSight.EZBuilderView.Controls
{

   public class LiteUIValueTrackBar : BaseLiteUITrackBarContainer
   {
      private bool mIsValueChangeSuspended;

      public LiteUIValueTrackBar(bool isPercentageMode) : base(isPercentageMode)
      {
         mTrackBar.ValueChanged += mTrackBar_ValueChanged;
      }

      private void mTrackBar_ValueChanged(object sender, EventArgs e)
      {
         EventHandler handler = ValueChanged;
         if (handler != null && !mIsValueChangeSuspended)
            handler(this, e);
      }

      public event EventHandler ValueChanged;

      public bool IsValueChangeSuspended { get { return mIsValueChangeSuspended; } }

      public override void BeginSuspend()
      {
         // A plain flag, so nested suspends do not stack and values changed while it is set raise
         // no event later.
         mIsValueChangeSuspended = true;
      }

      public override void EndSuspend()
      {
         mIsValueChangeSuspended = false;
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            mTrackBar.ValueChanged -= mTrackBar_ValueChanged;
         }
         base.Dispose(disposing);
      }
   }

}
