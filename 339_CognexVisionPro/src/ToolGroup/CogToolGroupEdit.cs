/*
 * Provides a WinForms toolbar edit control for a CogToolGroup. It adds a Loop toggle and an Object
 * Editor toggle to the inherited toolbar and handles the floating results window itself. Toolbar
 * clicks go through toolBar1_ButtonClick, which takes the sync lock when called from a thread
 * other than the lock's own, then routes the click by button Tag to the loop, object-editor, help
 * or base handlers. Both child windows are created on first press, kept in fields while open and
 * cleared by their Closed handlers. Subject and sync-object changes are passed on to whichever
 * window is open, and looping runs the group from a timer tick until the button is released or the
 * subject becomes null.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ToolGroup.Implementation;
using Cognex.VisionPro.ToolGroup.Implementation.Resources;
using Cognex.VisionPro.Exceptions.Internal;

namespace Cognex.VisionPro.ToolGroup
{
	/// <summary>
	/// Edit control for a CogToolGroup.
	/// </summary>
	[ToolboxItem(true), ToolboxBitmap(typeof(CogToolGroupEdit), "Bitmaps.CogToolGroupEdit.bmp")]
    [Obsolete("This class is obsolete.  Please use CogToolGroupEditV2 instead.")]
    public class CogToolGroupEdit : CogUserToolEdit
    {
        /// <summary>
        /// Owns the loop timer, so disposing it in Dispose also disposes loopingMode.
        /// </summary>
        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.ToolBarButton tbbLoop;
        protected System.Windows.Forms.ToolBarButton tbbObjectEditor;
        protected System.Windows.Forms.ToolBarButton tbbToolGroupEditSep1;
        /// <summary>
        /// Ticks on the UI thread with a 1 ms interval, so the group runs again whenever the
        /// message loop delivers the next tick.
        /// </summary>
        protected System.Windows.Forms.Timer loopingMode;
		/// <summary>
		/// Non-null only while the floating results window exists; floatingResults_Closed sets it
		/// back to null.
		/// </summary>
		protected CogFloatingResults floatingResults_;
		protected CogObjectEditor objectEditor_;

		public CogToolGroupEdit()
        {
			InitializeComponent();

			// remove "electric" run button
			toolBar1.Buttons.Remove(tbbElectric);

			// Inserting at the floating results button's index puts Loop just before it. The
			// toolbox index is looked up after this insertion, so the object editor lands right
			// after tbbToolbox even if Loop shifted it.
			int toolboxIndex = toolBar1.Buttons.IndexOf(this.tbbFloatingResults);
			toolBar1.Buttons.Insert(toolboxIndex, this.tbbLoop);

            // Add the buttons
			int resultIndex = toolBar1.Buttons.IndexOf(tbbToolbox);
            toolBar1.Buttons.Insert(resultIndex+1, tbbObjectEditor );
            
            localizeGUI();
        }

        private void localizeGUI()
        {
            tbbToolbox.ToolTipText = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RktbbToolboxToolTip);
            tbbLoop.ToolTipText = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RktbbLoopToolTipText);
            tbbObjectEditor.ToolTipText = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RktbbObjectEditorToolTipText);
            tbbScript.ToolTipText = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RktbbScriptToolTipText);
		}


		protected override void Dispose( bool disposing )
		{
			// The child windows are closed first, which lets their Closed handlers clear the
			// fields before components and its timer are disposed.
			if( disposing )
			{
				// cause the tool edits to close if they are open
				if (objectEditor_ != null)
					objectEditor_.Close();
				if (floatingResults_ != null)
					floatingResults_.Close();
				// release any managed resources
				if (components != null) 
					components.Dispose();
			}
			// do any non managed resource deallocation
			base.Dispose( disposing );
		}

		#region Properties

		[DefaultValue(null)]
		new public CogToolGroup Subject
		{
			get
			{
				// A null base subject casts to null, and a subject of any other type would throw
				// InvalidCastException.
				return (CogToolGroup)base.Subject;
			}
			set
			{
				base.Subject = value;
			}
		}

		#endregion

		protected override void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			bool lockObtained = false;

			// The lock is taken only when a sync object exists and belongs to another thread, and
			// the click is dropped if TryLock fails. lockObtained keeps the finally block from
			// unlocking a lock this call never took.
			if ((SyncObject != null) && (SyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId))
			{
				lockObtained = SyncObject.TryLock();
				if (!lockObtained)
				{
					return;
				}
			}

			try
			{
				// A null Tag casts to a null string and fails every test, so such buttons reach
				// the base handler.
				if ((string)e.Button.Tag == "Loop")
				{
					OnLoopClick(e.Button.Pushed);
				}
				else if ((string)e.Button.Tag == "ObjectEditor")
				{
					OnObjectEditorClick(e.Button.Pushed);
				}
				else if ((string)e.Button.Tag == "Help")
				{
					ShowHelp(@"ControlReference.chm", "CognexToolGroup.Reference.html");
				}
				else
				{ // pass to base
					base.toolBar1_ButtonClick(sender, e);
				}

			}
			finally
			{
				if (lockObtained)
				{
					SyncObject.Unlock();
				}
			}
		}

		protected override void OnSubjectChanged(EventArgs e)
		{
			if (objectEditor_ != null)
			{
				objectEditor_.Subject = Subject;
			}

            // Outside the designer these buttons work only while a subject is set.
            this.tbbLoop.Enabled = base.DesignMode || Subject != null;
			this.tbbFloatingResults.Enabled = base.DesignMode || Subject != null;
			this.tbbObjectEditor.Enabled = base.DesignMode || Subject != null;

			base.OnSubjectChanged(e);
		}

		protected override void OnFloatingResultsClick(bool pressed)
		{
			if (pressed)
			{
				// The window is created once and reused. Closed is attached only at creation, so
				// repeated presses do not stack handlers, while the subject and sync object are
				// reassigned on every press.
				if (floatingResults_ == null)
				{
					floatingResults_ = new CogFloatingResults();
					floatingResults_.Closed += new EventHandler(this.floatingResults_Closed);
				}
				floatingResults_.Subject = Subject;
				floatingResults_.ToolSyncObject = SyncObject;
				floatingResults_.Show();
			}
			else
			{
				if (floatingResults_ != null)
				{
					floatingResults_.Close();
				}
			}
		}

		protected override void OnSyncObjectChanged()
		{
			if (objectEditor_ != null)
			{
				objectEditor_.SyncObject = SyncObject;
			}
			if (floatingResults_ != null)
			{
				floatingResults_.ToolSyncObject = SyncObject;
			}
			base.OnSyncObjectChanged();
		}

		protected virtual void OnLoopClick(bool pressed)
        {
            // Garbage collection on the group is turned on before looping starts. Releasing the
            // button only stops the timer and leaves that setting as it is.
            if (pressed && Subject != null)
                Subject.GarbageCollectionEnabled = true;
            loopingMode.Enabled = pressed;
        }
        protected virtual void OnObjectEditorClick(bool pressed)
        {
            if (pressed)
			{
                if (objectEditor_ == null)
				{
					objectEditor_ = new CogObjectEditor();
					objectEditor_.Closed += new EventHandler(objectEditor_Closed);
				}
				objectEditor_.Subject = Subject;
				objectEditor_.SyncObject = SyncObject;
				objectEditor_.Show();
			}
			else
			{
				if (objectEditor_ != null)
				{
					objectEditor_.Close();
				}
			}
		}

		private void loopingMode_Tick(object sender, System.EventArgs e)
        {
            // If the subject is lost while looping, the button pops back up and the timer stops,
            // so Run is not called on null.
            if (Subject == null)
            {
                tbbLoop.Pushed = false;
                loopingMode.Enabled = false;
                return;
            }

            Subject.Run(); 
        }

        private void floatingResults_Closed(object sender, System.EventArgs e)
        {
			// A new delegate instance still removes the handler, because removal matches by target
			// and method. Pushed is reset so the toggle matches the closed window.
			floatingResults_.Closed -= new EventHandler(this.floatingResults_Closed);
			floatingResults_ = null;
            tbbFloatingResults.Pushed = false;
        }

        private void objectEditor_Closed(object sender, System.EventArgs e)
        {
            objectEditor_.Closed -= new EventHandler(this.objectEditor_Closed);
            objectEditor_ = null;
            tbbObjectEditor.Pushed = false;
        }

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CogToolGroupEdit));
            this.tbbLoop = new System.Windows.Forms.ToolBarButton();
            this.tbbObjectEditor = new System.Windows.Forms.ToolBarButton();
            this.tbbToolGroupEditSep1 = new System.Windows.Forms.ToolBarButton();
            this.loopingMode = new System.Windows.Forms.Timer(this.components);
            this.tabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusMessage)).BeginInit();
            this.panelForTabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelProcessingTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelTotalTime)).BeginInit();
            this.SuspendLayout();
            // 
            // tbbToolbox
            // 
            this.tbbToolbox.Enabled = true;
            this.tbbToolbox.ToolTipText = "Show Toolbox";
            // 
            // tbbScript
            // 
            this.tbbScript.Enabled = true;
            // 
            // statusBar1
            // 
            this.statusBar1.Name = "statusBar1";
            // 
            // toolBar1
            // 
            this.toolBar1.Name = "toolBar1";
            // 
            // cogToolDisplay1
            // 
            this.cogToolDisplay1.Name = "cogToolDisplay1";
            // 
            // tabControl1
            // 
            this.tabControl1.Name = "tabControl1";
            // 
            // imlButtons
            // 
            this.imlButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
            // 
            // tbbReset
            // 
            this.tbbReset.Enabled = true;
            // 
            // tbbToolTips
            // 
            this.tbbToolTips.Enabled = true;
            // 
            // tabPageSettings
            // 
            this.tabPageSettings.Name = "tabPageSettings";
            // 
            // panelForTabControl
            // 
            this.panelForTabControl.Name = "panelForTabControl";
            // 
            // tbbLoop
            // 
            this.tbbLoop.Enabled = false;
            this.tbbLoop.ImageIndex = 12;
            this.tbbLoop.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbbLoop.Tag = "Loop";
            this.tbbLoop.ToolTipText = "Loop";
            // 
            // tbbObjectEditor
            // 
            this.tbbObjectEditor.Enabled = false;
            this.tbbObjectEditor.ImageIndex = 14;
            this.tbbObjectEditor.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbbObjectEditor.Tag = "ObjectEditor";
            this.tbbObjectEditor.ToolTipText = "Show Object Editor";
            // 
            // tbbToolGroupEditSep1
            // 
            this.tbbToolGroupEditSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // loopingMode
            // 
            this.loopingMode.Interval = 1;
            this.loopingMode.Tick += new System.EventHandler(this.loopingMode_Tick);
            // 
            // CogToolGroupEdit
            // 
            this.Name = "CogToolGroupEdit";
            this.tabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusMessage)).EndInit();
            this.panelForTabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelProcessingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelTotalTime)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion


    }
}
