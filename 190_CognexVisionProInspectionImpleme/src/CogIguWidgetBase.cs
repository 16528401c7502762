/*
 * Base control for the inspection widgets: it stores the subject as a CogIguComponent and gives
 * derived widgets checks on its database and current record that also work when there is no
 * subject. The two-argument constructor always passes false as the first base argument, and it
 * sets SubjectInUse from its own argument only after the designer setup has run.
 */
using System.ComponentModel;
using Cognex.VisionPro;
using Cognex.VisionPro.Inspection;

namespace Cognex.VisionPro.Inspection.Implementation.Internal
{
    public class CogIguWidgetBase : CogEditControlBaseV2
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Starts with SubjectInUse false and delegate queuing off.
        /// </summary>
        public CogIguWidgetBase():this(false, false)
        {

        }

        public CogIguWidgetBase(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {

            InitializeComponent();

            this.SubjectInUse = subjectInUse;

        }


        #region Subject related members

        /// <summary>
        /// The subject essentials widget interface through which the widget refers to it's database.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CogIguComponent Subject
        {
            get
            {
                // A null subject casts to null, while a subject of any type other than
                // CogIguComponent makes this cast throw.
                return (CogIguComponent)(GetSubject());
            }
            set
            {
                SetSubject(value);
            }
        }

        public bool DbOk()
        {

            // Short-circuits, so with no subject this returns false instead of calling through
            // null; RecordOk below follows the same pattern.
            return (Subject != null) && Subject.DbOk();
        }

        public bool RecordOk()
        {
            return (Subject != null) && Subject.RecordOk();
        }

        #endregion


        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // mToolTips
            // 
            this.mToolTips.Active = true;
            // 
            // CogIguWidgetBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CogIguWidgetBase";
            this.ShowToolTips = true;
            this.Size = new System.Drawing.Size(220, 150);
            this.ResumeLayout(false);

        }
        #endregion


    }
}
