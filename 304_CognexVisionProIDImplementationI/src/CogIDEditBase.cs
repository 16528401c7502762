using System;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.ID;
using Cognex.VisionPro.ID.Implementation.Resources;

namespace Cognex.VisionPro.ID.Implementation.Internal
{
    /// <summary>
    /// Base edit VisionPro control for all <see cref="ICogIDSingleBarcodeUntyped"/> subjects.
    /// </summary>
    public class CogIDEditBase : CogEditControlBaseV2
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Panel hosting the controls of derived edit controls.
        /// </summary>
        protected System.Windows.Forms.Panel pnlBasePanel;
        /// <summary>
        /// Flags associated with the <see cref="ICogIDSingleBarcodeUntyped"/> subject,
        /// see <see cref="CogChangedEventArgs.StateFlags"/>.
        /// </summary>
        private const long SfEnabled = 0x1;

        /// <summary>
        /// Constructs a default edit control.
        /// </summary>
        public CogIDEditBase() : this(false, false)
        {
        }


        /// <summary>
        /// Constructs an edit control.
        /// </summary>
        /// <param name="subjectInUse">Initial value of <see cref="CogEditControlBaseV2.SubjectInUse"/>.</param>
        /// <param name="enableDelegateQueuing">Initial value of <see cref="CogEditControlBaseV2.DelegateQueuingEnabled"/>.</param>
        public CogIDEditBase(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
        {
            InitializeComponent();
            // The panel starts disabled unless a subject exists and its Enabled property reads
            // true; with no subject it stays disabled.
            Enabled = GetSubject() != null && SubjectEnabled;
            // Applied last so the enabled state is settled before the control can be put in use.
            SubjectInUse = subjectInUse;
        }

        /// <summary>
        /// Refreshes the values presented in the control to match the subject.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            // Refreshing from a new subject re-reads Enabled, so swapping to a disabled or null
            // subject disables the whole panel.
            Enabled = GetSubject() != null && SubjectEnabled;
        }

        /// <summary>
        /// Handles the event when the values in the subject have changed.  Updates whether the control
        /// is enabled when the subject's Enabled state has changed, then passes the event on to the base class.
        /// </summary>
        /// <param name="sender">Subject that holds the values the <see cref="CogEditControlBaseV2"/> is displaying.</param>
        /// <param name="e">State information pertaining to the subject.</param>
        protected override void SubjectValuesChanged(Object sender, CogChangedEventArgs e)
        {
            // Only a change that carries the Enabled flag bit re-evaluates enablement; other value
            // changes leave Enabled alone and go straight to the base.
            if ((e.StateFlags & SfEnabled) != 0)
            {
                Enabled = GetSubject() != null && SubjectEnabled;
            }
            // The base is told of every change, whether or not Enabled was touched.
            base.SubjectValuesChanged(sender, e);
        }
        // This is because of the issue where the subject is a derived class, containing
        // additional members to Enabled.  The control needs to be enabled/disabled based
        // on whether the ICogIDSingleBarcodeUntyped.Enabled has changed, which
        // is governed by the .net property Enabled.
        /// <summary>
        /// Gets whether the <see cref="ICogIDSingleBarcodeUntyped"/> subject's Enabled property is true.
        /// </summary>
        protected bool SubjectEnabled
        {
            get
            {
                // Enabled is found by name through reflection on the runtime type, so it works for
                // any subject class that declares such a property.
                PropertyInfo prop = null;
                if (GetSubject() != null)
                {
                    prop = (GetSubject().GetType().GetProperty("Enabled"));
                }
                // A null subject or a type with no Enabled property both read as false; a non-bool
                // Enabled would throw on the cast below.
                if (prop != null)
                {
                    return (bool)(prop.GetValue(GetSubject(), null));
                }
                return false;
            }
        }
        ///<exclude/>

        protected static String LocalizeString(String key)
        {
            // Keys are looked up in the shared ID controls resource table, so every derived panel
            // draws from the same string set.
            return CogLocalizer.GetString(typeof(CogIDControlsResourceKeys), key);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support 
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBasePanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlBasePanel
            // 
            this.pnlBasePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBasePanel.Location = new System.Drawing.Point(0, 0);
            this.pnlBasePanel.Name = "pnlBasePanel";
            this.pnlBasePanel.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
            this.pnlBasePanel.Size = new System.Drawing.Size(472, 296);
            this.pnlBasePanel.TabIndex = 0;
            // 
            // CogIDEditBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBasePanel);
            this.Name = "CogIDEditBase";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
