using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using Cognex.VisionPro;
using Cognex.VisionPro.PixelMap.Implementation.Resources;
using Cognex.VisionPro.Display;


namespace Cognex.VisionPro.PixelMap
{
  /// <summary>
  /// Record display for a pixel map tool. It keeps the selected reference point marker in step with
  /// the subject's SelectedIndex, and it adds or removes the Add/Remove context menu items as
  /// automatic computation is turned off or on.
  /// </summary>
  internal class CogPixelMapRecordDisplay : CogRecordDisplay
  {
    // Re-entrancy guard for synchronizing selection with the subject
    private CogInUseFlag mMeOrOtherFlag;

    // Position Label
    private Label mPosLabel;

    // The subject for this view
    private CogPixelMapPrivate mPixelMapPrivate;	// Modified to private class

    // Graphics and Interactive Graphics
    CogGraphicCollection mPointMarkers;
    private CogPointMarker mSelectedPointMarker;

    private System.ComponentModel.IContainer components;

    // Max Grey Values
    private int mMaxOutGrey = 256;
    private int mMaxInGrey = 65536;

    // Mouse position
    private double mMousePosX = -1;
    private double mMousePosY = -1;

    // State flag raised by a point marker when its selection changes
    private const long SfPointMarkerSelected = 128;

    /// <summary>
    /// The re-entrancy guard must exist before any handler can run, because every selection handler
    /// reads it.
    /// </summary>
    public CogPixelMapRecordDisplay()
    {
      // Required for Windows Form Designer support
      InitializeComponent();

      mMeOrOtherFlag = new CogInUseFlag();
    }

    public void SetRecord(ICogRecord record)
    {
      // The old markers are detached only after the new record is set, and the new ones are
      // attached from its "ReferencePoints" sub-record, so marker indexes follow the record and
      // not the subject's own list.
      this.Record = record;

      // Register to reference points independent of pixelmap
      if (this.mPointMarkers != null)
        this.UnregisterPointMarkers();
      if (record != null)
      {
        // A marker from the previous record must not stay selected or stay cached, or Remove would
        // look up an index in a collection it no longer belongs to.
        if (mSelectedPointMarker != null)
        {
          mSelectedPointMarker.Selected = false;
          mSelectedPointMarker = null;
        }

        if (record.SubRecords.ContainsKey("ReferencePoints"))
        {
          // add the content to the selection set
          this.RegisterPointMarkers(record.SubRecords["ReferencePoints"].Content as CogGraphicCollection);

          // If we're in sync with the pixelmap, we're done..
          if (!mMeOrOtherFlag.InUse)
          {
            // The guard stops the SelectedIndex change from echoing back through
            // mPixelMapPrivate_Changed into this view.
            using (mMeOrOtherFlag.StartUsing())
            {
              if (mPixelMapPrivate != null)
                mPixelMapPrivate.SelectedIndex = -1;
            }
          }
        }
      }
      else
      {
        // Only the subject's selection is cleared here, without the guard, so its Changed event
        // comes back to this view while the guard is free.
        this.Record = null;

        if (mPixelMapPrivate != null)
          mPixelMapPrivate.SelectedIndex = -1;
      }
    }

    // Position Label
    [Category("Appearance")]
    public Label PosLabel
    {
      get
      {
        return mPosLabel;
      }
      set
      {
        this.mPosLabel = value;

        if (this.mPosLabel != null)
          this.mPosLabel.Visible = false;
      }
    }

    /// <summary>
    /// Setting the same subject again does nothing. A new subject is registered, which also picks
    /// up its grey ranges, and then the context menu is rebuilt. Setting null clears the record.
    /// </summary>
    internal CogPixelMapPrivate Subject
    {
      // This references the PRIVATE interface.
      get
      {
        return mPixelMapPrivate;
      }
      set
      {
        // If the subject hasn't changed, then just
        // return without changing anything.
        if (mPixelMapPrivate == value)
          return;

        if (mPixelMapPrivate != null)
          UnregisterSubject();

        mPixelMapPrivate = value;

        if (mPixelMapPrivate != null)
        {
          RegisterSubject();

          // set up the context menu for the reference points
          this.SetContextMenuStripForReferencePoints(
            mPixelMapPrivate.AutoComputeEnabled);
        }
        else
        {
          this.Record = null;
        }
      }
    }

    /// <summary>
    /// Runs only for a marker's selection-state change. A marker's position in mPointMarkers is
    /// taken as its reference point index in the subject, so the two collections must stay in the
    /// same order.
    /// </summary>
    private void pointMarker_Changed(object sender, CogChangedEventArgs e)
    {
      // was the selected state flag set?
      if ((e.StateFlags & SfPointMarkerSelected) != 0)
      {
        CogPointMarker pm = sender as CogPointMarker;
        if (pm != null)
        {
          // if not synchronized, then propagate the selected state
          // to the pixelmap
          if (pm.Selected)
          {
            mSelectedPointMarker = pm;

            if (!mMeOrOtherFlag.InUse)
            {
              using (mMeOrOtherFlag.StartUsing())
              {
                // IndexOf gives -1 for a marker that is not in the current collection, which
                // clears the subject's selection.
                mPixelMapPrivate.SelectedIndex = mPointMarkers.IndexOf(pm);
              }
            }
          }
          else
          {
            mSelectedPointMarker = null;

            if (!mMeOrOtherFlag.InUse)
            {
              using (mMeOrOtherFlag.StartUsing())
              {
                mPixelMapPrivate.SelectedIndex = -1;
              }
            }
          }

          // The Remove item exists only while automatic computation is off, so its presence is
          // checked before it is enabled or disabled.
          if (this.ContextMenuStrip.Items.ContainsKey("RemovePoint"))
          {
            //grab a reference to the context menu item and set it based on the
            //selection state of the point.
            ToolStripItem removeItem = this.ContextMenuStrip.Items["RemovePoint"];
            removeItem.Enabled = pm.Selected;
          }
        }
      }
    }

    /// <summary>
    /// The mouse position holds normalized values clamped to 0..1 by OnMouseMove, or -1 before any
    /// move. The upper bounds here use the grey ranges, so in practice only the -1 check ever
    /// rejects a click.
    /// </summary>
    private void OnAddReferencePoint(object sender, EventArgs e)
    {
      // if we are aware of the mouse position
      if (mMousePosX >= 0 && mMousePosY >= 0 && 
        mMousePosX <= mMaxInGrey && mMousePosY <= mMaxOutGrey)
      {
        // then create a new point at that position
        if (mPixelMapPrivate != null)
        {
          // The new point is created with the normalized position, so it is stored in 0..1
          // coordinates and not in grey levels.
          ReferencePoint refp = new ReferencePoint(mMousePosX, mMousePosY);
          mPixelMapPrivate.Add(refp);
        }

        // Deselect selected marker
        if (mSelectedPointMarker != null)
          mSelectedPointMarker.Selected = false;
      }
    }

    /// <summary>
    /// Removal uses the marker's index in the current record's collection. A marker from some other
    /// collection gives -1 and is ignored.
    /// </summary>
    private void OnRemoveReferencePoint(object sender, EventArgs e)
    {
      // If the selected point belongs to the set
      // of points that this item is associated with, 
      // then remove it.
      if (mSelectedPointMarker != null && mPointMarkers != null)
      {
        int index = mPointMarkers.IndexOf(mSelectedPointMarker);

        if (index >= 0)
        {
          if (mPixelMapPrivate != null)
            mPixelMapPrivate.RemoveAt(index);
        }
      }

      // disable the context menu item
      if (this.ContextMenuStrip.Items.ContainsKey("RemovePoint"))
      {
        this.ContextMenuStrip.Items["RemovePoint"].Enabled = false;
      }
    }

    /// <summary>
    /// The subject may raise Changed from a worker thread. The event is re-raised on the UI thread
    /// before any control or menu is touched.
    /// </summary>
    private void mPixelMapPrivate_Changed(object sender, CogChangedEventArgs e)
    {
      // defend against not being on the UI thread
      if (this.InvokeRequired)
      {
        this.Invoke(
          new CogChangedEventHandler(mPixelMapPrivate_Changed),
          new Object[] { sender, e });

        return;
      }

      // make a copy of variable state
      if ((e.StateFlags & CogPixelMapPrivate.SfPixelMap) != 0)
      {
        // A pixel map change reloads both grey ranges at once. The other flags are then skipped,
        // because they sit in the else branch.
        this.mMaxOutGrey = this.mPixelMapPrivate.MaxOutGrey;
        this.mMaxInGrey = this.mPixelMapPrivate.MaxInGrey;
      }
      else
      {
        // set the context menu
        if ((e.StateFlags & CogPixelMapPrivate.SfAutoComputeEnabled) != 0)
        {
          this.SetContextMenuStripForReferencePoints(
            this.mPixelMapPrivate.AutoComputeEnabled);
        }

        // update local state
        if ((e.StateFlags & CogPixelMapPrivate.SfMaxOutGrey) != 0)
        {
          this.mMaxOutGrey = mPixelMapPrivate.MaxOutGrey;
        }

        if ((e.StateFlags & CogPixelMapPrivate.SfMaxInGrey) != 0)
        {
          this.mMaxInGrey = mPixelMapPrivate.MaxInGrey;
        }

        // if we aren't synchronizing the *other* view, then
        // update this view.
        if ((e.StateFlags & CogPixelMapPrivate.SfSelectedIndex) != 0 &&
          !mMeOrOtherFlag.InUse)
        {
          using (mMeOrOtherFlag.StartUsing())
          {
            // The index is read from the sender and not from the cached field. An index outside
            // the current markers clears the selection only.
            int selectedIndex = ((CogPixelMapPrivate)sender).SelectedIndex;

            // Unselect current selected marker
            if (mSelectedPointMarker != null)
              mSelectedPointMarker.Selected = false;

            if (selectedIndex >= 0 && mPointMarkers != null && selectedIndex < mPointMarkers.Count)
            {
              // Select the appropriate marker
              CogPointMarker pm = mPointMarkers[selectedIndex] as CogPointMarker;
              if (pm != null)
                pm.Selected = true;
            }
          }
        }
      }
    }

    /// <summary>
    /// The argument is not used; the subject's current AutoComputeEnabled decides what happens. The
    /// method assumes a subject is set and that a context menu strip exists.
    /// </summary>
    private void SetContextMenuStripForReferencePoints(bool interactive)
    {
      // if not interactive, then show the "Add" and "Remove" 
      // points menu items.
      if (!this.mPixelMapPrivate.AutoComputeEnabled)
      {
        // The items are already present when an earlier subject also had computation turned off.
        if (this.ContextMenuStrip.Items.ContainsKey("AddPoint"))
          return;

        //get localized strings for the context menu
        string addMenuString = CogLocalizer.GetString(
          typeof(CogPixelMapControlsResourceKeys),
          "RkAddPoint");
        // The menu items are found again later by their keys "AddPoint" and "RemovePoint", so the
        // names given below must match those lookups.
        string removeMenuString = CogLocalizer.GetString(
          typeof(CogPixelMapControlsResourceKeys),
          "RkRemovePoint");

        //create the context menu items and their click handlers
        ToolStripMenuItem addPointMenuItem = new ToolStripMenuItem(addMenuString, null, 
          new EventHandler(this.OnAddReferencePoint), "AddPoint");
        ToolStripMenuItem removePointMenuItem = new ToolStripMenuItem(removeMenuString, null,
          new EventHandler(this.OnRemoveReferencePoint), "RemovePoint");

        //the remove item starts out disabled as nothing will be selected.
        removePointMenuItem.Enabled = false;

        //add a separator and our two context menu items in reverse order
        //as we are inserting them.  We'll add the spearator first so that
        //it winds up at the top for separation puposes.
        this.ContextMenuStrip.Items.Insert(0,
          new ToolStripSeparator());
        // Inserting each item at index 0 puts them in reverse order, leaving Add, then Remove,
        // then the separator at the top of the menu.
        this.ContextMenuStrip.Items.Insert(0, removePointMenuItem);
        this.ContextMenuStrip.Items.Insert(0, addPointMenuItem);
      }
      else
      {
        //if the auto compute option is selected, remove the two context menu
        //items for adding and removeing points.
        if (this.ContextMenuStrip.Items.ContainsKey("AddPoint"))
        {
          //remove the menu items
          this.ContextMenuStrip.Items.RemoveByKey("AddPoint");
          // Removal is tied to the "AddPoint" key, and RemoveAt(0) then takes away the separator.
          // This works only if the three items are still the first ones in the menu.
          this.ContextMenuStrip.Items.RemoveByKey("RemovePoint");

          //remove the separator that we inserted at the top of the menu for separation
          this.ContextMenuStrip.Items.RemoveAt(0);
        }
      }
    }

    /// <summary>
    /// Every marker's Changed event is hooked before the collection is cached. A null collection
    /// leaves the display with no markers.
    /// </summary>
    private void RegisterPointMarkers(CogGraphicCollection markers)
    {
      // attach to all the graphic states to propagate selected state back into this
      if (markers != null)
      {
        for (int i = 0; i < markers.Count; ++i)
        {
          markers[i].Changed += new CogChangedEventHandler(this.pointMarker_Changed);
        }
      }

      this.mPointMarkers = markers;
    }

    private void UnregisterPointMarkers()
    {
      // detach to all the graphic states
      if (this.mPointMarkers != null)
      {
        for (int i = 0; i < this.mPointMarkers.Count; ++i)
        {
          // Removing a new delegate works because delegates built on the same target and method
          // compare equal.
          this.mPointMarkers[i].Changed -= new CogChangedEventHandler(this.pointMarker_Changed);
        }
      }

      mPointMarkers = null;
    }

    private void RegisterSubject()
    {
      if (mPixelMapPrivate != null)
      {
        mPixelMapPrivate.Changed += new CogChangedEventHandler(mPixelMapPrivate_Changed);
        mMaxInGrey = this.mPixelMapPrivate.MaxInGrey;
        mMaxOutGrey = this.mPixelMapPrivate.MaxOutGrey;
      }
    }

    private void UnregisterSubject()
    {
      if (mPixelMapPrivate != null)
        mPixelMapPrivate.Changed -= new CogChangedEventHandler(mPixelMapPrivate_Changed);
      // The field is cleared even when no subject was set, so Dispose and subject replacement
      // leave no stale reference.
      mPixelMapPrivate = null;
    }

    // Mouse Position
    protected override void OnMouseMove(MouseEventArgs e)
    {
      // base classes first
      base.OnMouseMove(e);

      // Always update some sort of position
      if (this.Image != null && mPosLabel != null)
      {
        // Convert from window coordinates to image coordinates
        double x, y;
        x = e.X;
        y = e.Y;

        // The point goes from window coordinates to the display root, and then through the image's
        // transform into normalized 0..1 coordinates. For example, a normalized x of 0.5 with an
        // input range of 1024 shows 512.
        ICogTransform2D transWCS2MCS = this.GetTransform("@", "*");
        ICogTransform2D invTransNorm = this.Image.GetTransform(".", "@");

        transWCS2MCS.MapPoint(
          x,
          y,
          out mMousePosX,
          out mMousePosY);

        invTransNorm.MapPoint(
          mMousePosX,
          mMousePosY,
          out mMousePosX,
          out mMousePosY);

        // The values are clamped so that the label and any added point never go outside the grey
        // range, even when the mouse is off the image.
        if (mMousePosX < 0) mMousePosX = 0;
        if (mMousePosX > 1) mMousePosX = 1;

        if (mMousePosY < 0) mMousePosY = 0;
        if (mMousePosY > 1) mMousePosY = 1;

        // Update the position
        this.mPosLabel.Text = ((int)(mMousePosX * mMaxInGrey)).ToString() +
          "/" + ((int)(mMousePosY * mMaxOutGrey)).ToString();
      }
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The marker and subject events are detached on every path, including finalization, so that
      // long-lived subjects do not keep this control alive.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }

      // always clean this up
      UnregisterPointMarkers();

      // Unregister from the subject, and clear the mPixelMapPrivate
      UnregisterSubject();

      base.Dispose(disposing);
    }


    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // CogPixelMapRecordDisplay
      // 
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
