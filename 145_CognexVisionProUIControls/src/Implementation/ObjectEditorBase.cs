/*
 * Shows an object's properties in a docked PropertyGrid with a Refresh button anchored to the
 * top-right corner. Subject maps directly onto the grid's selected object, and SyncObject is
 * passed to the base control. Clicking Refresh re-reads the grid and takes the synchronization
 * object's lock for that step, unless the lock's ThreadID already equals the current managed
 * thread id.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Cognex.VisionProUI.Controls.Properties;
using Cognex.VisionProUI.Implementation.Internal;

#endregion

namespace Cognex.VisionProUI.Controls.Implementation
{
  /// <summary>
  /// Summary description for ObjectEditorBase.
  /// </summary>
  public class ObjectEditorBase : SyncObjectControlBase
  {
    #region Private data members

    private System.ComponentModel.Container _components = null;
    private PropertyGrid _propertyGrid;
    private Button _refreshButton;

    #endregion

    #region Constructor

    public ObjectEditorBase()
      : base()
    {
      InitializeComponent();

      // Runs after InitializeComponent because it replaces the button text set there with the
      // localized resource string.
      LocalizeGui();
    }

    #endregion


    protected override void Dispose(bool disposing)
    {
      if (disposing && (_components != null))
      {
        _components.Dispose();
      }

      base.Dispose(disposing);
    }

    public object Subject
    {
      get { return _propertyGrid.SelectedObject; }
      set { _propertyGrid.SelectedObject = value; }
    }

    public new SyncObject SyncObject
    {
      set { base.SyncObject = value; }
      get { return base.SyncObject; }
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      _propertyGrid = new PropertyGrid();
      _refreshButton = new Button();
      SuspendLayout();
      // 
      // propertyGrid
      // 
      this._propertyGrid.CommandsVisibleIfAvailable = true;
      this._propertyGrid.Dock = DockStyle.Fill;
      this._propertyGrid.LargeButtons = false;
      this._propertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
      this._propertyGrid.Location = new System.Drawing.Point(0, 0);
      this._propertyGrid.Name = "_propertyGrid";
      this._propertyGrid.Size = new System.Drawing.Size(488, 296);
      this._propertyGrid.TabIndex = 0;
      this._propertyGrid.Text = "propertyGrid";
      this._propertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
      this._propertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
      // 
      // _refreshButton
      // 
      this._refreshButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this._refreshButton.AutoSize = false;
      this._refreshButton.Location = new System.Drawing.Point(390, 0);
      this._refreshButton.Name = "_refreshButton";
      this._refreshButton.Size = new System.Drawing.Size(80, 20);
      this._refreshButton.TabIndex = 1;
      this._refreshButton.Text = "Refresh";
      this._refreshButton.Click += new EventHandler(refreshButton_Click);
      this.Controls.Add(_refreshButton);
      this.Controls.Add(this._propertyGrid);
      this.Name = "ObjectEditorBase";
      this.Size = new System.Drawing.Size(488, 296);
      ResumeLayout(false);

    }
    #endregion

    #region LOS related functions

    private void LocalizeGui()
    {
      _refreshButton.Text = Resources.RKbtnRefresh;
    }

    #endregion

    //
    // Event handling
    //
    private void refreshButton_Click(object sender, EventArgs e)
    {
      bool locked = false;

      if (null != SyncObject)
      {
        // Do not lock synchronization object, if it was locked by the current thread.
        if (SyncObject.ThreadID != Thread.CurrentThread.ManagedThreadId)
        {
          // If TryLock returns false, the click is ignored and the grid is not refreshed.
          locked = SyncObject.TryLock();

          if (false == locked)
          {
            return;
          }
        }
      }

      try
      {
        _propertyGrid.Refresh();
      }
      finally
      {
        // Unlocks only a lock taken in this handler, so a lock already held by the calling thread,
        // or a missing SyncObject, is left untouched.
        if (locked)
        {
          SyncObject.Unlock();
        }
      }
    }
  }
}
