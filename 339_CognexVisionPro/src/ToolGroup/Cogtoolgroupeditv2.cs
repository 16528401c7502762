/*
 * Provides a toolbar edit control for a CogToolGroup on top of CogUserToolEditV2 and adds Loop and
 * Object Editor toggles to the inherited tbrButtons toolbar. Clicks are routed by button Tag to
 * OnLoopClick and OnObjectEditorClick, and every other button goes to the base handler. Looping
 * saves the group's garbage-collection setting in its UserData, forces it on and runs the group
 * from a timer; releasing the button puts the saved setting back. The object editor window is
 * created on demand and cleared by its Closed handler, and its button works only with a subject or
 * in design mode, with the subject not in use and the tool not protected. The save overrides write
 * Tool with full or no serialization options and ask for a file when Filename is empty.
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
	[ToolboxItem(true), ToolboxBitmap(typeof(CogToolGroupEditV2), "Bitmaps.CogToolGroupEditV2.bmp")]
	public class CogToolGroupEditV2 : CogUserToolEditV2
    {
		/// <summary>
		/// Hides the base class's components field; it owns the loop timer, which Dispose releases
		/// through it.
		/// </summary>
		new private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.ToolBarButton tbbLoop;
        protected System.Windows.Forms.ToolBarButton tbbObjectEditor;
        protected System.Windows.Forms.ToolBarButton tbbToolGroupEditSep1;
        /// <summary>
        /// A 1 ms timer that ticks on the UI thread; each tick runs the group once.
        /// </summary>
        protected System.Windows.Forms.Timer loopingMode;
        /// <summary>
        /// Non-null only while the object editor window exists; objectEditor_Closed resets it.
        /// </summary>
        protected CogObjectEditor objectEditor_;

		public CogToolGroupEditV2() : base(true)
		{
			InitializeComponent();

		    // remove "electric" run button
		    tbrButtons.Buttons.Remove(tbbElectric);

		    // insert the loop button before the floating results button
		    int toolboxIndex = tbrButtons.Buttons.IndexOf(tbbFloatingResults);
		    // Inserting at the floating results button's index places Loop just before it. The
		    // toolbox index is read afterwards, so the object editor lands right after tbbToolbox
		    // whatever this insertion shifted.
		    tbrButtons.Buttons.Insert(toolboxIndex, tbbLoop);

		    // Add the buttons
		    int resultIndex = tbrButtons.Buttons.IndexOf(tbbToolbox);
		    tbrButtons.Buttons.Insert(resultIndex+1, tbbObjectEditor );

            localizeGUI();
        }

        private void localizeGUI()
        {
            tbbToolbox.ToolTipText = CogLocalizer.GetString(typeof(CogResourceKeys),
                CogResourceKeys.RktbbToolboxToolTip);
            tbbLoop.ToolTipText = CogLocalizer.GetString(typeof(CogResourceKeys),
                CogResourceKeys.RktbbLoopToolTipText);
            tbbObjectEditor.ToolTipText = CogLocalizer.GetString(typeof(CogResourceKeys),
                CogResourceKeys.RktbbObjectEditorToolTipText);
            tbbScript.ToolTipText = CogLocalizer.GetString(typeof(CogResourceKeys),
                CogResourceKeys.RktbbScriptToolTipText);
        }

        #region Properties
        [DefaultValue(null)]
        new public CogToolGroup Subject
        {
            get
            {
                return (CogToolGroup)base.Subject;
            }
            set
            {
                base.Subject = value;
            }
        }
        #endregion


        #region events +
        /// <summary>
        /// A null Tag casts to a null string and fails both tests, so such buttons reach the base
        /// handler.
        /// </summary>
        protected override void tbrButtons_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            if ((string)e.Button.Tag == "Loop")
            {
                OnLoopClick(e.Button.Pushed);
            }
            else if ((string)e.Button.Tag == "ObjectEditor")
            {
                OnObjectEditorClick(e.Button.Pushed);
            }
            else
            { // pass to base
                base.tbrButtons_ButtonClick(sender, e);
            }


        }
        #endregion


        #region methods relating to windows
        protected override void OnHelpClick()
        {
            base.ShowBrowsigatorHelp("CogToolGroupEditV2",
                CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkBrowsigatorCogToolGroupEditV2),
                "UsersGuide.chm", "QuickBuild.QuickBuild.Walkthrough.Using.html");
        }
        #endregion


        #region methods to do something when things happen +
        protected override void OnSubjectChanged(EventArgs e)
        {
            if (objectEditor_ != null)
            {
                objectEditor_.Subject = Subject;
            }

            this.tbbLoop.Enabled = base.DesignMode || Subject != null;
			// Besides needing a subject, the object editor is blocked while the subject is in use.
			this.tbbObjectEditor.Enabled = (base.DesignMode || Subject != null) && ! base.SubjectInUse;
            UpdateFormIconForScripting();

            base.OnSubjectChanged(e);
        }


        /// <summary>
        /// Any change of the in-use state closes an open object editor, then works out again
        /// whether its button may be used.
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            if (objectEditor_ != null)
            {
                CloseObjectEditor();
            }

            this.tbbObjectEditor.Enabled = (base.DesignMode || Subject != null) && ! base.SubjectInUse;

            base.SubjectInUseChanged();
        }

		/// <summary>
		/// Supplies the floating results control and returns a new CogFloatingResultsEdit on each
		/// call.
		/// </summary>
		protected override Control CreateFloatingResultsControl()
		{
			return new CogFloatingResultsEdit();
		}

		protected override void InitializeFloatingResults()
		{
			// The subject is handed over before the base initialization runs.
			SetFloatingResultsSubject(Subject);
			base.InitializeFloatingResults();
		}

		protected virtual void OnLoopClick(bool pressed)
        {
            // The timer is stopped first, so no tick runs the group after its garbage-collection
            // setting is restored. It is started last, so the first tick already sees the forced
            // setting.
            if (! pressed)
            {
                loopingMode.Enabled = false;
            }
                
            if (Subject != null)
            {
                if (pressed)
                {
                    // Example: if GarbageCollectionEnabled is false, pressing stores false under
                    // PreLoopingGCEnabled and sets it to true. Releasing sets it back to false and
                    // removes the key. If the key is missing on release, the setting stays as it
                    // is.
                    Subject.UserData["PreLoopingGCEnabled"] = Subject.GarbageCollectionEnabled;
                    Subject.GarbageCollectionEnabled = true;
                }
                else if (Subject.UserData.Contains("PreLoopingGCEnabled"))
                {
                    Subject.GarbageCollectionEnabled = (bool)Subject.UserData["PreLoopingGCEnabled"];
                    Subject.UserData.Remove("PreLoopingGCEnabled");
                }
            }

            if (pressed)
            {
                loopingMode.Enabled = true;
            }
        }


        protected virtual void OnObjectEditorClick(bool pressed)
        {
            if (pressed)
            {
                OpenObjectEditor();
            }
            else
            {
                CloseObjectEditor();
            }
        }

        /// <summary>
        /// The window is created once and reused, and Closed is attached only at creation, so
        /// handlers do not stack. The subject is reassigned on every open.
        /// </summary>
        private void OpenObjectEditor()
        {
            if (objectEditor_ == null)
            {
                objectEditor_ = new CogObjectEditor();
                objectEditor_.Closed += this.objectEditor_Closed;
            }

            objectEditor_.Subject = Subject;
            objectEditor_.Show();
        }


        #region save functions
        protected override void OnSaveClick()
        {
            // An empty Filename sends the save down the Save As path, so the user picks a file
            // first.
            if (Filename == "")
                OnSaveAsClick();
            else
                OnSaveSubject(Tool, Filename, FormatterType, CogSerializationOptionsConstants.Full);
        }
        /// <summary>
        /// The minimum-tool saves differ from the plain saves only in passing
        /// CogSerializationOptionsConstants.None instead of Full.
        /// </summary>
        protected override void OnSaveMinimumToolClick()
        {
            if (Filename == "")
                OnSaveMinimumToolAsClick();
            else
                OnSaveSubject(Tool, Filename, FormatterType,
                    CogSerializationOptionsConstants.None);
        }
        protected override void OnSaveMinimumToolAsClick()
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            // Nothing is saved unless BrowseToFile returns true. The dialog's FileName is used,
            // and this method does not assign Filename.
            if (BrowseToFile(saveFileDialog1) == true)
            {
                OnSaveSubject(Tool, saveFileDialog1.FileName, FormatterType,
                    CogSerializationOptionsConstants.None);
            }
        }
        protected override void OnSaveAsClick()
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            if (BrowseToFile(saveFileDialog1) == true)
            {
                OnSaveSubject(Tool, saveFileDialog1.FileName, FormatterType, CogSerializationOptionsConstants.Full);
            }
        }
        #endregion
        #endregion
        #region methods to close things down
        /// <summary>
        /// Closing the window lets objectEditor_Closed clear the field and pop the button up.
        /// </summary>
        private void CloseObjectEditor()
        {
            if (objectEditor_ != null)
            {
                objectEditor_.Close();
            }
        }
		#endregion

		#region override methods that might cause the tbbObjectEditor to be enabled.
		protected override void OnProtectedChanged(bool isProtected)
		{
			base.OnProtectedChanged(isProtected);

			// The base handling runs first. After that the button works only with a subject or in
			// design mode, with the subject not in use and isProtected false. The single &
			// evaluates both operands, but for bools it gives the same result as &&.
			tbbObjectEditor.Enabled = (base.DesignMode || Subject != null) && 
				!base.SubjectInUse & !isProtected;
		}
		#endregion


		#region event handler methods +
		private void loopingMode_Tick(object sender, System.EventArgs e)
        {
            // With no subject the loop stops itself and pops the button up, so Run is not called
            // on null.
            if (Subject == null)
            {
                tbbLoop.Pushed = false;
                loopingMode.Enabled = false;
                return;
            }

            Subject.Run(); 
        }

        #region event forwarders
        private void objectEditor_Closed(object sender, System.EventArgs e)
        {
            // Removal matches by target and method, so the handler attached in OpenObjectEditor is
            // detached. Pushed is reset to match the closed window.
            objectEditor_.Closed -= this.objectEditor_Closed;
            objectEditor_ = null;
            tbbObjectEditor.Pushed = false;
        }
        #endregion


        #endregion

        protected override void Dispose(bool disposing)
        {
            // The object editor is closed before components, and with it the loop timer, is
            // disposed.
            if (disposing)
            {
                // cause the tool edits to close if they are open
                if (objectEditor_ != null)
                    objectEditor_.Close();
                // release any managed resources
                if (components != null)
                    components.Dispose();
            }
            // do any non managed resource deallocation
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
		// Required by the Windows Form Designer
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogToolGroupEditV2));
			this.tbbLoop = new System.Windows.Forms.ToolBarButton();
			this.tbbObjectEditor = new System.Windows.Forms.ToolBarButton();
			this.tbbToolGroupEditSep1 = new System.Windows.Forms.ToolBarButton();
			this.loopingMode = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
			this.tabControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
			this.mainSplitContainer.Panel1.SuspendLayout();
			this.mainSplitContainer.Panel2.SuspendLayout();
			this.mainSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// tbbToolbox
			// 
			this.tbbToolbox.ToolTipText = "Show Toolbox";
			// 
			// tpgGraphics
			// 
			this.tpgGraphics.Size = new System.Drawing.Size(481, 339);
			// 
			// sbpStatusMessage
			// 
			this.sbpStatusMessage.Width = 562;
			// 
			// imlButtons
			// 
			this.imlButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
			this.imlButtons.Images.SetKeyName(0, "");
			this.imlButtons.Images.SetKeyName(1, "");
			this.imlButtons.Images.SetKeyName(2, "");
			this.imlButtons.Images.SetKeyName(3, "");
			this.imlButtons.Images.SetKeyName(4, "");
			this.imlButtons.Images.SetKeyName(5, "");
			this.imlButtons.Images.SetKeyName(6, "");
			this.imlButtons.Images.SetKeyName(7, "");
			this.imlButtons.Images.SetKeyName(8, "");
			this.imlButtons.Images.SetKeyName(9, "");
			this.imlButtons.Images.SetKeyName(10, "");
			this.imlButtons.Images.SetKeyName(11, "");
			this.imlButtons.Images.SetKeyName(12, "");
			this.imlButtons.Images.SetKeyName(13, "");
			this.imlButtons.Images.SetKeyName(14, "");
			this.imlButtons.Images.SetKeyName(15, "");
			this.imlButtons.Images.SetKeyName(16, "");
			this.imlButtons.Images.SetKeyName(17, "");
			this.imlButtons.Images.SetKeyName(18, "protect.ico");
			// 
			// tbbReset
			// 
			this.tbbReset.Enabled = true;
			// 
			// tabControl
			// 
			this.tabControl.MinimumSize = new System.Drawing.Size(0, 0);
			// 
			// tbbLoop
			// 
			this.tbbLoop.Enabled = false;
			this.tbbLoop.ImageIndex = 12;
			this.tbbLoop.Name = "tbbLoop";
			this.tbbLoop.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.tbbLoop.Tag = "Loop";
			this.tbbLoop.ToolTipText = "Loop";
			// 
			// tbbObjectEditor
			// 
			this.tbbObjectEditor.Enabled = false;
			this.tbbObjectEditor.ImageIndex = 14;
			this.tbbObjectEditor.Name = "tbbObjectEditor";
			this.tbbObjectEditor.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.tbbObjectEditor.Tag = "ObjectEditor";
			this.tbbObjectEditor.ToolTipText = "Show Object Editor";
			// 
			// tbbToolGroupEditSep1
			// 
			this.tbbToolGroupEditSep1.Name = "tbbToolGroupEditSep1";
			this.tbbToolGroupEditSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// loopingMode
			// 
			this.loopingMode.Interval = 1;
			this.loopingMode.Tick += new System.EventHandler(this.loopingMode_Tick);
			// 
			// CogToolGroupEditV2
			// 
			this.Name = "CogToolGroupEditV2";
			((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.mainSplitContainer.Panel1.ResumeLayout(false);
			this.mainSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
			this.mainSplitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
