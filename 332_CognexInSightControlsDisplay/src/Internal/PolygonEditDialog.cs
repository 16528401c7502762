namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Tabbed property dialog that hosts a single PolygonEditControl page and forwards the sensor
    /// and display to it.
    /// </summary>
    internal class PolygonEditDialog : TabbedPropertyDialog
    {
        private readonly PolygonEditControl mCtrl = new PolygonEditControl();

        public PolygonEditDialog()
            : base()
        {
        }

        /// <summary>
        /// Initializes the dialog box with sensor-specific information.
        /// </summary>
        /// <param name="currentCell">The current cell location.</param>
        /// <param name="expr">The expression.</param>
        /// <param name="inDialog">if set to <c>true</c> in dialog.</param>
        /// <param name="sensorName">The name of the sensor.</param>
        /// <param name="options">The options.</param>
        protected override void Initialize(SolmetorCellLocation currentCell, string expr, bool inDialog, string sensorName, System.Collections.Hashtable options)
        {
            base.Initialize(currentCell, expr, inDialog, sensorName, options);
            // Passes false for SendRunSingleInit, so opening this dialog does not send a
            // single-run init to the sensor.
            this.mCtrl.Initialize(currentCell, expr, inDialog, sensorName, false);
        }

        protected override SolmetorInSight InSight
        {
            get
            {
                return base.InSight;
            }
            set
            {
                // The sensor is set on both the dialog and the control, so the control's
                // controller receives sensor events.
                base.InSight = value;
                this.mCtrl.InSight = value;
            }
        }

        protected override SolmetorInSightDisplay Display
        {
            get
            {
                return base.Display;
            }
            set
            {
                base.Display = value;
                this.mCtrl.Display = value;
            }
        }

        protected override string HelpTopic
        {
            get
            {
                return Resources.InSightDisplay.PolygonEditorHelpTopic;
            }
        }

        /// <summary>
        /// This method is invoked in <see cref="TabbedPropertyDialog.InitializeDialog"/> to add pages to the dialog.
        /// </summary>
        protected override void AddPages()
        {
            base.AddPages();

            // Handles all arg updates notification
            this.mCtrl.ProcessArgumentUpdatesEvent += this.ProcessArgUpdates;
            AddPage(this.mCtrl, new SubregionShim(this.mCtrl), Resources.InSightDisplay.PolygonPointsTabPage);
        }

        private class SubregionShim : DefaultPageShim
        {
            private readonly PolygonEditControl mCtrl;

            public SubregionShim(PolygonEditControl ctrl)
            {
                mCtrl = ctrl;
            }

            /// <summary>
            /// The edit graphic button is always enabled for this page, and it forwards to the
            /// control's graphical editing.
            /// </summary>
            public override bool EditGraphicEnabled
            {
                get
                {
                    return true;
                }
            }

            public override void EditGraphic()
            {
                if (mCtrl != null)
                {
                    mCtrl.OnEditGraphic();
                }
            }
        }
    }
}
