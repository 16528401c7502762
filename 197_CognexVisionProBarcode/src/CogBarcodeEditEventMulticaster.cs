using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Core;
using Cognex.VisionPro.Barcode;
using Cognex.VisionPro.Interop.Barcode;
namespace Cognex.VisionPro.Barcode
{
    /// <summary>
    /// Forwards events of the barcode edit component to its parent CogBarcodeEdit.
    /// </summary>
    public class CogBarcodeEditEventMulticaster : Cognex.VisionPro.Interop.__CogBarcodeEdit
    {
        private CogBarcodeEdit parent;

        /// <summary>
        /// Constructor. Sets its own parent pointer.
        /// </summary>
        /// <param name="parent">The control that receives the forwarded events.</param>
        public CogBarcodeEditEventMulticaster(CogBarcodeEdit parent)
        {
            // Every forwarded event goes to this one control.
            this.parent = parent;
        }

        /// <summary>
        /// The resize function
        /// </summary>
        public virtual void Resize()
        {
            System.EventArgs e = new System.EventArgs();
            // Passes the parent as sender, so resize handlers see the control rather than this
            // helper.
            parent.RaiseOnResizeEvent(parent, e);
        }
    }
}
