/*
 * Keeps a group box placed on a screen as the screen resizes. The constructor records the group's
 * starting bounds and hooks the screen's Resize event, and every resize recomputes X, Width, Y and
 * Height from the current client size. Width and X follow an 800-pixel width threshold, while Y
 * and Height follow 600 and 480 height thresholds chosen by the expand and limit flags.
 */
using System;
using System.Windows.Forms;

namespace Cognex.Telvaren.Controls
{
   public class TelvarenGroupAlignmentPresenter
   {
      #region Construction and Destruction
      public TelvarenGroupAlignmentPresenter( TelvarenScreen parent, TelvarenGroupBox grp, bool limitHeight, bool expandHeight )
      {
         _parentForm = parent;
         _grpPanel = grp;
         _limitHeight = limitHeight;
         _expandHeight = expandHeight;
         // The width used on wide screens is the group's initial width plus 160; X, Y and Height
         // stay at their initial values.
         _maxGroupBounds = new System.Drawing.Rectangle( grp.Bounds.X, grp.Bounds.Y, grp.Bounds.Width + 160, grp.Bounds.Height );
         _initialHeight = grp.Bounds.Height;
         // A top-left anchor stops the group from stretching on its own, so only AdjustGroup sets
         // its size.
         _grpPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left;
         
         _parentForm.Resize += OnSizeChanged;
      }
      public TelvarenGroupAlignmentPresenter( TelvarenScreen parent, TelvarenGroupBox grp, bool limitHeight )
         : this(parent, grp, limitHeight, false)
      {
      }

      public TelvarenGroupAlignmentPresenter( TelvarenScreen parent, TelvarenGroupBox grp )
         : this( parent, grp, true ) { }

      #endregion

      #region Private Members
      void OnSizeChanged( object sender, EventArgs e )
      {
         AdjustGroup();
      }

      void AdjustGroup()
      {
         
         System.Drawing.Rectangle grpBounds = _grpPanel.Bounds;
         // A zero client size leaves the bounds unchanged instead of producing a negative width.
         if ( 0 == _parentForm.ClientSize.Width || 0 == _parentForm.ClientSize.Height )
            return;

         if ( _parentForm.ClientSize.Width < 800 )
         {
            grpBounds.X = _maxGroupBounds.X;
            // Narrow screens keep the original left margin on both sides; for example, width 640
            // with X 20 gives width 600.
            grpBounds.Width = _parentForm.ClientSize.Width - ( _maxGroupBounds.X * 2 );            
         }
         else
         {
            grpBounds.Width = _maxGroupBounds.Width;
            // Wide screens center the stored width; for example, client width 1024 with stored
            // width 760 gives X 132.
            grpBounds.X = Convert.ToInt32( Math.Round( (_parentForm.ClientSize.Width - _maxGroupBounds.Width) / 2.0d, 0 ) );
         }
         
         if ( _expandHeight )
         {
             int expandedHeight = _maxGroupBounds.Height + 120;
             if ( _parentForm.ClientSize.Height >= 600 )
             {
                 grpBounds.Height = expandedHeight;
                 // For example, client height 700 with stored Y 40 gives Y 90 and the initial
                 // height plus 120.
                 grpBounds.Y = _maxGroupBounds.Y + (_parentForm.ClientSize.Height - 600)/2;
             }
             else if ( _parentForm.ClientSize.Height >= 480 )
             {
                 grpBounds.Y = _maxGroupBounds.Y;
                 // Between 480 and 599 the group stays at its original Y, and its height grows by
                 // one pixel for each pixel above 480.
                 grpBounds.Height = _maxGroupBounds.Height + (_parentForm.ClientSize.Height - 480);
             }
             else
             {
                 grpBounds.Y = _maxGroupBounds.Y;
             }
         }
         else
         {
             // This centers a 480-high area vertically; for example, client height 600 adds 60 to
             // the stored Y.
             grpBounds.Y = Math.Max( 0, (_parentForm.ClientRectangle.Height - 480) / 2 ) + _maxGroupBounds.Y;
             grpBounds.Height = _initialHeight;
         }

         // Indicates we'll drag off-screen if we don't watch the height.
         if ( _parentForm.ClientSize.Height < 480 && _limitHeight )
         {
            // This runs after the branches above, so it overrides any expanded height; for
            // example, client height 400 shrinks the group by 80.
            grpBounds.Height = _initialHeight - ( 480 - _parentForm.ClientRectangle.Height );
         }
         
         _grpPanel.Bounds = grpBounds;
      }

      readonly TelvarenGroupBox _grpPanel;
      readonly TelvarenScreen _parentForm;
      System.Drawing.Rectangle _maxGroupBounds;

      readonly int _initialHeight;
      readonly bool _expandHeight;
      readonly bool _limitHeight = true;
      #endregion
   }

}
