using Cognex.VisionPro.ImageFile;
using Cognex.VisionPro.PMAlign;
using Cognex.VisionPro.PMAlign.Implementation.Internal;
using System;
using System.ComponentModel;
using System.Text;

namespace Cognex.VisionPro.PMAlign.Implementation.Internal
{
    public partial class CogPMAlignMultiResultItemCtl : Cognex.VisionPro.CogEditControlBaseV2
    {
        #region Public methods
        /// <summary>
        /// Creates an instance of CogPMAlignMultiResultItemCtl.
        /// </summary>
        public CogPMAlignMultiResultItemCtl() :
            this(false, false)
        {
            // All the work is done in the other constructor.
        }

        /// <summary>
        /// Extension of constructor to support multithreaded use.
        /// </summary>
        /// <param name="subjectInUse">
        /// If it is possible that the GUI is SubjectInUse as it is being constructed;
        /// otherwise false.  In the normal case, this parameter is false.  This
        /// allows controls to safely use threads/delegates during construction.
        /// </param>
        /// <param name="enableDelegateQueuing">
        /// True to enable queuing of GUI delegates; otherwise false.
        /// </param>
        public CogPMAlignMultiResultItemCtl(
            bool subjectInUse,
            bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            // Controls must exist before the refresh calls fill them; localization runs last so it
            // sets the final label text.
            InitializeComponent();
            RefreshTxtResultsInfo();
            InitializeGrdPMAlignResults();
            RefreshGrdPMAlignResults();
            LocalizeStrings();

            // Construction runs with SubjectInUse false, and the caller's value is applied only
            // once the controls are built.
            base.SubjectInUse = subjectInUse;
        }

        #endregion


        #region Public properties
        /// <summary>
        /// Gets or sets the results instance this user control will
        /// display.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibilityAttribute
        (DesignerSerializationVisibility.Hidden)]
        public new Cognex.VisionPro.PMAlign.CogPMAlignMultiResults Subject
        {
            get
            {
                return (Cognex.VisionPro.PMAlign.CogPMAlignMultiResults)base.GetSubject();
            }
            set
            {
                base.SetSubject(value);
            }
        }

        /// <summary>
        /// Gets the ICogIDSelector interface on this editor for external synchronization.
        /// Since this can change during the execution of a program (e.g. during a subject
        /// change) this property should be accessed at the time of synchronization.
        /// </summary>
        public Cognex.VisionPro.ICogIDSelector ResultSelector
        {
            // Use this property to access the result selector implementation because
            // it is possible for it to be replaced...
            get { return grdPMAlignResults.ResultSelector; }
        }

        /// <summary>
        /// Sets a Boolean value determining whether the Info is rendered.
        /// </summary>
        public bool InfoVisible
        {
            set
            {
                txtResultsInfo.Visible = value;
                lblResultsInfo.Visible = value;
            }
        }
        #endregion


        #region Protected methods
        /// <summary>
        /// Overridden to support the updating of non-threadsafe
        /// display elements.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            // Repaints the info text and grid for the new subject after the base class has set
            // itself up.
            OnNewResults();
        }

        /// <summary>
        /// Notify the GUI that it has a new set of results to display.
        /// </summary>
        protected virtual void OnNewResults()
        {
            RefreshTxtResultsInfo();
            RefreshGrdPMAlignResults();
        }
        #endregion


        #region Private methods
        /// <summary>
        /// Retrieves the specified string from the resource dictionary for the
        /// currently selected locale.
        /// </summary>
        private static string LocalizeString(string key)
        {
            return Cognex.VisionPro.CogLocalizer.GetString(
                typeof(Cognex.VisionPro.PMAlign.Controls.Resources.CogResourceKeys), key);
        }


        private void LocalizeStrings()
        {
            lblResultsInfo.Text = CogPMAlignMultiResultItemCtl.LocalizeString("Rk1058");
            // The same tooltip goes on both the label and the info box, so hovering either shows
            // it.
            mToolTips.SetToolTip(lblResultsInfo, CogPMAlignMultiResultItemCtl.LocalizeString("Rk1153"));
            mToolTips.SetToolTip(txtResultsInfo, CogPMAlignMultiResultItemCtl.LocalizeString("Rk1153"));
        }

        /// <summary>
        /// Shows the results' info strings joined into one text, or an empty box when there is no
        /// subject or no result collection.
        /// </summary>
        private void RefreshTxtResultsInfo()
        {
            AssertSafe();
            if ((Subject != null) && (Subject.PMAlignResults != null))
            {
                String infoString = CogPMAlignMultiEditV2.ConsolidateStringCollection(Subject.PMAlignResults.GetInfoStrings());
                txtResultsInfo.Text = infoString;
            }
            else txtResultsInfo.Text = "";
        }

        private void InitializeGrdPMAlignResults()
        {
            // Registers the grid as a component of this editor.
            RegisterComponent(grdPMAlignResults);
        }

        private void RefreshGrdPMAlignResults()
        {
            AssertSafe();

            // Passes a null subject through so the grid clears its rows.
            grdPMAlignResults.SetSubjectAndInitialize(Subject);  // May be null
        }
        #endregion
    }
}
