using System.Reflection;
using System.Windows.Forms;

using Cognex.VisionPro.Barcode;
using Cognex.VisionPro.Controls.Internal;
using Cognex.VisionPro.Barcode.Implementation;

namespace Cognex.VisionPro.Barcode.Implementation.Internal
{
    /// <summary>
    /// Base class for barcode parameters edit controls.
    /// </summary>
    public class CogBarcodeParamsEditBase : CogEditControlBaseV2
    {
        //
        // Fields

        // we don't want to post a dependency on whatever revision of the property flags had this
        // flags  bit, so we post the constant
        private const long SfEnabled = 1L;

        #region InternalCode

        // Constructor

        public CogBarcodeParamsEditBase() : this( false, false )
        {
        }

        /// <summary>
        /// The subjectInUse argument is not passed to the base constructor; false goes up instead,
        /// and the real value is applied only after InitializeComponent has built the controls, so
        /// handlers reacting to SubjectInUse find them present.
        /// </summary>
        public CogBarcodeParamsEditBase( bool subjectInUse, bool enableDelegateQueuing ) : 
            base( false, enableDelegateQueuing )
        {
            // this call to InitializeComponents can't be removed.  It causes the event handlers
            // in derived classes to be invoked
            InitializeComponent();

            // init the enable state - it gets picked up from the subject.
            this.Enabled = GetSubject() != null && this.SubjectEnabled;
            // Setting this last lets derived overrides of SubjectInUseChanged run against fully
            // initialized controls.
            this.SubjectInUse = subjectInUse;
        }

        // Overrides

        protected override void InitializeFromSubject()
        {
            // initialize the base class first
            base.InitializeFromSubject();

            // update control to state - it gets picked up from the subject.
            this.Enabled = GetSubject() != null && this.SubjectEnabled;
        }

        /// <summary>
        /// Only a change carrying the SfEnabled bit re-reads the subject's Enabled property; other
        /// changes leave the control's enabled state alone and are just forwarded.
        /// </summary>
        protected override void SubjectValuesChanged( object sender, CogChangedEventArgs e )
        {
            // SfEnabled is 1, so this tests the lowest bit of the state flags.
            if ( ( e.StateFlags & SfEnabled ) != 0 )
            {
                // update control to state - it gets picked up from the subject.
                this.Enabled = GetSubject() != null && this.SubjectEnabled;
            }

            // forward the event.
            base.SubjectValuesChanged( sender, e );
        }
        
        // Private properties that fetch data from the subject.

        // SubjectEnabled

        /// <summary>Gets the value of the Enabled property of the subject.  The subject
        /// should have such a property.</summary>
        /// <value>True if the subject is enabled, otherwise false.</value>
        protected bool SubjectEnabled
        {
            get
            {
                // The subject is looked up by reflection because it is typed as object here; any
                // subject class with a public Enabled property works.
                object subject = GetSubject();

                PropertyInfo pi = null;
                if ( subject != null )
                {
                    // GetProperty returns null when no public property named Enabled exists, which
                    // falls through to false below.
                    pi = subject.GetType().GetProperty("Enabled");
                }
                if ( pi != null )
                {
                    // The cast throws if the subject's Enabled property is not a bool.
                    return ( bool )pi.GetValue( subject, null );
                }
                else
                {
                    // A null subject, or one without an Enabled property, counts as disabled, so
                    // the control is greyed out rather than editable.
                    return false;
                }
            }
        }

        /// <CodeGenerationOptions ExcludeFromDocumentation="true"/>
        /// <summary>Loads the string with identifier key from the resource file that
        /// corresponds to this control.</summary>
        /// <param name="key">The identifier of the string to be loaded.</param>
        /// <returns>The string with identifier key loaded from the resource file corresponding to the control.</returns>
        protected static string LocalizeString( string key )
        {
            // All barcode edit controls share this one resource table, so keys must be unique
            // across them.
            return CogLocalizer.GetString( typeof( Cognex.VisionPro.Barcode.Controls.Resources.CogResourceKeys ), key );
        }
        
        #endregion

        #region DesignerGeneratedCode

        // Methods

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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            // CogBarcodeParamsEditBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBasePanel);
            this.Name = "CogBarcodeParamsEditBase";
            this.ResumeLayout(false);
        }

        #endregion

        // Fields
        private System.ComponentModel.IContainer components;
        /// <exclude/>
        protected System.Windows.Forms.Panel pnlBasePanel;
        
        #endregion

    }
}
