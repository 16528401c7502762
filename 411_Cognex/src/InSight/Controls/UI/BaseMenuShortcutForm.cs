/*
 * A Telerik form base that sends key presses through menu shortcut managers, puts up with some
 * exceptions from window message handling, and eats one non-client double-click after a cancelled
 * close. ProcessCmdKey tries each descendant BaseMenuShortcutUserControl first, then the form's
 * own manager, and only then normal processing. InitializeFormBehavior keeps the custom behavior
 * in a field so that OnFormClosing can arm it. The armed behavior consumes the next non-client
 * left double-click and then disarms itself. AllowSizeChanges loosens the size limits for a while
 * and hands back an object that restores them.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.Explorer.Diagnostics;
using Cognex.InSight.Controls.UI.Accessibility;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    public partial class BaseMenuShortcutForm : RadForm
    {
        #region Fields
        /// <summary>
        /// The message sent when a window is about to be shown or hidden; only
        /// NullReferenceExceptions raised while handling it are logged rather than rethrown.
        /// </summary>
        private const int WM_SHOWWINDOW = 0x00000018;
        /// <summary>
        /// Null until InitializeFormBehavior runs, which is why OnFormClosing checks it.
        /// </summary>
        private DoNotForwardRadFormBehavior mDoNotForwardFormBehavior;

        #endregion

        #region Constructors

        public BaseMenuShortcutForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Hidden from the property grid and never serialized, so designer code never sets the
        /// icon; OnLoad assigns the default one at runtime.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Icon Icon
        {
            get
            {
                return base.Icon;
            }

            set
            {
                base.Icon = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Saves the minimum and maximum size, border style and AutoSize, then clears the limits,
        /// makes the border sizable and turns AutoSize off; the returned object wraps a callback
        /// that puts back the four saved values.
        /// </summary>
        protected IDisposable AllowSizeChanges()
        {
            var minSize = MinimumSize;
            var maxSize = MaximumSize;
            var borderStyle = FormBorderStyle;
            var autoSize = AutoSize;

            // In WinForms an empty Size means no limit for MinimumSize and MaximumSize.
            MinimumSize = Size.Empty;
            MaximumSize = Size.Empty;
            FormBorderStyle = FormBorderStyle.Sizable;
            AutoSize = false;

            return new UsingStatement(() =>
            {
                MinimumSize = minSize;
                MaximumSize = maxSize;
                FormBorderStyle = borderStyle;
                AutoSize = autoSize;
            });
        }

        #endregion

        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after base.OnLoad has raised Load, so any icon set by a Load handler is
            // replaced.
            Icon = DialogIconProvider.DefaultIcon;
        }

        [SuppressMessage(Checks.StyleCop.SA, Checks.SA1643
            , Justification = "following microsoft's design pattern")]
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // user controls get the first shot at processing the keydown,
            // then the form's own menu shortcuts are checked.
            foreach (var userControl in this.IterateAllChildren().OfType<BaseMenuShortcutUserControl>())
            {
                // The first user control that handles the key ends the search, so neither the
                // form's shortcuts nor the base processing see that key.
                if (userControl.ProcessShortcut(keyData))
                {
                    return true;
                }
            }

            if (menuShortcutManager1.ProcessShortcut(keyData))
            {
                return true;
            }

            // Keys that no manager claims go on to normal command-key processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnHelpRequested(HelpEventArgs e)
        {
            // Set handled to avoid bubbling up to the ControlHub's form
            if (menuShortcutManager1.Contains(Shortcut.F1))
            {
                // Only marks the request handled when F1 is a registered shortcut;
                // base.OnHelpRequested still runs either way.
                e.Handled = true;
            }

            base.OnHelpRequested(e);
        }

        /// <summary>The form's shortcuts, which a main window that is not such a form merges with its own.</summary>
        internal MenuShortcutManager ShortcutManager
        {
            get { return menuShortcutManager1; }
        }

        /// <summary>
        /// A null form is ignored, so callers need not check before merging.
        /// </summary>
        protected void MergeShortcuts(BaseMenuShortcutForm other)
        {
            if(other == null)
            {
                return;
            }

            menuShortcutManager1.Merge(other.menuShortcutManager1);
        }

        protected void UnmergeShortcuts(BaseMenuShortcutForm other)
        {
            if (other == null)
            {
                return;
            }

            // The counterpart of MergeShortcuts; a null form is ignored here as well.
            menuShortcutManager1.Unmerge(other.menuShortcutManager1);
        }

        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new FormAccessibleObject(this);
        }

        protected override void WndProc(ref Message m)
        {
            try
            {
                // An OverflowException here is swallowed completely, so that message gets no
                // further handling.
                base.WndProc(ref m);
            }
            catch(OverflowException)
            {
                // Not unexpected
                // See: https://connect.microsoft.com/VisualStudio/feedback/details/2031352/dblclk-in-textbox-results-in-an-overflowexception-inside-the-windows-forms-framework
            }
            // In the process of trying to hide a dialog, the Window Manager will activate another window and draw it without the dialog's color.
            // It isn't quite finished with the activation but the Form is in a disposed state, the handle is gone, and the parent pointer is null.
            catch (NullReferenceException nullReferenceException)
            {
                // For any other message the exception is rethrown with its original stack.
                if (m.Msg != WM_SHOWWINDOW)
                {
                    throw;
                }

                // Recorded in both the exception log and the trace, then swallowed.
                ExceptionHelper.Log(nullReferenceException);
                SolmetorTrace.Ise.Error.TraceException(nullReferenceException);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // e.Cancel is read before base.OnFormClosing raises FormClosing, so only a cancel
            // already set when closing starts arms the behavior; a handler that cancels later does
            // not.
            if (e.Cancel && mDoNotForwardFormBehavior != null)
            {
                mDoNotForwardFormBehavior.Enabled = true;
            }

            base.OnFormClosing(e);
        }

        protected override FormControlBehavior InitializeFormBehavior()
        {
            // The assignment yields the same instance, so the form and the field share one
            // behavior.
            return mDoNotForwardFormBehavior = new DoNotForwardRadFormBehavior(this);
        }

        #endregion

        #region Private classes

        private class DoNotForwardRadFormBehavior : RadFormBehavior
        {
            #region Fields

            private const int WM_NCLBUTTONDBLCLK = 0x000000A3;
            private readonly BaseMenuShortcutForm mForm;

            #endregion

            #region Constructors

            public DoNotForwardRadFormBehavior(BaseMenuShortcutForm dlg) : base(dlg, true)
            {
                mForm = dlg;
            }

            #endregion

            #region Properties

            /// <summary>
            /// Set by OnFormClosing and cleared by the first double-click it consumes, which makes
            /// it one-shot.
            /// </summary>
            public bool Enabled { get; set; }

            #endregion

            #region Overrides

            public override bool HandleWndProc(ref Message m)
            {
                try
                {
                    switch (m.Msg)
                    {
                        case WM_NCLBUTTONDBLCLK:
                            if (Enabled)
                            {
                                // Disarming first means exactly one double-click is eaten; the
                                // next one reaches the base behavior again.
                                Enabled = false;
                                return true;
                            }
                            else
                            {
                                return base.HandleWndProc(ref m);
                            }

                        default:
                            return base.HandleWndProc(ref m);
                    }
                }
                catch(OverflowException)
                {
                    // Telerik's code sometimes throws unexpected OverflowException
                    // Here is an example -- they cast an IntPtr to an int, when they
                    // should be casting it to an Int64 (which IS a pointer)
                    //
                    // See: https://connect.microsoft.com/VisualStudio/feedback/details/2031352/dblclk-in-textbox-results-in-an-overflowexception-inside-the-windows-forms-framework
                }

                // Reached only after an OverflowException, and reports the message as handled.
                return true;
            }

            #endregion
        }
        #endregion
    }
}
