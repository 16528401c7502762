/*
 * Presents a track bar in range mode whose single range, added by the constructor, is exposed as
 * Start and End, and forwards changes of the bar's range collection as a RangeChanged event. The
 * constructor subscribes to the collection and then adds mRange, so mRange is the range that
 * Start, End and the Maximum clamp work on. BeginSuspend and EndSuspend set and clear one flag.
 * While that flag is set, the handler drops notifications rather than queuing them.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace Cognex.InSight.EZBuilderView.Controls
{

   public class LiteUIRangeTrackBar : BaseLiteUITrackBarContainer
   {
      private readonly TrackBarRange mRange;
      private bool mIsRangeChangeSuspended;

      public LiteUIRangeTrackBar(bool isPercentageMode) : base(isPercentageMode)
      {
         mTrackBar.TrackBarMode = TrackBarRangeMode.Range;
         mTrackBar.Ranges.CollectionChanged += Ranges_CollectionChanged;
         
         mRange = new TrackBarRange();
         mTrackBar.Ranges.Add(mRange);

         // First throws if the indicator container holds no TrackBarIndicatorElement; the element
         // it finds is allowed to let thumbs overlap.
         mTrackBar.TrackBarElement.BodyElement.IndicatorContainerElement.Children.OfType<TrackBarIndicatorElement>().First().AllowThumbOverlapping = true;
          mTrackBar.UpdateIndicatorColor();
      }

      private void Ranges_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
      {
         // Copied to a local so the null check and the call see the same delegate; the
         // collection's NotifyCollectionChangedEventArgs are passed on as plain EventArgs with
         // this control as sender.
         EventHandler handler = RangeChanged;
         if (handler != null && !mIsRangeChangeSuspended)
            handler(this, e);
      }

      public event EventHandler RangeChanged;
      public float Start
      {
         get { return mRange.Start; }
         set { mRange.Start = value; }
      }

      public float End
      {
         get { return mRange.End; }
         set { mRange.End = value; }
      }

      public override float Maximum
      {
         get { return base.Maximum; }
         set
         {
            // Clamps the range before the new maximum is applied; with Start 20, End 80 and a new
            // Maximum of 50, End becomes 50 and Start stays 20.
            if (Start > value)
               Start = value;
            if (End > value)
               End = value;
            base.Maximum = value;
         }
      }

      public bool IsRangeChangeSuspended { get { return mIsRangeChangeSuspended; } }

      public override void BeginSuspend()
      {
         // Not a counter: one EndSuspend resumes events however many BeginSuspend calls came
         // before, and changes made meanwhile raise nothing afterwards.
         mIsRangeChangeSuspended = true;
      }

      public override void EndSuspend()
      {
         mIsRangeChangeSuspended = false;
      }

      [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "mRange")]
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            mTrackBar.Ranges.CollectionChanged -= Ranges_CollectionChanged;
         }
         base.Dispose(disposing);
      }
   }

}
