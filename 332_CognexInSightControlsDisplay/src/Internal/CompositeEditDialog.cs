using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Internal;
using System.Collections;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Dialog used to edit the composite (combined regions) arguments of the composite region tool.
    /// </summary>
    internal class CompositeEditDialog : TabbedPropertyDialog
    {
        // the composite control
        private readonly CompositeEditControl mCtrl = new CompositeEditControl();

        /// <summary>
        /// Constructor.
        /// </summary>
        public CompositeEditDialog()
        {
        }

        /// <summary>
        /// Overloaded initialize method called by TabbedPropertyDialog
        /// </summary>
        protected override void Initialize(SolmetorCellLocation currentCell, string expr, bool inDialog, string sensorName, Hashtable options)
        {
            base.Initialize(currentCell, expr, inDialog, sensorName, options);

            // The control is always initialized in property-sheet mode, so re-inspection runs
            // locally with the dialog's expression.
            mCtrl.Initialize(currentCell, true);
        }

        /// <summary>
        /// Sensor to use for this edit session.
        /// </summary>
        protected override SolmetorInSight InSight
        {
            get
            {
                return base.InSight;
            }
            set
            {
                // Sensor and display are passed to the control as well as the base dialog, so the
                // control's controller subscribes to results and can draw.
                base.InSight = value;
                mCtrl.InSight = value;
            }
        }

        /// <summary>
        /// The sensor's image display.
        /// </summary>
        protected override SolmetorInSightDisplay Display
        {
            get
            {
                return base.Display;
            }
            set
            {
                base.Display = value;
                mCtrl.Display = value;
            }
        }

        /// <summary>
        /// topic for the help file.
        /// </summary>
        protected override string HelpTopic
        {
            get { return InSightDisplay.CompositeRegionEditorHelpTopic; }
        }

        /// <summary>
        /// Overloaded method called by the TabbedPropertyDialog during dialog initialization to add our control to the
        /// dialog.
        /// </summary>
        protected override void AddPages()
        {
            base.AddPages();

            // Argument updates raised by the control go through the dialog's handler. The handler
            // is attached before the page is added.
            mCtrl.ProcessArgumentUpdatesEvent += new System.EventHandler(ProcessArgUpdates);
            AddPage(mCtrl, new SubregionShim(mCtrl), InSightDisplay.CompositeSubRegionTabPage);
        }

        private class SubregionShim : DefaultPageShim
        {
            private readonly CompositeEditControl mCtrl;
            public SubregionShim(CompositeEditControl ctrl)
            {
                mCtrl = ctrl;
            }
            /// <summary>
            /// Graphic editing is always offered for this page and is delegated to the control.
            /// </summary>
            public override bool EditGraphicEnabled
            {
                get { return true; }
            }
            public override void EditGraphic()
            {
                if (mCtrl != null)
                    mCtrl.OnEditGraphic();
            }
        }
    }
}
