using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Controls
{
    /// <summary>
    /// Provides base functionality for controls that need put off updates until the user 
    /// has finished editing.	
    /// </summary>
    public class SolmetorDelayedEditControlBase : SolmetorEditControlBase
    {
        private readonly Timer mUpdateTimer;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initializes a new instance of a SolmetorDelayedEditControlBase.  This control will delay 
        /// updates of the InSight until the timer expires.
        /// </summary>
        public SolmetorDelayedEditControlBase()
        {
            InitializeComponent();
            // Edits are debounced: each change restarts a 50 ms timer, so the device is written
            // once, 50 ms after the last change in a burst.
            mUpdateTimer = new Timer { Interval = 50 };
            mUpdateTimer.Tick += UpdateTimerTick;
        }

        #region Methods
        /// <summary>
        /// Stops and restarts the update timer
        /// </summary>
        protected void DelayedUpdateInSight()
        {
            mUpdateTimer.Stop();
            mUpdateTimer.Start();
        }

        private void UpdateTimerTick(object sender, EventArgs e)
        {
            // Stop first so one burst gives a single write; left running, the timer would tick
            // every 50 ms.
            mUpdateTimer.Stop();
            UpdateInSight();
        }

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Unhook Tick on every dispose path, so no later tick reaches UpdateInSight.
            if (mUpdateTimer != null)
            {
                mUpdateTimer.Tick -= UpdateTimerTick;
            }

            if (disposing && mUpdateTimer != null)
            {
                mUpdateTimer.Dispose();
            }

            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // SolmetorDelayedEditControlBase
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "SolmetorDelayedEditControlBase";
            ResumeLayout(false);
        }
        #endregion
    }
}
