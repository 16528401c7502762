using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI.Behavior;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// A dialog window of the library, styled as the suite's form. It restores and saves its size,
    /// location and state through <see cref="DialogStateCache"/>, lets the subclass check an OK before the
    /// dialog closes (<see cref="HandleOkayPressed"/>), shows the help topic it names, and calls
    /// <see cref="Cleanup"/> once when it closes.
    /// </summary>
    public class Dialog : RadForm, ICognexControl, IReadWriteState
    {
        private static readonly string CachedThemeClassName = typeof(RadForm).FullName;

        private readonly DialogStateHelper mStateHelper;
        private bool mCleanedUp;

        public Dialog()
        {
            mStateHelper = new DialogStateHelper(this);
            StateBehavior = DialogStateBehavior.Default;
        }

        /// <summary>
        /// The store of the dialogs' saved states, by dialog type; none saves nothing.
        /// </summary>
        public static IDialogStateCache DialogStateCache { get; set; }

        /// <summary>
        /// The application's main window: a modeless dialog without a parent is centred on it.
        /// </summary>
        public static Form ApplicationWindow { get; set; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ThemeClassName
        {
            get { return CachedThemeClassName; }
            set { }
        }

        /// <summary>
        /// Which of size and location are restored; Default restores the size of a modal dialog
        /// and both of a modeless one.
        /// </summary>
        [DefaultValue(DialogStateBehavior.Default)]
        public DialogStateBehavior StateBehavior { get; set; }

        /// <summary>
        /// Whether the dialog grows on load by what its child controls ask for
        /// (<see cref="IRequestResize"/>).
        /// </summary>
        [DefaultValue(false)]
        public bool AutoResizeIfChildRequests { get; set; }

        /// <summary>
        /// Whether the Escape key closes the dialog with Cancel.
        /// </summary>
        [DefaultValue(false)]
        public bool CancelOnEsc { get; set; }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (CancelOnEsc && keyData == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        void IReadWriteState.ReadWriteState(DialogState state)
        {
            ReadWriteState(state);
        }

        /// <summary>
        /// Called when the dialog closes with OK; setting e.Cancel keeps it open.
        /// </summary>
        protected virtual void HandleOkayPressed(CancelEventArgs e)
        {
        }

        /// <summary>
        /// Called once when the dialog has closed (or is disposed without closing): releases what
        /// the dialog holds.
        /// </summary>
        protected virtual void Cleanup()
        {
        }

        /// <summary>
        /// The help topic of the dialog, or null for none.
        /// </summary>
        protected virtual string GetDialogHelpTopic()
        {
            return null;
        }

        /// <summary>
        /// The dialog's kind of window; a dialog with minimize and maximize buttons says so here.
        /// </summary>
        protected virtual SpecificDialogOptions GetDialogOptions()
        {
            return SpecificDialogOptions.Default;
        }

        /// <summary>
        /// Reads (state.IsReading) or writes the dialog's own state beyond its size and location.
        /// </summary>
        protected virtual void ReadWriteState(DialogState state)
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            if (GetDialogOptions().AllowMinimizeAndMaximize)
            {
                MinimizeBox = MaximizeBox = true;
            }
            if (AutoResizeIfChildRequests)
            {
                CheckChildResizeRequests();
            }

            IDialogStateCache cache = DialogStateCache;
            DialogState state = cache != null ? cache.RetrieveState(GetType()) : null;
            if (state != null)
            {
                state.IsReading = true;
                mStateHelper.RestoreSizeAndLocation(state);
                ReadWriteState(state);
            }
            else
            {
                mStateHelper.SetupDefaultLocation();
            }

            base.OnLoad(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!e.Cancel && DialogResult == DialogResult.OK)
            {
                var okay = new CancelEventArgs();
                HandleOkayPressed(okay);
                if (okay.Cancel)
                {
                    e.Cancel = true;
                    DialogResult = DialogResult.None;
                }
            }
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            IDialogStateCache cache = DialogStateCache;
            if (cache != null)
            {
                var state = new DialogState { IsReading = false };
                mStateHelper.PutSizeAndLocation(state);
                ReadWriteState(state);
                cache.PutState(GetType(), state);
            }

            base.OnFormClosed(e);
            CleanupOnce();
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            string topic = GetDialogHelpTopic();
            if (!string.IsNullOrEmpty(topic))
            {
                DialogHelpProvider.ShowHelp(hevent, topic);
            }
            base.OnHelpRequested(hevent);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CleanupOnce();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes the dialog so that its client area holds the given control (the layout panel that fills
        /// the dialog) at the control's preferred size, and no smaller.
        /// </summary>
        protected void AutosizeToControl(Control control)
        {
            Size preferred = control.GetPreferredSize(Size.Empty);
            Size margins = control.Margin.Size + Padding.Size;
            ClientSize = new Size(
                Math.Max(ClientSize.Width, preferred.Width + margins.Width),
                Math.Max(ClientSize.Height, preferred.Height + margins.Height));
            MinimumSize = Size;
        }

        private void CleanupOnce()
        {
            if (!mCleanedUp)
            {
                mCleanedUp = true;
                Cleanup();
            }
        }

        /// <summary>
        /// Grows the dialog by what its child controls ask for (<see cref="IRequestResize"/>).
        /// </summary>
        public void CheckChildResizeRequests()
        {
            var requests = new List<ResizeRequest>();
            var queue = new Queue<Control>();
            queue.Enqueue(this);
            while (queue.Count > 0)
            {
                Control control = queue.Dequeue();
                var requester = control as IRequestResize;
                if (requester != null)
                {
                    requests.Add(requester.GetResizeRequest());
                }
                foreach (Control child in control.Controls)
                {
                    queue.Enqueue(child);
                }
            }

            ResizeRequest request = ResizeRequest.Max(requests.Where(r => r.IsValid));
            if (request.IsValid)
            {
                Size = new Size(
                    Width + (request.ShouldChangeWidth ? request.DeltaSize.Width : 0),
                    Height + (request.ShouldChangeHeight ? request.DeltaSize.Height : 0));
            }
        }
    }
}
