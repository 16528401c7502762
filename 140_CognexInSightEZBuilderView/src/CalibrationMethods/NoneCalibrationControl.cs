/*
 * An edit panel for the no-calibration method, with a preview graph and a classic-orientation
 * checkbox kept in step with the method's setting. Binding CalibrationMethod copies the stored
 * value into both without running the change handler. Later user toggles go to the graph, then the
 * method, and mark the control dirty, while Active and Dirty are plain stored flags.
 */
using System;
using System.Windows.Forms;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.EZBuilderView.ContextPane;
using System.Diagnostics.CodeAnalysis;
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    public partial class NoneCalibrationControl : UserControl, ICalibrationMethodControl
    {

        public NoneCalibrationControl()
        {
            InitializeComponent();
        }

        private INoneCalibration mCalibrationMethod = null;
        public INoneCalibration CalibrationMethod
        {
            get
            {
                return mCalibrationMethod;
            }
            set
            {
                mCalibrationMethod = value;
                if (mCalibrationMethod != null)
                {
                    // The handler is detached while Checked is set, so loading the value neither
                    // writes it back to the cell nor sets Dirty; it is reattached right after.
                    chkClassic.CheckedChanged -= chkClassic_CheckedChanged;
                    var isClassic = mCalibrationMethod.ClassicOrientation;
                    chkClassic.Checked = isClassic;
                    Graph.ClassicOrientation = isClassic;
                    chkClassic.CheckedChanged += chkClassic_CheckedChanged;
                }
            }
        }

        public CalibrationShape Shape
        {
            get
            {
                return Graph.Shape;
            }
            set
            {
                Graph.Shape = value;
            }
        }

        /// <summary>
        /// ImageHeight and ImageWidth pass straight through to the preview graph.
        /// </summary>
        public int ImageHeight
        {
            get
            {
                return Graph.ImageHeight;
            }
            set
            {
                Graph.ImageHeight = value;
            }
        }

        public int ImageWidth
        {
            get
            {
                return Graph.ImageWidth;
            }
            set
            {
                Graph.ImageWidth = value;
            }
        }

        /// <summary>
        /// Updates the preview first, then the calibration cell, then marks unsaved changes.
        /// </summary>
        private void chkClassic_CheckedChanged(object sender, EventArgs e)
        {
            Graph.ClassicOrientation = chkClassic.Checked;
            mCalibrationMethod.ClassicOrientation = chkClassic.Checked;
            Dirty = true;
        }

        /// <summary>
        /// Only stored here; nothing in this control reacts to it.
        /// </summary>
        private bool mActive = false;
        public bool Active
        {
            get
            {
                return mActive;
            }
            set
            {
                mActive = value;
            }
        }

        private bool mDirty = false;
        public bool Dirty
        {
            get
            {
                return mDirty;
            }
            set
            {
                mDirty = value;
            }
        }
    }
}
