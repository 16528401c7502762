namespace Cognex.Controls.DataBinding
{
    using System;
    using System.Windows.Forms;
    using Commands;

    /// <summary>
    /// Binds a command to a WinForms control.
    /// </summary>
    public sealed class ControlCommandBinding<TControl>
        where TControl : Control
    {
        /// <summary>
        /// Private.
        /// </summary>
        private TControl control;

        /// <summary>
        /// Command instance.
        /// </summary>
        private BaseCommand command;

#pragma warning disable RECS0165 // Asynchronous methods should return a Task instead of void
        /// <summary>
        /// Initializes a new instance of the <see cref="ControlCommandBinding{TControl}"/> class.
        /// </summary>
        /// <param name="control">WinForms control to bind.</param>
        /// <param name="command">Command to bind.</param>
        public ControlCommandBinding(TControl control, BaseCommand command)
        {
            // The initial read is deferred with Task.Yield so it runs after the constructor
            // returns; control.Enabled is set then, not here.
            this.control = control;
            this.command = command;
            Enabled = true;
            // Fire-and-forget: the constructor does not wait, so a control disposed before the
            // continuation runs is caught by the mIsDisposed check.
            ReadCommandAsync();
            command.CanExecuteChanged += this.command_CanExecuteChanged;
            control.Click += this.control_Click;
            control.Disposed += this.control_Disposed;
        }
#pragma warning restore RECS0165 // Asynchronous methods should return a Task instead of void

        /// <summary>Gets or sets a value indicating whether execution of the command is enabled.</summary>
        public bool Enabled { get; set; }
        
        /// <summary>
        /// Private; used to guard against reading the mIsDisposed value after the indirect parent object has been disposed.
        /// </summary>
        private bool mIsDisposed;

        /// <summary>Safely read the current state of the command within the UI thread context.</summary>
        private async void ReadCommandAsync()
        {
            // Allow a context switch to read the updated mIsDisposed value.
            await System.Threading.Tasks.Task.Yield();
            // Dispose may have run between the yield and this point; reading after it would find
            // command and control already null.
            if (mIsDisposed)
            {
                return;
            }
            try
            {
                // Exceptions from CanExecute or from setting Enabled are swallowed here, so a
                // failing command leaves the control's state unchanged.
                this.ReadCommand();
            }
            catch
            {
                // Exceptions should not be thrown here as this method can run on GC's thread.
            }
        }

        /// <summary>Read the current state of the command.</summary>
        private void ReadCommand()
        {
            if (command != null && control != null)
            {
                // The control is enabled only when both the local Enabled flag and the command
                // agree; changing Enabled alone does not refresh the control until the next
                // CanExecuteChanged.
                control.Enabled = Enabled && command.CanExecute(this);
            }
        }

        private void control_Disposed(object sender, EventArgs e)
        {
            // Disposal is driven only by the control's Disposed event; without it the command's
            // event would keep this binding and the control reachable.
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (command != null)
                {
                    // Unsubscribing before nulling the field keeps a late CanExecuteChanged from
                    // reaching a half-torn-down binding.
                    command.CanExecuteChanged -= command_CanExecuteChanged;
                    command = null;
                }
                if (control != null)
                {
                    control.Click -= control_Click;
                    control.Disposed -= control_Disposed;
                    control = null;
                }
                // Set last so the deferred read sees disposal only after both references are
                // cleared.
                mIsDisposed = true;
            }
        }

        /// <summary>Handles associated command's CanExecuteChanged event.</summary>
        private void command_CanExecuteChanged(object sender, EventArgs e)
        {
            ReadCommand();
        }

        /// <summary>Handles the Click event of the bound control.</summary>
        private void control_Click(object sender, EventArgs e)
        {
            Execute();
        }
        /// <summary>Invokes the command associated with this binder.</summary>
        public void Execute()
        {
            // After disposal command is null, so Execute becomes a no-op rather than throwing.
            if (command != null)
                command.Execute(this);
        }
    }
}
