/*
 * Hosts a HOOPS display panel inside a WinForms control. The constructor passes the requested
 * driver type through CheckDriverType along with this UI's supported list. It then builds a
 * CogHNPanel for the display's Model and adds that panel to the host control. Mouse moves over the
 * panel feed the display's 3D coordinate readout. The View property reaches the renderer through
 * the same panel.
 */
using Cognex.VisionPro;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS.UI.WinForms
{
    internal class HOOPSWinFormsUI : IHOOPSUI
    {
        private Cog3DDisplayImplHOOPS mCog3DDisplayImplHOOPS;
        private Control mWinFormsDisplayCtrl;
        private CogHNPanel mWinFormsPanel;

        CogHView IHOOPSUI.View
        {
            get
            {
                // Null until InitHOOPSDisplayWinForms has built the panel, which also covers the
                // case where panel construction threw.
                if (mWinFormsPanel != null)
                    return mWinFormsPanel.View;

                return null;
            }
        }

        /// <summary>
        /// The driver names that CheckDriverType accepts for this WinForms host.
        /// </summary>
        private List<string> supportedDriverTypes = new List<string> { 
                "3ddriver", 
                "dx11",
                "dx9",
                "opengl2"
            };

        public HOOPSWinFormsUI(Control displayCtrl, Cog3DDisplayImplHOOPS cog3DDisplayImplHOOPS, string driverType)
        {
            mWinFormsDisplayCtrl = displayCtrl;
            mCog3DDisplayImplHOOPS = cog3DDisplayImplHOOPS;

            InitHOOPSDisplayWinForms(Cog3DDisplayImplHOOPS.CheckDriverType(driverType, supportedDriverTypes));
        }

        private void InitHOOPSDisplayWinForms(string driverType)
        {
            try
            {
                mWinFormsPanel = new CogHNPanel(driverType, mCog3DDisplayImplHOOPS.Model);
                AttachPanelToControl(mWinFormsPanel);
            }
            catch(Exception e)
            {
                // Walks the InnerException chain. If any link is a DllNotFoundException, that
                // inner exception is rethrown. Otherwise the original outer exception is rethrown.
                Exception rootCause = e;
                while(e != null)
                {
                    if(e is System.DllNotFoundException)
                        throw e;
                    e = e.InnerException;
                }

                throw rootCause;
            }
        }

        /// <summary>
        /// Moves the implementation object associated with this to the host control.
        /// </summary>
        /// <param name="panel"></param>
        private void AttachPanelToControl(CogHNPanel panel)
        {
            if (panel == null)
                return;

            mWinFormsDisplayCtrl.Controls.Add(panel);

            // handle 3D mouse cursor position
            panel.MouseMove += new MouseEventHandler(panel_MouseMove);
        }

        /// <summary>
        ///  Handle 3D mouse cursor position
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panel_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves with any mouse button held are ignored. Only hovering updates the 3D
            // coordinate display.
            if (e.Button != MouseButtons.None)
                return;

            mCog3DDisplayImplHOOPS.Show3DMouseCoordinatesAt(e.X, e.Y);
        }
    }
}
