/*
 * Copies a dialog's size, location and maximized state into and out of a DialogState bag.
 * RestoreSizeAndLocation applies the cached values and PutSizeAndLocation stores the current ones.
 * Both methods decide what applies through GetAppliedBehavior, and both touch size only when the
 * border style is Sizable. A restored location is pulled back into the screen's working area. When
 * no location is applied, the dialog gets a default position centered on its parent.
 */
using System.Annotations;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;

namespace Cognex.InSight.Controls.UI.Behavior
{
    /// <summary>
    /// Contains the logic for showing up a <see cref="Dialog"/>.
    /// </summary>
    public class DialogStateHelper
    {
        /// <summary>
        /// The dialog this helper reads from and writes to, fixed at construction.
        /// </summary>
        private readonly Dialog mDialog;

        internal DialogStateHelper(Dialog dialog)
        {
            mDialog = dialog;
        }

        #region Restore/PersistState

        /// <summary>
        /// Restores the last state of the <see cref="Dialog"/>.
        /// </summary>
        /// <param name="cache">Cache.</param>
        internal void RestoreSizeAndLocation([NotNull] DialogState cache)
        {
            DialogStateBehavior behavior = GetAppliedBehavior();
            // LocationSizeAndDialogState enables both size and location and also the maximized
            // state.
            bool withWindowState = behavior == DialogStateBehavior.LocationSizeAndDialogState;
            bool resizable = behavior == DialogStateBehavior.Size || behavior == DialogStateBehavior.SizeAndLocation ||
                             withWindowState;
            bool reposable = behavior == DialogStateBehavior.Location ||
                             behavior == DialogStateBehavior.SizeAndLocation || withWindowState;
            // A missing or empty (0x0) cached size is ignored, so the dialog keeps its own size.
            resizable &= cache.Size.HasValue && !cache.Size.Value.IsEmpty;
            reposable &= cache.Location.HasValue;

            if (resizable && mDialog.FormBorderStyle == FormBorderStyle.Sizable)
            {
                mDialog.Size = cache.Size.Value;
            }

            if (reposable)
            {
                mDialog.Location = cache.Location.Value;
                // Location only takes effect on show when StartPosition is Manual.
                mDialog.StartPosition = FormStartPosition.Manual;
                NormalizeLocation();
            }
            else
            {
                SetupDefaultLocation();
            }

            // A missing or unparsable window state reads as Normal, so only a stored Maximized
            // value maximizes the dialog.
            if (withWindowState && cache.ReadProperty("Dialog.WindowState", FormWindowState.Normal) == FormWindowState.Maximized)
            {
                mDialog.WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Save current dialog size and location. 
        /// </summary>
        /// <param name="cache">Dialog state property bag.</param>
        internal void PutSizeAndLocation([NotNull] DialogState cache)
        {
            Debug.Assert(cache != null, "Cache is null");
            if (GetAppliedBehavior() == DialogStateBehavior.LocationSizeAndDialogState)
            {
                // A maximized dialog keeps its normal bounds and reopens maximized; a minimized one
                // reopens normal.
                FormWindowState windowState = mDialog.WindowState;
                cache.WriteProperty("Dialog.WindowState",
                    windowState == FormWindowState.Maximized ? FormWindowState.Maximized : FormWindowState.Normal);
                if (windowState != FormWindowState.Normal)
                {
                    // RestoreBounds gives the normal-state bounds, because the live bounds of a
                    // maximized or minimized form are not the ones to reopen with. The return
                    // skips the Normal-state branch below.
                    Rectangle bounds = mDialog.RestoreBounds;
                    if (mDialog.FormBorderStyle == FormBorderStyle.Sizable)
                    {
                        cache.Size = bounds.Size;
                    }
                    cache.Location = bounds.Location;
                    return;
                }
            }
            // Under the other behaviors nothing is saved unless the dialog is Normal, so a
            // maximized dialog leaves the bag unchanged.
            if (mDialog.WindowState.Equals(FormWindowState.Normal))
            {
                DialogStateBehavior behavior = GetAppliedBehavior();
                bool withWindowState = behavior == DialogStateBehavior.LocationSizeAndDialogState;
                bool resizable = behavior == DialogStateBehavior.Size ||
                                 behavior == DialogStateBehavior.SizeAndLocation || withWindowState;
                bool reposable = behavior == DialogStateBehavior.Location ||
                                 behavior == DialogStateBehavior.SizeAndLocation || withWindowState;
                resizable &= mDialog.FormBorderStyle == FormBorderStyle.Sizable;

                if (resizable)
                {
                    // don't resize for non-resizable forms
                    cache.Size = mDialog.Size;
                }

                if (reposable)
                {
                    cache.Location = mDialog.Location;
                }
            }
        }

        #endregion

        /// <summary>
        /// Sets up the default location of the <see cref="Dialog"/>.
        /// </summary>
        public void SetupDefaultLocation()
        {
            if (mDialog.Modal)
            {
                mDialog.StartPosition = FormStartPosition.CenterParent;
            }
            else
            {
                // For a modeless dialog the center is computed from the parent's screen position.
                // For example, a parent at (100,50) sized 800x600 and a dialog sized 400x300 give
                // (100+400-200, 50+300-150) = (300,200).
                Form parent = mDialog.ParentForm ?? Dialog.ApplicationWindow;
                if (parent != null)
                {
                    // No position is set when the dialog would center on itself or when the parent
                    // belongs to another thread.
                    if (parent == mDialog || parent.InvokeRequired)
                    {
                        return;
                    }
                    mDialog.StartPosition = FormStartPosition.Manual;
                    Point parentCoords = parent.PointToScreen(new Point(0, 0));
                    mDialog.Location = new Point(
                        parentCoords.X + parent.Width/2 - mDialog.Width/2,
                        parentCoords.Y + parent.Height/2 - mDialog.Height/2
                        );
                }
            }
        }

        /// <summary>
        /// Right and bottom are clamped before left and top, so a dialog larger than the working
        /// area ends up aligned to the left and top edges. For example, with an area spanning
        /// 0..1920 and a 2000-wide dialog at left 100, the right edge of 2100 moves it to -80, and
        /// then the left check moves it to 0.
        /// </summary>
        private void NormalizeLocation()
        {
            // account for dialog being moved partially off screen
            Rectangle r = Screen.FromControl(mDialog).WorkingArea;
            if (mDialog.Right > r.Right)
            {
                mDialog.Left = r.Right - mDialog.Width;
            }
            if (mDialog.Bottom > r.Bottom)
            {
                mDialog.Top = r.Bottom - mDialog.Height;
            }
            if (mDialog.Left < r.Left)
            {
                mDialog.Left = r.Left;
            }
            if (mDialog.Top < r.Top)
            {
                mDialog.Top = r.Top;
            }
        }

        private DialogStateBehavior GetAppliedBehavior()
        {
            DialogStateBehavior behavior = mDialog.StateBehavior;
            if (behavior == DialogStateBehavior.Default)
            {
                // Default becomes Size for a modal dialog and SizeAndLocation for a modeless one.
                behavior = mDialog.Modal ? DialogStateBehavior.Size : DialogStateBehavior.SizeAndLocation;
            }
            return behavior;
        }
    }
}
