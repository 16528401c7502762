/*
 * Clips a WinForms control's window to the union of the given rectangles through native region
 * calls, or restores the full window when given null. SetRegion checks the control, has
 * BuildRegion OR every rectangle into the first rectangle's region, then passes the result to
 * SetWindowRgn with redraw on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Telvaren.Implementation;

namespace Cognex.Telvaren.Controls
{
    public class TelvarenWindowRegion
    {
        public TelvarenWindowRegion()
        {
        }

        /// <summary>
        /// An empty array throws at rectangles[0]; the caller owns the returned region.
        /// </summary>
        IntPtr BuildRegion(Rectangle[] rectangles)
        {
            IntPtr result = IntPtr.Zero;
            result = TelvarenNativeMethods.CreateRectRgn(rectangles[0].Left, rectangles[0].Top, rectangles[0].Right, rectangles[0].Bottom);

            for (int i = 1; i < rectangles.Length; i++)
            {
                IntPtr rgn = TelvarenNativeMethods.CreateRectRgn(rectangles[i].Left, rectangles[i].Top, rectangles[i].Right, rectangles[i].Bottom);
                try
                {
                    TelvarenNativeMethods.CombineRgn(result, result, rgn, TelvarenNativeMethods.RGN.OR);
                }
                finally
                {
                    // Frees each temporary region even if combining throws; only result survives
                    // the loop.
                    TelvarenNativeMethods.DeleteRegion(rgn);
                }
            }
            return result;
        }

        public void SetRegion(Control ctrl, Rectangle[] rectangles)
        {
            if (ctrl == null)
            {
                throw new ArgumentNullException("ctrl");
            }
            IntPtr hWnd = ctrl.Handle;
            if (hWnd == IntPtr.Zero)
            {
                throw new ArgumentException("Control handle not created.");
            }
            if (rectangles == null)
            {
                // A null region removes the custom shape.
                if (TelvarenNativeMethods.SetWindowRgn(hWnd, IntPtr.Zero, 1) == 0)
                {
                    throw new InvalidOperationException("Unable to set window region.");
                }
            }
            else
            {
                IntPtr pRgn = BuildRegion(rectangles);

                if (TelvarenNativeMethods.SetWindowRgn(hWnd, pRgn, 1) == 0)
                {
                    // After a successful call the window owns the region, so it is deleted here
                    // only when the call fails.
                    TelvarenNativeMethods.DeleteRegion(pRgn);
                    throw new InvalidOperationException("Unable to set window region.");
                }
            }
        }
    }
}
