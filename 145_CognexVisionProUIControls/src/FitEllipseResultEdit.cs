using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.VisionProUI.Controls
{
    /// <summary>
    /// Displays the results of a FitEllipseTool run. In addition to the result data, it also
    /// displays the fitted ellipse.
    /// </summary>
    [ToolboxItem(false)]
    internal partial class FitEllipseResultEdit : FitShapeResultsEditBase
    {
        #region Constructors

        /// <summary>
        /// Parameterless constructor for the designer: the subject is not in use and delegate
        /// queuing is off.
        /// </summary>
        public FitEllipseResultEdit() : this(false,false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the FitEllipseResultEdit class.
        /// </summary>
        public FitEllipseResultEdit(bool subjectInUse, bool enableDelegateQueuing) : base(new FitEllipseEdit.FitEllipseEditSettings(),false, enableDelegateQueuing)
        {
            InitializeComponent();
            LocalizeStrings();

            // Set after InitializeComponent so the mode reaches child controls that already exist.
            SubjectInUse = subjectInUse;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets or sets the FitEllipseResult that is the subject of this FitEllipseResultEdit.
        /// </summary>
        internal FitEllipseEdit.FitEllipseResultWrapper Subject
        {
            get
            {
                return (FitEllipseEdit.FitEllipseResultWrapper)GetSubject();
            }

            set
            {
                SetSubject(value);
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Initializes the edit (optional).
        /// <para>
        ///  This method should perform setup tasks, similar to a constructor,
        ///  but it is dependent upon having a non-null subject.
        /// </para>
        /// </summary>
        protected override void InitializeFromSubject()
        {
            // The base sets up the shared point and error display first; the ellipse view then
            // shows the fitted ellipse of the current result.
            base.InitializeFromSubject();

            // A null subject clears the ellipse view instead of leaving the previous run's ellipse
            // on screen.
            ctrlEllipse.SetSubjectAndInitialize((Subject != null) ? Subject.Ellipse : null);
        }

        protected override void ShowToolTipsChanged()
        {
            // The ellipse view sits outside the base class's controls, so it must have the tooltip
            // setting passed on to it by hand.
            ctrlEllipse.ShowToolTips = ShowToolTips;
            base.ShowToolTipsChanged();
        }
        #endregion Protected Methods

        #region Private Methods

        private void LocalizeStrings()
        {
            mToolTips.SetToolTip(this.ctrlEllipse, Cognex.VisionProUI.Controls.Properties.Resources.RkFitEllipse1058);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
